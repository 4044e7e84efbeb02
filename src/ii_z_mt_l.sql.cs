using System.Globalization;

/// <summary>
/// The SQL text helpers of the holder: field values as SQL literals, and the system Z_ columns
/// that every table the runtime writes carries (examples/schema.sql): the cancel mark Z_CANCEL
/// (' ' live, '1' cancelled), and when and by whom a row was added and last written.
/// </summary>
public partial class ii_z_mt_l {
    public static readonly string[] Z_NAME_SX = { "Z_CANCEL", "Z_INSERT_TIME", "Z_INSERT_PERSON", "Z_UPDATE_TIME", "Z_UPDATE_PERSON" };
    private static readonly string[] Z_TYPE_SX = { "CHAR(1) NOT NULL DEFAULT ' '", "TIMESTAMP", "VARCHAR(20) NOT NULL DEFAULT ''", "TIMESTAMP", "VARCHAR(20) NOT NULL DEFAULT ''" };
    public const string Z_CANCEL_S = "1";

    /// <summary>The value of a field for SQL: a number without separators, null (SQL NULL) for an empty number or date, otherwise the text.</summary>
    public string sql_value_s(ii_data_l data_ni) {
        string s = z_n.trim_s(data_ni.data_s);
        switch (z_n.get_c(data_ni.type1_s, 0)) {
            case '+':
            case '-':
                s = z_n.replace_s(z_n.replace_s(s, ",", ""), " ", "");
                if (z_n.equal_b(s, "")) return null;
                decimal d = z_n.to_decimal_d(s, '-', 0, 0);
                return z_n.return_b ? d.ToString(CultureInfo.InvariantCulture) : s;
            case 'D':
            case 'E':
            case 'T':
                return z_n.equal_b(s, "") ? null : s;
        }
        return data_ni.data_s;
    }
    /// <summary>The value of a field as an SQL literal; the LIKE kinds L (starts with), I (includes) and E (ends with) give a quoted pattern.</summary>
    public string sql_data_s(ii_data_l data_ni, string like_si) {
        if (z_n.equal_b(like_si, "L", "I", "E")) return "'" + (z_n.equal_b(like_si, "L") ? "" : "%") + sql_string_s(data_ni.data_s) + (z_n.equal_b(like_si, "E") ? "" : "%") + "'";
        string s = sql_value_s(data_ni);
        if (null == s) return "NULL";
        if (z_n.equal_b(z_n.get_c(data_ni.type1_s, 0), '+', '-')) {
            z_n.to_decimal_d(s, '-', 0, 0);
            if (z_n.return_b) return s;
        }
        return "'" + sql_string_s(s) + "'";
    }

    // The person of the Z_ columns: the session's setting ii.person, so no value stands in the SQL text.
    private const string PERSON_SQL_S = "COALESCE(CURRENT_SETTING('ii.person',TRUE),'')";

    /// <summary>The logged-in person, for the screen and, through the session setting ii.person, for the Z_ columns.</summary>
    public int person_i(string person_si) {
        z_n.person_s = person_si;
        z_n.add_v(sql_n.parameter_a, person_si);
        return sql_n.sql_dbo_zzzz("SELECT SET_CONFIG('ii.person',@P1,FALSE)");
    }
    /// <summary>The SET list of the Z_ columns for an update of kind ADD (a cancelled row revived), CANCEL or CHANGE. The other two arguments are "" at every call site.</summary>
    public string z_update_s(string kind_si, string s2_si, string s3_si) {
        string written_s = "Z_UPDATE_TIME=" + db_n.now0_s + ",Z_UPDATE_PERSON=" + PERSON_SQL_S;
        if (z_n.equal_b(kind_si, "CANCEL")) return "Z_CANCEL='" + Z_CANCEL_S + "'," + written_s;
        if (z_n.equal_b(kind_si, "ADD")) return "Z_CANCEL=' ',Z_INSERT_TIME=" + db_n.now0_s + ",Z_INSERT_PERSON=" + PERSON_SQL_S + "," + written_s;
        return written_s;
    }
    public string z_insert_name_s() { return z_all_name_s(""); }
    public string z_insert_value_s() {
        return "' '," + db_n.now0_s + "," + PERSON_SQL_S + "," + db_n.now0_s + "," + PERSON_SQL_S;
    }
    /// <summary>The column definitions of the Z_ columns, for a CREATE TABLE.</summary>
    public string z_create_s() {
        string s = "";
        for (int k = 0; Z_NAME_SX.Length > k; k++) s += (0 == k ? "" : ",") + Z_NAME_SX[k] + " " + Z_TYPE_SX[k];
        return s;
    }
    /// <summary>The Z_ column names joined by commas, each between two quote_si ("'" gives them as SQL strings).</summary>
    public string z_all_name_s(string quote_si) {
        return quote_si + string.Join(quote_si + "," + quote_si, Z_NAME_SX) + quote_si;
    }
    /// <summary>The schema of work tables: the session's own temporary schema.</summary>
    public string work_s() { return "pg_temp"; }
    public string work_table_s() { return work_s() + ".ZZZZZZ_WORK_TABLE"; }
}
