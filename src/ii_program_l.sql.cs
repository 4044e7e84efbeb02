using System.Collections;

/// <summary>The SQL side of ii_program_l: the column lists of the table write and the kept values.</summary>
public partial class ii_program_l {
    /// <summary>
    /// Joins by sep_si the key columns (kind 'K', program_name_key_s) or the data columns (kind
    /// ' ', program_name_data_s) of the table write, in that list's order: "COLUMN=value" (sw 1)
    /// or the value alone (sw 0), each value a parameter @Pn added to z_mt_n.sql_n.parameter_a.
    /// Mode CHANGE keeps only the columns whose value differs from the saved one, so an unchanged
    /// row gives "".
    /// </summary>
    private string sql_data_all_s(string sep_si, char kind_ci, int sw_ii, string mode_si) {
        string all_s = "";
        foreach (string column_s in z_n.split_sx('K' == kind_ci ? program_name_key_s : program_name_data_s, ',')) {
            ii_data_l data_n = column_data_n(column_s);
            if (null == data_n || z_n.equal_b(mode_si, "CHANGE") && data_n.compare_save_b(data_n.data_s, z_n)) continue;
            z_n.add_v(z_mt_n.sql_n.parameter_a, z_mt_n.sql_value_s(data_n));
            all_s += (z_n.equal_b(all_s, "") ? "" : sep_si) + (1 == sw_ii ? column_s + "=" : "") + "@P" + z_n.to_string_s(z_n.count(z_mt_n.sql_n.parameter_a));
        }
        return all_s;
    }
    /// <summary>The DATA or SET field written to the column column_si, null when none is.</summary>
    private ii_data_l column_data_n(string column_si) {
        foreach (ArrayList list_a in new[] { data_a, set_a })
            for (int k = 1; z_n.count(list_a) > k; k++) if (z_n.equal_b(z_n.dot_string_s(((ii_data_l)z_n.get_n(list_a, k)).name_s), column_si)) return (ii_data_l)z_n.get_n(list_a, k);
        return null;
    }
    /// <summary>The SELECT of columns_si from the edited table for the row of the key fields, whose values go as parameters; sw 1 locks the row until the transaction ends.</summary>
    private string get_sql_select_s(string columns_si, int sw_ii) {
        string where_s = "";
        foreach (string column_s in z_n.split_sx(program_name_key_s, ',')) {
            ii_data_l data_n = column_data_n(column_s);
            if (null == data_n) continue;
            z_n.add_v(z_mt_n.sql_n.parameter_a, z_mt_n.sql_value_s(data_n));
            where_s += (z_n.equal_b(where_s, "") ? " WHERE " : " AND ") + column_s + "=@P" + z_n.to_string_s(z_n.count(z_mt_n.sql_n.parameter_a));
        }
        return "SELECT " + columns_si + " FROM " + table_edit_s + z_mt_n.db_n.lock1_s + where_s + (1 == sw_ii ? z_mt_n.db_n.lock2_s : "");
    }
    /// <summary>!NAME: reads the kept value NAME of the person from the ETC table into sql_a as [SYSTEM_ETC, Z_CANCEL] ("" when live); no row leaves sql_a empty.</summary>
    private void get_keep(string name_si) {
        z_n.add_v(z_mt_n.sql_n.parameter_a, "ZZZZZZ_KEEP:" + z_n.person_s);
        z_n.add_v(z_mt_n.sql_n.parameter_a, name_si);
        z_mt_n.sql_n.sql_dbo_zzzz("SELECT SYSTEM_ETC,Z_CANCEL FROM " + z_mt_n.sql_n.m_real_dbo_zzzzzz_s() + "_ETC_TABLE WHERE SYSTEM_KEY1=@P1 AND SYSTEM_KEY2=@P2");
    }
    /// <summary>Before the query, for ?_WHEREn? and @WHERE: a SET field with a comparison mark (=, &lt;, &gt;, &lt;=, &gt;=, &lt;&gt;, or the LIKE kinds L, I, E) and a value gets the condition "column, comparison, @Pn" in where_s, n its place in set_a; any other gets "".</summary>
    private void set_where_v() {
        for (int k = 1; z_n.count(set_a) > k; k++) {
            ii_data_l data_n = (ii_data_l)z_n.get_n(set_a, k);
            bool like_b = z_n.equal_b(data_n.mark3_s, "L", "I", "E");
            data_n.where_s = (like_b || z_n.equal_b(data_n.mark3_s, "=", "<", ">", "<=", ">=", "<>")) && !z_n.equal_b(z_n.trim_s(data_n.data_s), "") ? select_s(data_n) + (like_b ? " LIKE " : data_n.mark3_s) + "@P" + z_n.to_string_s(k) : "";
        }
    }
    /// <summary>The values of the @Pn of set_where_v, one a SET field in its place, as parameters of the query about to run; a LIKE kind gives its pattern as z_mt_n.sql_data_s does.</summary>
    public void set_where_parameter_v() {
        for (int k = 1; z_n.count(set_a) > k; k++) {
            ii_data_l data_n = (ii_data_l)z_n.get_n(set_a, k);
            z_n.add_v(z_mt_n.sql_n.parameter_a, z_n.equal_b(data_n.mark3_s, "L", "I", "E") ? (z_n.equal_b(data_n.mark3_s, "L") ? "" : "%") + data_n.data_s + (z_n.equal_b(data_n.mark3_s, "E") ? "" : "%") : z_mt_n.sql_value_s(data_n));
        }
    }
}
