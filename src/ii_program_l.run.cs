/*
 * Runs one screen program over a database table: it sets up the table alias and join lists, sizes
 * the form, starts input on the SET or DATA fields and drives the record actions. run_sql_b
 * collapses repeated line breaks in the edited query, selects rows into sql0_a and works out page
 * and scroll limits. form_data_b then lays those rows into the form grid one page at a time, and
 * the scroll methods reuse it. program_i wraps a cancel, change or add of the current record
 * between STOP_BEFORE and STOP_AFTER sections in one transaction, then commits or rolls back.
 * Cursor state (now_kind_s, now_cnt, now_a, line, column), message numbers in sw_msg and the
 * shared z_n and z_mt_n objects tie the methods together.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public partial class ii_program_l {
    /// <summary>
    /// Registers the main table as the first join entry under its alias, then hands it to
    /// set_table; returns true only when set_table returns 0.
    /// </summary>
    private bool set_table_b() {
        // An empty alias becomes X1, so the join and keep lists below never hold an empty alias.
        if (z_n.equal_b(table_alias_s, "")) table_alias_s = "X1";
        z_n.add_v(join_alias_my_a, table_alias_s);
        z_n.add_v(join_alias_other_a, "");
        z_n.add_v(join_a, "FROM " + table_s + " " + table_alias_s);
        z_n.add_v(keep_alias_a, table_alias_s);
        z_n.add_v(keep_table_a, table_s);
        // table_edit_s is assigned inside the argument list, so it holds the edited table name
        // even when set_table fails; update_s and program_add_v build their SQL from it.
        if (0 == z_mt_n.sql_n.set_table(table_a, "&" + table_alias_s, table_edit_s = z_mt_n.edit_s(table_s), z_n.inp_out_s, 0)) {
            if (z_n.equal_b(z_mt_n.sql_n.z_value_sx[0], "0")) z_mt_n.set_name_data_b(z_n.sw_a, "Z_CANCEL_WHERE", "-");
            return true;
        } else return false;
    }
    /// <summary>
    /// The else belongs to the inner if. With C_HIGH at 0, a height above the desktop is clipped to
    /// it and falls through to turn on vertical scrolling, while a height that fits is taken as is
    /// and returns without scrolling; with C_HIGH set, only scrolling is turned on. Example:
    /// desktop 800 and request 1000 give form_y_max 800 and sw_y_scroll 1.
    /// </summary>
    private void form_high_v(int i_ii) {
        if (0 == CONTROL_IX[C_HIGH]) if (z_mt_n.form_y_desktop < i_ii) {
            form_y_max = z_mt_n.form_y_desktop;
            sw_resize_b = true;
        } else {
            form_y_max = i_ii;
            sw_resize_b = true;
            return;
        }
        sw_y_scroll = 1;
    }
    /// <summary>
    /// Same rule as form_high_v, applied to the width; only the scrolling path also records the
    /// requested width in form_right_max.
    /// </summary>
    private void form_width_v(int i_ii) {
        if (0 == CONTROL_IX[C_WIDTH]) if (z_mt_n.form_x_desktop < i_ii) {
            form_x_max = z_mt_n.form_x_desktop;
            sw_resize_b = true;
        } else {
            form_x_max = i_ii;
            sw_resize_b = true;
            return;
        }
        sw_x_scroll = 1;
        form_right_max = i_ii;
    }
    /// <summary>
    /// Redraws each form_data_a entry whose line lies in begin_ii to end_ii inclusive, shifted down
    /// by line_ii, at its own column and width. The loop counter is the class field i.
    /// </summary>
    private void form_display_v(int begin_ii, int end_ii, int line_ii) {
        for (i = 0; z_n.count(form_data_a) > i; i++) if (((ii_data_l)z_n.get_n(form_data_a, i)).line >= begin_ii && ((ii_data_l)z_n.get_n(form_data_a, i)).line <= end_ii) display_v(((ii_data_l)z_n.get_n(form_data_a, i)).data_s, line_ii + ((ii_data_l)z_n.get_n(form_data_a, i)).line, ((ii_data_l)z_n.get_n(form_data_a, i)).column, z_n.form_length(((ii_data_l)z_n.get_n(form_data_a, i)).data_s), 'N');
    }
    /// <summary>
    /// Runs the BEGIN section, then puts the cursor on the DATA fields or on the SET fields and
    /// passes control to main_v.
    /// </summary>
    public void begin2_v() {
        line = begin_line;
        if (0 != section("BEGIN", BEGIN)) {
            z_mt_n.sw_err = z_n.SW_ABORT;
            return;
        }
        if (-2 == z_n.sw_program) return;
        // Input is not started when sw_program is -2, or when it is a program index other than the
        // count of programs in the list.
        if (0 <= z_n.sw_program && z_n.sw_program != z_n.count(z_mt_n.program_list_n.a)) return;
        // A program_c of M or a program_s of NOT goes straight to DATA input; the others start at
        // SET entry 1, after entry 0 is shown when set_start is 0.
        if ('M' == z_mt_n.program_c || z_n.equal_b(program_s, "NOT")) {
            begin_data_v();
            data_save_v("DATA");
        } else {
            if (0 == set_start) display_v(0, (ii_data_l)z_n.get_n(set_a, 0), "SET");
            begin_set_b(1);
        }
        // main_v gets no key (0) when C_BEGIN_ENTER is 0 and the program is NOT, is the only one
        // in the list or has set_input_end_cnt other than -1; otherwise it gets Return, as if
        // Enter were pressed.
        main_v(CONTROL_IX[C_BEGIN_ENTER] == 0 && (z_n.equal_b(program_s, "NOT") || 1 == z_n.count(z_mt_n.program_list_n.a) || -1 != set_input_end_cnt) ? 0 : Keys.Return, false, 0);
    }
    private void begin_data_v() {
        now_kind_s = "DATA";
        now_cnt = data_start;
        keyboard_start_cnt = -1;
        now_a = data_a;
        line = line_offset + (0 < line_start ? line_start - 1 : 0);
        column = column_offset;
    }
    /// <summary>
    /// Moves the cursor to SET entry start_ii at line and column 0 and saves the SET values so
    /// data_cancel_v can restore them.
    /// </summary>
    private void begin_set_b(int start_ii) {
        now_kind_s = "SET";
        now_cnt = start_ii;
        keyboard_start_cnt = -1;
        now_a = set_a;
        keyboard_cnt = set_input_start;
        line = column = 0;
        data_save_v("SET");
    }
    /// <summary>
    /// Builds an UPDATE of the current record for CHANGE, ADD or CANCEL: the SET list from the data
    /// fields (left out for CANCEL), then the z_update_s columns, and a WHERE clause joining the
    /// key fields with AND. For CHANGE with an empty SET list it sets sw_msg to txt_ng_same and
    /// returns an empty string, which program_change detects through sw_msg.
    /// </summary>
    private string update_s(string s_si) {
        string set_list_s = "";
        if (!z_n.equal_b(s_si, "CANCEL")) set_list_s = sql_data_all_s(",", ' ', 1, s_si);
        if (z_n.equal_b(s_si, "CHANGE") && z_n.equal_b(set_list_s, "")) {
            sw_msg = z_mt_n.txt_ng_same;
            return "";
        } else return "UPDATE " + table_edit_s + " SET " + (z_n.equal_b(s_si, "CANCEL") ? "" : set_list_s + program_name_data_sep_s) + z_mt_n.z_update_s(s_si, "", "") + " WHERE " + sql_data_all_s(" AND ", 'K', 1, "");
    }
    /// <summary>
    /// For INPUT with sw_ii 0, first checks that each data field with a blank mark1_c still matches
    /// its value in sql_a; sql_idx moves only on such fields. Returns 0 on success, 1 on a mismatch
    /// or empty change, or the nonzero result of a failed update, with sw_msg holding the message
    /// number.
    /// </summary>
    private int program_change(int sw_ii) {
        int idx, sql_idx; int result = 0;
        if (z_n.equal_b(program_s, "INPUT") && 0 == sw_ii) {
            idx = 1;
            sql_idx = 1;
            for (; idx < z_n.count(data_a); idx++) if (' ' == ((ii_data_l)z_n.get_n(data_a, idx)).mark1_c) if (!((ii_data_l)z_n.get_n(data_a, idx)).compare_save_b((string)z_n.get_n(z_mt_n.sql_n.sql_a, sql_idx++), z_n)) {
                sw_msg = z_mt_n.txt_ng_data;
                return 1;
            }
        }
        // -1 marks that update_s set no message; any other value means the SET list was empty.
        // That is an error for sw_ii 0, but otherwise result stays 0 and the run is reported as
        // txt_ok_3.
        sw_msg = -1;
        string update_sql = update_s("CHANGE");
        if (-1 == sw_msg) result = z_mt_n.sql_n.sql_usr(update_sql, z_n.inp_out_s);
        else if (0 == sw_ii) return 1;
        if (0 == result) sw_msg = z_mt_n.txt_ok_3; else sw_msg = z_mt_n.txt_ng_xxxx;
        return result;
    }
    /// <summary>
    /// Runs the CANCEL form of update_s, whose SET part holds only the z_update_s columns, and
    /// reports txt_ok_1 or txt_ng_xxxx.
    /// </summary>
    private int program_cancel() {
        int result = z_mt_n.sql_n.sql_usr(update_s("CANCEL"), z_n.inp_out_s);
        if (0 == result) sw_msg = z_mt_n.txt_ok_1; else sw_msg = z_mt_n.txt_ng_xxxx;
        return result;
    }
    /// <summary>
    /// With no row from the select in program_i it inserts keys, data fields and the z_insert
    /// columns in matching order; when a row was found it updates that row with the ADD form of
    /// update_s instead.
    /// </summary>
    private int program_add_v() {
        int result;
        string sql_text;
        if (0 == z_n.db_record_cnt) sql_text = "INSERT INTO " + table_edit_s + "(" + program_name_key_s + program_name_data_sep_s + program_name_data_s + "," + z_mt_n.z_insert_name_s() + ")" + "VALUES(" + sql_data_all_s(",", 'K', 0, "") + program_name_data_sep_s + sql_data_all_s(",", ' ', 0, "") + "," + z_mt_n.z_insert_value_s() + ")";
        else sql_text = update_s("ADD");
        result = z_mt_n.sql_n.sql_usr(sql_text, z_n.inp_out_s);
        if (0 == result) sw_msg = z_mt_n.txt_ok_2; else sw_msg = z_mt_n.txt_ng_xxxx;
        return result;
    }
    /// <summary>
    /// Runs one record action in stages: STOP_BEFORE section, the action chosen by the START field
    /// (1 cancel, 2 add, 3 change), STOP_AFTER section, then commit or rollback. Each block runs
    /// when stage is at or below its own value, so an early stage flows through every later block,
    /// while a skip, error or abort raises stage to jump ahead. Returns 0 on success and 1 after a
    /// rollback; a sw_program of -2 after a section returns 0 at once, leaving any open transaction
    /// as it is.
    /// </summary>
    private int program_i(int sw_ii, string real_test_si) {
        int result; string mode_s = ((ii_data_l)z_n.get_n(data_a, START)).data_s;
        z_n.err_s = "";
        z_n.real_test_s = real_test_si;
        int st_before_resume = 1, st_before_skip = 2, st_program_skip = 3, st_after_resume = 4, st_after_skip = 5, st_error = 6, st_abort = 7;
        int stage = 0;
        // A positive modori_prog resumes a run: at the STOP_BEFORE section when modori_now_kind_s
        // starts with STOP_BEFORE, otherwise at the STOP_AFTER section.
        if (0 < modori_prog) if (z_n.starts_with_b(modori_now_kind_s, "STOP_BEFORE")) stage = st_before_resume; else stage = st_after_resume;
        // A fresh run skips STOP_BEFORE when both its section texts are empty; otherwise it opens
        // the transaction first, and a failed BEGIN TRANSACTION aborts.
        if (0 == stage) if (z_n.equal_b(((ii_data_l)z_n.get_n(etc_a, STOP_BEFORE)).section1_s, "") && z_n.equal_b(((ii_data_l)z_n.get_n(etc_a, STOP_BEFORE)).section2_s, "")) stage = st_before_skip; else if (0 != z_mt_n.sql_n.sql_usr("BEGIN TRANSACTION", z_n.inp_out_s)) stage = st_abort; else sw_tran = 1;
        if (st_before_resume >= stage) if (0 != section("STOP_BEFORE", STOP_BEFORE)) {
            sw_msg = z_mt_n.txt_ng_xxxx;
            stage = st_abort;
        } else {
            if (-2 == z_n.sw_program) return 0;
            z_n.real_test_s = real_test_si;
        }
        if (st_before_skip >= stage) {
            // Runs at most once; each break leaves with stage set to the outcome.
            while (true) {
                // The action is skipped with no table or key names, with C_PROGRAM set, or with
                // C_1_PROGRAM, C_2_PROGRAM or C_3_PROGRAM set for mode 1, 2 or 3.
                if (z_n.equal_b(table_s, "") || z_n.equal_b(program_name_key_s, "") || 0 != CONTROL_IX[C_PROGRAM]) {
                    stage = st_program_skip;
                    break;
                }
                if (0 != CONTROL_IX[C_1_PROGRAM] && z_n.equal_b(mode_s, "1")) {
                    stage = st_program_skip;
                    break;
                }
                if (0 != CONTROL_IX[C_2_PROGRAM] && z_n.equal_b(mode_s, "2")) {
                    stage = st_program_skip;
                    break;
                }
                if (0 != CONTROL_IX[C_3_PROGRAM] && z_n.equal_b(mode_s, "3")) {
                    stage = st_program_skip;
                    break;
                }
                if (z_n.equal_b(mode_s, "3", "2", "1")) z_mt_n.trace_v(0, "*==(" + "PROGRAM(" + mode_s + ")[" + z_n.real_test_s + "]" + ")==*");
                if (0 == sw_tran) if (0 != z_mt_n.sql_n.sql_usr("BEGIN TRANSACTION", z_n.inp_out_s)) {
                    stage = st_abort;
                    break;
                }
                sw_tran = 1;
                // Selects Z_CANCEL, plus the data columns for mode 3 when there are any. With
                // sw_ii nonzero a failed select does not stop the action.
                if (0 != z_mt_n.sql_n.sql_usr(get_sql_select_s("Z_CANCEL" + (z_n.equal_b(mode_s, "3") && !z_n.equal_b(program_name_data_s, "") ? "," + program_name_data_s : ""), 1), z_n.inp_out_s)) if (0 == sw_ii) {
                    stage = st_abort;
                    break;
                }
                // Add fails with txt_ng_find when a row exists and its first selected value, from
                // Z_CANCEL, is empty.
                if (z_n.equal_b(mode_s, "2")) {
                    if (0 != z_n.db_record_cnt && 0 < z_n.count(z_mt_n.sql_n.sql_a) && z_n.equal_b((string)z_n.get_n(z_mt_n.sql_n.sql_a, 0), "")) if (0 == sw_ii) {
                        sw_msg = z_mt_n.txt_ng_find;
                        stage = st_error;
                        break;
                    }
                } else {
                    // For other modes, no row and a row with a non-empty first value are both
                    // errors when sw_ii is 0. Otherwise a cancel is skipped and a change becomes
                    // an add, so such a change reaches program_add_v and, with a row present, its
                    // ADD update; any other mode falls to no action.
                    if (z_n.equal_b(0, z_n.db_record_cnt, z_n.count(z_mt_n.sql_n.sql_a))) {
                        if (0 == sw_ii) {
                            sw_msg = z_mt_n.txt_ng_none;
                            stage = st_error;
                            break;
                        } else {
                            if (z_n.equal_b(mode_s, "1")) {
                                stage = st_program_skip;
                                break;
                            }
                            if (z_n.equal_b(mode_s, "3")) mode_s = "2"; else mode_s = "";
                        }
                    } else if (!z_n.equal_b((string)z_n.get_n(z_mt_n.sql_n.sql_a, 0), "")) {
                        if (0 == sw_ii) {
                            sw_msg = z_mt_n.txt_ng_1;
                            stage = st_error;
                            break;
                        } else {
                            if (z_n.equal_b(mode_s, "1")) {
                                stage = st_program_skip;
                                break;
                            }
                            if (z_n.equal_b(mode_s, "3")) mode_s = "2"; else mode_s = "";
                        }
                    }
                }
                if (z_n.equal_b(mode_s, "3")) result = program_change(sw_ii);
                else if (z_n.equal_b(mode_s, "1")) result = program_cancel();
                else if (z_n.equal_b(mode_s, "2")) result = program_add_v();
                else result = 0;
                if (0 != result) {
                    stage = st_error;
                    break;
                }
                break;
            }
        }
        // The success message follows the START field as entered, not mode_s, so a change turned
        // into an add still reports txt_ok_3. STOP_AFTER is then skipped when empty, or a
        // transaction is opened for it if none is open.
        if (st_program_skip >= stage) {
            if (z_n.equal_b(((ii_data_l)z_n.get_n(data_a, START)).data_s, "2")) sw_msg = z_mt_n.txt_ok_2;
            else if (z_n.equal_b(((ii_data_l)z_n.get_n(data_a, START)).data_s, "3")) sw_msg = z_mt_n.txt_ok_3;
            else if (z_n.equal_b(((ii_data_l)z_n.get_n(data_a, START)).data_s, "1")) sw_msg = z_mt_n.txt_ok_1;
            else if (z_n.equal_b(((ii_data_l)z_n.get_n(data_a, START)).data_s, "0")) sw_msg = z_mt_n.txt_ok_0;
            if (z_n.equal_b(((ii_data_l)z_n.get_n(etc_a, STOP_AFTER)).section1_s, "") && z_n.equal_b(((ii_data_l)z_n.get_n(etc_a, STOP_AFTER)).section2_s, "")) stage = st_after_skip;
            else if (0 == sw_tran && 0 != z_mt_n.sql_n.sql_usr("BEGIN TRANSACTION", z_n.inp_out_s)) stage = st_abort; else sw_tran = 1;
        }
        if (st_after_resume >= stage) if (0 != section("STOP_AFTER", STOP_AFTER)) {
            sw_msg = z_mt_n.txt_ng_xxxx;
            stage = st_abort;
        } else {
            if (-2 == z_n.sw_program) return 0;
            z_n.real_test_s = real_test_si;
        }
        // Stages up to after_skip commit; error and abort roll back. Only an error fills err_s,
        // from the sw_msg text without its first character, and only when no section set it. Both
        // paths copy the fields back into sql0_a.
        if (st_after_skip >= stage) {
            if (1 == sw_tran) {
                z_mt_n.sql_n.sql_usr("COMMIT TRANSACTION", z_n.inp_out_s);
                sw_tran = 0;
            }
            data_to_sql0_v();
            return 0;
        } else {
            if (st_error >= stage) if (z_n.equal_b(z_n.err_s, "")) z_n.err_s = z_n.substring_s((string)z_n.get_n(z_n.lang_a, sw_msg), 1);
            if (1 == sw_tran) {
                z_mt_n.sql_n.sql_usr("ROLLBACK TRANSACTION", z_n.inp_out_s);
                sw_tran = 0;
            }
            data_to_sql0_v();
            return 1;
        }
    }
    /// <summary>
    /// For INPUT, writes data fields 1 onward into the current record's row of sql0_a. Example:
    /// record_cnt 3 with 4 columns fills positions 8 to 11 from fields 1 to 4.
    /// </summary>
    private void data_to_sql0_v() {
        if (z_n.equal_b(program_s, "INPUT")) {
            int col, pos = (record_cnt - 1) * sql_column_cnt_ix[0];
            for (col = 1; sql_column_cnt_ix[0] >= col && z_n.count(data_a) > col; col++, pos++) z_n.set_v(sql0_a, pos, ((ii_data_l)z_n.get_n(data_a, col)).data_s);
        }
    }
    /// <summary>
    /// Edits the SQL text, selects its rows into sql0_a or takes counts from an earlier output, and
    /// sets page, record and scroll limits before drawing the first page. Returns false on any
    /// error.
    /// </summary>
    private bool run_sql_b() {
        int pos; int mark = 0; ii_zz_l edited = new ii_zz_l();
        string sql_text = "";
        where_and_s = "WHERE";
        order_by_s = "ORDER BY "; group_by_s = "GROUP BY ";
        // sql_limit_org is passed on once and cleared, so it applies to this query only.
        z_n.sql_limit = sql_limit_org;
        sql_limit_org = 0;
        z_n.err2_s = "SQL="; z_n.err21_s = "";
        z_mt_n.trace_v(0, "*=(" + z_n.to_string_s(z_n.count(z_mt_n.program_list_n.a)) + ",SQL=)=*");
        if (!z_mt_n.edit_b(edited, sql_s)) {
            z_mt_n.sw_err = z_n.SW_ERROR;
            return false;
        }
        int at_end = 0;
        // Copies the text line by line and drops repeated line breaks: A, two breaks, B becomes A,
        // one break, B, and text ending in breaks keeps one after its last line.
        while (true) {
            pos = z_n.index(edited.s, z_n.new_line_s(), mark);
            if (-1 != pos) {
                sql_text += z_n.substring_s(edited.s, mark, pos - mark + z_n.length(z_n.new_line_s()));
                while (z_n.starts_with_b(z_n.substring_s(edited.s, pos), z_n.new_line_s())) {
                    pos += z_n.length(z_n.new_line_s());
                    if (!(pos < z_n.length(edited.s))) {
                        at_end = 1;
                        break;
                    }
                }
                if (1 == at_end) {
                    break;
                }
                mark = pos;
            } else {
                sql_text += z_n.substring_s(edited.s, mark);
                break;
            }
        }
        sql_cnt_ix[0] = 0;
        // A nonzero output_record_cnt takes the counts from output_record_cnt and
        // output_column_cnt instead of selecting, and a cancel of -1 turns off the cancel-column
        // check in form_data_b.
        if (0 == output_record_cnt) {
            display_time_v();
            display_msg_v((string)z_n.get_n(z_n.lang_a, z_mt_n.txt_run));
            if (z_n.equal_b(CONTROL_IX[C_RESTORE_DB], 1)) {
                z_mt_n.restore_db_s = restore_db_s;
            }
            // A failed select aborts unless C_ERROR_SQL is set, which makes it an ordinary error.
            if (0 != z_mt_n.sql_n.sql_sel(sql0_a, sel_s, sel_test_s, sql_text)) if (0 == CONTROL_IX[C_ERROR_SQL]) z_mt_n.sw_err = z_n.SW_ABORT; else z_mt_n.sw_err = z_n.SW_ERROR;
        } else {
            z_n.db_record_cnt = output_record_cnt;
            z_n.db_column_cnt = output_column_cnt;
            z_n.db_affected_cnt = 0;
            z_n.db_cancel = -1;
        }
        display_msg_v("");
        if (z_n.SW_OFF != z_mt_n.sw_err) return false;
        sql_record_cnt_ix[0] = z_n.db_record_cnt;
        sql_column_cnt_ix[0] = z_n.db_column_cnt;
        z_n.sql_count_123 = z_n.db_affected_cnt;
        page_now = 1;
        line_now = 1;
        page_max = z_n.db_record_cnt / form_max;
        z_n.clear_v(msg_a);
        // msg_a starts with one placeholder so record numbers, which start at 1, index it
        // directly.
        z_n.add_v(msg_a, 0);
        cancel = z_n.db_cancel;
        record_start_cnt = record_cnt = 1;
        // page_max rounds up and record_limit pads to the end of the last page. Example: 25
        // records at 10 per page give 3 pages and record_limit 30; 20 records give 2 pages but
        // still record_limit 30, a whole blank page.
        if (0 != z_n.db_record_cnt % form_max) page_max++;
        record_max = z_n.db_record_cnt; record_limit = record_max; record_down_limit = record_max;
        pos = form_max - record_max % form_max;
        record_limit += pos;
        column_cnt = line_cnt = 1;
        // INPUT forms without C_2 or C_MAX get one more page of room for new records, and sql0_a
        // grows by three pages of empty values, such as 120 for 10 lines of 4 columns.
        if (z_n.equal_b(program_s, "INPUT") && 0 == CONTROL_IX[C_2] && 0 == CONTROL_IX[C_MAX]) {
            record_limit += form_max;
            record_down_limit = record_limit;
            page_max++;
            if (1 > pos) {
                record_limit++;
                page_max++;
            }
            mark = form_max * sql_column_cnt_ix[0] * 3;
            for (pos = 0; mark > pos; pos++) z_n.add_v(sql0_a, "");
        }
        if (!form_data_b(1)) return false;
        if (z_n.equal_b(page_s, "")) page_s = "PAGE";
        // A single page scrolls by 1; otherwise by one page. Example: 3 pages of 10 give a large
        // change of 10 and a maximum of 29.
        y_largechange = 2 > page_max ? 1 : form_max;
        y_maximum = (1 > page_max ? 1 : page_max) * y_largechange - 1;
        z_mt_n.sc_n.y_scroll_n.set_max_large_v(y_maximum, y_largechange);
        return true;
    }
    public void scroll_x_page_down_v() {
        scroll_x_check_b(scroll_x_offset + form_x_max + 1);
    }
    public void scroll_x_page_up_v() {
        scroll_x_v(scroll_x_offset - form_x_max - 1);
    }
    public void scroll_x_line_down_v() {
        scroll_x_check_b(scroll_x_offset + 1);
    }
    public void scroll_x_line_up_v() {
        scroll_x_v(scroll_x_offset - 1);
    }
    /// <summary>
    /// Moves right only while the visible right edge is within the scroll maximum, and caps the
    /// target so the last view ends at the maximum. Example: maximum 200, width 80 and offset 100
    /// cap a page-down target of 181 to 120.
    /// </summary>
    public void scroll_x_check_b(int i_ii) {
        if (!(scroll_x_offset + form_x_max + 1 > z_mt_n.sc_n.x_scroll_n.get_max())) {
            int limit = z_mt_n.sc_n.x_scroll_n.get_max() - form_x_max;
            scroll_x_v(i_ii < limit ? i_ii : limit);
        }
    }
    /// <summary>
    /// Clamps the offset to between 0 and the scroll maximum and repaints only when it changes;
    /// nothing happens while horizontal scrolling is off.
    /// </summary>
    public void scroll_x_v(int i_ii) {
        if (0 == sw_x_scroll) return;
        if (0 > i_ii) i_ii = 0;
        else if (z_mt_n.sc_n.x_scroll_n.get_max() < i_ii) i_ii = z_mt_n.sc_n.x_scroll_n.get_max();
        if (i_ii == scroll_x_offset) return;
        z_mt_n.sc_n.x_scroll_n.set_value_v(scroll_x_offset = i_ii);
        paint_list_n.on_paint_v(z_n, z_mt_n);
    }
    /// <summary>
    /// scroll_y_v takes a 1-based top record, so these add or subtract one page or one line from
    /// record_start_cnt.
    /// </summary>
    public void scroll_y_page_down_v(int sw_ii) {
        scroll_y_v(record_start_cnt + form_max, sw_ii);
    }
    public void scroll_y_page_up_v(int sw_ii) {
        scroll_y_v(record_start_cnt - form_max, sw_ii);
    }
    public void scroll_y_line_down_v(int sw_ii) {
        scroll_y_v(record_start_cnt + 1, sw_ii);
    }
    public void scroll_y_line_up_v(int sw_ii) {
        scroll_y_v(record_start_cnt - 1, sw_ii);
    }
    /// <summary>
    /// Turns a 1-based top record into a scroll offset capped at maximum minus large change plus 1.
    /// Example: maximum 29 and large change 10 allow offset 20 at most, top record 21.
    /// </summary>
    public void scroll_y_v(int i_ii, int sw_ii) {
        if (0 == sw_y_scroll || 0 == z_mt_n.sc_n.y_scroll_n.get_max()) return;
        if (1 > i_ii) i_ii = 1;
        int offset = i_ii - 1;
        if (0 > offset) offset = 0;
        else if (offset > z_mt_n.sc_n.y_scroll_n.get_max() - z_mt_n.sc_n.y_scroll_n.get_large() + 1) offset = z_mt_n.sc_n.y_scroll_n.get_max() - z_mt_n.sc_n.y_scroll_n.get_large() + 1;
        if (record_start_cnt == offset + 1) return;
        if (2 == sw_ii && z_n.equal_b(now_kind_s, "START")) {
            main_v(Keys.Left, false, 1);
        }
        record_start_cnt = offset + 1;
        if (1 == sw_y_scroll) {
            z_mt_n.sc_n.y_scroll_n.set_value_v(scroll_y_offset = offset);
            z_mt_n.form_n.repaint_v();
        } else {
            // A nonzero sw_ii also moves the cursor record to the new top record.
            if (0 != sw_ii) {
                record_cnt = record_start_cnt;
                column_cnt = line_cnt = 1;
            }
            sql_cnt_ix[0] = (record_start_cnt - 1) * sql_column_cnt_ix[0];
            if (1 < form_max) page_now = (record_start_cnt - 1) / form_max + 1; else page_now = record_start_cnt;
            line_now = record_start_cnt - form_max * (page_now - 1);
            if (0 != sw_ii) {
                record_cnt = record_start_cnt;
                column_cnt = line_cnt = 1;
            }
            sql_cnt_ix[0] = (record_start_cnt - 1) * sql_column_cnt_ix[0];
            if (1 < form_max) page_now = (record_start_cnt - 1) / form_max + 1; else page_now = record_start_cnt;
            line_now = record_start_cnt - form_max * (page_now - 1);
            form_data_b(1);
            display_page_v();
            z_mt_n.sc_n.y_scroll_n.set_value_v(offset);
        }
    }
    /// <summary>
    /// Lays records from sql_cnt_ix[0] onward into a grid of column_occurs by line_occurs blocks,
    /// record_no counting from the record at page_now and line_now; sw_ii 0 blanks every field.
    /// Cursor state is saved first and restored at the end, since the SQL section run for each
    /// shown record moves it. Field values in data_a end up holding the last block's record.
    /// </summary>
    public bool form_data_b(int sw_ii) {
        int shown, col_i, line_i, field, sql_pos = sql_cnt_ix[0], record_no = form_max * (page_now - 1) + line_now, msg_no = -1;
        bool result_b = true;
        string save_kind_s = now_kind_s;
        int save_cnt = now_cnt, save_line = line, save_column = column;
        System.Collections.ArrayList save_a = new System.Collections.ArrayList(now_a);
        z_n.page_sw_s = "";
        column = 0;
        for (col_i = 0; column_occurs > col_i; col_i++, column += column_offset) {
            line = line_start;
            for (line_i = 0; line_occurs > line_i; line_i++, line += line_offset) {
                if (z_n.equal_b(program_s, "INPUT")) {
                    // INPUT shows a status per record: a stored message unless it is -3, txt_xx_1
                    // when the cancel column holds a value, and blank (-1 or -2) otherwise.
                    if (0 == sw_ii) msg_no = -1;
                    else if (z_n.count(msg_a) > record_no && -3 != (int)z_n.get_n(msg_a, record_no)) msg_no = (int)z_n.get_n(msg_a, record_no);
                    else if (!(-1 == cancel || sql_pos + cancel >= z_n.count(sql0_a) || z_n.equal_b((string)z_n.get_n(sql0_a, sql_pos + cancel), ""))) msg_no = z_mt_n.txt_xx_1;
                    else if (record_max < record_no) msg_no = -1;
                    else msg_no = -2;
                    display_v(0 > msg_no ? "" : z_n.substring_s((string)z_n.get_n(z_n.lang_a, msg_no), 1), line + ((ii_data_l)z_n.get_n(data_a, START)).line, 1 + column, 10, 'L');
                    // Records jumped over get -3 until they are shown.
                    while (z_n.count(msg_a) < record_no) z_n.add_v(msg_a, -3);
                    if (!(z_n.count(msg_a) > record_no)) z_n.add_v(msg_a, msg_no); else if (-3 == (int)z_n.get_n(msg_a, record_no)) z_n.set_v(msg_a, record_no, msg_no);
                    display_v("", line + ((ii_data_l)z_n.get_n(data_a, START)).line, column + 12, 1, 'W');
                }
                if (z_n.equal_b(program_s, "OUTPUT")) if (0 != CONTROL_IX[C_0]) display_v("", line + ((ii_data_l)z_n.get_n(data_a, START)).line, column + 1, 1, 'W');
                for (field = 1; z_n.count(data_a) > field; field++) {
                    w_data_n = (ii_data_l)z_n.get_n(data_a, field);

                    // A field is blank when no data is wanted, when it lies past the selected
                    // columns or the end of sql0_a, or in a block past the last record without a
                    // message. Fields marked N or of length 0 still get a value but are not drawn.
                    if (0 == sw_ii || sql_column_cnt_ix[0] < field || z_n.count(sql0_a) < sql_pos + field || record_max < record_no && 0 > msg_no) {
                        w_data_n.data_s = "";
                        shown = 0;
                    } else {
                        w_data_n.data_s = (string)z_n.get_n(sql0_a, sql_pos + field - 1);
                        shown = 1;
                    }
                    if ('N' == w_data_n.mark2_c || 0 == w_data_n.length0) continue;
                    display_v(shown, w_data_n, line, column);
                }
                // Only records up to record_max run the SQL section and section_color, with
                // now_kind_s set to SQL for the colouring.
                if (0 != sw_ii) if (record_max >= record_no) {
                    // A failing section ends both loops, and the saved position is restored below.
                    if (0 != section("SQL", SQL)) { result_b = false; col_i = column_occurs; break; }
                    now_kind_s = "SQL";
                    if (0 != section_color()) { result_b = false; col_i = column_occurs; break; }
                }
                sql_pos += sql_column_cnt_ix[0];
                record_no++;
            }
        }
        now_kind_s = save_kind_s;
        now_cnt = save_cnt;
        now_a = save_a;
        line = save_line;
        column = save_column;
        return result_b;
    }
    private bool data_set_b(ii_zz_l s_ni) {
        return data_set_b(s_ni, 0);
    }
    /// <summary>
    /// Passes s_ni through prog_word_b with a tab and edits it; for sw_ii nonzero it cuts spaces,
    /// trimming first when sw_ii is 2. A value starting with $ is replaced through get_data_b, and
    /// the result is upper-cased; an empty result counts as success.
    /// </summary>
    private bool data_set_b(ii_zz_l s_ni, int sw_ii) {
        ii_zz_l type_n = new ii_zz_l();
        z_n.prog_word_b(s_ni, "\t");
        z_mt_n.edit_b(s_ni, s_ni.s);
        if (0 != sw_ii) {
            if (2 == sw_ii) s_ni.s = z_n.trim_s(s_ni.s);
            z_mt_n.space_cut_v(s_ni);
        }
        if (z_n.equal_b(s_ni.s, "")) return true;
        // The second edit_b is the one whose failure counts.
        if (!z_mt_n.edit_b(s_ni, s_ni.s)) return false;
        if (z_n.equal_b(s_ni.s, "")) return true;
        if ('$' == z_n.get_c(s_ni.s, 0)) if (!get_data_b(s_ni, type_n, s_ni.s)) return false;
        s_ni.s = z_n.upper_s(s_ni.s);
        return true;
    }
    /// <summary>
    /// Saves each field's value and a clone of its brush, so later brush changes leave the saved
    /// copy alone and data_cancel_v can restore both. For DATA, each brush is first reset from a
    /// clone of org_Brush_n and section_color rerun, so the saved colour includes section
    /// colouring.
    /// </summary>
    public void data_save_v(string s_si) {
        ArrayList list_a = z_n.equal_b(s_si, "SET") ? set_a : data_a; int idx;
        if (z_n.equal_b(s_si, "DATA")) {
            for (idx = 0; z_n.count(data_a) > idx; idx++) ((ii_data_l)z_n.get_n(list_a, idx)).Brush_n = (Brush)((ii_data_l)z_n.get_n(list_a, idx)).org_Brush_n.Clone();
            section_color();
        }
        for (idx = 0; z_n.count(list_a) > idx; idx++) {
            ((ii_data_l)z_n.get_n(list_a, idx)).data_save_s = ((ii_data_l)z_n.get_n(list_a, idx)).data_s;
            ((ii_data_l)z_n.get_n(list_a, idx)).save_Brush_n = (Brush)((ii_data_l)z_n.get_n(list_a, idx)).Brush_n.Clone();
        }
    }
    /// <summary>
    /// Restores values and brushes from entry 1 onward, leaving entry 0 as it is, redraws each
    /// under the current now_kind_s, then reruns section_color.
    /// </summary>
    public void data_cancel_v(string s_si) {
        ArrayList list_a = z_n.equal_b(s_si, "SET") ? set_a : data_a;
        for (int idx = 1; z_n.count(list_a) > idx; idx++) {
            ((ii_data_l)z_n.get_n(list_a, idx)).data_s = ((ii_data_l)z_n.get_n(list_a, idx)).data_save_s;
            ((ii_data_l)z_n.get_n(list_a, idx)).Brush_n = (Brush)((ii_data_l)z_n.get_n(list_a, idx)).save_Brush_n.Clone();
            display_v(2, (ii_data_l)z_n.get_n(list_a, idx), now_kind_s);
        }
        section_color();
    }
    public bool end_b() {
        if (0 != section("END", END)) return false;
        return true;
    }
    /// <summary>
    /// Looks for s_si in the current list from the cursor entry onward, so earlier names are not
    /// found. A hit elsewhere, or any hit for EXIT, which may name the current entry, stores its
    /// index in exit_cnt.
    /// </summary>
    public bool exit_b(string s_si, string cmd_si) {
        if (z_n.equal_b(now_kind_s, "SET", "DATA", "START")) {
            find_name_i = now_cnt;
            if (find_name_b(s_si, now_a)) if (find_name_i != now_cnt || z_n.equal_b(cmd_si, "EXIT")) {
                exit_cnt = find_name_i;
                return true;
            }
        }
        z_n.err_s = "not found (data name) " + cmd_si + "[" + s_si + "]"; return false;
    }
    /// <summary>
    /// Searches DATA from entry 1, then SET, WORK and TABLE from entry 0; the first hit sets
    /// find_name_i, find_name_kind_s and find_name_data_n. After a miss, find_name_i is -1 and the
    /// kind is left at TABLE.
    /// </summary>
    public bool find_name_b(string s_si) {
        find_name_i = 1; find_name_kind_s = "DATA";
        if (find_name_b(s_si, data_a)) return true;
        find_name_i = 0; find_name_kind_s = "SET";
        if (find_name_b(s_si, set_a)) return true;
        find_name_i = 0; find_name_kind_s = "WORK";
        if (find_name_b(s_si, work_a)) return true;
        find_name_i = 0; find_name_kind_s = "TABLE";
        if (find_name_b(s_si, table_a)) return true;
        return false;
    }
    /// <summary>
    /// Upper-cases the name and scans from the current find_name_i, which the caller must set
    /// first.
    /// </summary>
    public bool find_name_b(string s_si, System.Collections.ArrayList a_ai) {
        s_si = z_n.upper_s(s_si);
        for (; z_n.count(a_ai) > find_name_i; find_name_i++) if (z_n.equal_b(((ii_data_l)z_n.get_n(a_ai, find_name_i)).name_s, s_si)) {
            find_name_data_n = (ii_data_l)z_n.get_n(a_ai, find_name_i);
            return true;
        }
        find_name_i = -1; find_name_data_n = null;
        return false;
    }
    /// <summary>
    /// Only lines below click_set_bottom scroll horizontally, and only while sw_x_scroll is 1.
    /// </summary>
    public int offset_x_i(int line_ii) {
        if (1 == sw_x_scroll && line_ii > click_set_bottom) return scroll_x_offset;
        return 0;
    }
    /// <summary>
    /// Lines from scroll_y_line_top down take the vertical offset while sw_y_scroll is 1.
    /// </summary>
    public int offset_y_i(int line_ii, int column_ii) {
        if (1 == sw_y_scroll && line_ii >= scroll_y_line_top) return scroll_y_offset;
        return 0;
    }
    /// <summary>
    /// Unlike find_name_b, compares the name as given, without upper-casing, from entry 0. A hit
    /// caches the entry, its value and the first character of type1_s (blank when type1_s is
    /// empty); a miss clears all three.
    /// </summary>
    public bool set_data_data_b(string name_si, System.Collections.ArrayList a_ai) {
        for (int idx = 0; z_n.count(a_ai) > idx; idx++) if (z_n.equal_b(((ii_data_l)z_n.get_n(a_ai, idx)).name_s, name_si)) {
            set_data_data_n = (ii_data_l)z_n.get_n(a_ai, idx);
            set_data_data_s = set_data_data_n.data_s;
            set_data_type_c = 1 > z_n.length(set_data_data_n.type1_s) ? ' ' : z_n.get_c(set_data_data_n.type1_s, 0);
            return true;
        }
        set_data_data_n = null; set_data_data_s = ""; set_data_type_c = ' ';
        return false;
    }
    /// <summary>
    /// sw_date 1 returns the value bare. Otherwise the value follows date1_s and each non-empty
    /// date2_s and date3_s, and date4_s closes it; with date2_s and date3_s empty the result is
    /// date1_s, value, date4_s.
    /// </summary>
    public string func_date_s(string si, int sw_date) {
        if (1 == sw_date) return si;
        return z_mt_n.db_n.date1_s + si + (z_n.equal_b(z_mt_n.db_n.date2_s, "") ? "" : z_mt_n.db_n.date2_s + si) + (z_n.equal_b(z_mt_n.db_n.date3_s, "") ? "" : z_mt_n.db_n.date3_s + si) + z_mt_n.db_n.date4_s;
    }
    /// <summary>
    /// Returns an empty string on failure, the same as for an empty value.
    /// </summary>
    public string get_data_s(string s_si) {
        ii_zz_l value_n = new ii_zz_l(); ii_zz_l type_n = new ii_zz_l();
        if (get_data_b(value_n, type_n, s_si, 0)) return value_n.s;
        return "";
    }
    public bool get_data_b(ii_zz_l s_ni, ii_zz_l type_c_ni, string s_si) {
        return get_data_b(s_ni, type_c_ni, s_si, 0);
    }
    /// <summary>
    /// Tries the name as given first. On a miss, T programs and names starting with %, _, #, !, @,
    /// ^ or a space fail; a $ name counts as found only when the program list holds one program;
    /// any other name is retried with a $ prefix when the list holds more than one.
    /// </summary>
    public bool get_data_b(ii_zz_l s_ni, ii_zz_l type_c_ni, string s_si, int sw_ii) {
        if (get_data_b(s_ni, type_c_ni, "", s_si, sw_ii)) return true;
        if ('T' == z_mt_n.program_c || z_n.equal_b(z_n.get_c(s_si, 0), '%', '_', '#', '!', '@', '^', ' ')) return false;
        if ('$' == z_n.get_c(s_si, 0)) {
            if (1 == z_n.count(z_mt_n.program_list_n.a)) return true;
            return false;
        }
        if (1 < z_n.count(z_mt_n.program_list_n.a)) return get_data_b(s_ni, type_c_ni, "$", s_si, sw_ii);
        return false;
    }
}
