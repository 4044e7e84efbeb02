using System;
using System.Collections;

/// <summary>The SQL layer over the database of z_n.db_c.</summary>
public class ii_sql_l {
    private ii_z_l z_n;
    private ii_z_mt_l z_mt_n;
    public ArrayList sql_a = new ArrayList(), index_a = new ArrayList();
    public string[] z_value_sx = { "" };
    public string connection_s = "";

    public ii_sql_l(ii_z_l z_n_ni, ii_z_mt_l z_mt_ni) {
        z_n = z_n_ni;
        z_mt_n = z_mt_ni;
    }
    public int set_table(ArrayList table_ai, string alias_si, string table_si, string inp_out_si, int sw_ii) { throw new NotImplementedException("issue 4: SQL layer"); }
    public int set_dictionary(ArrayList table_ai, string name_si, string inp_out_si, string permission_si) { throw new NotImplementedException("issue 4: SQL layer"); }
    public int sql_sel(ArrayList out_ai, string sel_si, string sel_test_si, string sql_si) { throw new NotImplementedException("issue 4: SQL layer"); }
    public int sql_usr(string sql_si, string sel_si) { throw new NotImplementedException("issue 4: SQL layer"); }
    public int sql_dbo_zzzz(string sql_si) { throw new NotImplementedException("issue 4: SQL layer"); }
    public string m_real_dbo_zzzzzz_s() { throw new NotImplementedException("issue 4: SQL layer"); }
    public string sql_date_s() { throw new NotImplementedException("issue 4: SQL layer"); }
    public string sql_time_s() { throw new NotImplementedException("issue 4: SQL layer"); }
}
