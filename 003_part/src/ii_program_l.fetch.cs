/*
 * Turns the statement list in z_n.program_a into the parser state of ii_program_l, then lays out
 * the screen and hands control on. The list holds three entries per statement: file number,
 * sequence and text. A single loop works as a jump table: step names the block to enter, and every
 * block with a lower step number is skipped. Each statement passes through repeat-counter
 * substitution, comment and condition prefixes, and two command switches. DATA, SET and WORK items
 * then go on through marks, lengths, brace groups and title. COPY, NAME and REPEAT move
 * program_cnt, using copy_save_a and copy_end_a as a return stack. Errors set err_s and err2_s,
 * flag an abort and return false.
 */
using System.Windows.Forms;
public partial class ii_program_l {
    /// <summary>
    /// Returns true after the layout is built and control has gone to begin2_v or to the
    /// person/password prompt. It also returns true early for a TIME main program, or when the
    /// requested PROGRAM block was never reached. It returns false on any parse or layout error,
    /// and the fields set before the failure stay as they are.
    /// </summary>
    public bool fetch_b() {
        // Step numbers are ordered on purpose. Each block runs only when its number is at least
        // the current step, so setting step and using continue skips every earlier block and
        // enters at that point. Step 0 runs everything from the top. Every value from step_error
        // up means failure, and the code tests that with "step_error <= step". The bad_* steps lie
        // above step_error so they abort too, each with its own message.
        int step_fetch = 1, step_comment = 2, step_switch = 3, step_true = 4, step_false = 5, step_command = 6, step_bad_command = 7, step_data = 8, step_mark = 9, step_check = 10, step_section_begin = 11, step_section = 12, step_title = 13, step_next = 14, step_copy_end = 15, step_repeat = 16, step_repeat0 = 17, step_repeat2 = 18, step_end = 19, step_begin = 20, step_error = 21, step_bad_name = 22, step_bad_type1 = 23, step_bad_type2 = 24, step_bad_mark = 25, step_bad_filler = 26;
        string dot_name_s = "";
        ii_zz_l data_type_n = new ii_zz_l(), old_type_n = new ii_zz_l();
        int sw_or = 0;
        char[] sign_cx = new char[]{'+', '-'};
        string file_no_s = "", work_s = "";
        int i = 0, j = 0;
        // Every parse starts from cleared state. Later checks read -1 as "not set yet":
        // data_input_end_cnt, set_input_end_cnt, the click rows and form_occurs_start all use it.
        // A zero repeat counter means "no loop active", and an empty program_s means "no PROGRAM
        // block selected".
        z_n.prog_save_s = "";
        sw_data = SW_NON;
        sw_comment = 0;
        sw_comment2 = 0;
        column = 0;
        line = begin_line;
        name_start = 0;
        name2_start = 0;
        repeat_start = 0;
        repeat_max = 0;
        repeat_cnt = 0;
        repeat2_start = 0;
        repeat2_max = 0;
        repeat2_cnt = 0;
        repeat0_start = 0;
        repeat0_max = 0;
        repeat0_cnt = 0;
        program_cnt = 0;
        set_input_start = 0;
        keyboard_start_cnt = keyboard_cnt = -1;
        now_cnt = 0;
        sw_program_next = 0;
        data_input_end_cnt = data_key_cnt = set_input_end_cnt = -1;
        set_input_start = 0;
        click_set_top = click_set_bottom = -1;
        click_data_top = click_data_bottom = -1;
        sw_x_scroll = 0;
        line_start = 4;
        line_occurs = 0;
        line_offset = 1;
        column_max = 0;
        column_occurs = 0;
        form_column_offset = 0;
        column_offset = 0;
        scroll_cnt_start = 0;
        // The scroll tops start at the largest value, so nothing counts as a scroll top until the
        // layout at the end lowers scroll_y_line_top to 4.
        scroll_x_line_top = scroll_y_line_top = z_n.max_value();
        record_max = sw_y_scroll = 0;
        record_cnt = record_start_cnt = 1;
        sw_set_input_b = false;
        sw_set_key_input_b = false;
        page_now = 0;
        page_max = 0;
        line_now = 1;
        // Form bounds start at the full Y_MAX and X_MAX size. The form layout later widens them
        // through form_width_v and form_high_v, or shrinks form_y_max to fit a fixed form.
        line_max = form_y_max = z_n.Y_MAX;
        column_max = form_x_max = form_right_max = scroll_cnt_max = z_n.X_MAX;
        program_s = "";
        w_data_dummy_s_n.s = "";
        wmi_s = "";
        code39_s = "";
        digit11_s = "";
        jan_s = "";
        full_size_s = "";
        page_s = "";
        // sw_program stays -1 unless parsing ends before the requested PROGRAM block; then it is
        // set to the last index of the program list.
        z_n.sw_program = -1;
        int section_end = 0, brace_pos = 0, section_start = 0;
        string key_mark_s = "", input_mark_s = "", label_s = "";
        int data_no = 0, set_no = 0, pos = 0, next_pos = 0;
        int label_length = 0, set_column = 1, set_line = 4, sw_check = 0, sw_check2 = 0, sw_title = 0, sw_message = 0;
        sw_resize_b = false;
        sw_form = 0;
        sw_caret_keep = 0;
        form_occurs_start = -1;
        // data_start 1 leaves out data_a[0] when data items are drawn in a fixed form.
        // PROGRAM=INPUT lowers it to 0.
        data_start = 1;
        set_start = 0;
        // For program kinds 'M' and 'T', program_s becomes "NOT" at once. Commands that are
        // skipped while program_s is empty therefore take effect without any PROGRAM= line.
        // PROGRAM counting also starts at 1 instead of 0.
        if (z_n.equal_b(z_mt_n.program_c, 'M', 'T')) {
            program_no = 1;
            program_s = "NOT";
        } else {
            program_no = 0;
        }
        // A 'T' program takes its permissions and part from the menu values and starts with "="
        // lines going into the BEGIN section.
        if (z_mt_n.program_c == 'T') {
            job_permission_default_s = job_permission_s = sql_permission_s = z_n.menu_permission_s;
            job_part_s = z_n.part_s;
            sw_data = SW_ETC;
            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
            program_s = "NOT";
        }
        int step = 0;
        for (; ; ) {
            // Fetch stage: loads the statement at program_cnt and applies repeat-counter
            // substitution. sw_or is reset here, so an OR chain never carries over from one
            // statement to the next.
            if (step_fetch >= step) {
                sw_or = 0;
                // Parsing ends at program_a_max only while no COPY is active. A COPY body placed
                // past that limit, such as rows appended from the table lookup, can therefore
                // still run. Any pending join is finished first, and file_no_s is cleared so an
                // error after this point carries no source location.
                if (z_n.count(copy_end_a) == 0 && program_cnt >= z_n.program_a_max) {
                    if (!z_n.equal_b(join_cmd_s, "")) {
                        join_after_v();
                    }
                    z_n.prog_s_n.s = seq_s = file_no_s = "";
                    step = step_end;
                    continue;
                }
                // Running past the stored statements goes to step_next instead of stopping. The
                // copy-end check there can then unwind a COPY whose recorded end lies at or before
                // program_cnt.
                if (program_cnt >= z_n.count(z_n.program_a)) {
                    step = step_next;
                    continue;
                }
                // Each statement takes three consecutive entries: file number at program_cnt,
                // sequence at program_cnt+1 and text at program_cnt+2. That is why every advance
                // in this method adds 3.
                file_no_s = (string)z_n.get_n(z_n.program_a, program_cnt);
                seq_s = z_n.trim_s((string)z_n.get_n(z_n.program_a, program_cnt + 1));
                z_n.prog_s_n.s = z_n.trim_s((string)z_n.get_n(z_n.program_a, program_cnt + 2));
                // Inside REPEAT0, "$$", "$-" and "$+" become the REPEAT0 counter, the counter
                // minus 1 and the counter plus 1. Inside REPEAT2 they use the REPEAT2 counter
                // instead, and REPEAT0 wins when both are set. For example, with repeat2_cnt 4 the
                // text "A$$B$-C$+" becomes "A4B3C5". A counter of 0 disables substitution, so a
                // loop started at 0 keeps the raw markers on its first pass.
                if (repeat0_cnt != 0) {
                    z_n.prog_s_n.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s, "$$", "" + repeat0_cnt), "$-", "" + (repeat0_cnt - 1)), "$+", "" + (repeat0_cnt + 1));
                } else if (repeat2_cnt != 0) {
                    z_n.prog_s_n.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s, "$$", "" + repeat2_cnt), "$-", "" + (repeat2_cnt - 1)), "$+", "" + (repeat2_cnt + 1));
                }
                // "##", "#-" and "#+" use the REPEAT counter in the same way and apply on top of
                // any "$" substitution. With repeat_cnt 2, "X#-" becomes "X1".
                if (repeat_cnt != 0) {
                    z_n.prog_s_n.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s, "##", "" + repeat_cnt), "#-", "" + (repeat_cnt - 1)), "#+", "" + (repeat_cnt + 1));
                }
                // z_n.prog_n.i is the read position in the current text. The prefix tests below
                // start at 0, and each match moves it past the text it matched.
                z_n.prog_n.i = 0;
            }
            // Comment stage, re-entered after each condition prefix that passes. A COMMENT_END
            // written behind a condition therefore closes a comment only when that condition
            // holds.
            if (step_comment >= step) {
                // A line starting with "*" is skipped whole, even inside a comment block.
                if (z_n.prog_left_b("*")) {
                    step = step_next;
                    continue;
                }
                if (z_n.prog_left_b("COMMENT_BEGIN")) {
                    sw_comment = 1;
                    step = step_next;
                    continue;
                }
                if (z_n.prog_left_b("COMMENT2_BEGIN")) {
                    sw_comment2 = 1;
                    step = step_next;
                    continue;
                }
                // COMMENT_END closes both comment kinds. COMMENT2_END closes only the second kind,
                // so a COMMENT_BEGIN block stays open through it.
                if (z_n.prog_left_b("COMMENT_END")) {
                    sw_comment = 0;
                    sw_comment2 = 0;
                    step = step_next;
                    continue;
                }
                if (z_n.prog_left_b("COMMENT2_END")) {
                    sw_comment2 = 0;
                    step = step_next;
                    continue;
                }
                // Inside a comment the line still goes to the condition stage, so prefixed
                // COMMENT_END lines can be recognised. When no condition is found, the condition
                // stage turns the line into step_next because a comment is open, so no command
                // inside a comment ever runs.
                if (sw_comment == 1 || sw_comment2 == 1) {
                    step = step_switch;
                    continue;
                }
                // A line starting with "=" appends its remaining text and a line break to
                // section2_s of the current section. It is ignored before a PROGRAM block is
                // selected, and it is an error when no section keyword has come first.
                if (z_n.prog_left_b("=")) {
                    if (z_n.equal_b(program_s, "")) {
                        step = step_next;
                        continue;
                    }
                    if (SW_NON == sw_data) {
                        z_n.err_s = "not after (DATA=,SET=,SQL=,START,STOP_BEFORE,STOP_AFTER,BEGIN_END,END)";
                        step = step_error;
                        break;
                    }
                    section_data_n.section2_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i) + z_n.new_line_s();
                    // In a BEGIN_END section the same text is also appended to the END section.
                    // One block of lines then feeds both sections.
                    if (SW_BEGIN_END == sw_data) {
                        ((ii_data_l)z_n.get_n(etc_a, END)).section2_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i) + z_n.new_line_s();
                    }
                    step = step_next;
                    continue;
                }
            }
            // Condition stage. Results are mapped to step_true or step_false, or to step_next or
            // step_command when no condition is found. This is an if/else chain, so after it the
            // loop starts a new pass at the chosen step.
            if (step_switch >= step) {
                // "%NAME+" or "%NAME-" tests a switch in z_n.sw_a. The name runs up to the first
                // '+' or '-'. A switch whose stored value is "-" counts as "-", and anything else,
                // including a missing switch, counts as "+". For example, "%X-" passes only when X
                // was set to "-" by MINUS=%X or PROGRAM=.
                if (z_n.prog_left_b("%")) {
                    i = z_n.index_any(z_n.prog_s_n.s, sign_cx, z_n.prog_n.i);
                    // No sign after '%', or a sign right after it (an empty name), aborts. err_s
                    // is not set here, so it keeps whatever value it had.
                    if (z_n.equal_b(i, -1, z_n.prog_n.i)) {
                        step = step_error;
                        break;
                    }
                    work_s = z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i, i - z_n.prog_n.i);
                    if (z_mt_n.get_name_b(z_n.sw_a, work_s)) {
                        work_s = z_mt_n.get_name_data_n.data_s;
                        if (!z_n.equal_b(work_s, "-")) {
                            work_s = "+";
                        }
                    } else {
                        work_s = "+";
                    }
                    // The read position moves past the sign either way, so the rest of the line is
                    // read after the condition.
                    z_n.prog_n.i = i + 1;
                    if (z_n.get_c(z_n.prog_s_n.s, i) == z_n.get_c(work_s, 0)) {
                        step = step_true;
                    } else {
                        step = step_false;
                    }
                } else {
                    // A leading digit run is tested against the REPEAT counter, formatted with as
                    // many digits as the run has, by passing both to sw_check_b. A result of 2
                    // means pass and 1 means fail. Any other result falls on to the next kind of
                    // test.
                    i = z_n.prog_n.i;
                    for (; z_n.length(z_n.prog_s_n.s) > i && ('0' <= z_n.get_c(z_n.prog_s_n.s, i) && '9' >= z_n.get_c(z_n.prog_s_n.s, i)); i++) {
                    }
                    if (i != z_n.prog_n.i) {
                        if ((i = sw_check_b(i - z_n.prog_n.i, "" + z_n.to_string_s(repeat_cnt, i - z_n.prog_n.i), "")) == 2) {
                            step = step_true;
                            continue;
                        }
                        if (i == 1) {
                            step = step_false;
                            continue;
                        }
                    }
                    // "$" followed by digits tests the REPEAT0 counter when it is non-zero, and
                    // the REPEAT2 counter otherwise, the same way as the plain digit test.
                    if (z_n.prog_left_b("$")) {
                        i = z_n.prog_n.i;
                        for (; z_n.length(z_n.prog_s_n.s) > i && ('0' <= z_n.get_c(z_n.prog_s_n.s, i) && '9' >= z_n.get_c(z_n.prog_s_n.s, i)); i++) {
                        }
                        if (i != z_n.prog_n.i) {
                            if (repeat0_cnt != 0) {
                                if ((i = sw_check_b(i - z_n.prog_n.i, "" + z_n.to_string_s(repeat0_cnt, i - z_n.prog_n.i), "")) == 2) {
                                    step = step_true;
                                    continue;
                                }
                            } else if ((i = sw_check_b(i - z_n.prog_n.i, "" + z_n.to_string_s(repeat2_cnt, i - z_n.prog_n.i), "")) == 2) {
                                step = step_true;
                                continue;
                            }
                            if (i == 1) {
                                step = step_false;
                                continue;
                            }
                        }
                    }
                    // The remaining tests go through sw_check_b in a fixed order of kinds 1 to 6,
                    // 10 and 11. They compare against os_c with db_c, lang_s, program_s, test_s
                    // and the menu kind; the first decisive result wins. With no condition found,
                    // the line is skipped while a comment is open or after an "A|" whose A failed
                    // (sw_or 1). Otherwise it is treated as a command.
                    if ((i = sw_check_b(1, "" + z_n.os_c, "" + z_n.db_c)) == 2) step = step_true; else if (i == 1) step = step_false; else if ((i = sw_check_b(2, z_n.lang_s, "")) == 2) step = step_true; else if (i == 1) step = step_false; else if ((i = sw_check_b(3, program_s, "")) == 2) step = step_true; else if (i == 1) step = step_false; else if ((i = sw_check_b(4, z_n.test_s, "")) == 2) step = step_true; else if (i == 1) step = step_false; else if ((i = sw_check_b(5, program_s, "")) == 2) step = step_true; else if (i == 1) step = step_false; else if ((i = sw_check_b(6, program_s, "")) == 2) step = step_true; else if (i == 1) step = step_false; else if ((i = sw_check_b(10, "MENU_" + z_n.menu_kind_s, "")) == 2) step = step_true; else if (i == 1) step = step_false; else if ((i = sw_check_b(11, "MENU_" + z_n.menu_kind_s, "")) == 2) step = step_true; else if (i == 1) step = step_false; else if (sw_comment == 1 || sw_comment2 == 1 || sw_or == 1) step = step_next; else step = step_command;
                }
            } else if (step_true >= step) {
                // A passing condition followed by '|' sets sw_or to 2. A failing alternative after
                // it is then ignored, which gives "A|B" its OR meaning. After the spaces are
                // skipped, the rest of the line goes back through the comment and condition
                // stages.
                if (z_n.prog_left_b("|")) {
                    sw_or = 2;
                } else {
                    sw_or = 0;
                }
                for (; ; ) {
                    if (z_n.prog_n.i >= z_n.length(z_n.prog_s_n.s)) {
                        break;
                    }
                    if (z_n.get_c(z_n.prog_s_n.s, z_n.prog_n.i) != ' ') {
                        break;
                    }
                    z_n.prog_n.i = z_n.prog_n.i + 1;
                }
                step = step_comment;
            } else if (step_false >= step) {
                // A failing condition followed by '|' sets sw_or to 1 and tries the next
                // alternative. A failure right after a pass (sw_or 2) is forgiven. Any other
                // failure skips the line. For example, in "%A+|%B+ CMD=", if A fails and B passes,
                // CMD runs; if both fail, the line is skipped.
                if (z_n.prog_left_b("|")) {
                    if (sw_or == 0) {
                        sw_or = 1;
                    }
                    for (; ; ) {
                        if (z_n.prog_n.i >= z_n.length(z_n.prog_s_n.s)) {
                            break;
                        }
                        if (z_n.get_c(z_n.prog_s_n.s, z_n.prog_n.i) != ' ') {
                            break;
                        }
                        z_n.prog_n.i = z_n.prog_n.i + 1;
                    }
                    step = step_comment;
                } else if (sw_or == 2) {
                    sw_or = 0;
                    step = step_comment;
                } else {
                    step = step_next;
                }
            } else {
                // Command stage. In a MENU main program with a selected block, bare keywords
                // switch the current section before any "NAME=" parsing. The order matters because
                // the tests match prefixes. STOP_BEFORE and STOP_AFTER come before STOP, and
                // BEGIN_END comes before BEGIN, so that "BEGIN_END" is not taken as BEGIN.
                if (step_command >= step) {
                    if (z_n.equal_b(z_n.main_program_s, "MENU") && !z_n.equal_b(program_s, "")) {
                        if (z_n.prog_left_b("START")) {
                            sw_data = SW_START;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(data_a, START);
                            step = step_next;
                            continue;
                        }
                        if (z_n.prog_left_b("STOP_BEFORE")) {
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, STOP_BEFORE);
                            step = step_next;
                            continue;
                        }
                        if (z_n.prog_left_b("STOP_AFTER") || z_n.prog_left_b("STOP")) {
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, STOP_AFTER);
                            step = step_next;
                            continue;
                        }
                        if (z_n.prog_left_b("BEGIN_END")) {
                            sw_data = SW_BEGIN_END;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
                            step = step_next;
                            continue;
                        }
                        if (z_n.prog_left_b("BEGIN")) {
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
                            step = step_next;
                            continue;
                        }
                        if (z_n.prog_left_b("END")) {
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, END);
                            step = step_next;
                            continue;
                        }
                        if (z_n.prog_left_b("COLOR")) {
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, COLOR);
                            step = step_next;
                            continue;
                        }
                    }
                    // The command name is the text before '='. A line without '=' is silently
                    // ignored before a block is selected, and is a bad command after that. The
                    // name is upper-cased, so commands are case-insensitive.
                    bool found_b = z_n.prog_word_b(w_s_n, "=");
                    cmd_s = w_s_n.s;
                    if (!found_b) {
                        if (z_n.equal_b(program_s, "")) {
                            step = step_next;
                            continue;
                        }
                        step = step_bad_command;
                        continue;
                    }
                    cmd_s = z_n.upper_s(cmd_s);
                    // JOIN_KEY is valid only after a join command other than COMMA. Its values
                    // accumulate across lines as one comma list, and the list may not hold more
                    // entries than join_key_my_a. For example, three keys against two index
                    // columns fails with "over (index) (3>2)".
                    if (z_n.equal_b(cmd_s, "JOIN_KEY")) {
                        if (z_n.equal_b(program_s, "")) {
                            step = step_next;
                            continue;
                        }
                        if (z_n.equal_b(join_cmd_s, "", "COMMA")) {
                            z_n.err_s = "not after (INNER=,LEFT=,RIGHT=,FULL=)";
                            step = step_error;
                            break;
                        }
                        join_key_s = join_key_s + z_n.trim_s(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i));
                        sx = z_n.split_sx(join_key_s, ',');
                        if (z_n.count(sx) > z_n.count(join_key_my_a)) {
                            z_n.err_s = "over (index) (" + z_n.count(sx) + ">" + z_n.count(join_key_my_a) + ")";
                            step = step_error;
                            break;
                        }
                        step = step_next;
                        continue;
                    }
                    // JOIN_ON and JOIN_WHERE lines collect into join_on_s, one per line, with line
                    // breaks only between entries.
                    if (z_n.equal_b(cmd_s, "JOIN_ON", "JOIN_WHERE")) {
                        if (z_n.equal_b(program_s, "")) {
                            step = step_next;
                            continue;
                        }
                        if (z_n.equal_b(join_cmd_s, "", "COMMA")) {
                            z_n.err_s = "not after (INNER=,LEFT=,RIGHT=,FULL=)";
                            step = step_error;
                            break;
                        }
                        join_on_s = join_on_s + (!z_n.equal_b(join_on_s, "") ? z_n.new_line_s() : "") + z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                        step = step_next;
                        continue;
                    }
                    // Any other command first finishes a pending join through join_after_v.
                    // JOIN_KEY and JOIN_ON lines therefore have to follow their join line before
                    // anything else.
                    if (!z_n.equal_b(join_cmd_s, "")) {
                        join_after_v();
                    }
                    // step_command serves as "not handled yet" for this first switch. Commands
                    // here run even before a PROGRAM block is selected, unless they check
                    // program_s themselves.
                    step = step_command;
                    switch (cmd_s) {
                        // COPY runs a named block of statements in place. The name is looked up in
                        // name_a, filled by NAME and NAME2. A name starting with "@" can instead
                        // be loaded once from the database into program_a and then cached under
                        // copy_etc_name_a.
                        case "COPY":
                            if (!data_set_b(name_copy_s_n, 2)) {
                                step = step_error;
                                break;
                            }
                            if (z_n.equal_b(name_copy_s_n.s, "")) {
                                z_n.err_s = "COPY is null";
                                step = step_error;
                                break;
                            }
                            if ((i = z_n.index(name_a, name_copy_s_n.s)) == -1) {
                                // The "@" lookup reads the table through sql_dbo_zzzz. It matches
                                // the trimmed first 25 characters of SYSTEM_KEY2 against the name
                                // without "@", with quotes doubled. It returns three columns per
                                // row, matching the three-entry layout of program_a. RTRIM is used
                                // unless db_c is 'F'.
                                if (z_n.starts_with_b(name_copy_s_n.s, "@")) {
                                    if ((i = z_n.index(z_n.copy_etc_name_a, name_copy_s_n.s)) == -1) {
                                        if (z_mt_n.sql_n.sql_dbo_zzzz("SELECT '9'," + z_mt_n.db_n.substr_s + "(SYSTEM_KEY2" + z_mt_n.db_n.from_s + "26" + z_mt_n.db_n.for_s + "5),SYSTEM_ETC FROM " + z_mt_n.sql_n.m_real_dbo_zzzzzz_s() + "_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_COPY' AND " + (z_n.db_c != 'F' ? "R" : "") + "TRIM(" + z_mt_n.db_n.substr_s + "(SYSTEM_KEY2" + z_mt_n.db_n.from_s + "1" + z_mt_n.db_n.for_s + "25))='" + z_n.replace_s(z_n.substring_s(name_copy_s_n.s, 1), "'", "''") + "' AND Z_CANCEL=' ' ORDER BY 2") != 0) {
                                            z_n.err_s = "bad (program) ZZZZZZ_ETC_TABLE/ZZZZZZ_COPY(" + z_n.substring_s(name_copy_s_n.s, 1) + ")";
                                            step = step_error;
                                            break;
                                        }
                                        if (z_n.count(z_mt_n.sql_n.sql_a) == 0) {
                                            z_n.err_s = "not found ZZZZZZ_ETC_TABLE/ZZZZZZ_COPY(" + z_n.substring_s(name_copy_s_n.s, 1) + ")";
                                            step = step_error;
                                            break;
                                        }
                                        // The fetched rows are appended to the end of program_a.
                                        // Their start and end indexes are recorded so the cached
                                        // block can be registered in name_a like any NAME block,
                                        // and sql_a is cleared after the copy.
                                        z_n.add_v(z_n.copy_etc_name_a, name_copy_s_n.s);
                                        z_n.add_v(z_n.copy_etc_start_a, z_n.count(z_n.program_a));
                                        i = 0;
                                        for (; i < z_n.count(z_mt_n.sql_n.sql_a); i++) {
                                            z_n.add_v(z_n.program_a, z_n.get_n(z_mt_n.sql_n.sql_a, i));
                                        }
                                        z_n.clear_v(z_mt_n.sql_n.sql_a);
                                        z_n.add_v(z_n.copy_etc_end_a, z_n.count(z_n.program_a));
                                        i = z_n.count(z_n.copy_etc_end_a) - 1;
                                    }
                                    z_n.add_v(name_a, z_n.get_n(z_n.copy_etc_name_a, i));
                                    z_n.add_v(name_start_a, z_n.get_n(z_n.copy_etc_start_a, i));
                                    z_n.add_v(name_end_a, z_n.get_n(z_n.copy_etc_end_a, i));
                                    i = z_n.count(name_end_a) - 1;
                                } else {
                                    z_n.err_s = "not found (NAME? =" + name_copy_s_n.s + ")";
                                    step = step_error;
                                    break;
                                }
                            }
                            // An empty block, with end not after start, is skipped without a jump.
                            if ((int)z_n.get_n(name_end_a, i) <= (int)z_n.get_n(name_start_a, i)) {
                                step = step_next;
                                break;
                            }
                            // The return point, the statement after COPY, is pushed onto
                            // copy_save_a and the block end onto copy_end_a, and execution jumps
                            // to the block start. For example, NAME=A at 30 and the closing NAME
                            // at 39 give start 33 and end 39. COPY=A at 90 then runs 33 and 36,
                            // and when program_cnt reaches 39 it returns to 93.
                            z_n.add_v(copy_save_a, program_cnt + 3);
                            z_n.add_v(copy_end_a, (int)z_n.get_n(name_end_a, i));
                            program_cnt = (int)z_n.get_n(name_start_a, i);
                            step = step_fetch;
                            break;
                        case "DICTIONARY":
                            if (z_n.equal_b(program_s, "")) {
                                step = step_next;
                                break;
                            }
                            if (!data_set_b(w_s_n)) {
                                step = step_error;
                                break;
                            }
                            if (z_mt_n.sql_n.set_dictionary(table_a, w_s_n.s, z_n.inp_out_s, job_permission_s) != 0) {
                                step = step_error;
                                break;
                            }
                            step = step_next;
                            break;
                        // FORM0, FORM and FORM1 each add one screen line to form_a. The first
                        // FORM0 marks where the repeating part of the form begins. sw_form lets a
                        // single following FORM2 continue that line.
                        case "FORM0":
                        case "FORM":
                        case "FORM1":
                            if (z_n.equal_b(program_s, "")) {
                                step = step_next;
                                break;
                            }
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (z_n.equal_b(cmd_s, "FORM0") && form_occurs_start == -1) {
                                form_occurs_start = z_n.count(form_a);
                            }
                            z_n.add_v(form_a, z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i));
                            sw_form = 1;
                            step = step_next;
                            break;
                        // FORM2 appends its text to the last form line, so one long line can span
                        // two statements. It resets sw_form, so a second FORM2 in a row fails.
                        case "FORM2":
                            if (z_n.equal_b(program_s, "")) {
                                step = step_next;
                                break;
                            }
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (sw_form != 1) {
                                z_n.err_s = "not after (FORM0=,FORM1=)";
                                step = step_error;
                                break;
                            }
                            z_n.set_v(form_a, z_n.count(form_a) - 1, (string)z_n.get_n(form_a, z_n.count(form_a) - 1) + z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i));
                            sw_form = 0;
                            step = step_next;
                            break;
                        // LINE sets line_default. This later caps how many copies of the repeating
                        // form block are shown.
                        case "LINE":
                            if (z_n.equal_b(program_s, "")) {
                                step = step_next;
                                break;
                            }
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (!data_set_b(w_s_n, 2)) {
                                step = step_error;
                                break;
                            }
                            line_default = z_n.to_int(w_s_n.s, '0', 0, 1);
                            if (!z_n.return_b) {
                                step = step_error;
                                break;
                            }
                            step = step_next;
                            break;
                        // NAME first closes any open NAME2 and NAME block at the current
                        // statement. The closing line is not part of the block, because end is
                        // program_cnt and start was set to the line after the NAME line. A block
                        // with no statements is an error. An empty name only closes blocks and
                        // opens none.
                        case "NAME":
                            if (name2_start != 0) {
                                if (name2_start == program_cnt) {
                                    z_n.err_s = "program is null (NAME2=" + name2_name_n.s + ")";
                                    step = step_error;
                                    break;
                                }
                                z_n.add_v(name_a, name2_name_n.s);
                                z_n.add_v(name_start_a, name2_start);
                                z_n.add_v(name_end_a, program_cnt);
                                name2_start = 0;
                            }
                            if (name_start != 0) {
                                if (name_start == program_cnt) {
                                    z_n.err_s = "program is null (NAME=" + name_name_n.s + ")";
                                    step = step_error;
                                    break;
                                }
                                z_n.add_v(name_a, name_name_n.s);
                                z_n.add_v(name_start_a, name_start);
                                z_n.add_v(name_end_a, program_cnt);
                                name_start = 0;
                            }
                            if (!data_set_b(name_name_n, 1)) {
                                step = step_error;
                                break;
                            }
                            if (z_n.index(name_a, name_name_n.s) != -1) {
                                z_n.err_s = "same (NAME) (NAME?=" + name_name_n.s + ")";
                                step = step_error;
                                break;
                            }
                            if (!z_n.equal_b(name_name_n.s, "")) {
                                name_start = program_cnt + 3;
                            }
                            step = step_next;
                            break;
                        // NAME2 is ignored while a COPY body runs. A NAME2 inside a copied block
                        // therefore does not re-register. It closes only the NAME2 block, so it
                        // can sit inside a NAME block, and its name must not repeat a registered
                        // name or the open NAME name.
                        case "NAME2":
                            if (z_n.count(copy_save_a) > 0) {
                                step = step_next;
                                break;
                            }
                            if (name2_start != 0) {
                                if (name2_start == program_cnt) {
                                    z_n.err_s = "program is null (NAME2=" + name2_name_n.s + ")";
                                    step = step_error;
                                    break;
                                }
                                z_n.add_v(name_a, name2_name_n.s);
                                z_n.add_v(name_start_a, name2_start);
                                z_n.add_v(name_end_a, program_cnt);
                                name2_start = 0;
                            }
                            if (!data_set_b(name2_name_n, 1)) {
                                step = step_error;
                                break;
                            }
                            if (z_n.index(name_a, name2_name_n.s) != -1 || !z_n.equal_b(name2_name_n.s, "") && z_n.equal_b(name_name_n.s, name2_name_n.s)) {
                                z_n.err_s = "find (same name) (NAME?=" + name2_name_n.s + ")";
                                step = step_error;
                                break;
                            }
                            if (!z_n.equal_b(name2_name_n.s, "")) {
                                name2_start = program_cnt + 3;
                            }
                            step = step_next;
                            break;
                        // JOB_PART is allowed only in a selected block of a program that is
                        // neither menu ('M') nor time job ('T'), and check_part_b has to accept
                        // the value.
                        case "JOB_PART":
                            if (z_n.equal_b(program_s, "")) {
                                step = step_next;
                                break;
                            }
                            if (z_mt_n.program_c == 'M') {
                                z_n.err_s = "not use (i?_menu.txt)";
                                step = step_error;
                                break;
                            }
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (!data_set_b(w_s_n, 2)) {
                                step = step_error;
                                break;
                            }
                            if (!z_mt_n.check_part_b(w_s_n.s, "" + cmd_s + "=")) {
                                step = step_error;
                                break;
                            }
                            job_part_s = w_s_n.s;
                            step = step_next;
                            break;
                        // PERMISSION and JOB_PERMISSION set the default, job and SQL permission to
                        // the same value after check_permission_b accepts it.
                        case "PERMISSION":
                        case "JOB_PERMISSION":
                            if (z_n.equal_b(program_s, "")) {
                                step = step_next;
                                break;
                            }
                            if (z_mt_n.program_c == 'M') {
                                z_n.err_s = "not use (i?_menu.txt)";
                                step = step_error;
                                break;
                            }
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (!data_set_b(w_s_n, 2)) {
                                step = step_error;
                                break;
                            }
                            if (!z_mt_n.check_permission_b(w_s_n.s, "" + cmd_s + "=")) {
                                step = step_error;
                                break;
                            }
                            job_permission_default_s = w_s_n.s;
                            job_permission_s = w_s_n.s;
                            sql_permission_s = w_s_n.s;
                            step = step_next;
                            break;
                        // FROM gives the main table as "alias,table". It has to come before any
                        // TABLE or join command, because those fill keep_alias_a. A value without
                        // a comma is accepted but changes nothing.
                        case "FROM":
                            if (z_mt_n.program_c == 'M') {
                                z_n.err_s = "not use (i?_menu.txt)";
                                step = step_error;
                                break;
                            }
                            if (z_mt_n.program_c == 'J') {
                                z_n.err_s = "not use (MENU)";
                                step = step_error;
                                break;
                            }
                            if (0 < z_n.count(keep_alias_a)) {
                                z_n.err_s = "only one (FROM)";
                                step = step_error;
                                break;
                            }
                            sx = z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ',');
                            if (1 < z_n.count(sx)) {
                                table_alias_s = z_mt_n.alias_s(z_n.trim_s(sx[0]));
                                table_s = z_n.trim_s(sx[1]);
                                if (!set_table_b()) {
                                    step = step_error;
                                    break;
                                }
                            }
                            step = step_next;
                            break;
                        // PROGRAM lines are counted in program_no, and only the one where the
                        // count reaches the size of program_list_n.a is taken. For example, with
                        // two list entries and a start of 0, the first PROGRAM is skipped, the
                        // second is selected and a third ends parsing with sw_program_next 1.
                        // Until one is selected, program_s stays empty and most commands are
                        // skipped.
                        case "PROGRAM":
                            if (z_mt_n.program_c == 'M') {
                                z_n.err_s = "not use (i?_menu.txt)";
                                step = step_error;
                                break;
                            }
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (program_no == z_n.count(z_mt_n.program_list_n.a)) {
                                sw_program_next = 1;
                                step = step_end;
                                break;
                            }
                            program_no++;
                            if (program_no < z_n.count(z_mt_n.program_list_n.a)) {
                                step = step_next;
                                break;
                            }
                            // The selected block resets permissions and part to the menu values.
                            // Its first value is the kind, which defaults to the menu kind and has
                            // to be OUTPUT, INPUT or NOT. An optional alias and table follow.
                            job_permission_default_s = job_permission_s = sql_permission_s = z_n.menu_permission_s;
                            job_part_s = z_n.part_s;
                            sx = z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ',');
                            program_s = z_n.upper_s(z_n.trim_s(sx[0]));
                            if (z_n.equal_b(program_s, "")) {
                                program_s = z_n.menu_kind_s;
                            }
                            if (!z_n.equal_b(program_s, "OUTPUT", "INPUT", "NOT")) {
                                z_n.err_s = z_n.equal_err_s;
                                step = step_error;
                                break;
                            }
                            if (z_n.equal_b(program_s, "INPUT")) {
                                data_start = 0;
                            }
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
                            sel_s = z_n.inp_out_s;
                            // The switches are preset for the chosen kind. Z_CANCEL_SELECT is "+"
                            // and Z_CANCEL_WHERE is "-" except for OUTPUT, where they are the
                            // other way round. The ZZZZZZ_SQL_* switches all start as "+", and "%"
                            // conditions or PLUS/MINUS can test or change them later.
                            z_mt_n.set_name_data_b(z_n.sw_a, "Z_CANCEL_SELECT", !z_n.equal_b(program_s, "OUTPUT") ? "+" : "-");
                            z_mt_n.set_name_data_b(z_n.sw_a, "Z_CANCEL_WHERE", !z_n.equal_b(program_s, "OUTPUT") ? "-" : "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_SELECT", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_FROM", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_LEFT", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_WHERE", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_GROUP", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_HAVING", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_ORDER", "+");
                            if (2 < z_n.count(sx)) {
                                table_alias_s = z_mt_n.alias_s(z_n.trim_s(sx[1]));
                                table_s = z_n.trim_s(sx[2]);
                                if (!set_table_b()) {
                                    step = step_error;
                                    break;
                                }
                            }
                            step = step_next;
                            break;
                        // REPEAT closes any running REPEAT2 loop, then a running REPEAT loop, by
                        // jumping back; it only starts a new loop once both are finished. The body
                        // runs from the line after REPEAT with repeat_cnt going from j_n.i up to
                        // i_n.i. For example, 1 to 3 gives three passes with "##" as 1, 2 and 3.
                        // Bounds with i_n.i below j_n.i open no loop.
                        case "REPEAT":
                            if (repeat2_cnt < repeat2_max) {
                                step = step_repeat2;
                                break;
                            }
                            repeat2_cnt = repeat2_max = repeat2_start = 0;
                            if (repeat_cnt < repeat_max) {
                                step = step_repeat;
                                break;
                            }
                            repeat_cnt = repeat_max = repeat_start = 0;
                            if (!repeat_set_b(i_n, j_n)) {
                                step = step_error;
                                break;
                            }
                            if (i_n.i >= j_n.i) {
                                repeat_max = i_n.i;
                                repeat_cnt = j_n.i;
                                repeat_start = program_cnt + 3;
                            }
                            step = step_next;
                            break;
                        // REPEAT0 is the outermost loop level. It closes REPEAT2, REPEAT and then
                        // REPEAT0 before it starts its own loop.
                        case "REPEAT0":
                            if (repeat2_cnt < repeat2_max) {
                                step = step_repeat2;
                                break;
                            }
                            repeat2_cnt = repeat2_max = repeat2_start = 0;
                            if (repeat_cnt < repeat_max) {
                                step = step_repeat;
                                break;
                            }
                            repeat_cnt = repeat_max = repeat_start = 0;
                            if (repeat0_cnt < repeat0_max) {
                                step = step_repeat0;
                                break;
                            }
                            repeat0_cnt = repeat0_max = repeat0_start = 0;
                            if (!repeat_set_b(i_n, j_n)) {
                                step = step_error;
                                break;
                            }
                            if (i_n.i >= j_n.i) {
                                repeat0_max = i_n.i;
                                repeat0_cnt = j_n.i;
                                repeat0_start = program_cnt + 3;
                            }
                            step = step_next;
                            break;
                        // REPEAT2 is the innermost loop level and closes only an earlier REPEAT2.
                        // Any open loops are also closed at end of input, so no final REPEAT line
                        // is needed.
                        case "REPEAT2":
                            if (repeat2_cnt < repeat2_max) {
                                step = step_repeat2;
                                break;
                            }
                            repeat2_cnt = repeat2_max = repeat2_start = 0;
                            if (!repeat_set_b(i_n, j_n)) {
                                step = step_error;
                                break;
                            }
                            if (i_n.i >= j_n.i) {
                                repeat2_max = i_n.i;
                                repeat2_cnt = j_n.i;
                                repeat2_start = program_cnt + 3;
                            }
                            step = step_next;
                            break;
                        // TABLE and the join commands register "alias,table". Aliases must be
                        // unique in keep_alias_a, and set_table receives the table under "&alias".
                        // A join also records itself in join_cmd_s, which needs an earlier main
                        // table alias from PROGRAM= or FROM.
                        case "FULL":
                        case "FULL2":
                        case "LEFT":
                        case "LEFT2":
                        case "RIGHT":
                        case "RIGHT2":
                        case "INNER2":
                        case "INNER":
                        case "COMMA":
                        case "TABLE":
                            if (z_n.equal_b(program_s, "")) {
                                step = step_next;
                                break;
                            }
                            if (!z_n.equal_b(cmd_s, "TABLE")) {
                                join_cmd_s = cmd_s;
                                if (z_n.equal_b(table_alias_s, "")) {
                                    z_n.err_s = "not after(PROGRAM=...TABLE)";
                                    step = step_error;
                                    break;
                                }
                            }
                            sx = z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ',');
                            if (2 > z_n.count(sx)) {
                                z_n.err_s = "not found (,)";
                                step = step_error;
                                break;
                            }
                            w_s_n.s = z_mt_n.alias_s(z_n.trim_s(sx[0]));
                            i = 0;
                            for (; i < z_n.count(keep_alias_a); i++) {
                                if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(keep_alias_a, i))) {
                                    z_n.err_s = "find (same alias name) \"&" + w_s_n.s + "\"";
                                    step = step_error;
                                    break;
                                }
                            }
                            if (step_error == step) {
                                break;
                            }
                            z_n.add_v(keep_alias_a, w_s_n.s);
                            z_n.add_v(keep_table_a, z_n.trim_s(sx[1]));
                            if (z_mt_n.sql_n.set_table(table_a, "&" + w_s_n.s, z_mt_n.edit_s(z_n.trim_s(sx[1])), z_n.inp_out_s, 0) != 0) {
                                step = step_error;
                                break;
                            }
                            // For a join, the third value names the other side, which has to be an
                            // alias already in join_alias_my_a. It defaults to the first entry
                            // there. An unknown alias aborts.
                            if (!z_n.equal_b(join_cmd_s, "")) {
                                i = 0;
                                for (; i < z_n.count(join_alias_my_a); i++) {
                                    if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(join_alias_my_a, i))) {
                                        z_n.err_s = "find (same alias name) \"&" + w_s_n.s + "\"";
                                        step = step_error;
                                        break;
                                    }
                                }
                                z_n.add_v(join_alias_my_a, w_s_n.s);
                                join_table_s = z_n.trim_s(sx[1]);
                                w_s_n.s = 2 >= z_n.count(sx) ? "" : z_mt_n.alias_s(z_n.trim_s(sx[2]));
                                if (z_n.equal_b(w_s_n.s, "")) {
                                    w_s_n.s = (string)z_n.get_n(join_alias_my_a, 0);
                                } else {
                                    i = 0;
                                    for (; i < z_n.count(join_alias_my_a); i++) {
                                        if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(join_alias_my_a, i))) {
                                            break;
                                        }
                                    }
                                    if (i == z_n.count(join_alias_my_a)) {
                                        z_n.err_s = "not found (alias name) (&" + w_s_n.s + ") ";
                                        step = step_error;
                                        break;
                                    }
                                }
                                if (step_error == step) {
                                    break;
                                }
                                z_n.add_v(join_alias_other_a, w_s_n.s);
                                // The fourth value picks an index from 0 to 9, with 0 as the
                                // default. "*" and COMMA joins take no key. The key columns are
                                // the third entries of every triple in index_a whose first entry
                                // is that index name, added to both key lists.
                                w_s_n.s = 3 >= z_n.count(sx) ? "0" : z_n.trim_s(sx[3]);
                                if (!z_n.equal_b(w_s_n.s, "*") && !z_n.equal_b(join_cmd_s, "COMMA")) {
                                    if (z_n.equal_b(w_s_n.s, "")) {
                                        w_s_n.s = "0";
                                    }
                                    i = z_n.to_int(w_s_n.s, '+', 0, 0);
                                    if (!z_n.return_b) {
                                        z_n.err_s = "bad (index not plus) index(" + w_s_n.s + ")";
                                        step = step_error;
                                        break;
                                    }
                                    if (9 < i) {
                                        z_n.err_s = "over (index) (" + w_s_n.s + ">9)";
                                        step = step_error;
                                        break;
                                    }
                                    i = 0;
                                    for (; i < z_n.count(z_mt_n.sql_n.index_a); i += 3) {
                                        if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(z_mt_n.sql_n.index_a, i))) {
                                            z_n.add_v(join_key_my_a, (string)z_n.get_n(z_mt_n.sql_n.index_a, i + 2));
                                            z_n.add_v(join_key_other_a, (string)z_n.get_n(z_mt_n.sql_n.index_a, i + 2));
                                        }
                                    }
                                    if (z_n.count(join_key_my_a) == 0) {
                                        z_n.err_s = "not found (index) (" + w_s_n.s + ")";
                                        step = step_error;
                                        break;
                                    }
                                }
                            }
                            step = step_next;
                            break;
                        // MINUS=%NAME and PLUS=%NAME set a switch to "-" or "+" for later "%"
                        // conditions. Spaces are cut first, and a value without "%" and at least
                        // one name character aborts.
                        case "MINUS":
                            if (!data_set_b(w_s_n, 2)) {
                                step = step_error;
                                break;
                            }
                            z_mt_n.space_cut_v(w_s_n);
                            if (z_n.length(w_s_n.s) < 2 || z_n.get_c(w_s_n.s, 0) != '%') {
                                step = step_error;
                                break;
                            }
                            z_mt_n.set_name_data_b(z_n.sw_a, z_n.substring_s(w_s_n.s, 1), "-");
                            step = step_next;
                            break;
                        case "PLUS":
                            if (!data_set_b(w_s_n, 2)) {
                                step = step_error;
                                break;
                            }
                            z_mt_n.space_cut_v(w_s_n);
                            if (z_n.length(w_s_n.s) < 2 || z_n.get_c(w_s_n.s, 0) != '%') {
                                step = step_error;
                                break;
                            }
                            z_mt_n.set_name_data_b(z_n.sw_a, z_n.substring_s(w_s_n.s, 1), "+");
                            step = step_next;
                            break;
                    }
                    // A failure in the first switch ends parsing. A handled command starts the
                    // next pass at its new step, and only commands the first switch did not handle
                    // reach the second switch.
                    if (step_error <= step) {
                        break;
                    }
                    if (step_command != step) {
                        continue;
                    }
                    // The second switch only applies inside a selected PROGRAM block. Outside one,
                    // these commands are skipped silently.
                    if (z_n.equal_b(program_s, "")) {
                        step = step_next;
                        continue;
                    }
                    switch (cmd_s) {
                        // WORK makes a work item and saves the current section kind. The title
                        // stage restores it, so later lines such as "=" still go to the section
                        // that was active before.
                        case "WORK":
                            sw_data_save = sw_data;
                            sw_data = SW_WORK;
                            w_data_n = new ii_data_l(z_n);
                            z_n.add_v(work_a, w_data_n);
                            step = step_data;
                            break;
                        // CHECK and CHECK1 add to the check text of the current item. In OUTPUT
                        // programs they count only inside SET. Each append clears check2_s, so of
                        // CHECK and CHECK2 the later one wins.
                        case "CHECK":
                        case "CHECK1":
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK)) {
                                z_n.err_s = "not after (DATA=,SET=)";
                                step = step_error;
                                break;
                            }
                            if (sw_check == 0) {
                                sw_check = 1;
                                section_data_n.check_s = "";
                            }
                            if (!z_n.equal_b(program_s, "OUTPUT") || SW_SET == sw_data) {
                                section_data_n.check_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                                section_data_n.check2_s = "";
                            }
                            step = step_next;
                            break;
                        // CHECK2 appends with a separator. Text starting with "SELECT " gets a
                        // line break. Otherwise a space is used, except before the first piece or
                        // a piece starting with ",". For example, "A>0" then ",B" then "C" gives
                        // "A>0,B C". Each append clears check_s.
                        case "CHECK2":
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK)) {
                                z_n.err_s = "not after (DATA=,SET=)";
                                step = step_error;
                                break;
                            }
                            if (sw_check2 == 0) {
                                sw_check2 = 1;
                                section_data_n.check2_s = "";
                            }
                            if (!z_n.equal_b(program_s, "OUTPUT") || SW_SET == sw_data) {
                                section_data_n.check2_s += (!z_n.starts_with_b(z_n.upper_s(section_data_n.check2_s), "SELECT ") ? !z_n.starts_with_b(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ",") && !z_n.equal_b(section_data_n.check2_s, "") ? " " : "" : z_n.new_line_s()) + z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                                section_data_n.check_s = "";
                            }
                            step = step_next;
                            break;
                        case "CLICK":
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK)) {
                                z_n.err_s = "not after (DATA=,SET=)";
                                step = step_error;
                                break;
                            }
                            section_data_n.click_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            step = step_next;
                            break;
                        // DATA and SET each start a new item in data_a or set_a and make it
                        // current for marks, lengths and trailing commands. Both go on to the data
                        // stage.
                        case "DATA":
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            sw_data = SW_DATA;
                            section_data_n = w_data_n = new ii_data_l(z_n);
                            z_n.add_v(data_a, w_data_n);
                            step = step_data;
                            break;
                        case "INPUT":
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK)) {
                                z_n.err_s = "not after (DATA=,SET=)";
                                step = step_error;
                                break;
                            }
                            section_data_n.input_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            step = step_next;
                            break;
                        case "SET":
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            sw_data = SW_SET;
                            section_data_n = w_data_n = new ii_data_l(z_n);
                            z_n.add_v(set_a, w_data_n);
                            step = step_data;
                            break;
                        // SQL appends the line to sql_s and makes the SQL entry the current
                        // section, so following "=" lines also go there.
                        case "SQL":
                            if (z_mt_n.program_c == 'M') {
                                z_n.err_s = "not use (i?_menu.txt)";
                                step = step_error;
                                break;
                            }
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            sql_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i) + z_n.new_line_s();
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, SQL);
                            step = step_next;
                            break;
                        case "SQL_SELECT":
                            if (z_mt_n.program_c == 'M') {
                                z_n.err_s = "not use (i?_menu.txt)";
                                step = step_error;
                                break;
                            }
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            sql_select_s += (!z_n.equal_b(sql_select_s, "") ? z_n.new_line_s() : "") + z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            step = step_next;
                            break;
                        // CONTROL reads a comma list of flags up to a tab, and each flag has to be
                        // in CONTROL_SX. The SQL flags also have to pass menu_check_b, and they
                        // pick sel_s as DBO, OUT or LOGIN, or set sel_test_s. An unknown flag
                        // stops the list at that flag.
                        case "CONTROL":
                            z_mt_n.edit_b(z_n.prog_s_n, z_n.prog_s_n.s);
                            z_n.prog_word_b(w_s_n, "\t");
                            sx = z_n.split_sx(z_n.upper_s(w_s_n.s), ',');
                            i = 0;
                            for (; z_n.count(sx) > i; i++) {
                                if (z_n.equal_b(z_n.trim_s(sx[i]), "")) {
                                    continue;
                                }
                                if ((j = z_n.index(CONTROL_SX, z_n.trim_s(sx[i]))) == -1) {
                                    z_n.err_s = "bad (control) (" + z_n.trim_s(sx[i]) + ")";
                                    step = step_error;
                                    break;
                                }
                                CONTROL_IX[j] = 1;
                                if (z_n.equal_b(j, C_SQL_DBO, C_SQL_D, C_SQL_OUT, C_SQL_O, C_SQL_LOGIN, C_SQL_TEST)) {
                                    if (!z_mt_n.menu_check_b("CONTROL=" + z_n.trim_s(sx[i]))) {
                                        step = step_error;
                                        break;
                                    }
                                    if (z_n.equal_b(j, C_SQL_DBO, C_SQL_D)) {
                                        sel_s = "DBO";
                                    } else if (z_n.equal_b(j, C_SQL_OUT, C_SQL_O)) {
                                        sel_s = "OUT";
                                    } else if (j == C_SQL_LOGIN) {
                                        sel_s = "LOGIN";
                                    } else if (j == C_SQL_TEST) {
                                        sel_test_s = "TEST";
                                    }
                                }
                            }
                            if (step_error != step) step = step_next;
                            break;
                        // MESSAGE is also allowed after START. As with TITLE, the first one for an
                        // item clears the earlier text.
                        case "MESSAGE":
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK, SW_START)) {
                                z_n.err_s = "not after (DATA=,SET=,START)";
                                step = step_error;
                                break;
                            }
                            if (sw_message == 0) {
                                sw_message = 1;
                                section_data_n.message_s = "";
                            }
                            section_data_n.message_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            step = step_next;
                            break;
                        // TITLE text accumulates, and the whole title is passed through edit_b
                        // again after each addition.
                        case "TITLE":
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK)) {
                                z_n.err_s = "not after (DATA=,SET=)";
                                step = step_error;
                                break;
                            }
                            if (sw_title == 0) {
                                sw_title = 1;
                                section_data_n.title_s = "";
                            }
                            section_data_n.title_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            ii_zz_l title_n = new ii_zz_l();
                            title_n.s = section_data_n.title_s;
                            z_mt_n.edit_b(title_n, section_data_n.title_s);
                            section_data_n.title_s = title_n.s;
                            step = step_next;
                            break;
                        case "SELECT":
                            if (z_mt_n.program_c == 'T') {
                                z_n.err_s = "not use (time-job)";
                                step = step_error;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET)) {
                                z_n.err_s = "not after (DATA=,SET=)";
                                step = step_error;
                                break;
                            }
                            section_data_n.select_s += (!z_n.equal_b(section_data_n.select_s, "") ? z_n.new_line_s() : "") + z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            step = step_next;
                            break;
                    }
                    // Handled second-switch commands go to their next step; step_data stays at or
                    // above step_command and falls through to the data stage. A command still at
                    // step_command falls into the bad-command check below.
                    if (step_command > step) {
                        continue;
                    }
                    if (step_error <= step) {
                        break;
                    }
                }
                if (step_bad_command >= step) {
                    // An empty command name or one starting with a NUL character is ignored.
                    // Anything else unknown aborts with its name.
                    if (z_n.equal_b(cmd_s, "") || 0 < z_n.length(cmd_s) && z_n.get_c(cmd_s, 0) == 0) {
                        step = step_next;
                        continue;
                    }
                    z_n.err_s = "bad (command) (" + cmd_s + ")";
                    step = step_error;
                    break;
                }
                // Data stage for DATA, SET and WORK. In a MENU main program a new DATA or SET
                // resets the first-use flags, so each item's first CHECK, CHECK2, TITLE or MESSAGE
                // replaces the text set here instead of appending.
                if (step_data >= step) {
                    if (z_n.equal_b(z_n.main_program_s, "MENU") && !z_n.equal_b(cmd_s, "WORK")) {
                        sw_message = sw_title = sw_check2 = sw_check = 0;
                    }
                    z_mt_n.edit_b(z_n.prog_s_n, z_n.prog_s_n.s);
                    // The optional first brace group holds marks, alias, filler and colour,
                    // separated by commas. Without it, sx is set from an empty string and every
                    // part is treated as empty.
                    if (!z_n.prog_left_b("{")) {
                        sx = z_n.split_sx("", ',');
                        step = step_mark;
                        continue;
                    }
                    if (!z_n.prog_word_b(w_s_n, "}")) {
                        step = step_error;
                        break;
                    }
                    if (!z_mt_n.edit_b(w_s_n, w_s_n.s)) {
                        step = step_error;
                        break;
                    }
                    sx = z_n.split_sx(w_s_n.s, ',');
                }
                // Each mark character may appear once per slot. 'K' or '*' goes to mark1. O, N, /,
                // ! or # goes to mark2, and 'O' also sets colour "L". G goes to mark4 and one
                // digit from 1 to 9 goes to mark5. The comparison marks build mark3 as one of =,
                // <, >, <=, >=, <>, L, I, E, A, C or D.
                if (step_mark >= step) {
                    w_s_n.s = z_n.replace_s(z_n.upper_s(z_n.trim_s(sx[0])), " ", "");
                    if (!z_n.equal_b(z_n.trim_s(sx[0]), "")) {
                        i = 0;
                        for (; z_n.length(w_s_n.s) > i; i++) {
                            if (z_n.equal_b(z_n.get_c(w_s_n.s, i), 'K', '*')) {
                                if (w_data_n.mark1_c == ' ') {
                                    w_data_n.mark1_c = z_n.get_c(w_s_n.s, i);
                                } else {
                                    step = step_bad_mark;
                                    break;
                                }
                            } else if (z_n.equal_b(z_n.get_c(w_s_n.s, i), 'O', 'N', '/', '!', '#')) {
                                if (w_data_n.mark2_c == ' ') {
                                    w_data_n.mark2_c = z_n.get_c(w_s_n.s, i);
                                    if (z_n.get_c(w_s_n.s, i) == 'O') {
                                        w_data_n.org_color_v("L", z_n);
                                    }
                                } else {
                                    step = step_bad_mark;
                                    break;
                                }
                            } else if (z_n.get_c(w_s_n.s, i) == '=') {
                                if (z_n.equal_b(w_data_n.mark3_s, "", "<", ">")) {
                                    w_data_n.mark3_s += z_n.get_c(w_s_n.s, i);
                                } else {
                                    step = step_bad_mark;
                                    break;
                                }
                            } else if (z_n.get_c(w_s_n.s, i) == '>') {
                                if (z_n.equal_b(w_data_n.mark3_s, "", "<")) {
                                    w_data_n.mark3_s += z_n.get_c(w_s_n.s, i);
                                } else {
                                    step = step_bad_mark;
                                    break;
                                }
                            } else if (z_n.equal_b(z_n.get_c(w_s_n.s, i), '<', 'L', 'I', 'E', 'A', 'C', 'D')) {
                                if (z_n.equal_b(w_data_n.mark3_s, "")) {
                                    w_data_n.mark3_s += z_n.get_c(w_s_n.s, i);
                                } else {
                                    step = step_bad_mark;
                                    break;
                                }
                            } else if (z_n.get_c(w_s_n.s, i) == 'G') {
                                if (z_n.equal_b(w_data_n.mark4_s, "")) {
                                    w_data_n.mark4_s += z_n.get_c(w_s_n.s, i);
                                } else {
                                    step = step_bad_mark;
                                    break;
                                }
                            } else if ('1' <= z_n.get_c(w_s_n.s, i) && '9' >= z_n.get_c(w_s_n.s, i)) {
                                if (w_data_n.mark5 == 0) {
                                    w_data_n.mark5 = z_n.to_int(z_n.get_c(w_s_n.s, i));
                                } else {
                                    step = step_bad_mark;
                                    break;
                                }
                            } else {
                                step = step_bad_mark;
                                break;
                            }
                        }
                    }
                    if (step_bad_mark == step) {
                        break;
                    }
                    // In a MENU DATA item, a key without 'C' or an A or D mark makes this item the
                    // sort reference in order_count.
                    if (z_n.equal_b(z_n.main_program_s, "MENU") && SW_DATA == sw_data) {
                        if (w_data_n.mark1_c == 'K' && !z_n.equal_b(w_data_n.mark3_s, "C") || z_n.equal_b(w_data_n.mark3_s, "A", "D")) {
                            order_count = z_n.count(data_a) - 1;
                        }
                    }
                    if (1 < z_n.count(sx) && !z_n.equal_b(z_n.trim_s(sx[1]), "")) {
                        w_data_n.alias_s = z_n.trim_s(sx[1]);
                    }
                    // The filler has to be a whole number accepted by to_int with these bounds. It
                    // adds extra spacing after the field in the SET layout.
                    if (2 < z_n.count(sx) && !z_n.equal_b(z_n.trim_s(sx[2]), "")) {
                        w_data_n.filler = z_n.to_int(z_n.trim_s(sx[2]), '+', 0, 1);
                        if (!z_n.return_b) {
                            step = step_bad_filler;
                            break;
                        }
                    }
                    if (3 < z_n.count(sx) && !z_n.equal_b(z_n.trim_s(sx[3]), "")) {
                        w_data_n.org_color_v(z_n.trim_s(sx[3]), z_n);
                    }
                    // The item name is the text before the next '{', or the rest of the line when
                    // no '{' follows.
                    if (!z_n.prog_word_b(w_s_n, "{") && z_n.length(z_n.prog_s_n.s) > z_n.prog_n.i) {
                        w_s_n.s = z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                        z_n.prog_n.i = z_n.length(z_n.prog_s_n.s);
                    }
                    w_s_n.s = z_n.upper_s(w_s_n.s);
                    int not_first = 0;
                    // Because && binds tighter than ||, a digit is rejected only as the first
                    // character, while '-' is rejected anywhere. The position in the message
                    // starts at 1: "1AB" gives [1]='1' and "AB-C" gives [3]='-'.
                    for (int k = 0; k < z_n.length(w_s_n.s); k++) {
                        if (not_first == 0 && '0' <= z_n.get_c(w_s_n.s, k) && '9' >= z_n.get_c(w_s_n.s, k) || z_n.get_c(w_s_n.s, k) == '-') {
                            z_n.err_s = "bad (data name) [" + (k + 1) + "]='" + z_n.get_c(w_s_n.s, k) + "'";
                            step = step_error;
                            break;
                        }
                        not_first = 1;
                    }
                    if (step_error == step) {
                        break;
                    }
                    if (z_n.starts_with_b(w_s_n.s, "_") || z_n.starts_with_b(w_s_n.s, "#") || z_n.starts_with_b(w_s_n.s, "&") || z_n.starts_with_b(w_s_n.s, "@") || z_n.starts_with_b(w_s_n.s, "!") || z_n.starts_with_b(w_s_n.s, "^")) {
                        z_n.err_s = "bad (data name _..,#..,&..,@..,!..,^..) (" + w_s_n.s + ") ";
                        step = step_error;
                        break;
                    }
                    // A "$" name takes the data of an earlier program's item through
                    // set_old_data_data_b. SET and WORK items may use it in any program; DATA
                    // items only in a NOT program. When the item is found, "SET{name=$name};" is
                    // added to the BEGIN section. When it is not found, that is an error only when
                    // more than one program is listed.
                    if (z_n.starts_with_b(w_s_n.s, "$")) {
                        w_s_n.s = z_n.trim_s(z_n.substring_s(w_s_n.s, 1));
                        if (z_n.equal_b(program_s, "NOT") && z_n.equal_b(cmd_s, "DATA") || !z_n.equal_b(cmd_s, "DATA")) {
                            bool old_b = set_old_data_data_b(w_s_n.s);
                            w_data_n.data_s = set_data_data_s;
                            old_type_n.c = set_data_type_c;
                            if (!old_b) {
                                if (1 < z_n.count(z_mt_n.program_list_n.a)) {
                                    step = step_bad_name;
                                    break;
                                }
                            } else {
                                ii_data_l begin_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
                                begin_n.section1_s = begin_n.section1_s + "SET{" + w_s_n.s + "=$" + w_s_n.s + "};";
                            }
                        } else {
                            step = step_bad_name;
                            break;
                        }
                    }
                    if (z_n.equal_b(w_s_n.s, "")) {
                        z_n.err_s = "data name is null";
                        step = step_error;
                        break;
                    }
                    // Names must be unique across items as find_name_b sees them. The default
                    // title is the part of dot_name_s after the first '_'; if index gives -1, the
                    // whole string is used.
                    if (find_name_b(w_s_n.s)) {
                        z_n.err_s = "same (data name) \"" + w_s_n.s + "\"";
                        step = step_error;
                        break;
                    }
                    w_data_n.name_s = w_s_n.s;
                    dot_name_s = z_n.dot_string_s(w_data_n.name_s);
                    i = z_n.index(dot_name_s, '_');
                    w_data_n.title_s = z_n.substring_s(dot_name_s, i + 1);
                    // The second brace group holds length, decimals, type1 and type2. Any part
                    // starting with "$" is replaced by the value get_data_b finds for it.
                    if (!z_n.prog_word_b(w_s_n, "}")) {
                        step = step_error;
                        break;
                    }
                    if (!z_mt_n.edit_b(w_s_n, w_s_n.s)) {
                        step = step_error;
                        break;
                    }
                    sx = z_n.split_sx(w_s_n.s, ',');
                    i = 0;
                    for (; z_n.count(sx) > i; i++) {
                        w_s_n.s = z_n.trim_s(sx[i]);
                        if (!z_n.equal_b(w_s_n.s, "") && z_n.get_c(w_s_n.s, 0) == '$') {
                            ii_zz_l value_n = new ii_zz_l();
                            bool value_b = get_data_b(value_n, data_type_n, w_s_n.s);
                            sx[i] = value_n.s;
                            if (!value_b) {
                                step = step_error;
                                break;
                            }
                        }
                    }
                    if (step_error == step) {
                        break;
                    }
                    w_data_n.length1 = z_n.to_int(z_n.trim_s(sx[0]), '+', 0, 1);
                    if (!z_n.return_b) {
                        step = step_error;
                        break;
                    }
                    if (1 < z_n.count(sx)) {
                        w_data_n.length2 = z_n.to_int(z_n.trim_s(sx[1]), '+', 0, 1);
                        if (!z_n.return_b) {
                            step = step_error;
                            break;
                        }
                    }
                    // An empty type1 becomes a single space. A type1 longer than one character may
                    // not contain +, -, D, F, T or E, so those types are single-letter only.
                    if (2 < z_n.count(sx)) {
                        w_data_n.type1_s = !z_n.equal_b(z_n.trim_s(sx[2]), "") ? z_n.trim_s(sx[2]) : " ";
                        if (1 < z_n.length(w_data_n.type1_s)) {
                            if (z_n.index(w_data_n.type1_s, '+') != -1) {
                                step = step_bad_type1;
                                break;
                            }
                            if (z_n.index(w_data_n.type1_s, '-') != -1) {
                                step = step_bad_type1;
                                break;
                            }
                            if (z_n.index(w_data_n.type1_s, 'D') != -1) {
                                step = step_bad_type1;
                                break;
                            }
                            if (z_n.index(w_data_n.type1_s, 'F') != -1) {
                                step = step_bad_type1;
                                break;
                            }
                            if (z_n.index(w_data_n.type1_s, 'T') != -1) {
                                step = step_bad_type1;
                                break;
                            }
                            if (z_n.index(w_data_n.type1_s, 'E') != -1) {
                                step = step_bad_type1;
                                break;
                            }
                        }
                    }
                    // type2 depends on type1. Numeric types ('+', '-') accept C, Z or E. Other
                    // types accept I, L, K, X, *, # or R.
                    if (3 < z_n.count(sx)) {
                        w_s_n.s = z_n.upper_s(z_n.trim_s(sx[3]));
                        if (!z_n.equal_b(w_s_n.s, "")) {
                            if (z_n.equal_b(w_data_n.type1_s, "+", "-")) {
                                if (z_n.equal_b(w_s_n.s, "C", "Z", "E")) {
                                    w_data_n.type2_c = z_n.get_c(w_s_n.s, 0);
                                } else {
                                    step = step_bad_type2;
                                    break;
                                }
                            } else if (z_n.equal_b(w_s_n.s, "I", "L", "K", "X", "*", "#", "R")) {
                                w_data_n.type2_c = z_n.get_c(w_s_n.s, 0);
                            } else {
                                step = step_bad_type2;
                                break;
                            }
                        }
                    }
                    // The mark5 digit adds to the stored length. length0 is the display width and
                    // starts from it. A width of 0 leaves the size to the form placeholder or the
                    // SET layout, so the type-based widening below is skipped.
                    w_data_n.length1 += w_data_n.mark5;
                    w_data_n.length0 = w_data_n.length1;
                    if (w_data_n.length0 == 0) {
                        step = step_check;
                        continue;
                    }
                    // Display width is capped at 80 unless the item is marked 'N'.
                    if (w_data_n.mark2_c != 'N' && 80 < w_data_n.length1) {
                        w_data_n.length0 = 80;
                    }
                    // For numbers, a '-' type adds one column for the sign, decimals add one for
                    // the point, and types other than C or E add one separator for every three
                    // integer digits. For example, type '-' with length 7 and 2 decimals gives
                    // 7+1+1+(7-1-2)/3 = 10. When all digits are decimals, one more column is
                    // added.
                    switch (z_n.get_c(w_data_n.type1_s, 0)) {
                        case '-':
                        case '+':
                            if (z_n.get_c(w_data_n.type1_s, 0) == '-') {
                                w_data_n.length0++;
                            }
                            if (0 < w_data_n.length2) {
                                w_data_n.length0 += 1;
                            }
                            if (!z_n.equal_b(w_data_n.type2_c, 'C', 'E')) {
                                w_data_n.length0 += (w_data_n.length1 - 1 - w_data_n.length2) / 3;
                            }
                            if (w_data_n.length1 == w_data_n.length2) {
                                w_data_n.length0 += 1;
                            }
                            break;
                        // 'D' widths of 8 or 9 are raised to 10.
                        case 'D':
                            if (7 < w_data_n.length0 && 10 > w_data_n.length0) {
                                w_data_n.length0 = 10;
                            }
                            break;
                        // 'E' and 'T' widths are raised in steps: 8–9 to 10, 12–13 to 16, 14–16 to
                        // 19 and 17–22 to 23. Other widths stay as they are.
                        case 'E':
                        case 'T':
                            if (7 < w_data_n.length0 && 10 > w_data_n.length0) {
                                w_data_n.length0 = 10;
                            }
                            if (11 < w_data_n.length0 && 14 > w_data_n.length0) {
                                w_data_n.length0 = 16;
                            } else if (13 < w_data_n.length0 && 17 > w_data_n.length0) {
                                w_data_n.length0 = 19;
                            } else if (16 < w_data_n.length0 && 23 > w_data_n.length0) {
                                w_data_n.length0 = 23;
                            }
                            break;
                    }
                }
                // Up to six optional single-brace groups follow in a fixed order: check, check2,
                // message, dictionary check, dictionary table and dictionary left. A "{{" at any
                // point starts the section text instead. A single '{' moves the read position back
                // to just after itself before the group is read.
                if (step_check >= step) {
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            step = step_section_begin;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            step = step_error;
                            break;
                        }
                        w_data_n.check_s = w_s_n.s;
                    }
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            step = step_section_begin;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            step = step_error;
                            break;
                        }
                        w_data_n.check2_s = w_s_n.s;
                    }
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            step = step_section_begin;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            step = step_error;
                            break;
                        }
                        w_data_n.message_s = w_s_n.s;
                    }
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            step = step_section_begin;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            step = step_error;
                            break;
                        }
                        w_data_n.dictionary_check_s = w_s_n.s;
                    }
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            step = step_section_begin;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            step = step_error;
                            break;
                        }
                        w_data_n.dictionary_table_s = w_s_n.s;
                    }
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            step = step_section_begin;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            step = step_error;
                            break;
                        }
                        w_data_n.dictionary_left_s = w_s_n.s;
                    }
                    // After the groups, "{{" opens the section. Otherwise the read position goes
                    // back so the rest of the line becomes the title.
                    section_start = z_n.prog_n.i;
                    if (z_n.prog_left_b("{") && z_n.prog_left_b("{")) {
                        step = step_section_begin;
                    } else {
                        z_n.prog_n.i = section_start;
                        step = step_title;
                    }
                } else {
                    if (step_section_begin >= step) {
                        section_start = z_n.prog_n.i;
                    }
                    // The section ends at the first "}}". A single '}' inside it only makes the
                    // loop read on. For example, "{{SET{A=1};}}" gives section1_s "SET{A=1};",
                    // because section_end - 1 drops the first brace of the closing pair.
                    if (step_section >= step) {
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            step = step_error;
                            break;
                        }
                        section_end = z_n.prog_n.i;
                        if (!z_n.prog_left_b("}")) {
                            step = step_section;
                            continue;
                        }
                        w_data_n.section1_s = z_n.trim_s(z_n.substring_s(z_n.prog_s_n.s, section_start, section_end - section_start - 1));
                    }
                    // Any text left on the line replaces the default title.
                    if (step_title >= step) {
                        if (z_n.length(z_n.prog_s_n.s) > z_n.prog_n.i) {
                            w_data_n.title_s = z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                        }
                        // An item whose name starts with "Z_" and has no key mark becomes '*', and
                        // becomes display-only ('O') when it has no input mark.
                        if (w_data_n.mark1_c == ' ' && z_n.starts_with_b(dot_name_s, "Z_")) {
                            w_data_n.mark1_c = '*';
                            if (w_data_n.mark2_c == ' ') {
                                w_data_n.mark2_c = 'O';
                            }
                        }
                        // DATA and SET keys are listed in program_name_key_s, comma-separated, and
                        // a DATA key also records its index. Plain DATA items go to
                        // program_name_data_s, and the first one also clears a CONTROL_IX[C_3]
                        // value of 2.
                        if (w_data_n.mark1_c == 'K' && !z_n.equal_b(cmd_s, "WORK")) {
                            if (z_n.equal_b(cmd_s, "DATA")) {
                                data_key_cnt = z_n.count(data_a) - 1;
                            }
                            program_name_key_s = program_name_key_s + program_name_key_sep_s + dot_name_s;
                            program_name_key_sep_s = ",";
                        } else if (w_data_n.mark1_c == ' ' && z_n.equal_b(cmd_s, "DATA")) {
                            program_name_data_s = program_name_data_s + program_name_data_sep_s + dot_name_s;
                            program_name_data_sep_s = ",";
                            if (CONTROL_IX[C_3] == 2) {
                                CONTROL_IX[C_3] = 0;
                            }
                        }
                        if (z_n.equal_b(cmd_s, "DATA")) {
                            data_all_s = data_all_s + (!z_n.equal_b(data_all_s, "") ? "," : "") + w_data_n.name_s;
                            data_all_sql_s = data_all_sql_s + (!z_n.equal_b(data_all_sql_s, "") ? "," : "") + z_mt_n.set_alias_column_name_s(w_data_n.name_s);
                        }
                        // The last item still open for input, by mark2 blank, '/', '!' or '#', is
                        // remembered per list. The end stage then marks it as the input end.
                        if (z_n.equal_b(w_data_n.mark2_c, ' ', '/', '!', '#')) {
                            if (z_n.equal_b(cmd_s, "DATA")) {
                                data_input_end_cnt = z_n.count(data_a) - 1;
                            } else if (z_n.equal_b(cmd_s, "SET")) {
                                set_input_end_cnt = z_n.count(set_a) - 1;
                            }
                        }
                        int sw_clear = 0;
                        ii_zz_l alias1_n = new ii_zz_l();
                        ii_zz_l alias2_n = new ii_zz_l();
                        ii_zz_l alias3_n = new ii_zz_l();
                        ii_zz_l alias4_n = new ii_zz_l();
                        // alias_s fills the four alias flags for this item. With a dictionary
                        // check on, the section and checks are cleared when the dictionary table
                        // equals the program table and SAME is not set, or when alias4 is zero.
                        z_n.x_s = z_mt_n.alias_s(alias1_n, alias2_n, alias3_n, alias4_n, w_data_n);
                        ii_zz_l dictionary_table_n = new ii_zz_l();
                        ii_zz_l table_n = new ii_zz_l();
                        ii_zz_l alias_table_n = new ii_zz_l();
                        ii_zz_l alias_type_n = new ii_zz_l();
                        if (z_n.equal_b(w_data_n.dictionary_check_s, "SECTION1", "SECTION2") || z_n.starts_with_b(w_data_n.dictionary_check_s, "SELECT") || z_n.starts_with_b(w_data_n.dictionary_check_s, "LISTBOX")) {
                            z_mt_n.edit_b(dictionary_table_n, w_data_n.dictionary_table_s);
                            z_mt_n.edit_b(table_n, table_s);
                            if (z_n.equal_b(dictionary_table_n.s, table_n.s) && CONTROL_IX[C_SAME] == 0 || alias4_n.i == 0) {
                                sw_clear = 9;
                                w_data_n.section1_s = "";
                            } else if (get_data_b(alias_table_n, alias_type_n, "&" + z_n.x_s + ".TABLE")) {
                                z_mt_n.edit_b(table_n, alias_table_n.s);
                                if (!z_n.equal_b(dictionary_table_n.s, table_n.s)) {
                                    z_n.err_s = "not equal (table name) (&" + z_n.x_s + ")!='" + z_n.dot_string_s(dictionary_table_n.s) + "'";
                                    step = step_error;
                                    break;
                                }
                                if (alias3_n.i != 0 || alias1_n.i != 0 || z_n.equal_b(w_data_n.mark2_c, 'O', 'N')) {
                                    if (z_n.starts_with_b(w_data_n.dictionary_check_s, "SELECT") || z_n.starts_with_b(w_data_n.dictionary_check_s, "LISTBOX") || z_n.equal_b(w_data_n.mark2_c, 'O', 'N')) {
                                        w_data_n.section1_s = "";
                                    } else if (z_n.equal_b(w_data_n.dictionary_check_s, "SECTION2") && z_n.starts_with_b(w_data_n.section1_s, "SQL_SET{")) {
                                        if (7 < (brace_pos = z_n.index(w_data_n.section1_s, '}'))) {
                                            w_data_n.section1_s = z_n.substring_s(w_data_n.section1_s, 0, 8) + z_n.substring_s(w_data_n.section1_s, brace_pos);
                                        }
                                    }
                                }
                            }
                        } else {
                            // Without a dictionary check, a check2 that is a SELECT is dropped. A
                            // non-zero alias2 clears check, check2 and section.
                            if (z_n.starts_with_b(z_n.trim_s(z_n.upper_s(w_data_n.check2_s)), "SELECT ")) {
                                w_data_n.check2_s = "";
                            }
                            if (alias2_n.i != 0) {
                                w_data_n.check2_s = w_data_n.section1_s = w_data_n.check_s = "";
                            }
                        }
                        if (sw_clear == 9) {
                            w_data_n.check_s = w_data_n.check2_s = w_data_n.section1_s = "";
                        }
                        if (z_n.equal_b(cmd_s, "WORK")) {
                            sw_data = sw_data_save;
                        }
                    }
                    // step_next moves to the next three-entry statement.
                    if (step_next >= step) {
                        program_cnt = program_cnt + 3;
                    }
                    // When program_cnt reaches the end recorded for the innermost COPY, execution
                    // returns to the saved point and both stacks pop. The check repeats, so nested
                    // copies that end at the same place all unwind.
                    if (step_copy_end >= step) {
                        if (z_n.count(copy_end_a) > 0 && (int)z_n.get_n(copy_end_a, z_n.count(copy_end_a) - 1) <= program_cnt) {
                            program_cnt = (int)z_n.get_n(copy_save_a, z_n.count(copy_save_a) - 1);
                            z_n.remove_v(copy_end_a, z_n.count(copy_end_a) - 1);
                            z_n.remove_v(copy_save_a, z_n.count(copy_save_a) - 1);
                            step = step_copy_end;
                        } else {
                            step = step_fetch;
                        }
                    } else if (step_repeat >= step) {
                        repeat_cnt = repeat_cnt + 1;
                        program_cnt = repeat_start;
                        step = step_fetch;
                    } else if (step_repeat0 >= step) {
                        repeat0_cnt = repeat0_cnt + 1;
                        program_cnt = repeat0_start;
                        step = step_fetch;
                    } else if (step_repeat2 >= step) {
                        repeat2_cnt = repeat2_cnt + 1;
                        program_cnt = repeat2_start;
                        step = step_fetch;
                    } else {
                        // End of input first finishes any open loops from inner to outer, so the
                        // last pass of each loop still runs before layout.
                        if (step_end >= step) {
                            if (repeat2_cnt < repeat2_max) {
                                step = step_repeat2;
                                continue;
                            }
                            if (repeat_cnt < repeat_max) {
                                step = step_repeat;
                                continue;
                            }
                            if (repeat0_cnt < repeat0_max) {
                                step = step_repeat0;
                                continue;
                            }
                            if (z_n.equal_b(z_n.main_program_s, "TIME")) {
                                return true;
                            }
                            // Fewer PROGRAM lines than the list needs means the requested block
                            // was never reached. sw_program then takes the last list index and no
                            // screen is built.
                            if (program_no < z_n.count(z_mt_n.program_list_n.a)) {
                                z_n.sw_program = z_n.count(z_mt_n.program_list_n.a) - 1;
                                return true;
                            }
                            // SET items are laid out from set_a[1] onward. Each label is the title
                            // followed by '+' for a key or '*' otherwise, then '#' for input or
                            // '=' for display. 'N' items take no space and get width 80 if they
                            // had none.
                            i = 1;
                            ii_zz_l set_title_n;
                            for (; i < z_n.count(set_a); i++) {
                                w_data_n = (ii_data_l)z_n.get_n(set_a, i);
                                if (w_data_n.mark1_c == 'K' && w_data_n.mark2_c != 'O') {
                                    sw_set_key_input_b = true;
                                }
                                if (w_data_n.mark1_c == 'K') {
                                    key_mark_s = "+";
                                } else {
                                    key_mark_s = "*";
                                }
                                if (z_n.equal_b(w_data_n.mark2_c, ' ', '!', '/', '#')) {
                                    sw_set_input_b = true;
                                    input_mark_s = "#";
                                    if (set_start == 0) {
                                        set_input_start = i;
                                    }
                                    set_start = 1;
                                } else {
                                    if (w_data_n.mark2_c == 'N') {
                                        if (w_data_n.length0 == 0) {
                                            w_data_n.length0 = 80;
                                        }
                                        continue;
                                    }
                                    input_mark_s = "=";
                                }
                                set_title_n = new ii_zz_l();
                                z_mt_n.edit_b(set_title_n, w_data_n.title_s);
                                w_data_n.title_s = set_title_n.s;
                                label_s = w_data_n.title_s + key_mark_s + input_mark_s;
                                label_length = z_n.form_length(label_s);
                                // Numeric SET fields with no type2 become 'Z', and 'C' becomes
                                // 'E'.
                                if (z_n.equal_b(w_data_n.type1_s, "+", "-")) {
                                    if (w_data_n.type2_c == ' ') {
                                        w_data_n.type2_c = 'Z';
                                    } else if (w_data_n.type2_c == 'C') {
                                        w_data_n.type2_c = 'E';
                                    }
                                }
                                // A SET field with no width fills the rest of the 80-column line.
                                // If the label already reaches the edge, it gets 79 minus the
                                // label length.
                                if (w_data_n.length0 == 0) {
                                    j = 80 - (set_column + label_length);
                                    if (1 > j) {
                                        j = 79 - label_length;
                                    }
                                    w_data_n.length0 = j;
                                    w_data_n.length1 = j;
                                }
                                if (click_set_top == -1) {
                                    click_set_top = set_line;
                                }
                                // A label moves to a new line when label and field would pass
                                // column 80. When label plus field reach 81 or more on their own,
                                // only the label is checked. For example, with set_column 1, label
                                // length 6 and width 10, the label goes at column 1, the field at
                                // 8, and the next item starts at 18 plus the filler.
                                if (80 < set_column + label_length + (81 <= label_length + w_data_n.length0 ? 0 : w_data_n.length0)) {
                                    set_line++;
                                    set_column = 1;
                                }
                                display_v(label_s, set_line, set_column, label_length, 'N');
                                set_column = set_column + label_length;
                                if (80 < set_column + w_data_n.length0) {
                                    set_line++;
                                    set_column = 1;
                                }
                                // SET lines run from 4 to 13, so the eleventh line aborts, as the
                                // message says.
                                if (13 < set_line) {
                                    z_n.err_s = "over (display 10 line SET=)";
                                    step = step_error;
                                    break;
                                }
                                w_data_n.line = set_line;
                                w_data_n.column = set_column + (set_column == 1 ? 0 : 1);
                                set_column += w_data_n.length0;
                                set_column += 1 + w_data_n.filler;
                                click_set_bottom = set_line;
                            }
                            if (step_error == step) {
                                break;
                            }
                            if (click_set_top == -1) {
                                click_set_bottom = click_set_top = 2;
                            }
                            // The last input DATA item becomes '/' and the last input SET item
                            // becomes '#', unless they already carry another input mark.
                            if (data_input_end_cnt != -1 && ((ii_data_l)z_n.get_n(data_a, data_input_end_cnt)).mark2_c == ' ') {
                                ((ii_data_l)z_n.get_n(data_a, data_input_end_cnt)).mark2_c = '/';
                            }
                            if (set_input_end_cnt != -1 && ((ii_data_l)z_n.get_n(set_a, set_input_end_cnt)).mark2_c == ' ') {
                                ((ii_data_l)z_n.get_n(set_a, set_input_end_cnt)).mark2_c = '#';
                            }
                            bool first_b = true;
                            int indent = 0;
                            // INPUT forms start their first placeholder line at index 13, and
                            // OUTPUT forms with CONTROL 0 start it at index 2.
                            if (z_n.equal_b(program_s, "INPUT")) {
                                indent = 13;
                            } else if (z_n.equal_b(program_s, "OUTPUT") && CONTROL_IX[C_0] == 1) {
                                indent = 2;
                            }
                            i = j = data_no = 0;
                            for (; i < z_n.count(form_a); i++) {
                                int column_no = 1;
                                int width;
                                string form_s = z_n.replace_s((string)z_n.get_n(form_a, i), '\t', ' ');
                                work_s = "";
                                pos = next_pos = 0;
                                // Each run of '@' in a form line becomes a tab followed by a
                                // character whose code is the run length. For example, "NO @@@@"
                                // becomes "NO " plus a tab and the character with code 4. The text
                                // is then passed through edit_b without the '@' runs.
                                for (; pos < z_n.length(form_s); pos = j) {
                                    if ((next_pos = z_n.index(form_s, '@', pos)) == -1) {
                                        work_s = work_s + z_n.substring_s(form_s, pos);
                                        break;
                                    }
                                    j = next_pos;
                                    for (; j < z_n.length(form_s); j++) {
                                        if (z_n.get_c(form_s, j) != '@') {
                                            break;
                                        }
                                    }
                                    work_s = work_s + z_n.substring_s(form_s, pos, next_pos - pos) + '\t' + (char)(j - next_pos);
                                }
                                ii_zz_l form_n = new ii_zz_l();
                                z_mt_n.edit_b(form_n, work_s);
                                work_s = form_n.s;
                                pos = next_pos = 0;
                                while (pos < z_n.length(work_s)) {
                                    if ((next_pos = z_n.index(work_s, '\t', pos)) == -1) {
                                        next_pos = z_n.length(work_s);
                                    } else {
                                        if (form_occurs_start == -1) {
                                            form_occurs_start = i;
                                        }
                                        // The first placeholder anywhere sets the line of
                                        // data_a[0]. When its line starts left of the indent,
                                        // spaces are added in front so the first non-blank
                                        // character lands at the indent, and next_pos moves by the
                                        // same amount.
                                        if (first_b) {
                                            first_b = false;
                                            if (0 < indent) {
                                                ((ii_data_l)z_n.get_n(data_a, 0)).line = i;
                                                for (int pad = 0; pad < z_n.length(work_s); pad++) {
                                                    if (z_n.get_c(work_s, pad) == ' ') {
                                                        continue;
                                                    }
                                                    if (pad < indent) {
                                                        pad = indent - pad;
                                                        work_s = z_n.pad_end_s("", pad, ' ') + work_s;
                                                        next_pos = next_pos + pad;
                                                    }
                                                    break;
                                                }
                                                indent = 0;
                                            }
                                        }
                                    }
                                    for (; z_n.length(work_s) > pos; ) {
                                        if (z_n.get_c(work_s, pos) != ' ') {
                                            break;
                                        }
                                        pos = pos + 1;
                                        column_no = column_no + 1;
                                    }
                                    // Literal text between placeholders becomes a form_data_a
                                    // entry with its line, its column from 1, its trimmed width
                                    // and colour "N". A space-only piece is not stored, because it
                                    // has no width.
                                    if (pos < next_pos) {
                                        ii_data_l form_data_n = new ii_data_l(z_n);
                                        form_data_n.data_s = z_n.substring_s(work_s, pos, next_pos - pos);
                                        form_data_n.line = i;
                                        form_data_n.column = column_no;
                                        if (0 < next_pos) {
                                            if (z_n.get_c(work_s, next_pos - 1) != ' ') column_no++;
                                        }
                                        column_no += z_n.form_length(form_data_n.data_s);
                                        form_data_n.data_s = z_n.trim_end_s(form_data_n.data_s);
                                        form_data_n.length0 = z_n.form_length(form_data_n.data_s);
                                        form_data_n.length1 = z_n.form_length(form_data_n.data_s);
                                        form_data_n.org_color_v("N", z_n);
                                        if (0 < form_data_n.length0) {
                                            z_n.add_v(form_data_a, form_data_n);
                                        }
                                        if (form_x_max < column_no) {
                                            form_width_v(column_no);
                                        }
                                    }
                                    if (next_pos == z_n.length(work_s)) {
                                        break;
                                    }
                                    // Each placeholder binds the next DATA item not marked 'N',
                                    // starting after data_a[0]. Form placement sets line and
                                    // column only where the item has none. When the items run out,
                                    // the rest of the line is ignored.
                                    for (data_no++; data_no < z_n.count(data_a); data_no++) {
                                        if (((ii_data_l)z_n.get_n(data_a, data_no)).mark2_c != 'N') break;
                                    }
                                    if (data_no >= z_n.count(data_a)) break;
                                    if (((ii_data_l)z_n.get_n(data_a, data_no)).line == 0) {
                                        ((ii_data_l)z_n.get_n(data_a, data_no)).line = i;
                                    }
                                    if (((ii_data_l)z_n.get_n(data_a, data_no)).column == 0) {
                                        ((ii_data_l)z_n.get_n(data_a, data_no)).column = column_no;
                                    }
                                    width = z_n.get_c(work_s, next_pos + 1);
                                    // An item with no width takes the placeholder width. For
                                    // numbers, the digit length then loses the sign, point and
                                    // separators. For example, width 10, type '-' and 2 decimals
                                    // give sign 1, point 1 and (10-2-2)/4 = 1 separator, so
                                    // length1 is 7.
                                    if (((ii_data_l)z_n.get_n(data_a, data_no)).length0 == 0) {
                                        ((ii_data_l)z_n.get_n(data_a, data_no)).length0 = width;
                                        ((ii_data_l)z_n.get_n(data_a, data_no)).length1 = ((ii_data_l)z_n.get_n(data_a, data_no)).length0;
                                        if (z_n.equal_b(z_n.get_c(((ii_data_l)z_n.get_n(data_a, data_no)).type1_s, 0), '+', '-')) {
                                            int sign_length = 0;
                                            if (z_n.get_c(((ii_data_l)z_n.get_n(data_a, data_no)).type1_s, 0) == '-') {
                                                sign_length++;
                                            }
                                            if (0 < ((ii_data_l)z_n.get_n(data_a, data_no)).length2) {
                                                sign_length++;
                                            }
                                            if (!z_n.equal_b(((ii_data_l)z_n.get_n(data_a, data_no)).type2_c, 'C', 'E')) {
                                                sign_length += (((ii_data_l)z_n.get_n(data_a, data_no)).length1 - sign_length - ((ii_data_l)z_n.get_n(data_a, data_no)).length2) / 4;
                                            }
                                            ((ii_data_l)z_n.get_n(data_a, data_no)).length1 = ((ii_data_l)z_n.get_n(data_a, data_no)).length1 - sign_length;
                                        }
                                    }
                                    // The read position skips the tab and the width character.
                                    // When a field is wider than its placeholder, it eats up to
                                    // that many following spaces. A column is added when text
                                    // follows right after it.
                                    pos = next_pos + 2;
                                    column_no += ((ii_data_l)z_n.get_n(data_a, data_no)).length0;
                                    if (width > ((ii_data_l)z_n.get_n(data_a, data_no)).length0) {
                                        column_no += width - ((ii_data_l)z_n.get_n(data_a, data_no)).length0;
                                    } else {
                                        j = ((ii_data_l)z_n.get_n(data_a, data_no)).length0 - width;
                                        for (; 0 < j && pos < z_n.length(work_s); j--, pos++) {
                                            if (z_n.get_c(work_s, pos) != ' ') {
                                                break;
                                            }
                                        }
                                        if (pos < z_n.length(work_s) && z_n.get_c(work_s, pos) != ' ') column_no++;
                                    }
                                    if (form_x_max < column_no) {
                                        form_width_v(column_no);
                                    }
                                }
                            }
                            // DATA items that no placeholder took each get a new blank form line
                            // at the end. They sit at the indent column, or at column 1 once the
                            // indent has been used.
                            if (z_n.count(form_a) != 0) {
                                for (data_no++; data_no < z_n.count(data_a); data_no++) {
                                    if (((ii_data_l)z_n.get_n(data_a, data_no)).mark2_c != 'N') {
                                        if (first_b) {
                                            first_b = false;
                                            ((ii_data_l)z_n.get_n(data_a, 0)).line = i;
                                            if (form_occurs_start == -1) {
                                                form_occurs_start = i;
                                            }
                                        }
                                        if (((ii_data_l)z_n.get_n(data_a, data_no)).line == 0) {
                                            ((ii_data_l)z_n.get_n(data_a, data_no)).line = i;
                                        }
                                        if (((ii_data_l)z_n.get_n(data_a, data_no)).column == 0) {
                                            ((ii_data_l)z_n.get_n(data_a, data_no)).column = indent + 1;
                                        }
                                        indent = 0;
                                        z_n.add_v(form_a, "");
                                        i++;
                                    }
                                }
                            }
                            // Without FORM lines, ii_format_l.format builds the layout. Menu and
                            // NOT programs draw one fixed form: it grows the window when taller,
                            // or shrinks it when CONTROL HIGH is off.
                            if (z_n.count(form_a) == 0) {
                                ii_format_l.format(z_n, z_mt_n);
                            } else if (z_mt_n.program_c == 'M' || z_n.equal_b(program_s, "NOT")) {
                                scroll_y_line_top = 4;
                                i = 0;
                                for (; z_n.count(form_data_a) > i; i++) {
                                    display_v(1, (ii_data_l)z_n.get_n(form_data_a, i), line_offset + line_start - 1, column_offset);
                                }
                                line_max = line_start + z_n.count(form_a) - 1;
                                if (line_max > form_y_max) {
                                    form_high_v(line_max);
                                } else if (CONTROL_IX[C_HIGH] == 0) {
                                    form_y_max = line_max;
                                    sw_resize_b = true;
                                }
                                i = data_start;
                                for (; z_n.count(data_a) > i; i++) {
                                    display_v(1, (ii_data_l)z_n.get_n(data_a, i), line_offset + line_start - 1, column_offset);
                                }
                            } else {
                                sw_y_scroll = 2;
                                sw_resize_b = true;
                                y_largechange = 0;
                                y_maximum = 0;
                                if (line_start == -1) {
                                    line_offset = 1;
                                    line_start = 3;
                                } else {
                                    line_offset = z_n.count(form_a) - form_occurs_start;
                                    if (4 > click_set_bottom) {
                                        line_start = 5;
                                    } else {
                                        line_start = click_set_bottom + 2;
                                    }
                                    click_data_top = line_start - 1;
                                    if (line_offset != 0 && !z_n.equal_b(program_s, "NOT")) {
                                        // Copies = free height / block height, capped by LINE=.
                                        // For example, height 30, data top 5, occurs start 1 and
                                        // block height 2 give (30-5-1-1)/2 = 11 copies. There is
                                        // always at least one.
                                        line_occurs = ((CONTROL_IX[C_HIGH] != 0 ? form_y_max : z_mt_n.form_y_desktop) - click_data_top - 1 - form_occurs_start) / line_offset;
                                        if (line_default != 0 && line_occurs > line_default) {
                                            line_occurs = line_default;
                                        }
                                    }
                                    if (0 < form_occurs_start) {
                                        form_display_v(0, form_occurs_start - 1, line_start);
                                    }
                                    if (line_occurs == 0) {
                                        line_occurs = 1;
                                    }
                                    data_no = line_start;
                                    i = 0;
                                    for (; i < line_occurs; i++) {
                                        form_display_v(form_occurs_start, z_n.count(form_a), data_no);
                                        data_no += line_offset;
                                    }
                                    // A full-width row of '=' is painted at click_data_top and
                                    // click_data_bottom to frame the list.
                                    w_s_n.s = z_n.pad_end_s("", z_n.X_MAX, '=');
                                    paint_list_n.add_v(w_s_n.s, click_data_top, 1, z_n.X_MAX, z_n.font_s, z_n.Font_n, z_n.Brush_nx[z_mt_n.BACKCOLOR], z_n, z_mt_n);
                                    data_no += form_occurs_start;
                                    form_y_max = data_no + 1;
                                    click_data_bottom = data_no;
                                    paint_list_n.add_v(w_s_n.s, click_data_bottom, 1, z_n.X_MAX, z_n.font_s, z_n.Font_n, z_n.Brush_nx[z_mt_n.BACKCOLOR], z_n, z_mt_n);
                                    column_occurs = 1;
                                }
                            }
                            // form_data_b(0) has to succeed before the SET fields are painted. Its
                            // failure returns false without the error details set below.
                            if (!form_data_b(0)) {
                                return false;
                            }
                            for (set_no = 1; z_n.count(set_a) > set_no; set_no++) {
                                w_data_n = (ii_data_l)z_n.get_n(set_a, set_no);
                                if (w_data_n.mark2_c != 'N' && w_data_n.length0 != 0) {
                                    paint_list_n.add_v("", w_data_n.line, w_data_n.column, w_data_n.length0, w_data_n.font_s, w_data_n.Font_n, w_data_n.org_Brush_n, z_n, z_mt_n);
                                }
                            }
                            form_max = line_occurs * column_occurs;
                            record_limit = record_down_limit = 0;
                            z_n.clear_v(sql0_a);
                            // INPUT programs keep one message slot per visible record plus one,
                            // all starting at -1. Each slot also gets (count(data_a)+1)*3 empty
                            // SQL strings. For example, 11 records and 5 items give 12 slots and
                            // 216 strings.
                            if (z_n.equal_b(program_s, "INPUT")) {
                                ((ii_data_l)z_n.get_n(data_a, 0)).column = 12;
                                z_n.clear_v(msg_a);
                                record_limit = form_max;
                                if (CONTROL_IX[C_2] == 0 && CONTROL_IX[C_MAX] == 0) {
                                    record_down_limit = record_limit;
                                }
                                sql_column_cnt_ix[0] = z_n.count(data_a);
                                cancel = z_n.count(data_a);
                                line_cnt = 1;
                                record_cnt = 1;
                                record_start_cnt = 1;
                                column_cnt = 1;
                                page_now = 1;
                                line_now = 1;
                                i = 0;
                                for (; form_max + 1 > i; i++) {
                                    z_n.add_v(msg_a, -1);
                                    j = 0;
                                    for (; (z_n.count(data_a) + 1) * 3 > j; j++) {
                                        z_n.add_v(sql0_a, "");
                                    }
                                }
                            } else {
                                ((ii_data_l)z_n.get_n(data_a, 0)).column = 1;
                            }
                            ((ii_data_l)z_n.get_n(data_a, 0)).length0 = 1;
                            ((ii_data_l)z_n.get_n(data_a, 0)).length1 = 1;
                            ((ii_data_l)z_n.get_n(data_a, 0)).title_s = "_START";
                            // When vertical scrolling applies, y_maximum is rounded up to a whole
                            // number of pages, minus 1. For example, page 20 and 45 lines give
                            // (2+1)*20-1 = 59.
                            if (sw_y_scroll == 1) {
                                sw_resize_b = true;
                                scroll_y_line_top = 4;
                                if (CONTROL_IX[C_HIGH] == 0) {
                                    form_y_max = z_mt_n.form_y_desktop;
                                }
                                form_max = y_largechange = form_y_max - scroll_y_line_top + 1;
                                y_maximum = line_max - scroll_y_line_top + 1;
                                y_maximum = (y_maximum / y_largechange + (y_maximum % y_largechange == 0 ? 0 : 1)) * y_largechange - 1;
                                scroll_cnt_start = 0;
                                scroll_cnt_max = line_max - form_y_max;
                            }
                            if (sw_resize_b) {
                                z_mt_n.sc_n.resize_v(1);
                            }
                            z_mt_n.title_bar_v();
                            // The header shows a red TEST banner or the person's name at column 1.
                            // At column 28 it shows the job name in round brackets, or, for a
                            // menu, the title in square brackets.
                            if (z_n.equal_b(z_n.test_s, "TEST")) {
                                display_v("****[ TEST ]****", 1, 1, 16, 'R');
                                z_n.head_c = 'R';
                            } else {
                                display_v(z_n.person_name_s, 1, 1, 16, 'N');
                                z_n.head_c = 'N';
                            }
                            display_v(z_mt_n.program_c != 'M' ? "(" + z_n.job_name_s + ")" : "[" + z_n.title_s + "]", 1, 28, 32, z_n.head_c);
                            // The password check applies only to the first program of kinds other
                            // than 'M' and 'F', unless menu security is "X". A stored pass date
                            // that does not match the first eight characters of the current
                            // date-time clears the saved security.
                            if (!z_n.equal_b(z_n.menu_security_s, "X") && z_mt_n.program_c != 'M' && z_mt_n.program_c != 'F' && program_no == 1) {
                                if (z_n.equal_b(z_mt_n.pass_date_s, "") || !z_n.equal_b(z_mt_n.pass_date_s, z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(), 0), 0, 8))) {
                                    z_n.person_security_s = "";
                                }
                                if (!z_n.equal_b(z_n.menu_security_s, "A") && !z_n.equal_b(z_n.person_security_s, "") && password_b(1)) {
                                    step = step_begin;
                                    continue;
                                }
                                column = line = 0;
                                display_v((string)z_n.get_n(z_n.lang_a, z_mt_n.txt_person), 2, 4, z_mt_n.txt_person_cnt, 'N');
                                display_v((string)z_n.get_n(z_n.lang_a, z_mt_n.txt_password), 2, 14 + z_mt_n.txt_person_cnt, z_mt_n.txt_password_cnt, 'N');
                                now_a = z_n.security_a;
                                now_kind_s = "PASSWORD";
                                now_n = (ii_data_l)z_n.get_n(z_n.security_a, PASSWORD);
                                now_n.data_s = "";
                                display_v(2);
                                now_cnt = PERSON;
                                now_n = (ii_data_l)z_n.get_n(now_a, now_cnt);
                                now_n.data_s = z_n.person_s;
                                display_v(2);
                                main_v(Keys.None, false, 0);
                                return true;
                            }
                        }
                        // begin2_v starts the program after layout, or after a successful
                        // password_b check.
                        if (step_begin >= step) {
                            begin2_v();
                            return true;
                        }
                    }
                }
            }
        }
        // The bad_* steps each add their own message. They read w_s_n, sx and i as they were when
        // the loop was left.
        if (step_bad_name == step) {
            z_n.err_s = "bad name \"" + w_s_n.s + "\"";
        } else if (step_bad_type1 == step) {
            z_n.err_s = "bad type1 \"" + z_n.trim_s(sx[2]) + "\"";
        } else if (step_bad_type2 == step) {
            z_n.err_s = "bad type2 \"" + z_n.trim_s(sx[3]) + "\"";
        } else if (step_bad_mark == step) {
            z_n.err_s = "bad mark \"" + z_n.get_c(w_s_n.s, i) + "\"";
        } else if (step_bad_filler == step) {
            z_n.err_s = "not numeric or < 1 filler \"" + z_n.trim_s(sx[2]) + "\"";
        }
        if (step_error <= step) {
            if (z_n.equal_b(file_no_s, "")) {
                z_n.err2_s = "";
            } else {
                // err2_s names the source as the program_name_a entry for the file number, with
                // file 0 mapped to 9. It adds the sequence padded to six digits and the statement
                // text. For example, sequence "12" shows as "[000012]".
                i = z_n.to_int(file_no_s);
                if (i == 0) {
                    i = 9;
                }
                z_n.err2_s = (z_n.count(z_n.program_name_a) <= i ? "" : (string)z_n.get_n(z_n.program_name_a, i)) + " [" + z_n.pad_start_s(seq_s, 6, '0') + "] " + z_n.prog_s_n.s;
            }
            z_n.err3_s = "";
            z_mt_n.sw_err = z_n.SW_ABORT;
            return false;
        }
        return false;
    }
}
