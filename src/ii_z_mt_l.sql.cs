using System;

/// <summary>The SQL text helpers of the holder: literals and the system Z_ columns.</summary>
public partial class ii_z_mt_l {
    public string sql_data_s(ii_data_l data_ni, string like_si) { throw new NotImplementedException("issue 4: SQL layer"); }
    public string z_update_s(string kind_si, string s2, string s3) { throw new NotImplementedException("issue 4: SQL layer"); }
    public string z_insert_name_s() { throw new NotImplementedException("issue 4: SQL layer"); }
    public string z_insert_value_s() { throw new NotImplementedException("issue 4: SQL layer"); }
    public string z_create_s() { throw new NotImplementedException("issue 4: SQL layer"); }
    public string z_all_name_s(string s_si) { throw new NotImplementedException("issue 4: SQL layer"); }
    public string work_s() { throw new NotImplementedException("issue 4: SQL layer"); }
    public string work_table_s() { throw new NotImplementedException("issue 4: SQL layer"); }
}
