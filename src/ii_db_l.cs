using System.Collections;

/// <summary>
/// The SQL dialect fragments that get_data_b and func_date_s put into SQL text, for the one
/// database of the program: PostgreSQL (z_n.db_c 'P'). Each field is named after its placeholder
/// (_CL is cl_s, _NOW8 is now8_s, ...).
/// </summary>
public class ii_db_l {
    // The function table of "_NAME(a;b)": name, left and right text (both "" = the name itself,
    // right "" = "(" and ")" added), the least number of arguments, and the Oracle cast flag.
    public ArrayList k_a = new ArrayList(), s1_a = new ArrayList(), s2_a = new ArrayList(), cnt_a = new ArrayList(), oracle_a = new ArrayList();
    // _UTF8_GET, _UTF8_SET: the code page of the text the database gives and takes.
    public int utf8_get = 65001, utf8_set = 65001;
    public string admin_s = "postgres", CHECK_TYPE_S = "DATA_TYPE", user_sep_s = "_";
    // Concatenation: _CL a _C b _CR.
    public string c_s = "||", cl_s = "(", cr_s = ")";
    // Substring: substr_s(a from_s b for_s c).
    public string substr_s = "SUBSTRING", from_s = " FROM ", for_s = " FOR ";
    // Literals: _D date, _E escape string, _N national string prefixes; _EC the LIKE escape clause.
    public string d_s = "DATE ", e_s = "E", n_s = "N", ec_s = " ESCAPE '\\'";
    // func_date_s: a yyyyMMdd text x to a date is date1 x date4 (date2, date3 unused).
    public string date1_s = "TO_DATE(", date2_s = "", date3_s = "", date4_s = ",'YYYYMMDD')";
    // _DAY_CHAR/_DAY_DATE(a;b): the date a plus b days; _WEEK_*(a): the weekday 0 (Sunday) to 6.
    public string day1_s = "(", day2_s = "+(", day3_s = "))", week1_s = "CAST(EXTRACT(DOW FROM ", week2_s = ") AS INTEGER)";
    // _DIV(a;b) = div1 a/b div2; _MOD(a;b) = mod1 a mod2 b mod3; _FIND(s;p) = find1 p find2 s find3.
    public string div1_s = "(", div2_s = ")", mod1_s = "MOD(", mod2_s = ",", mod3_s = ")", find1_s = "POSITION(", find2_s = " IN ", find3_s = ")";
    public string ceil_s = "CEIL", rand_s = "RANDOM()", repeat_s = "REPEAT", cast_oracle1_s = "", cast_oracle2_s = "";
    public string cube1_s = "CUBE", cube2_s = "", rollup1_s = "ROLLUP", rollup2_s = "";
    // The server's time: _NOW0 a timestamp, _NOW_DATE a date, _NOW8 yyyyMMdd, _NOW17 yyyyMMdd HH:mm:ss.
    public string now0_s = "CURRENT_TIMESTAMP", now_date_s = "CURRENT_DATE", now8_s = "TO_CHAR(CURRENT_TIMESTAMP,'YYYYMMDD')", now17_s = "TO_CHAR(CURRENT_TIMESTAMP,'YYYYMMDD HH24:MI:SS')";
    // Type words and the rest of a statement: _LOCK1 after the table, _LOCK2 after the WHERE clause.
    public string sql_char_set_s = "", sql_date_time_s = "TIMESTAMP", sql_length_s = "LENGTH", sql_nchar_s = "CHAR", sql_null_s = "NULL", sql_nvarchar_s = "VARCHAR", sql_varchar_s = "VARCHAR";
    public string lock1_s = "", lock2_s = " FOR UPDATE", from_dual_s = "", set1_s = "", set2_s = "";
    // Functions, procedures and triggers in PL/pgSQL.
    public string proc_s = "PROCEDURE", proc_l_s = "(", proc_r_s = ")", func_begin_s = "AS $$ BEGIN", func_end_s = "END; $$ LANGUAGE plpgsql", func_returns_s = "RETURNS";
    public string object_as_s = "AS $$", object_begin_s = "BEGIN", object_end_s = "END; $$ LANGUAGE plpgsql", object_main_s = "public";
    public string o_if_s = "IF ", o_then_s = " THEN", o_end_s = "END;", o_end_if_s = "END IF;", o_set_s = "", o_from_s = " := ", o_equal_s = " := ", o_default_s = " DEFAULT ", o_declare_s = "DECLARE";
    public string o_new_s = "NEW.", o_old_s = "OLD.", o_fd_s = "NEW.", o_fs_s = "NEW.", o_wd_s = "", o_ws_s = "", o_in1_s = "IN ", o_in2_s = "", o_data_s = "NEW", o_data_sql_s = "RETURN NEW;";

    public ii_db_l() {
        function_v("ATAN2", "", "", 2);
        function_v("NVL", "COALESCE", "", 2);
        function_v("ISNULL", "COALESCE", "", 2);
        function_v("IFNULL", "COALESCE", "", 2);
        function_v("LEN", "LENGTH", "", 1);
        function_v("LCASE", "LOWER", "", 1);
        function_v("UCASE", "UPPER", "", 1);
        function_v("LOG10", "LOG", "", 1);
        function_v("CHAR", "CAST(", " AS VARCHAR)", 1);
        function_v("INT", "CAST(", " AS INTEGER)", 1);
    }
    private void function_v(string name_si, string left_si, string right_si, int count_ii) {
        k_a.Add(name_si);
        s1_a.Add(left_si);
        s2_a.Add(right_si);
        cnt_a.Add(count_ii);
        oracle_a.Add(0);
    }
}
