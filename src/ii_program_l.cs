using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// The members of ii_program_l that the parser (fetch_b), the resolver (get_data_b) and the run
/// read: its state, its lists made per instance, the constants and the helper methods.
/// </summary>
public partial class ii_program_l {
    // Index of the START item in data_a; section slots in etc_a; login items in z_n.security_a.
    public const int START = 0;
    public const int BEGIN = 0, STOP_BEFORE = 1, STOP_AFTER = 2, END = 3, COLOR = 4, SQL = 5;
    public const int PERSON = 0, PASSWORD = 1;
    // Values of sw_data: the kind of the current section.
    public const int SW_NON = 0, SW_START = 1, SW_ETC = 2, SW_BEGIN_END = 3, SW_DATA = 4, SW_SET = 5, SW_WORK = 6;
    // The names CONTROL= accepts; each C_ constant is the index of its name here and in CONTROL_IX.
    public static readonly string[] CONTROL_SX = { "0", "1_PROGRAM", "2", "2_PROGRAM", "3", "3_PROGRAM", "BEGIN_ENTER", "CUBE", "ERROR", "ERROR_SQL", "HIGH", "MAX", "PROGRAM", "RESTORE_DB", "ROLLUP", "SAME", "SQL_D", "SQL_DBO", "SQL_LOGIN", "SQL_O", "SQL_OUT", "SQL_TEST", "WIDTH" };
    public const int C_0 = 0, C_1_PROGRAM = 1, C_2 = 2, C_2_PROGRAM = 3, C_3 = 4, C_3_PROGRAM = 5, C_BEGIN_ENTER = 6, C_CUBE = 7, C_ERROR = 8, C_ERROR_SQL = 9, C_HIGH = 10, C_MAX = 11,
        C_PROGRAM = 12, C_RESTORE_DB = 13, C_ROLLUP = 14, C_SAME = 15, C_SQL_D = 16, C_SQL_DBO = 17, C_SQL_LOGIN = 18, C_SQL_O = 19, C_SQL_OUT = 20, C_SQL_TEST = 21, C_WIDTH = 22;

    public ii_z_l z_n;
    public ii_z_mt_l z_mt_n;
    public ArrayList data_a = new ArrayList(), set_a = new ArrayList(), work_a = new ArrayList(), table_a = new ArrayList(), etc_a = new ArrayList(),
        form_a = new ArrayList(), form_data_a = new ArrayList(), name_a = new ArrayList(), name_start_a = new ArrayList(),
        name_end_a = new ArrayList(), copy_save_a = new ArrayList(), copy_end_a = new ArrayList(), msg_a = new ArrayList(), sql0_a = new ArrayList(),
        join_a = new ArrayList(), join_alias_my_a = new ArrayList(), join_alias_other_a = new ArrayList(), join_key_my_a = new ArrayList(),
        join_key_other_a = new ArrayList(), keep_alias_a = new ArrayList(), keep_table_a = new ArrayList(), json_a = new ArrayList(),
        xml_a = new ArrayList();
    public ArrayList now_a;
    public string[] sx, o_table_sx = new string[0], o_insert_update_sx;
    public int[] CONTROL_IX = new int[CONTROL_SX.Length], sql_cnt_ix = new int[1], sql_record_cnt_ix = new int[6], sql_column_cnt_ix = new int[6];
    public ii_read_l[] read_nx = { new ii_read_l(), new ii_read_l(), new ii_read_l() };
    public ii_zz_l w_s_n = new ii_zz_l(), name_copy_s_n = new ii_zz_l(), name_name_n = new ii_zz_l(), name2_name_n = new ii_zz_l(),
        i_n = new ii_zz_l(), j_n = new ii_zz_l(), w_data_dummy_s_n = new ii_zz_l();
    public ii_data_l w_data_n, section_data_n, now_n, find_name_data_n, set_data_data_n;
    public ii_paint_list_l paint_list_n = new ii_paint_list_l();
    public ii_keyboard_l keyboard_n = new ii_keyboard_l();
    public string program_s = "", cmd_s = "", seq_s = "", job_part_s = "", job_permission_s = "", job_permission_default_s = "", sql_permission_s = "",
        table_s = "", table_alias_s = "", table_edit_s = "", join_cmd_s = "", join_key_s = "", join_on_s = "", join_table_s = "", sql_s = "",
        sql_select_s = "", sel_s = "", sel_test_s = "", now_kind_s = "", page_s = "", wmi_s = "", code39_s = "", digit11_s = "", jan_s = "",
        full_size_s = "", program_name_key_s = "", program_name_key_sep_s = "", program_name_data_s = "", program_name_data_sep_s = "",
        data_all_s = "", data_all_sql_s = "", where_and_s = "", order_by_s = "", group_by_s = "", cube_rollup_s = "", continue_s = "", o_into_s = "",
        o_sql_s = "", modori_now_kind_s = "", find_name_kind_s = "", set_data_data_s = "", restore_db_s = "", url_encode_decode_s = "",
        and_space_s = "", arg_s = "", code_s = "", date_s = "", date_good_s = "", date_time_s = "", date_time_good_s = "", edit_s = "",
        edit_error_s = "", environment_s = "", find_char_s = "", find_char_not_s = "", find_char_last_s = "", find_char_last_not_s = "",
        find_count_s = "", find_repeat_s = "", find_string_s = "", find_string_not_s = "", find_string_last_s = "", find_string_last_not_s = "",
        having_s = "", login_id_s = "", lower_s = "", upper_s = "", next_s = "", o_o_s = "", o_where_s = "", program_read_data_s = "", space_s = "",
        space_erase_s = "", url_s = "", url_decode_s = "", url_encode_s = "", variable_s = "";
    public char set_data_type_c = ' ';
    public bool sw_resize_b, sw_set_input_b, sw_set_key_input_b;
    /// <summary>The person has logged in: held by z_mt_n, so every program of the session answers ?_PERSON? and the like.</summary>
    public bool sw_security_b { get { return z_mt_n.sw_security_b; } set { z_mt_n.sw_security_b = value; } }
    public int line, column, begin_line, line_start, line_occurs, line_offset, line_default, line_max, line_now, line_cnt, column_max, column_occurs,
        column_offset, column_cnt, form_column_offset, form_occurs_start, form_max, form_x_max, form_y_max, form_right_max, scroll_cnt_start,
        scroll_cnt_max, scroll_x_line_top, scroll_y_line_top, scroll_x_offset, scroll_y_offset, sw_x_scroll, sw_y_scroll, record_max, record_cnt,
        record_start_cnt, record_limit, record_down_limit, page_now, page_max, y_largechange, y_maximum, sw_data, sw_data_save, sw_comment,
        sw_comment2, sw_form, sw_caret_keep, sw_program_next, sw_tran, sw_msg, name_start, name2_start, repeat_start, repeat_max, repeat_cnt,
        repeat0_start, repeat0_max, repeat0_cnt, repeat2_start, repeat2_max, repeat2_cnt, program_cnt, program_no, set_input_start, set_input_end_cnt,
        data_input_end_cnt, data_key_cnt, keyboard_start_cnt, keyboard_cnt, now_cnt, click_set_top, click_set_bottom, click_data_top,
        click_data_bottom, data_start, set_start, find_name_i, exit_cnt, order_count, cancel, output_record_cnt, output_column_cnt, sql_limit_org, rc,
        random_i, file_record_cnt, file_column_cnt, split_char_count, split_form_count, modori_prog, i;

    public ii_program_l(ii_z_l z_n_ni, ii_z_mt_l z_mt_ni) {
        z_n = z_n_ni;
        z_mt_n = z_mt_ni;
        ii_data_l start_n = new ii_data_l(z_n);
        start_n.title_s = "_START";
        z_n.add_v(data_a, start_n);
        z_n.add_v(set_a, new ii_data_l(z_n));
        for (int ix = BEGIN; SQL >= ix; ix++) z_n.add_v(etc_a, new ii_data_l(z_n));
        now_a = data_a;
    }

    /// <summary>An unknown or unusable name: sets z_n.err_s and returns false.</summary>
    private bool set_data_err_b(string name_si) {
        z_n.err_s = "not found (data name) (" + name_si + ")";
        return false;
    }
    /// <summary>An @option that does not apply: sets z_n.err_s and returns false.</summary>
    private bool set_data_err2_b(string option_si) {
        z_n.err_s = "bad (option) (" + option_si + ")";
        return false;
    }
    /// <summary>Finds a $name in the programs before this one, nearest first, into set_data_data_n/_s/type_c.</summary>
    private bool set_old_data_data_b(string name_si) {
        name_si = z_n.upper_s(name_si);
        for (int j = z_mt_n.program_list_n.a.IndexOf(this) - 1; 0 <= j; j--) {
            ii_program_l old_n = (ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j);
            if (set_data_data_b(name_si, old_n.data_a) || set_data_data_b(name_si, old_n.set_a) || set_data_data_b(name_si, old_n.work_a)) return true;
        }
        set_data_data_b(name_si, new ArrayList());
        return false;
    }
    /// <summary>Evaluates an integer expression (+ - * / and parentheses) into result_ni.i; empty text leaves it unchanged.</summary>
    private bool compute_b(ii_zz_l result_ni, string expr_si) {
        ii_zz_l at_n = new ii_zz_l();
        string s = z_n.replace_s(expr_si, " ", "");
        if (z_n.equal_b(s, "")) return true;
        at_n.c = '\0';
        int value = compute_sum_i(s, at_n);
        if (0 != at_n.c || z_n.length(s) != at_n.i) {
            z_n.err_s = "bad (compute) (" + expr_si + ")";
            return false;
        }
        result_ni.i = value;
        return true;
    }
    private int compute_sum_i(string s, ii_zz_l at_n) {
        int value = compute_term_i(s, at_n);
        while ('+' == z_n.get_c(s, at_n.i) || '-' == z_n.get_c(s, at_n.i)) value += '+' == z_n.get_c(s, at_n.i++) ? compute_term_i(s, at_n) : -compute_term_i(s, at_n);
        return value;
    }
    private int compute_term_i(string s, ii_zz_l at_n) {
        int value = compute_factor_i(s, at_n), right;
        while ('*' == z_n.get_c(s, at_n.i) || '/' == z_n.get_c(s, at_n.i)) {
            if ('*' == z_n.get_c(s, at_n.i++)) value *= compute_factor_i(s, at_n);
            else if (0 == (right = compute_factor_i(s, at_n))) at_n.c = '/';
            else value /= right;
        }
        return value;
    }
    private int compute_factor_i(string s, ii_zz_l at_n) {
        int start = at_n.i, value;
        if ('-' == z_n.get_c(s, at_n.i)) {
            at_n.i++;
            return -compute_factor_i(s, at_n);
        }
        if ('(' == z_n.get_c(s, at_n.i)) {
            at_n.i++;
            value = compute_sum_i(s, at_n);
            if (')' != z_n.get_c(s, at_n.i++)) at_n.c = '(';
            return value;
        }
        while (char.IsDigit(z_n.get_c(s, at_n.i))) at_n.i++;
        value = z_n.to_int(z_n.substring_s(s, start, at_n.i - start), '+', 0, 0);
        if (!z_n.return_b) at_n.c = '?';
        return value;
    }
    /// <summary>Reads the range of REPEAT=: "first,last" or "last" (first 1); an empty value gives an empty range.</summary>
    private bool repeat_set_b(ii_zz_l last_ni, ii_zz_l first_ni) {
        if (!data_set_b(w_s_n, 2)) return false;
        first_ni.i = 1;
        last_ni.i = 0;
        if (z_n.equal_b(w_s_n.s, "")) return true;
        sx = z_n.split_sx(w_s_n.s, ',');
        if (2 < z_n.count(sx)) {
            z_n.err_s = "bad (REPEAT=) (" + w_s_n.s + ")";
            return false;
        }
        last_ni.i = z_n.to_int(sx[z_n.count(sx) - 1], '-', 0, 1);
        if (z_n.return_b && 2 == z_n.count(sx)) first_ni.i = z_n.to_int(sx[0], '-', 0, 1);
        if (!z_n.return_b) z_n.err_s = "not numeric (REPEAT=) (" + w_s_n.s + ")";
        return z_n.return_b;
    }
    /// <summary>
    /// A line condition at the cursor: a run of length_ii digits, or a token of length_ii
    /// characters in brackets ("[P]", "[EN]", "[INPUT]", "[MENU_OUTPUT]"), compared with value_si
    /// or value2_si. A digit run must end at a blank or '|'. Returns 2 when equal, 1 when not (the
    /// cursor then stands after the condition), and 0 when there is no such condition.
    /// </summary>
    private int sw_check_b(int length_ii, string value_si, string value2_si) {
        int at = z_n.prog_n.i, bracket = char.IsDigit(z_n.get_c(z_n.prog_s_n.s, at)) ? 0 : 1;
        if (1 == bracket && ('[' != z_n.get_c(z_n.prog_s_n.s, at) || ']' != z_n.get_c(z_n.prog_s_n.s, at + 1 + length_ii))) return 0;
        if (0 == bracket && !z_n.equal_b(z_n.get_c(z_n.prog_s_n.s, at + length_ii), ' ', '|')) return 0;
        string token_s = z_n.substring_s(z_n.prog_s_n.s, at + bracket, length_ii);
        if (0 <= z_n.index_any(token_s, "[] ".ToCharArray(), 0)) return 0;
        z_n.prog_n.i = at + length_ii + 2 * bracket;
        return z_n.equal_b(token_s, value_si) || !z_n.equal_b(value2_si, "") && z_n.equal_b(token_s, value2_si) ? 2 : 1;
    }
    /// <summary>
    /// Completes the open join into join_a: INNER/LEFT/RIGHT/FULL join the table on its index keys
    /// (JOIN_KEY= names the other side's columns, else the same names) and JOIN_ON= text; the 2
    /// forms join on the JOIN_ON= text alone; COMMA lists the table.
    /// </summary>
    private void join_after_v() {
        string kind_s = z_n.replace_s(join_cmd_s, "2", ""), on_s = "", sep_s = "";
        string my_s = (string)z_n.get_n(join_alias_my_a, z_n.count(join_alias_my_a) - 1);
        string other_s = (string)z_n.get_n(join_alias_other_a, z_n.count(join_alias_other_a) - 1);
        string[] key_sx = z_n.split_sx(join_key_s, ',');
        if (!z_n.ends_with_b(join_cmd_s, "2")) for (int k = 0; z_n.count(join_key_my_a) > k; k++) {
            string other_column_s = k < z_n.count(key_sx) && !z_n.equal_b(z_n.trim_s(key_sx[k]), "") ? z_n.trim_s(key_sx[k]) : (string)z_n.get_n(join_key_other_a, k);
            on_s += sep_s + my_s + "." + (string)z_n.get_n(join_key_my_a, k) + "=" + (z_n.index(other_column_s, '.') < 0 ? other_s + "." : "") + other_column_s;
            sep_s = " AND ";
        }
        if (!z_n.equal_b(join_on_s, "")) on_s += sep_s + "(" + join_on_s + ")";
        if (z_n.equal_b(kind_s, "COMMA")) z_n.add_v(join_a, ", " + join_table_s + " " + my_s);
        else z_n.add_v(join_a, (z_n.equal_b(kind_s, "INNER") ? "INNER JOIN " : kind_s + " OUTER JOIN ") + join_table_s + " " + my_s + (z_n.equal_b(on_s, "") ? "" : " ON " + on_s));
        join_cmd_s = join_key_s = join_on_s = "";
        z_n.clear_v(join_key_my_a);
        z_n.clear_v(join_key_other_a);
    }
    /// <summary>
    /// Procedural INSERT or UPDATE of the program's table (o_insert_update_sx[0] names another)
    /// from the new row's columns: _O_INSERT inserts the DATA columns, the _O_UPDATE kinds set them
    /// where the keys equal the old row's.
    /// </summary>
    private string o_insert_update_s(string kind_si) {
        string table = null != o_insert_update_sx && 0 < z_n.count(o_insert_update_sx) && !z_n.equal_b(o_insert_update_sx[0], "") ? o_insert_update_sx[0] : table_s;
        string names_s = "", values_s = "", set_s = "", where_s = "";
        o_insert_update_sx = null;
        for (int k = 1; z_n.count(data_a) > k; k++) {
            ii_data_l data_n = (ii_data_l)z_n.get_n(data_a, k);
            if ('*' == data_n.mark1_c) continue;
            names_s += (z_n.equal_b(names_s, "") ? "" : ",") + data_n.name_s;
            values_s += (z_n.equal_b(values_s, "") ? "" : ",") + z_mt_n.db_n.o_new_s + data_n.name_s;
            if ('K' == data_n.mark1_c) where_s += (z_n.equal_b(where_s, "") ? "" : " AND ") + data_n.name_s + "=" + z_mt_n.db_n.o_old_s + data_n.name_s;
            else set_s += (z_n.equal_b(set_s, "") ? "" : ",") + data_n.name_s + "=" + z_mt_n.db_n.o_new_s + data_n.name_s;
        }
        if (z_n.starts_with_b(kind_si, "_O_INSERT")) return "INSERT INTO " + table + "(" + names_s + ")VALUES(" + values_s + ");";
        return "UPDATE " + table + " SET " + set_s + (z_n.equal_b(where_s, "") ? "" : " WHERE " + where_s) + ";";
    }
    /// <summary>
    /// Database (schema) name of a _M/_W key: I_, the system name, the key's letters, the first
    /// letter of REAL/TEST and of the input/output selector, then permission and part.
    /// </summary>
    private string _pmx_s(string key_si, string real_test_si, string inp_out_si, string permission_si, string part_si) {
        int end = z_n.index(key_si, '_', 1);
        string head_s = -1 == end ? z_n.substring_s(key_si, 1) : z_n.substring_s(key_si, 1, end - 1);
        return "I" + z_mt_n.db_n.user_sep_s + z_n.system_s + z_mt_n.db_n.user_sep_s + head_s + z_n.substring_s(real_test_si, 0, 1) + z_n.substring_s(inp_out_si, 0, 1) + permission_si + part_si;
    }
    /// <summary>Column expression of a DATA item: its SELECT= text, else its aliased column.</summary>
    private string select_s(ii_data_l data_ni) {
        return z_n.equal_b(data_ni.select_s, "") ? z_mt_n.set_alias_column_name_s(data_ni.name_s) : z_mt_n.edit_s(data_ni.select_s);
    }

    /// <summary>
    /// Runs the code of a section (section1_s, then section2_s of etc_a[etc_ii]): statements
    /// ended by ';', each expanded by edit_b when it is reached. SET{NAME=value} gives a field the
    /// value of a name, a number or a 'text'. Returns 0, or 1 with z_n.err_s set.
    /// </summary>
    public int section(string name_si, int etc_ii) {
        ii_data_l etc_n = (ii_data_l)z_n.get_n(etc_a, etc_ii);
        string save_kind_s = now_kind_s;
        now_kind_s = name_si;
        int result = statements_i(etc_n.section1_s + etc_n.section2_s, name_si);
        now_kind_s = save_kind_s;
        return result;
    }
    private int section_color() {
        return section("COLOR", COLOR);
    }
    /// <summary>A section's SQL1{}, SQL2{} or SQL_SET{} statement on the program's connection, so inside its open transaction where there is one: its rows and columns go to slot slot_ii of sql_record_cnt_ix and sql_column_cnt_ix. Returns 1 with the database's message in z_n.err_s.</summary>
    private int sql_statement_i(int slot_ii, string sql_si) {
        set_where_parameter_v();
        if (0 != z_mt_n.sql_n.sql_usr(sql_si, z_n.inp_out_s)) return 1;
        sql_record_cnt_ix[slot_ii] = z_n.db_record_cnt;
        sql_column_cnt_ix[slot_ii] = z_n.db_column_cnt;
        return 0;
    }
    /// <summary>
    /// The NAME=value of a word_si{} statement: the field NAME goes to find_name_data_n and value
    /// to value_ni.s, for SET{} as the value of a name, a number or a 'text'. False with z_n.err_s set.
    /// </summary>
    private bool target_b(string pair_si, string word_si, string raw_si, ii_zz_l value_ni) {
        int equal = z_n.index(pair_si, '=');
        if (0 > equal) {
            z_n.err_s = "not found (=) (" + raw_si + ")";
            return false;
        }
        string target_s = z_n.trim_s(z_n.substring_s(pair_si, 0, equal));
        value_ni.s = z_n.equal_b(word_si, "SET") ? "" : z_n.trim_s(z_n.substring_s(pair_si, equal + 1));
        if (z_n.equal_b(word_si, "SET") && !get_data_b(value_ni, new ii_zz_l(), z_n.trim_s(z_n.substring_s(pair_si, equal + 1)))) return false;
        if (find_name_b(target_s)) return true;
        z_n.err_s = "not found (data name) " + word_si + "{" + target_s + "}";
        return false;
    }
    /// <summary>
    /// Runs the statements of a section of kind_si. SQL1{statement} and SQL2{statement} run the
    /// statement; SQL_SET{A=B,...}statement runs it and gives field A column B of the first row;
    /// COLOR{NAME=code} gives a field the brush of a colour code; EXIT{NAME} names the field the
    /// cursor goes to (exit_cnt). PROGRAM{} starts a program on top of this one
    /// and suspends the section: modori_prog and modori_now_kind_s keep where it resumes.
    /// </summary>
    private int statements_i(string code_si, string kind_si) {
        ii_zz_l statement_n = new ii_zz_l(), value_n = new ii_zz_l();
        int at = 0, end, open, close, number = 0, skip = z_n.equal_b(modori_now_kind_s, kind_si) ? modori_prog : 0;
        modori_prog = 0;
        while (at < z_n.length(code_si)) {
            // A ';' between '?' marks belongs to the placeholder ("?F1[2;3]?"), not to the statement's end.
            int marks = 0;
            for (end = at; end < z_n.length(code_si) && (';' != z_n.get_c(code_si, end) || 1 == marks % 2); end++) if ('?' == z_n.get_c(code_si, end)) marks++;
            string raw_s = z_n.trim_s(z_n.substring_s(code_si, at, end - at));
            at = end + 1;
            if (z_n.equal_b(raw_s, "") || number++ < skip) continue;
            if (!z_mt_n.edit_b(statement_n, raw_s)) return 1;
            string word_s = z_n.upper_s(z_n.trim_s(z_n.substring_s(statement_n.s, 0, open = z_n.index(statement_n.s, '{'))));
            close = z_n.last_index(statement_n.s, '}');
            if (0 > open || close < open) {
                z_n.err_s = "bad (statement) (" + raw_s + ")";
                return 1;
            }
            string args_s = z_n.substring_s(statement_n.s, open + 1, close - open - 1);
            if (z_n.equal_b(word_s, "SET")) {
                if (!target_b(args_s, word_s, raw_s, value_n)) return 1;
                find_name_data_n.data_s = value_n.s;
                redraw_v(find_name_data_n);
            } else if (z_n.equal_b(word_s, "SQL1", "SQL2")) {
                if (0 != sql_statement_i(z_n.equal_b(word_s, "SQL1") ? 1 : 2, args_s)) return 1;
            } else if (z_n.equal_b(word_s, "SQL_SET")) {
                close = z_n.index(statement_n.s, '}', open);
                if (0 != sql_statement_i(4, z_n.substring_s(statement_n.s, close + 1))) return 1;
                foreach (string pair_s in z_n.split_sx(z_n.substring_s(statement_n.s, open + 1, close - open - 1), ',')) {
                    if (z_n.equal_b(z_n.trim_s(pair_s), "")) continue;
                    if (!target_b(pair_s, word_s, raw_s, value_n)) return 1;
                    int at_column = z_mt_n.sql_n.name_a.IndexOf(z_n.upper_s(value_n.s));
                    if (0 > at_column) {
                        z_n.err_s = "not found (column) SQL_SET{" + z_n.trim_s(pair_s) + "}";
                        return 1;
                    }
                    find_name_data_n.data_s = z_n.count(z_mt_n.sql_n.sql_a) > at_column ? (string)z_n.get_n(z_mt_n.sql_n.sql_a, at_column) : "";
                    redraw_v(find_name_data_n);
                }
            } else if (z_n.equal_b(word_s, "COLOR")) {
                if (!target_b(args_s, word_s, raw_s, value_n)) return 1;
                find_name_data_n.Brush_n = ii_data_l.color_n(value_n.s, z_n);
                redraw_v(find_name_data_n);
            } else if (z_n.equal_b(word_s, "EXIT")) {
                if (!exit_b(z_n.trim_s(args_s), "EXIT")) return 1;
            } else if (z_n.equal_b(word_s, "PROGRAM")) {
                if (0 != program_start_i(args_s)) return 1;
                if (-2 == z_n.sw_program) {
                    modori_prog = number;
                    modori_now_kind_s = kind_si;
                    return 0;
                }
            } else {
                z_n.err_s = "bad (statement) (" + raw_s + ")";
                return 1;
            }
        }
        return 0;
    }
}
