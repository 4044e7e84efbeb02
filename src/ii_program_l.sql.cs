using System;

/// <summary>The SQL side of ii_program_l: the column lists of the table write and the kept values.</summary>
public partial class ii_program_l {
    private string sql_data_all_s(string sep_si, char kind_ci, int sw_ii, string mode_si) { throw new NotImplementedException("issue 4: SQL layer"); }
    private string get_sql_select_s(string columns_si, int sw_ii) { throw new NotImplementedException("issue 4: SQL layer"); }
    private void get_keep(string name_si) { throw new NotImplementedException("issue 4: SQL layer"); }
}
