/*
 * Reads the script lines stored in z_n.program_a, three entries per line, and turns them into
 * program settings: the PROGRAM kind, permissions, tables and joins, named blocks, loops, switches
 * and WORK data items. fetch_b runs one loop over a numbered stage variable in which each stage
 * block falls through into the later ones. A line therefore passes from placeholder substitution,
 * through comment and condition markers, to command handling, data-item parsing and finally the
 * step to the next line. COPY, the three REPEAT forms and the end stage move program_cnt backward
 * or forward, with copy_save_a and copy_end_a acting as a stack of return points. Results go into
 * fields shared across the partial class, and the method returns true at the end of input or false
 * with err_s, err2_s and sw_err set.
 */
using System;

public partial class ii_program_l {
    public bool fetch_b() {
        // Stage numbers for state. Order matters: each stage block runs when its number is
        // at least state, so setting state and continuing runs that stage and then
        // every later one in turn. Values from fetch_err_k upward end the loop and are turned into
        // a message after it.
        int fetch_line_k = 1;
        int fetch_parse_k = 2;
        int fetch_mark_k = 3;
        int fetch_mark_ok_k = 4;
        int fetch_mark_ng_k = 5;
        int fetch_command_k = 6;
        int fetch_bad_command_k = 7;
        int fetch_data_k = 8;
        int fetch_data_mark_k = 9;
        int fetch_data_option_k = 10;
        int fetch_section_start_k = 11;
        int fetch_section_k = 12;
        int fetch_data_end_k = 13;
        int fetch_next_k = 14;
        int fetch_copy_end_k = 15;
        int fetch_repeat_k = 16;
        int fetch_repeat0_k = 17;
        int fetch_repeat2_k = 18;
        int fetch_end_k = 19;
        // States from 21 upward end the while loop through break. State 21 itself relies on the
        // err_s already written by the failing step or helper, while states 22 to 26 are turned
        // into their own messages after the loop, so their numbers have to stay at or above
        // fetch_err_k.
        int fetch_err_k = 21;
        int fetch_bad_name_k = 22;
        int fetch_bad_type1_k = 23;
        int fetch_bad_type2_k = 24;
        int fetch_bad_mark_k = 25;
        int fetch_bad_filler_k = 26;
        string work_s = "";
        // dummy_n takes the second output of get_data_b when '$' attributes are resolved and is
        // not read afterwards; data_type_n receives the type character left in set_data_type_c by
        // set_old_data_data_b.
        ii_zz_l dummy_n = new ii_zz_l();
        ii_zz_l data_type_n = new ii_zz_l();
        // or_state follows '|' chains within one line: 0 means no chain, 1 means a marker before
        // '|' failed, and 2 means a marker before '|' passed. The line stage clears it for each
        // new line.
        int or_state = 0;
        char[] plus_minus_c = new char[] { '+', '-' };
        // program_no_s and seq_s keep the first two entries of the current triple so that the
        // error text after the loop can name the source and sequence of the failing line.
        string program_no_s = "";
        string sw_value_s = "";
        // idx is reused for string positions, sw_check_b results and list indexes; the bad-mark
        // message after the loop reads it as the position of the offending mark character.
        int idx = 0;
        int work_i = 0;
        int section_end = 0;
        int brace_idx = 0;
        int section_start = 0;
        int state;
        bool ok_b;
        int name_not_first;
        int k;
        int section_clear;
        ii_zz_l alias1_n;
        ii_zz_l alias2_n;
        ii_zz_l alias3_n;
        ii_zz_l alias4_n;
        ii_zz_l edit_n;
        ii_zz_l table_edit_n;
        ii_zz_l table_data_n;
        ii_zz_l table_dummy_n;
        // The fields below are reset so that each call starts at begin_line with no comment mode,
        // repeat loop, program count or PROGRAM kind left over from an earlier call.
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
        // -1 marks these indexes as unset; the data-end stage later stores the index of the last
        // entry of data_a or set_a in them.
        set_input_end_cnt = data_input_end_cnt = data_key_cnt = -1;
        set_input_start = 0;
        click_set_top = -1;
        click_set_bottom = -1;
        click_data_top = -1;
        click_data_bottom = -1;
        sw_x_scroll = 0;
        line_start = 4;
        line_occurs = 0;
        line_offset = 1;
        column_max = 0;
        column_occurs = 0;
        form_column_offset = 0;
        column_offset = 0;
        scroll_cnt_start = 0;
        scroll_x_line_top = z_n.max_value();
        scroll_y_line_top = z_n.max_value();
        record_max = sw_y_scroll = 0;
        record_cnt = record_start_cnt = 1;
        sw_set_input_b = sw_set_key_input_b = false;
        page_now = page_max = 0;
        line_now = 1;
        line_max = form_y_max = z_n.Y_MAX;
        column_max = form_x_max = form_right_max = scroll_cnt_max = z_n.X_MAX;
        // An empty program_s means no PROGRAM line has been read yet; many commands below then
        // skip their line without error instead of acting on it.
        program_s = "";
        w_data_dummy_s_n.s = "";
        wmi_s = "";
        code39_s = "";
        digit11_s = "";
        jan_s = "";
        full_size_s = "";
        page_s = "";
        z_n.sw_program = -1;
        // For program_c 'T', part of the state that a PROGRAM=NOT line would set is applied up
        // front: menu permission and part, SW_ETC with the BEGIN entry of etc_a as current data,
        // and program_s "NOT". PROGRAM itself is refused in this mode further down.
        if ('T' == z_mt_n.program_c) {
            job_permission_s = job_permission_default_s = z_n.menu_permission_s;
            sql_permission_s = job_permission_default_s;
            job_part_s = z_n.part_s;
            sw_data = SW_ETC;
            section_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
            w_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
            program_s = "NOT";
        }

        // State 0 is below every stage number, so the first pass runs the line stage and then
        // falls into whichever later stages the line leads to.
        state = 0;
        while (true) {
            if (fetch_line_k >= state) {
                or_state = 0;
                // Indexes at or past program_a_max are read only while a COPY is active, that is
                // while copy_end_a holds an entry; otherwise reaching that point ends the input.
                if (z_n.count(copy_end_a) == 0 && program_cnt >= z_n.program_a_max) {
                    // A join that is still open when input ends is finished by join_after_v before
                    // the end stage runs.
                    if (!z_n.equal_b(join_cmd_s, "")) join_after_v();
                    z_n.prog_s_n.s = seq_s = program_no_s = "";
                    state = fetch_end_k;
                    continue;
                }
                // An index still below program_a_max but past the filled part of program_a is
                // stepped over through the next-line stage, three entries at a time.
                if (!(program_cnt < z_n.count(z_n.program_a))) {
                    state = fetch_next_k;
                    continue;
                }
                // Each script line occupies three consecutive entries: the program number, the
                // sequence text and the line text; program_cnt points at the first of them.
                program_no_s = (string)z_n.get_n(z_n.program_a, program_cnt);
                seq_s = z_n.trim_s((string)z_n.get_n(z_n.program_a, program_cnt + 1));
                z_n.prog_s_n.s = z_n.trim_s((string)z_n.get_n(z_n.program_a, program_cnt + 2));
                // Loop counters are written into the line before it is parsed. $$, $- and $+ take
                // repeat0_cnt and its neighbours while REPEAT0 counts, otherwise those of REPEAT2;
                // for repeat0_cnt 4, "F$$ G$- H$+" becomes "F4 G3 H5". With both counters at 0 the
                // $ forms stay as written.
                if (0 != repeat0_cnt) {
                    z_n.prog_s_n.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s, "$$", repeat0_cnt.ToString()), "$-", (repeat0_cnt - 1).ToString()), "$+", (repeat0_cnt + 1).ToString());
                }
                else if (0 != repeat2_cnt) {
                    z_n.prog_s_n.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s, "$$", repeat2_cnt.ToString()), "$-", (repeat2_cnt - 1).ToString()), "$+", (repeat2_cnt + 1).ToString());
                }
                // ##, #- and #+ take repeat_cnt in the same way and are independent of the $
                // forms, so a line inside two loops can use both sets.
                if (0 != repeat_cnt) {
                    z_n.prog_s_n.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s, "##", repeat_cnt.ToString()), "#-", (repeat_cnt - 1).ToString()), "#+", (repeat_cnt + 1).ToString());
                }
                // prog_n.i is the parse cursor into prog_s_n.s; the prog_left_b and prog_word_b
                // calls below read from it, and the substring calls take the rest of the line from
                // it.
                z_n.prog_n.i = 0;
            }
            if (fetch_parse_k >= state) {
                // A line opening with '*' is a comment and is skipped whole, even in comment mode.
                if (z_n.prog_left_b("*")) {
                    state = fetch_next_k;
                    continue;
                }
                // COMMENT_BEGIN and COMMENT2_BEGIN switch on two separate comment flags.
                // COMMENT_END clears both while COMMENT2_END clears only the second, so
                // COMMENT_END also closes an open COMMENT2 block.
                if (z_n.prog_left_b("COMMENT_BEGIN")) {
                    sw_comment = 1;
                    state = fetch_next_k;
                    continue;
                }
                if (z_n.prog_left_b("COMMENT2_BEGIN")) {
                    sw_comment2 = 1;
                    state = fetch_next_k;
                    continue;
                }
                if (z_n.prog_left_b("COMMENT_END")) {
                    sw_comment = 0;
                    sw_comment2 = 0;
                    state = fetch_next_k;
                    continue;
                }
                if (z_n.prog_left_b("COMMENT2_END")) {
                    sw_comment2 = 0;
                    state = fetch_next_k;
                    continue;
                }
                // In comment mode the markers at the start of the line are still evaluated before
                // the line is dropped, so a guarded line such as %X+COMMENT_END leaves comment
                // mode only when switch X passes. A line with no passing marker is skipped by the
                // mark stage.
                if (1 == sw_comment || 1 == sw_comment2) {
                    state = fetch_mark_k;
                    continue;
                }
                // A line starting with '=' continues the current section: the rest of the line
                // plus a newline is added to section2_s of section_data_n. Before PROGRAM it is
                // dropped, and after PROGRAM it needs an open section, shown by sw_data other than
                // SW_NON.
                if (z_n.prog_left_b("=")) {
                    if (z_n.equal_b(program_s, "")) {
                        state = fetch_next_k;
                        continue;
                    }
                    if (SW_NON == sw_data) {
                        z_n.err_s = "not after (DATA=,SET=,SQL=,START,STOP_BEFORE,STOP_AFTER,BEGIN_END,END)";
                        state = fetch_err_k;
                        break;
                    }
                    section_data_n.section2_s = section_data_n.section2_s + z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i) + z_n.new_line_s();
                    // With SW_BEGIN_END the same text is also added to the END entry of etc_a, so
                    // both the begin part and the end part receive it.
                    if (SW_BEGIN_END == sw_data) {
                        ii_data_l end_data_n = (ii_data_l)z_n.get_n(etc_a, END);
                        end_data_n.section2_s = end_data_n.section2_s + z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i) + z_n.new_line_s();
                    }
                    state = fetch_next_k;
                    continue;
                }
            }
            if (fetch_mark_k >= state) {
                // A %NAME+ or %NAME- marker compares its sign with switch NAME in sw_a. A switch
                // holding "-" counts as minus; any other value, or a name not in sw_a, counts as
                // plus. So %DEBUG- passes only after DEBUG was set to "-", for instance by
                // MINUS=%DEBUG, and %DEBUG+ passes otherwise.
                if (z_n.prog_left_b("%")) {
                    idx = z_n.index_any(z_n.prog_s_n.s, plus_minus_c, z_n.prog_n.i);
                    // The marker is rejected when no '+' or '-' follows the cursor, or when the
                    // sign comes directly after '%' so that the name is empty; equal_b here
                    // matches idx against either value.
                    if (z_n.equal_b(idx, -1, z_n.prog_n.i)) {
                        state = fetch_err_k;
                        break;
                    }
                    sw_value_s = z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i, idx - z_n.prog_n.i);
                    if (z_mt_n.get_name_b(z_n.sw_a, sw_value_s)) {
                        sw_value_s = z_mt_n.get_name_data_n.data_s;
                        if (!z_n.equal_b(sw_value_s, "-")) sw_value_s = "+";
                    }
                    else {
                        sw_value_s = "+";
                    }
                    // The cursor moves past the sign before the result is chosen, so either
                    // outcome continues parsing right after the marker.
                    z_n.prog_n.i = idx + 1;
                    if (z_n.get_c(z_n.prog_s_n.s, idx) == z_n.get_c(sw_value_s, 0)) {
                        state = fetch_mark_ok_k;
                    }
                    else {
                        state = fetch_mark_ng_k;
                    }
                }
                else {
                    // Without '%', a run of digits at the cursor is tested against repeat_cnt: the
                    // digit count is passed together with repeat_cnt formatted to that width. A
                    // result of 2 is taken as a pass and 1 as a fail; any other result lets the
                    // following tests run.
                    idx = z_n.prog_n.i;
                    while (z_n.length(z_n.prog_s_n.s) > idx && '0' <= z_n.get_c(z_n.prog_s_n.s, idx) && !('9' < z_n.get_c(z_n.prog_s_n.s, idx))) idx++;
                    if (idx != z_n.prog_n.i) {
                        if (2 == (idx = sw_check_b(idx - z_n.prog_n.i, z_n.to_string_s(repeat_cnt, idx - z_n.prog_n.i) ?? "", ""))) {
                            state = fetch_mark_ok_k;
                            continue;
                        }
                        if (1 == idx) {
                            state = fetch_mark_ng_k;
                            continue;
                        }
                    }
                    // A '$' followed by digits is tested the same way against repeat0_cnt while
                    // REPEAT0 counts, otherwise against repeat2_cnt, which matches the counter the
                    // $$ substitution used.
                    if (z_n.prog_left_b("$")) {
                        idx = z_n.prog_n.i;
                        while (z_n.length(z_n.prog_s_n.s) > idx && '0' <= z_n.get_c(z_n.prog_s_n.s, idx) && !('9' < z_n.get_c(z_n.prog_s_n.s, idx))) idx++;
                        if (idx != z_n.prog_n.i) {
                            if (0 != repeat0_cnt) {
                                if (2 == (idx = sw_check_b(idx - z_n.prog_n.i, z_n.to_string_s(repeat0_cnt, idx - z_n.prog_n.i) ?? "", ""))) {
                                    state = fetch_mark_ok_k;
                                    continue;
                                }
                            }
                            else if (2 == (idx = sw_check_b(idx - z_n.prog_n.i, z_n.to_string_s(repeat2_cnt, idx - z_n.prog_n.i) ?? "", ""))) {
                                state = fetch_mark_ok_k;
                                continue;
                            }
                            if (1 == idx) {
                                state = fetch_mark_ng_k;
                                continue;
                            }
                        }
                    }
                    // The remaining checks run in a fixed order with codes 1 to 6, 10 and 11, each
                    // given its own compare value. The first check that yields 2 or 1 decides the
                    // marker, so earlier codes take precedence when several could match.
                    if (2 == (idx = sw_check_b(1, z_n.os_c.ToString(), z_n.db_c.ToString()))) {
                        state = fetch_mark_ok_k;
                    } else if (1 == idx) {
                        state = fetch_mark_ng_k;
                    } else if (2 == (idx = sw_check_b(2, z_n.lang_s, ""))) {
                        state = fetch_mark_ok_k;
                    } else if (1 == idx) {
                        state = fetch_mark_ng_k;
                    } else if (2 == (idx = sw_check_b(3, program_s, ""))) {
                        state = fetch_mark_ok_k;
                    } else if (1 == idx) {
                        state = fetch_mark_ng_k;
                    } else if (2 == (idx = sw_check_b(4, z_n.test_s, ""))) {
                        state = fetch_mark_ok_k;
                    } else if (1 == idx) {
                        state = fetch_mark_ng_k;
                    } else if (2 == (idx = sw_check_b(5, program_s, ""))) {
                        state = fetch_mark_ok_k;
                    } else if (1 == idx) {
                        state = fetch_mark_ng_k;
                    } else if (2 == (idx = sw_check_b(6, program_s, ""))) {
                        state = fetch_mark_ok_k;
                    } else if (1 == idx) {
                        state = fetch_mark_ng_k;
                    } else if (2 == (idx = sw_check_b(10, String.Concat("MENU_", z_n.menu_kind_s), ""))) {
                        state = fetch_mark_ok_k;
                    } else if (1 == idx) {
                        state = fetch_mark_ng_k;
                    } else if (2 == (idx = sw_check_b(11, String.Concat("MENU_", z_n.menu_kind_s), ""))) {
                        state = fetch_mark_ok_k;
                    } else if (1 == idx) {
                        state = fetch_mark_ng_k;
                    } else if (1 == sw_comment || 1 == sw_comment2 || 1 == or_state) {
                        state = fetch_next_k;
                    } else state = fetch_command_k;
                }
            }
            else if (fetch_mark_ok_k >= state) {
                // A passing marker followed by '|' sets or_state to 2, so a failing marker later
                // in the same chain does not skip the line. Spaces after the marker are skipped
                // and parsing starts over at the cursor, which lets markers be stacked before a
                // command.
                if (z_n.prog_left_b("|")) or_state = 2; else or_state = 0;
                for (; z_n.prog_n.i < z_n.length(z_n.prog_s_n.s); z_n.prog_n.i++) if (' ' != z_n.get_c(z_n.prog_s_n.s, z_n.prog_n.i))
                        break;
                state = fetch_parse_k;
            }
            else if (fetch_mark_ng_k >= state) {
                // A failing marker followed by '|' does not end the line; the next marker decides.
                // or_state only goes from 0 to 1, so an earlier pass (2) is kept. For "%A+|%B+
                // X=", X runs if A fails and B passes, and also if A passes and B fails.
                if (z_n.prog_left_b("|")) {
                    if (0 == or_state) or_state = 1;
                    for (; z_n.prog_n.i < z_n.length(z_n.prog_s_n.s); z_n.prog_n.i++) if (' ' != z_n.get_c(z_n.prog_s_n.s, z_n.prog_n.i))
                            break;
                    state = fetch_parse_k;
                }
                else if (2 == or_state) {
                    // The last marker of a chain failed but an earlier one passed: the chain
                    // counts as passed, or_state is cleared and the rest of the line is parsed.
                    or_state = 0;
                    state = fetch_parse_k;
                }
                else state = fetch_next_k;
            }
            else {
                if (fetch_command_k >= state) {
                    // The command is the word before '='; text at the cursor without '=' yields no
                    // command. Before PROGRAM such a line is skipped; after it, the bad-command
                    // stage decides.
                    ok_b = z_n.prog_word_b(w_s_n, "=");
                    cmd_s = w_s_n.s;
                    if (!ok_b) {
                        if (z_n.equal_b(program_s, "")) {
                            state = fetch_next_k;
                            continue;
                        }
                        state = fetch_bad_command_k;
                        continue;
                    }
                    // Command names are compared in upper case, so prog=, Prog= and PROG= are the
                    // same command.
                    cmd_s = z_n.upper_s(cmd_s);
                    // JOIN_KEY needs an open join from INNER=, LEFT=, RIGHT= or FULL=, meaning
                    // join_cmd_s is neither empty nor COMMA. It appends the rest of the line to
                    // join_key_s; several JOIN_KEY lines are joined without a separator, so a
                    // separating comma has to be part of the text.
                    if (z_n.equal_b(cmd_s, "JOIN_KEY")) {
                        if (z_n.equal_b(program_s, "")) {
                            state = fetch_next_k;
                            continue;
                        }
                        if (z_n.equal_b(join_cmd_s, "", "COMMA")) {
                            z_n.err_s = "not after (INNER=,LEFT=,RIGHT=,FULL=)";
                            state = fetch_err_k;
                            break;
                        }
                        join_key_s = join_key_s + z_n.trim_s(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i));
                        // The collected keys may not outnumber the key columns in join_key_my_a,
                        // which the join line filled from the table index; "A,B,C" against two
                        // columns gives "over (index) (3>2)".
                        sx = z_n.split_sx(join_key_s, ',');
                        if (z_n.count(sx) > z_n.count(join_key_my_a)) {
                            z_n.err_s = "over (index) (" + z_n.count(sx) + ">" + z_n.count(join_key_my_a) + ")";
                            state = fetch_err_k;
                            break;
                        }
                        state = fetch_next_k;
                        continue;
                    }
                    // JOIN_ON and JOIN_WHERE lines feed the same text, join_on_s, and each new
                    // line is joined to the previous one by a newline.
                    if (z_n.equal_b(cmd_s, "JOIN_ON", "JOIN_WHERE")) {
                        if (z_n.equal_b(program_s, "")) {
                            state = fetch_next_k;
                            continue;
                        }
                        if (z_n.equal_b(join_cmd_s, "", "COMMA")) {
                            z_n.err_s = "not after (INNER=,LEFT=,RIGHT=,FULL=)";
                            state = fetch_err_k;
                            break;
                        }
                        join_on_s = join_on_s + (z_n.equal_b(join_on_s, "") ? "" : z_n.new_line_s()) + z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                        state = fetch_next_k;
                        continue;
                    }
                    // Any other command first closes an open join through join_after_v, so a
                    // join's JOIN_KEY and JOIN_ON lines have to come before any other command.
                    if (!z_n.equal_b(join_cmd_s, "")) join_after_v();
                    // state is set to fetch_command_k as a marker. A case in the switch below that
                    // handles the command changes it, so a value still equal to fetch_command_k
                    // afterwards means the command is not in this first group.
                    state = fetch_command_k;

                    switch (cmd_s) {
                        case "COPY":
                            // COPY=NAME inserts a block recorded by NAME=, NAME2= or an earlier
                            // COPY of an '@' name. An empty name is an error.
                            if (!data_set_b(name_copy_s_n, 2)) {
                                state = fetch_err_k;
                                break;
                            }
                            if (z_n.equal_b(name_copy_s_n.s, "")) {
                                z_n.err_s = "COPY is null";
                                state = fetch_err_k;
                                break;
                            }
                            // A name not in name_a is looked up as an '@' name, first in the copy
                            // cache and then in _ETC_TABLE. Any other unknown name is an error.
                            if (-1 == (idx = z_n.index(name_a, name_copy_s_n.s))) {
                                if (z_n.starts_with_b(name_copy_s_n.s, "@")) {
                                    /*一致しない時は再度見つける（今までのファイルの後に記述する）*/
                                    if (-1 == (idx = z_n.index(z_n.copy_etc_name_a, name_copy_s_n.s))) {
                                        // The query takes rows of _ETC_TABLE with SYSTEM_KEY1
                                        // 'ZZZZZZ_COPY', Z_CANCEL blank, and the trimmed first 25
                                        // characters of SYSTEM_KEY2 equal to the name after '@'.
                                        // It returns '9', the 5 characters of SYSTEM_KEY2 from
                                        // position 26, and SYSTEM_ETC, in the order of the second
                                        // column. These are the same three entries as a script
                                        // line. Single quotes in the name are doubled for the SQL
                                        // literal. With db_c 'F' the trim is TRIM, otherwise
                                        // RTRIM.
                                        // A nonzero result from sql_dbo_zzzz is a failed query;
                                        // zero rows is reported separately.
                                        if (0 != z_mt_n.sql_n.sql_dbo_zzzz("SELECT '9'," + z_mt_n.db_n.substr_s + "(SYSTEM_KEY2" + z_mt_n.db_n.from_s + "26" + z_mt_n.db_n.for_s + "5),SYSTEM_ETC FROM " + z_mt_n.sql_n.m_real_dbo_zzzzzz_s() + "_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_COPY' AND " + ('F' == z_n.db_c ? "" : "R") + "TRIM(" + z_mt_n.db_n.substr_s + "(SYSTEM_KEY2" + z_mt_n.db_n.from_s + "1" + z_mt_n.db_n.for_s + "25))='" + z_n.replace_s(z_n.substring_s(name_copy_s_n.s, 1), "'", "''") + "' AND Z_CANCEL=' ' ORDER BY 2")) {
                                            z_n.err_s = "bad (program) ZZZZZZ_ETC_TABLE/ZZZZZZ_COPY(" + z_n.substring_s(name_copy_s_n.s, 1) + ")";
                                            state = fetch_err_k;
                                            break;
                                        }
                                        if (0 == z_n.count(z_mt_n.sql_n.sql_a)) {
                                            z_n.err_s = "not found ZZZZZZ_ETC_TABLE/ZZZZZZ_COPY(" + z_n.substring_s(name_copy_s_n.s, 1) + ")";
                                            state = fetch_err_k;
                                            break;
                                        }
                                        // The fetched rows are appended to program_a as further
                                        // triples. Their start and end indexes are cached under
                                        // the '@' name, so a second COPY of it reuses the rows
                                        // without another query.
                                        z_n.add_v(z_n.copy_etc_name_a, name_copy_s_n.s);
                                        z_n.add_v(z_n.copy_etc_start_a, z_n.count(z_n.program_a));
                                        for (idx = 0; idx < z_n.count(z_mt_n.sql_n.sql_a); idx++) z_n.add_v(z_n.program_a, z_n.get_n(z_mt_n.sql_n.sql_a, idx));
                                        z_n.clear_v(z_mt_n.sql_n.sql_a);
                                        z_n.add_v(z_n.copy_etc_end_a, z_n.count(z_n.program_a));
                                        // idx now points at the cache entry just added, which is
                                        // the last one, so the lines below read the same entry as
                                        // a cache hit would.
                                        idx = z_n.count(z_n.copy_etc_end_a) - 1;
                                    }
                                    // The block is also registered in name_a, so later COPY lines
                                    // with the same name find it in the first lookup.
                                    z_n.add_v(name_a, z_n.get_n(z_n.copy_etc_name_a, idx));
                                    z_n.add_v(name_start_a, z_n.get_n(z_n.copy_etc_start_a, idx));
                                    z_n.add_v(name_end_a, z_n.get_n(z_n.copy_etc_end_a, idx));
                                    idx = z_n.count(name_end_a) - 1;
                                }
                                else {
                                    z_n.err_s = "not found (NAME? =" + name_copy_s_n.s + ")";
                                    state = fetch_err_k;
                                    break;
                                }
                            }
                            // A block whose end is not after its start holds no lines, and the
                            // COPY line is simply passed over.
                            if (!((int)z_n.get_n(name_end_a, idx) > (int)z_n.get_n(name_start_a, idx))) {
                                state = fetch_next_k;
                                break;
                            }
                            // The return point is the line after COPY (program_cnt + 3) and is
                            // pushed together with the block end. The copy-end stage pops both
                            // once the cursor reaches that end, and nested COPY lines stack in the
                            // same way.
                            z_n.add_v(copy_save_a, program_cnt + 3);
                            z_n.add_v(copy_end_a, (int)z_n.get_n(name_end_a, idx));
                            // Jumping through fetch_line_k starts the copied block without the +3
                            // of the next-line stage.
                            program_cnt = (int)z_n.get_n(name_start_a, idx);
                            state = fetch_line_k;
                            break;
                        // DICTIONARY passes its value to set_dictionary with table_a, the
                        // input/output kind and the current job permission; a nonzero result ends
                        // the fetch.
                        case "DICTIONARY":
                            if (z_n.equal_b(program_s, "")) {
                                state = fetch_next_k;
                                break;
                            }
                            if (!data_set_b(w_s_n)) {
                                state = fetch_err_k;
                                break;
                            }
                            if (0 != z_mt_n.sql_n.set_dictionary(table_a, w_s_n.s, z_n.inp_out_s, job_permission_s)) {
                                state = fetch_err_k;
                                break;
                            }
                            state = fetch_next_k;
                            break;
                        case "NAME":
                            // NAME= first closes any open NAME2 block and then any open NAME block
                            // at this line. Each is recorded with its start and an end equal to
                            // program_cnt, the index of this NAME line, so the closing line is not
                            // part of the block. A block with no lines is an error.
                            if (0 != name2_start) {
                                if (name2_start == program_cnt) {
                                    z_n.err_s = "program is null (NAME2=" + name2_name_n.s + ")";
                                    state = fetch_err_k;
                                    break;
                                }
                                z_n.add_v(name_a, name2_name_n.s);
                                z_n.add_v(name_start_a, name2_start);
                                z_n.add_v(name_end_a, program_cnt);
                                name2_start = 0;
                            }
                            if (0 != name_start) {
                                if (name_start == program_cnt) {
                                    z_n.err_s = "program is null (NAME=" + name_name_n.s + ")";
                                    state = fetch_err_k;
                                    break;
                                }
                                z_n.add_v(name_a, name_name_n.s);
                                z_n.add_v(name_start_a, name_start);
                                z_n.add_v(name_end_a, program_cnt);
                                name_start = 0;
                            }
                            // The new name is read with data_set_b mode 1. A name already in
                            // name_a is refused, and an empty NAME= only closes blocks.
                            if (!data_set_b(name_name_n, 1)) {
                                state = fetch_err_k;
                                break;
                            }
                            if (-1 != z_n.index(name_a, name_name_n.s)) {
                                z_n.err_s = "same (NAME) (NAME?=" + name_name_n.s + ")";
                                state = fetch_err_k;
                                break;
                            }
                            // The block starts on the line after NAME=, three entries further on.
                            if (!z_n.equal_b(name_name_n.s, "")) name_start = program_cnt + 3;
                            state = fetch_next_k;
                            break;
                        case "NAME2":
                            // NAME2 lines met while a COPY is running are ignored, so no NAME2
                            // block is opened or closed inside copied lines.
                            if (z_n.count(copy_save_a) > 0) {
                                state = fetch_next_k;
                                break;
                            }
                            if (0 != name2_start) {
                                if (name2_start == program_cnt) {
                                    z_n.err_s = "program is null (NAME2=" + name2_name_n.s + ")";
                                    state = fetch_err_k;
                                    break;
                                }
                                z_n.add_v(name_a, name2_name_n.s);
                                z_n.add_v(name_start_a, name2_start);
                                z_n.add_v(name_end_a, program_cnt);
                                name2_start = 0;
                            }
                            if (!data_set_b(name2_name_n, 1)) {
                                state = fetch_err_k;
                                break;
                            }
                            // A NAME2 name has to be new and must also differ from the last NAME=
                            // value.
                            if (-1 != z_n.index(name_a, name2_name_n.s) ||
                                !z_n.equal_b(name2_name_n.s, "") && z_n.equal_b(name_name_n.s, name2_name_n.s)) {
                                z_n.err_s = "find (same name) (NAME?=" + name2_name_n.s + ")";
                                state = fetch_err_k;
                                break;
                            }
                            if (!z_n.equal_b(name2_name_n.s, "")) name2_start = program_cnt + 3;
                            state = fetch_next_k;
                            break;
                        // JOB_PART and PERMISSION/JOB_PERMISSION are refused when program_c is 'M'
                        // or 'T'. Their value has to pass check_part_b or check_permission_b
                        // before it replaces the current setting.
                        case "JOB_PART":
                            if (z_n.equal_b(program_s, "")) {
                                state = fetch_next_k;
                                break;
                            }
                            if ('M' == z_mt_n.program_c) {
                                z_n.err_s = "not use (i?_menu.txt)";
                                state = fetch_err_k;
                                break;
                            }
                            if ('T' == z_mt_n.program_c) {
                                z_n.err_s = "not use (time-job)";
                                state = fetch_err_k;
                                break;
                            }
                            if (!data_set_b(w_s_n, 2)) {
                                state = fetch_err_k;
                                break;
                            }
                            if (!z_mt_n.check_part_b(w_s_n.s, cmd_s + "=")) {
                                state = fetch_err_k;
                                break;
                            }
                            job_part_s = w_s_n.s;
                            state = fetch_next_k;
                            break;
                        case "PERMISSION":
                        case "JOB_PERMISSION":
                            if (z_n.equal_b(program_s, "")) {
                                state = fetch_next_k;
                                break;
                            }
                            if ('M' == z_mt_n.program_c) {
                                z_n.err_s = "not use (i?_menu.txt)";
                                state = fetch_err_k;
                                break;
                            }
                            if ('T' == z_mt_n.program_c) {
                                z_n.err_s = "not use (time-job)";
                                state = fetch_err_k;
                                break;
                            }
                            if (!data_set_b(w_s_n, 2)) {
                                state = fetch_err_k;
                                break;
                            }
                            if (!z_mt_n.check_permission_b(w_s_n.s, cmd_s + "=")) {
                                state = fetch_err_k;
                                break;
                            }
                            // The permission becomes both the job default and the SQL permission;
                            // a later PROGRAM line resets both to menu_permission_s and so
                            // overrides it.
                            job_permission_s = job_permission_default_s = w_s_n.s;
                            sql_permission_s = job_permission_default_s;
                            state = fetch_next_k;
                            break;
                        // FROM=alias,table sets the main table through set_table_b. It is refused
                        // with program_c 'M' or 'J' and once keep_alias_a holds any alias; a value
                        // without a comma is accepted and does nothing.
                        case "FROM":
                            if ('M' == z_mt_n.program_c) {
                                z_n.err_s = "not use (i?_menu.txt)";
                                state = fetch_err_k;
                                break;
                            }
                            if ('J' == z_mt_n.program_c) {
                                z_n.err_s = "not use (MENU)";
                                state = fetch_err_k;
                                break;
                            }
                            if (0 < z_n.count(keep_alias_a)) {
                                z_n.err_s = "only one (FROM)";
                                state = fetch_err_k;
                                break;
                            }
                            sx = z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ',');
                            if (1 < z_n.count(sx)) {
                                table_alias_s = z_mt_n.alias_s(z_n.trim_s(sx[0]));
                                table_s = z_n.trim_s(sx[1]);
                                if (!set_table_b()) {
                                    state = fetch_err_k;
                                    break;
                                }
                            }
                            state = fetch_next_k;
                            break;
                        // PROGRAM=kind[,alias,table] starts a program. Permissions and part go
                        // back to the menu defaults, and program_s becomes the kind in upper case,
                        // or menu_kind_s when empty, and has to be OUTPUT, INPUT or NOT.
                        case "PROGRAM":
                            if ('M' == z_mt_n.program_c) {
                                z_n.err_s = "not use (i?_menu.txt)";
                                state = fetch_err_k;
                                break;
                            }
                            if ('T' == z_mt_n.program_c) {
                                z_n.err_s = "not use (time-job)";
                                state = fetch_err_k;
                                break;
                            }
                            job_permission_s = job_permission_default_s = z_n.menu_permission_s;
                            sql_permission_s = job_permission_default_s;
                            job_part_s = z_n.part_s;
                            sx = z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ',');
                            program_s = z_n.upper_s(z_n.trim_s(sx[0]));
                            if (z_n.equal_b(program_s, ""))
                                program_s = z_n.menu_kind_s;
                            if (!z_n.equal_b(program_s, "OUTPUT", "INPUT", "NOT")) {
                                z_n.err_s = z_n.equal_err_s;
                                state = fetch_err_k;
                                break;
                            }
                            // The program works on the BEGIN entry of etc_a as both section and
                            // current data, as in the 'T' start-up.
                            sw_data = SW_ETC;
                            section_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
                            w_data_n = section_data_n;
                            sel_s = z_n.inp_out_s;
                            // OUTPUT gets Z_CANCEL_SELECT "-" and Z_CANCEL_WHERE "+", while INPUT
                            // and NOT get the opposite. The seven ZZZZZZ_SQL switches are set to
                            // "+", so % markers naming them pass with '+'.
                            z_mt_n.set_name_data_b(z_n.sw_a, "Z_CANCEL_SELECT", z_n.equal_b(program_s, "OUTPUT") ? "-" : "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "Z_CANCEL_WHERE", z_n.equal_b(program_s, "OUTPUT") ? "+" : "-");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_SELECT", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_FROM", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_LEFT", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_WHERE", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_GROUP", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_HAVING", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_ORDER", "+");
                            // With a third field, fields 2 and 3 name the main table alias and
                            // table, as FROM= does.
                            if (2 < z_n.count(sx)) {
                                table_alias_s = z_mt_n.alias_s(z_n.trim_s(sx[1]));
                                table_s = z_n.trim_s(sx[2]);
                                if (!set_table_b()) {
                                    state = fetch_err_k;
                                    break;
                                }
                            }
                            state = fetch_next_k;
                            break;
                        // REPEAT= either opens a loop or closes one. While a REPEAT2 loop still
                        // counts, this line ends its body and jumps back, because REPEAT2 is
                        // treated as the innermost loop; after that, an unfinished REPEAT loop is
                        // closed the same way.
                        case "REPEAT":
                            if (repeat2_cnt < repeat2_max) {
                                state = fetch_repeat2_k;
                                break;
                            }
                            repeat2_cnt = 0;
                            repeat2_max = 0;
                            repeat2_start = 0;
                            if (repeat_cnt < repeat_max) {
                                state = fetch_repeat_k;
                                break;
                            }
                            // Once the loops are done their counters are cleared and the closing
                            // line is read like an opening one, so its own range can start a new
                            // loop.
                            repeat_cnt = 0;
                            repeat_max = 0;
                            repeat_start = 0;
                            // repeat_set_b fills i_n and j_n. When i_n is at least j_n, the body
                            // runs for counts j_n up to i_n: values 3 and 1 run it with repeat_cnt
                            // 1, 2 and 3. When i_n is below j_n, no loop is opened.
                            if (!repeat_set_b(i_n, j_n)) {
                                state = fetch_err_k;
                                break;
                            }
                            if (!(i_n.i < j_n.i)) {
                                repeat_max = i_n.i;
                                repeat_cnt = j_n.i;
                                repeat_start = program_cnt + 3;
                            }
                            state = fetch_next_k;
                            break;
                        // REPEAT0 closes running REPEAT2 and REPEAT loops first and then its own,
                        // which gives the nesting REPEAT0, REPEAT, REPEAT2 from the outside in.
                        case "REPEAT0":
                            if (repeat2_cnt < repeat2_max) {
                                state = fetch_repeat2_k;
                                break;
                            }
                            repeat2_cnt = 0;
                            repeat2_max = 0;
                            repeat2_start = 0;
                            if (repeat_cnt < repeat_max) {
                                state = fetch_repeat_k;
                                break;
                            }
                            repeat_cnt = 0;
                            repeat_max = 0;
                            repeat_start = 0;
                            if (repeat0_cnt < repeat0_max) {
                                state = fetch_repeat0_k;
                                break;
                            }
                            repeat0_cnt = 0;
                            repeat0_max = 0;
                            repeat0_start = 0;
                            if (!repeat_set_b(i_n, j_n)) {
                                state = fetch_err_k;
                                break;
                            }
                            if (!(i_n.i < j_n.i)) {
                                repeat0_max = i_n.i;
                                repeat0_cnt = j_n.i;
                                repeat0_start = program_cnt + 3;
                            }
                            state = fetch_next_k;
                            break;
                        // REPEAT2 checks only its own loop, so a REPEAT2 line inside a running
                        // REPEAT or REPEAT0 body opens or closes the inner loop without touching
                        // the outer ones.
                        case "REPEAT2":
                            if (repeat2_cnt < repeat2_max) {
                                state = fetch_repeat2_k;
                                break;
                            }
                            repeat2_cnt = 0;
                            repeat2_max = 0;
                            repeat2_start = 0;
                            if (!repeat_set_b(i_n, j_n)) {
                                state = fetch_err_k;
                                break;
                            }
                            if (!(i_n.i < j_n.i)) {
                                repeat2_max = i_n.i;
                                repeat2_cnt = j_n.i;
                                repeat2_start = program_cnt + 3;
                            }
                            state = fetch_next_k;
                            break;
                        // The join kinds and TABLE share one path. A join needs program_s and a
                        // main table alias from PROGRAM= or FROM=, and it records its kind in
                        // join_cmd_s before the fields are read.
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
                            if (!z_n.equal_b(cmd_s, "TABLE")) {
                                if (z_n.equal_b(program_s, "")) {
                                    state = fetch_next_k;
                                    break;
                                }
                                join_cmd_s = cmd_s;
                                if (z_n.equal_b(table_alias_s, "")) {
                                    z_n.err_s = "not after(PROGRAM=...TABLE)";
                                    state = fetch_err_k;
                                    break;
                                }
                            }
                            if (z_n.equal_b(program_s, "")) {
                                state = fetch_next_k;
                                break;
                            }
                            sx = z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ',');
                            // The value is alias,table[,other alias[,index]]; at least the alias
                            // and the table are required.
                            if (2 > z_n.count(sx)) {
                                z_n.err_s = "not found (,)";
                                state = fetch_err_k;
                                break;
                            }
                            w_s_n.s = z_mt_n.alias_s(z_n.trim_s(sx[0]));
                            // An alias may be declared once per fetch. The break leaves only the
                            // for loop, so the state test after it is what ends the command.
                            for (idx = 0; idx < z_n.count(keep_alias_a); idx++) if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(keep_alias_a, idx))) {
                                    z_n.err_s = "find (same alias name) \"&" + w_s_n.s + "\"";
                                    state = fetch_err_k;
                                    break;
                                }
                            if (fetch_err_k == state)
                                break;
                            z_n.add_v(keep_alias_a, w_s_n.s);
                            z_n.add_v(keep_table_a, z_n.trim_s(sx[1]));
                            // The table is registered under "&alias" with its name passed through
                            // edit_s; a nonzero result from set_table ends the fetch.
                            if (0 != z_mt_n.sql_n.set_table(table_a, "&" + w_s_n.s, z_mt_n.edit_s(z_n.trim_s(sx[1])), z_n.inp_out_s, 0)) {
                                state = fetch_err_k;
                                break;
                            }
                            // For joins, the alias is added to join_alias_my_a. The other side
                            // defaults to the first entry of that list and otherwise has to be in
                            // it already, so a join can refer only to aliases joined before.
                            if (!z_n.equal_b(join_cmd_s, "")) {
                                for (idx = 0; idx < z_n.count(join_alias_my_a); idx++) if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(join_alias_my_a, idx))) {
                                        z_n.err_s = "find (same alias name) \"&" + w_s_n.s + "\"";
                                        state = fetch_err_k;
                                        break;
                                    }
                                z_n.add_v(join_alias_my_a, w_s_n.s);
                                join_table_s = z_n.trim_s(sx[1]);
                                w_s_n.s = 2 < z_n.count(sx) ? z_mt_n.alias_s(z_n.trim_s(sx[2])) : "";
                                if (z_n.equal_b(w_s_n.s, ""))
                                    w_s_n.s = (string)z_n.get_n(join_alias_my_a, 0);
                                else {
                                    for (idx = 0; idx < z_n.count(join_alias_my_a); idx++) if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(join_alias_my_a, idx))) break;
                                    if (idx == z_n.count(join_alias_my_a)) {
                                        z_n.err_s = "not found (alias name) (&" + w_s_n.s + ") ";
                                        state = fetch_err_k;
                                        break;
                                    }
                                }
                                if (fetch_err_k == state)
                                    break;
                                z_n.add_v(join_alias_other_a, w_s_n.s);
                                // The index field defaults to "0", and "*" or a COMMA join skips
                                // the key lookup. Otherwise the field has to parse as a plus
                                // number no greater than 9.
                                w_s_n.s = 3 < z_n.count(sx) ? z_n.trim_s(sx[3]) : "0";
                                if (!z_n.equal_b(w_s_n.s, "*") && !z_n.equal_b(join_cmd_s, "COMMA")) {
                                    if (z_n.equal_b(w_s_n.s, "")) w_s_n.s = "0";
                                    idx = z_n.to_int(w_s_n.s, '+', 0, 0);
                                    if (!z_n.return_b) {
                                        z_n.err_s = "bad (index not plus) index(" + w_s_n.s + ")";
                                        state = fetch_err_k;
                                        break;
                                    }
                                    if (9 < idx) {
                                        z_n.err_s = "over (index) (" + w_s_n.s + ">9)";
                                        state = fetch_err_k;
                                        break;
                                    }
                                    // index_a is read as triples whose first entry is the index
                                    // text and whose third is a key column. Each match is added to
                                    // both join_key_my_a and join_key_other_a, and at least one
                                    // has to be found.
                                    for (idx = 0; idx < z_n.count(z_mt_n.sql_n.index_a); idx += 3) if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(z_mt_n.sql_n.index_a, idx))) {
                                            z_n.add_v(join_key_my_a, z_n.get_n(z_mt_n.sql_n.index_a, idx + 2));
                                            z_n.add_v(join_key_other_a, z_n.get_n(z_mt_n.sql_n.index_a, idx + 2));
                                        }
                                    if (0 == z_n.count(join_key_my_a)) {
                                        z_n.err_s = "not found (index) (" + w_s_n.s + ")";
                                        state = fetch_err_k;
                                        break;
                                    }
                                }
                            }
                            state = fetch_next_k;
                            break;
                        // MINUS=%NAME and PLUS=%NAME set switch NAME in sw_a to "-" or "+" for
                        // later % markers. The value, with spaces removed, has to be '%' followed
                        // by at least one character.
                        case "MINUS":
                            if (!data_set_b(w_s_n, 2)) {
                                state = fetch_err_k;
                                break;
                            }
                            z_mt_n.space_cut_v(w_s_n);
                            if (z_n.length(w_s_n.s) < 2 || '%' != z_n.get_c(w_s_n.s, 0)) {
                                state = fetch_err_k;
                                break;
                            }
                            z_mt_n.set_name_data_b(z_n.sw_a, z_n.substring_s(w_s_n.s, 1), "-");
                            state = fetch_next_k;
                            break;
                        case "PLUS":
                            if (!data_set_b(w_s_n, 2)) {
                                state = fetch_err_k;
                                break;
                            }
                            z_mt_n.space_cut_v(w_s_n);
                            if (z_n.length(w_s_n.s) < 2 || '%' != z_n.get_c(w_s_n.s, 0)) {
                                state = fetch_err_k;
                                break;
                            }
                            z_mt_n.set_name_data_b(z_n.sw_a, z_n.substring_s(w_s_n.s, 1), "+");
                            state = fetch_next_k;
                            break;
                    }
                    // After the first switch, errors end the loop and a changed state jumps to its
                    // stage. Only a command not handled there goes on.
                    if (fetch_err_k <= state)
                        break;
                    if (fetch_command_k != state)
                        continue;
                    // The second group needs PROGRAM; before it, such lines are skipped.
                    if (z_n.equal_b(program_s, "")) {
                        state = fetch_next_k;
                        continue;
                    }
                    switch (cmd_s) {
                        // WORK defines a work data item. The current sw_data is saved, a new
                        // ii_data_l is added to work_a and made current, and the data stages parse
                        // the rest of the line; the data-end stage restores sw_data.
                        case "WORK":
                            sw_data_save = sw_data;
                            sw_data = SW_WORK;
                            z_n.add_v(work_a, w_data_n = new ii_data_l(z_n));
                            state = fetch_data_k;
                            break;
                        // CONTROL takes a comma list up to the first tab, in upper case. Each
                        // non-blank item has to be in CONTROL_SX and sets its CONTROL_IX flag to
                        // 1, and an unknown item ends the fetch.
                        case "CONTROL":
                            z_mt_n.edit_b(z_n.prog_s_n, z_n.prog_s_n.s);
                            z_n.prog_word_b(w_s_n, "\t");
                            sx = z_n.split_sx(z_n.upper_s(w_s_n.s), ',');
                            for (idx = 0; idx < z_n.count(sx); idx++) {
                                if (z_n.equal_b(z_n.trim_s(sx[idx]), "")) continue;
                                if (-1 == (work_i = z_n.index(CONTROL_SX, z_n.trim_s(sx[idx])))) {
                                    z_n.err_s = "bad (control) (" + z_n.trim_s(sx[idx]) + ")";
                                    state = fetch_err_k;
                                    break;
                                }
                                CONTROL_IX[work_i] = 1;
                                // SQL controls also need menu_check_b to allow them. They then
                                // choose sel_s (DBO, OUT or LOGIN) or set sel_test_s to TEST, and
                                // a later SQL control overrides an earlier sel_s.
                                if (z_n.equal_b(work_i, C_SQL_DBO, C_SQL_D, C_SQL_OUT, C_SQL_O, C_SQL_LOGIN, C_SQL_TEST)) {
                                    if (!z_mt_n.menu_check_b("CONTROL=" + z_n.trim_s(sx[idx]))) {
                                        state = fetch_err_k;
                                        break;
                                    }
                                    if (z_n.equal_b(work_i, C_SQL_DBO, C_SQL_D))
                                        sel_s = "DBO";
                                    else if (z_n.equal_b(work_i, C_SQL_OUT, C_SQL_O))
                                        sel_s = "OUT";
                                    else if (work_i == C_SQL_LOGIN)
                                        sel_s = "LOGIN";
                                    else if (work_i == C_SQL_TEST)
                                        sel_test_s = "TEST";
                                }
                            }
                            if (fetch_err_k != state)
                                state = fetch_next_k;
                            break;
                    }
                    // A command handled by neither switch leaves state at fetch_command_k and
                    // drops into the bad-command stage below. WORK continues at the data stage,
                    // and CONTROL continues at the next-line stage.
                    if (fetch_command_k > state)
                        continue;
                    if (fetch_err_k <= state)
                        break;
                }
                // An empty command name, or one starting with a NUL character, is skipped. Any
                // other unknown name ends the fetch with its name in the message.
                if (fetch_bad_command_k >= state) {
                    if (z_n.equal_b(cmd_s, "") || 0 < z_n.length(cmd_s) && '\0' == z_n.get_c(cmd_s, 0)) {
                        state = fetch_next_k;
                        continue;
                    }
                    z_n.err_s = "bad (command) (" + cmd_s + ")";
                    state = fetch_err_k;
                    break;
                }
                // A data item may start with {marks,alias,filler,color}; the group is expanded
                // with edit_b and split on commas. Without a leading '{' the field list comes from
                // an empty string, and those settings stay as they are.
                if (fetch_data_k >= state) {
                    z_mt_n.edit_b(z_n.prog_s_n, z_n.prog_s_n.s);
                    if (!z_n.prog_left_b("{")) {
                        sx = z_n.split_sx("", ',');
                        state = fetch_data_mark_k;
                        continue;
                    }
                    if (!z_n.prog_word_b(w_s_n, "}")) {
                        state = fetch_err_k;
                        break;
                    }
                    if (!z_mt_n.edit_b(w_s_n, w_s_n.s)) {
                        state = fetch_err_k;
                        break;
                    }
                    sx = z_n.split_sx(w_s_n.s, ',');
                }
                if (fetch_data_mark_k >= state) {
                    // Marks are read one character at a time from the first field, upper-cased
                    // with spaces removed. Each kind is allowed once: K or * goes into mark1, O N
                    // / ! # into mark2, a comparison into mark3, G into mark4, and one digit from
                    // 1 to 9 into mark5.
                    w_s_n.s = z_n.replace_s(z_n.upper_s(z_n.trim_s(sx[0])), " ", "");
                    if (!z_n.equal_b(z_n.trim_s(sx[0]), "")) {
                        for (idx = 0; z_n.length(w_s_n.s) > idx; idx++) {
                            if (z_n.equal_b(z_n.get_c(w_s_n.s, idx), 'K', '*')) {
                                if (' ' == w_data_n.mark1_c) w_data_n.mark1_c = z_n.get_c(w_s_n.s, idx);
                                else {
                                    state = fetch_bad_mark_k;
                                    break;
                                }
                            }
                            else if (z_n.equal_b(z_n.get_c(w_s_n.s, idx), 'O', 'N', '/', '!', '#')) {
                                if (' ' == w_data_n.mark2_c) {
                                    w_data_n.mark2_c = z_n.get_c(w_s_n.s, idx);
                                    // mark2 'O' also sets the color through org_color_v("L"); a
                                    // color in the fourth field can replace it afterwards.
                                    if ('O' == z_n.get_c(w_s_n.s, idx))
                                        w_data_n.org_color_v("L", z_n);
                                }
                                else {
                                    state = fetch_bad_mark_k;
                                    break;
                                }
                            }
                            else if ('=' == z_n.get_c(w_s_n.s, idx)) {
                                // '=' may follow an empty mark3, '<' or '>', and '>' may follow an
                                // empty mark3 or '<'. mark3 can thus become =, <=, >=, > or <>,
                                // and a second '=' or a third character is a bad mark.
                                if (z_n.equal_b(w_data_n.mark3_s, "", "<", ">")) w_data_n.mark3_s = w_data_n.mark3_s + z_n.get_c(w_s_n.s, idx);
                                else {
                                    state = fetch_bad_mark_k;
                                    break;
                                }
                            }
                            else if ('>' == z_n.get_c(w_s_n.s, idx)) {
                                if (z_n.equal_b(w_data_n.mark3_s, "", "<")) w_data_n.mark3_s = w_data_n.mark3_s + z_n.get_c(w_s_n.s, idx);
                                else {
                                    state = fetch_bad_mark_k;
                                    break;
                                }
                            }
                            else if (z_n.equal_b(z_n.get_c(w_s_n.s, idx), '<', 'L', 'I', 'E', 'A', 'C', 'D')) {
                                // '<' and the letters L, I, E, A, C and D are accepted only as the
                                // whole of mark3.
                                if (z_n.equal_b(w_data_n.mark3_s, "")) w_data_n.mark3_s = w_data_n.mark3_s + z_n.get_c(w_s_n.s, idx);
                                else {
                                    state = fetch_bad_mark_k;
                                    break;
                                }
                            }
                            else if ('G' == z_n.get_c(w_s_n.s, idx)) {
                                if (z_n.equal_b(w_data_n.mark4_s, "")) w_data_n.mark4_s = w_data_n.mark4_s + z_n.get_c(w_s_n.s, idx);
                                else {
                                    state = fetch_bad_mark_k;
                                    break;
                                }
                            }
                            else if ('1' <= z_n.get_c(w_s_n.s, idx) && '9' >= z_n.get_c(w_s_n.s, idx)) {
                                // The digit mark is added to length1 further down, before the
                                // display width is worked out.
                                if (0 == w_data_n.mark5) w_data_n.mark5 = z_n.to_int(z_n.get_c(w_s_n.s, idx));
                                else {
                                    state = fetch_bad_mark_k;
                                    break;
                                }
                            }
                            else {
                                state = fetch_bad_mark_k;
                                break;
                            }
                        }
                    }
                    // A bad mark leaves idx on the offending character, and the message after the
                    // loop prints that character.
                    if (fetch_bad_mark_k == state) {
                        break;
                    }
                    // The alias field is optional; a blank field keeps the existing alias.
                    if (1 < z_n.count(sx) && !z_n.equal_b(z_n.trim_s(sx[1]), "")) /*省略可能*/
                    {
                        w_data_n.alias_s = z_n.trim_s(sx[1]);
                    }
                    if (2 < z_n.count(sx) && !z_n.equal_b(z_n.trim_s(sx[2]), "")) /*省略可能*/
                    {
                        // A filler value that to_int rejects ends the fetch with the
                        // not-numeric-or-below-1 message.
                        w_data_n.filler = z_n.to_int(z_n.trim_s(sx[2]), '+', 0, 1);
                        if (!z_n.return_b) {
                            state = fetch_bad_filler_k;
                            break;
                        }
                    }
                    if (3 < z_n.count(sx) && !z_n.equal_b(z_n.trim_s(sx[3]), "")) /*省略可能*/
                        w_data_n.org_color_v(z_n.trim_s(sx[3]), z_n);
                    // The data name runs up to the next '{'. When no '{' is left, the rest of the
                    // line is taken and the cursor moves to its end.
                    if (!z_n.prog_word_b(w_s_n, "{")) {
                        if (z_n.length(z_n.prog_s_n.s) > z_n.prog_n.i) {
                            w_s_n.s = z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            z_n.prog_n.i = z_n.length(z_n.prog_s_n.s);
                        }
                    }
                    w_s_n.s = z_n.upper_s(w_s_n.s);
                    name_not_first = 0;
                    // A name may not start with a digit or contain '-' anywhere; name_not_first limits the
                    // digit test to the first character. "1AB" fails at [1] and "A-B" at [2].
                    for (k = 0; k < z_n.length(w_s_n.s); k++) {
                        if (0 == name_not_first && '0' <= z_n.get_c(w_s_n.s, k) && '9' >= z_n.get_c(w_s_n.s, k) || '-' == z_n.get_c(w_s_n.s, k)) {
                            z_n.err_s = "bad (data name) [" + (k + 1) + "]='" + z_n.get_c(w_s_n.s, k) + "'";
                            state = fetch_err_k;
                            break;
                        }
                        name_not_first = 1;
                    }
                    if (fetch_err_k == state) {
                        break;
                    }
                    // Names may not start with _, #, &, @, ! or ^.
                    if (z_n.starts_with_b(w_s_n.s, "_") ||
                        z_n.starts_with_b(w_s_n.s, "#") ||
                        z_n.starts_with_b(w_s_n.s, "&") ||
                        z_n.starts_with_b(w_s_n.s, "@") ||
                        z_n.starts_with_b(w_s_n.s, "!") ||
                        z_n.starts_with_b(w_s_n.s, "^")) {
                        z_n.err_s = "bad (data name _..,#..,&..,@..,!..,^..) (" + w_s_n.s + ") ";
                        state = fetch_err_k;
                        break;
                    }
                    // A name written as $NAME takes its definition from earlier data through
                    // set_old_data_data_b. This is allowed for PROGRAM=NOT with DATA and for any
                    // command other than DATA; a DATA item under any other program kind gives bad
                    // name.
                    if (z_n.starts_with_b(w_s_n.s, "$")) {
                        w_s_n.s = z_n.trim_s(z_n.substring_s(w_s_n.s, 1));
                        if (z_n.equal_b(program_s, "NOT") && z_n.equal_b(cmd_s, "DATA") || !z_n.equal_b(cmd_s, "DATA")) {
                            ok_b = set_old_data_data_b(w_s_n.s);
                            w_data_n.data_s = set_data_data_s;
                            data_type_n.c = set_data_type_c;
                            if (!ok_b) {
                                // A $ name that cannot be found is tolerated when program_list_n.a
                                // has at most one entry, and the item then keeps whatever data_s
                                // the lookup returned.
                                if (1 < z_n.count(z_mt_n.program_list_n.a)) {
                                    state = fetch_bad_name_k;
                                    break;
                                }
                            }
                            else {
                                ii_data_l begin_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
                                // A $ name that is found also adds a copy step to the BEGIN
                                // section: for $CODE, the text SET{CODE=$CODE}; is appended to its
                                // section1_s.
                                begin_data_n.section1_s = begin_data_n.section1_s + "SET{" + w_s_n.s + "=$" + w_s_n.s + "};";
                            }
                        }
                        else {
                            state = fetch_bad_name_k;
                            break;
                        }
                    }
                    if (z_n.equal_b(w_s_n.s, "")) {
                        z_n.err_s = "data name is null";
                        state = fetch_err_k;
                        break;
                    }
                    // The name must not already be in use by another data item, as find_name_b
                    // reports.
                    if (find_name_b(w_s_n.s)) {
                        z_n.err_s = "same (data name) \"" + w_s_n.s + "\"";
                        state = fetch_err_k;
                        break;
                    }
                    w_data_n.name_s = w_s_n.s;
                    // title_s defaults to the part of work_s after its first '_', or to all of
                    // work_s when there is none (index -1 plus 1 is 0); a title at the end of the
                    // line replaces it later.
                    work_s = z_n.dot_string_s(w_data_n.name_s);
                    idx = z_n.index(work_s, '_');
                    w_data_n.title_s = z_n.substring_s(work_s, idx + 1);
                    // The attribute list up to '}' is expanded with edit_b and split on commas
                    // into length1, length2, type1 and type2.
                    if (!z_n.prog_word_b(w_s_n, "}")) {
                        state = fetch_err_k;
                        break;
                    }
                    if (!z_mt_n.edit_b(w_s_n, w_s_n.s)) {
                        state = fetch_err_k;
                        break;
                    }
                    sx = z_n.split_sx(w_s_n.s, ',');
                    // Fields starting with '$' are replaced by the value get_data_b finds for
                    // them, before any field is converted.
                    for (idx = 0; z_n.count(sx) > idx; idx++) {
                        w_s_n.s = z_n.trim_s(sx[idx]);
                        if (!z_n.equal_b(w_s_n.s, "") && '$' == z_n.get_c(w_s_n.s, 0)) {
                            edit_n = new ii_zz_l();
                            ok_b = get_data_b(edit_n, dummy_n, w_s_n.s);
                            sx[idx] = edit_n.s;
                            if (!ok_b) {
                                state = fetch_err_k;
                                break;
                            }
                        }
                    }
                    if (fetch_err_k == state)
                        break;

                    // length1 and length2 have to parse as numbers; the return_b flag of to_int
                    // reports a failure.
                    w_data_n.length1 = z_n.to_int(z_n.trim_s(sx[0]), '+', 0, 1);
                    if (!z_n.return_b) {
                        state = fetch_err_k;
                        break;
                    }
                    if (1 < z_n.count(sx)) {
                        w_data_n.length2 = z_n.to_int(z_n.trim_s(sx[1]), '+', 0, 1);
                        if (!z_n.return_b) {
                            state = fetch_err_k;
                            break;
                        }
                    }
                    if (2 < z_n.count(sx)) {
                        // A blank type1 is stored as a single space. A type1 of two or more
                        // characters may not contain +, -, D, F, T or E, which count only as
                        // one-character types.
                        w_data_n.type1_s = z_n.equal_b(z_n.trim_s(sx[2]), "") ? " " : z_n.trim_s(sx[2]);
                        if (1 < z_n.length(w_data_n.type1_s)) {
                            if (-1 != z_n.index(w_data_n.type1_s, '+')) {
                                state = fetch_bad_type1_k;
                                break;
                            }
                            if (-1 != z_n.index(w_data_n.type1_s, '-')) {
                                state = fetch_bad_type1_k;
                                break;
                            }
                            if (-1 != z_n.index(w_data_n.type1_s, 'D')) {
                                state = fetch_bad_type1_k;
                                break;
                            }
                            if (-1 != z_n.index(w_data_n.type1_s, 'F')) {
                                state = fetch_bad_type1_k;
                                break;
                            }
                            if (-1 != z_n.index(w_data_n.type1_s, 'T')) {
                                state = fetch_bad_type1_k;
                                break;
                            }
                            if (-1 != z_n.index(w_data_n.type1_s, 'E')) {
                                state = fetch_bad_type1_k;
                                break;
                            }
                        }
                    }
                    // type2 is checked against type1: the numeric types + and - accept C, Z or E,
                    // and any other type accepts I, L, K, X, *, # or R. An empty type2 field sets
                    // nothing.
                    if (3 < z_n.count(sx)) {
                        w_s_n.s = z_n.upper_s(z_n.trim_s(sx[3]));
                        if (!z_n.equal_b(w_s_n.s, "")) {
                            if (z_n.equal_b(w_data_n.type1_s, "+", "-")) {
                                if (z_n.equal_b(w_s_n.s, "C", "Z", "E"))
                                    w_data_n.type2_c = z_n.get_c(w_s_n.s, 0);
                                else {
                                    state = fetch_bad_type2_k;
                                    break;
                                }
                            }
                            else if (z_n.equal_b(w_s_n.s, "I", "L", "K", "X", "*", "#", "R"))
                                w_data_n.type2_c = z_n.get_c(w_s_n.s, 0);
                            else {
                                state = fetch_bad_type2_k;
                                break;
                            }
                        }
                    }
                    // For mark5 3 and length1 10, the stored length1 is 13, and length0, the
                    // display width, starts from the same value.
                    w_data_n.length1 += w_data_n.mark5; /*文字数の調整用*/
                    w_data_n.length0 = w_data_n.length1;
                    // A zero length skips the width rules below and goes straight to the option
                    // groups.
                    if (0 == w_data_n.length0) {
                        /*ない時は表示しない*/
                        state = fetch_data_option_k;
                        continue;
                    }
                    // Unless mark2 is 'N', the display width is capped at 80 before the type
                    // adjustments, so a field of length 100 starts from 80.
                    if ('N' != w_data_n.mark2_c && 80 < w_data_n.length1)
                        w_data_n.length0 = 80 /*表示用（ソースの調整して無いもの１行最大８０バイトまで）*/;
                    // Numeric widths add one for a '-' sign, one for a decimal point, one
                    // separator per three integer digits unless type2 is C or E, and one more when
                    // all digits are decimals. For type1 '-', length1 9 and length2 2: 9 + 1 + 1 +
                    // (9-1-2)/3 = 13, as in -1,234,567.89.
                    switch (z_n.get_c(w_data_n.type1_s, 0)) {
                        case '-':
                        case '+':
                            if ('-' == z_n.get_c(w_data_n.type1_s, 0)) w_data_n.length0++;
                            if (0 < w_data_n.length2) w_data_n.length0 += 1 /*小数点分*/;
                            if (!z_n.equal_b(w_data_n.type2_c, 'C', 'E')) w_data_n.length0 += (w_data_n.length1 - 1 - w_data_n.length2) / 3 /*セパレータ分*/;
                            if (w_data_n.length1 == w_data_n.length2) w_data_n.length0 += 1 /*少数第一位分*/;
                            break;
                        // Dates of 8 or 9 characters are shown 10 wide.
                        case 'D':
                            if (7 < w_data_n.length0 && 10 > w_data_n.length0) w_data_n.length0 = 10;
                            break;
                        // Types E and T widen further: 8 or 9 to 10, 12 or 13 to 16, 14 to 16 to
                        // 19, and 17 to 22 to 23, so a width of 14 shows as 19.
                        case 'E':
                        case 'T':
                            if (7 < w_data_n.length0 && 10 > w_data_n.length0) w_data_n.length0 = 10;
                            if (11 < w_data_n.length0 && 14 > w_data_n.length0) w_data_n.length0 = 16;
                            else if (13 < w_data_n.length0 && 17 > w_data_n.length0) w_data_n.length0 = 19;
                            else if (16 < w_data_n.length0 && 23 > w_data_n.length0) w_data_n.length0 = 23;
                            break;
                    }
                }
                // Up to six single-brace groups may follow the attributes, read in a fixed order
                // into check_s, check2_s, message_s, dictionary_check_s, dictionary_table_s and
                // dictionary_left_s. A group opened with "{{" is the section instead and ends the
                // list, so no later group can follow it.
                if (fetch_data_option_k >= state) {
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            state = fetch_section_start_k;
                            continue;
                        }
                        // For a single '{', the cursor goes back to just after it so that
                        // prog_word_b reads the group up to '}'.
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            state = fetch_err_k;
                            break;
                        }
                        w_data_n.check_s = w_s_n.s;
                    }
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            state = fetch_section_start_k;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            state = fetch_err_k;
                            break;
                        }
                        w_data_n.check2_s = w_s_n.s;
                    }
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            state = fetch_section_start_k;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            state = fetch_err_k;
                            break;
                        }
                        w_data_n.message_s = w_s_n.s;
                    }
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            state = fetch_section_start_k;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            state = fetch_err_k;
                            break;
                        }
                        w_data_n.dictionary_check_s = w_s_n.s;
                    }
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            state = fetch_section_start_k;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            state = fetch_err_k;
                            break;
                        }
                        w_data_n.dictionary_table_s = w_s_n.s;
                    }
                    if (z_n.prog_left_b("{")) {
                        section_start = z_n.prog_n.i;
                        if (z_n.prog_left_b("{")) {
                            state = fetch_section_start_k;
                            continue;
                        }
                        z_n.prog_n.i = section_start;
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            state = fetch_err_k;
                            break;
                        }
                        w_data_n.dictionary_left_s = w_s_n.s;
                    }
                    // After the sixth group only a section may follow; a lone '{' here is not
                    // consumed, because the cursor returns to section_start.
                    section_start = z_n.prog_n.i; /*'{'を二つ*/
                    if (z_n.prog_left_b("{")) {
                        if (z_n.prog_left_b("{")) {
                            state = fetch_section_start_k;
                            continue;
                        }
                    }
                    z_n.prog_n.i = section_start;
                    state = fetch_data_end_k;
                }
                else {
                    // The section text starts just after "{{".
                    if (fetch_section_start_k >= state) section_start = z_n.prog_n.i;
                    // The section ends at "}}". Text is read up to each '}', and when another '}'
                    // does not follow, reading goes on, so single '}' inside the section stay in
                    // it; the -1 drops the first brace of the closing pair.
                    if (fetch_section_k >= state) {
                        if (!z_n.prog_word_b(w_s_n, "}")) {
                            state = fetch_err_k;
                            break;
                        }
                        section_end = z_n.prog_n.i;
                        if (!z_n.prog_left_b("}")) {
                            state = fetch_section_k;
                            continue;
                        }
                        w_data_n.section1_s = z_n.trim_s(z_n.substring_s(z_n.prog_s_n.s, section_start, section_end - section_start - 1));
                    }
                    if (fetch_data_end_k >= state) {
                        // Text after the item's last group becomes the title, replacing the one
                        // taken from the name.
                        if (z_n.length(z_n.prog_s_n.s) > z_n.prog_n.i) w_data_n.title_s = z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                        // Names starting with Z_ that carry no K or * mark get '*' in mark1, and
                        // also 'O' in mark2 when mark2 is blank.
                        if (' ' == w_data_n.mark1_c && z_n.starts_with_b(work_s, "Z_")) {
                            w_data_n.mark1_c = '*';
                            if (' ' == w_data_n.mark2_c) w_data_n.mark2_c = 'O';
                        }
                        // Key items ('K') outside WORK are collected, comma separated, in
                        // program_name_key_s; a DATA key also records its index in data_a as
                        // data_key_cnt.
                        if ('K' == w_data_n.mark1_c && !z_n.equal_b(cmd_s, "WORK")) {
                            if (z_n.equal_b(cmd_s, "DATA")) data_key_cnt = z_n.count(data_a) - 1;
                            program_name_key_s = program_name_key_s + program_name_key_sep_s + work_s;
                            program_name_key_sep_s = ",";
                        }
                        else if (' ' == w_data_n.mark1_c && z_n.equal_b(cmd_s, "DATA")) {
                            // Unmarked DATA items go to program_name_data_s, and a CONTROL_IX[C_3]
                            // value of 2 is reset to 0 once such an item exists.
                            program_name_data_s = program_name_data_s + program_name_data_sep_s + work_s;
                            program_name_data_sep_s = ",";
                            if (2 == CONTROL_IX[C_3]) CONTROL_IX[C_3] = 0;
                        }
                        // Each DATA item reaching this stage is also listed in data_all_s and,
                        // through set_alias_column_name_s, in data_all_sql_s.
                        if (z_n.equal_b(cmd_s, "DATA")) {
                            data_all_s = data_all_s + (z_n.equal_b(data_all_s, "") ? "" : ",") + w_data_n.name_s;
                            data_all_sql_s = data_all_sql_s + (z_n.equal_b(data_all_sql_s, "") ? "" : ",") + z_mt_n.set_alias_column_name_s(w_data_n.name_s);
                        }
                        /*実際の入力処理に必要*/
                        if (z_n.equal_b(w_data_n.mark2_c, ' ', '/', '!', '#')) {
                            if (z_n.equal_b(cmd_s, "DATA"))
                                data_input_end_cnt = z_n.count(data_a) - 1;
                            else if (z_n.equal_b(cmd_s, "SET"))
                                set_input_end_cnt = z_n.count(set_a) - 1;
                        }
                        section_clear = 0;
                        alias1_n = new ii_zz_l();
                        alias2_n = new ii_zz_l();
                        alias3_n = new ii_zz_l();
                        alias4_n = new ii_zz_l();
                        // alias_s sets the four flags alias1_n to alias4_n from w_data_n and
                        // returns the alias name, which is kept in z_n.x_s for the table check
                        // below.
                        z_n.x_s = z_mt_n.alias_s(alias1_n, alias2_n, alias3_n, alias4_n, w_data_n);
                        edit_n = new ii_zz_l();
                        table_edit_n = new ii_zz_l();
                        table_data_n = new ii_zz_l();
                        table_dummy_n = new ii_zz_l();
                        // For dictionary checks SECTION1, SECTION2, SELECT or LISTBOX, the section
                        // is dropped when the dictionary table equals the main table and the
                        // C_SAME flag is 0, or when alias4_n from alias_s is 0. Otherwise
                        // "&alias.TABLE" must name the same table.
                        if (z_n.equal_b(w_data_n.dictionary_check_s, "SECTION1", "SECTION2")
                            || z_n.starts_with_b(w_data_n.dictionary_check_s, "SELECT")
                            || z_n.starts_with_b(w_data_n.dictionary_check_s, "LISTBOX")) {
                            z_mt_n.edit_b(edit_n, w_data_n.dictionary_table_s);
                            z_mt_n.edit_b(table_edit_n, table_s);
                            if (z_n.equal_b(edit_n.s, table_edit_n.s) && 0 == CONTROL_IX[C_SAME] || 0 == alias4_n.i) {
                                section_clear = 9;
                                w_data_n.section1_s = "";
                            }
                            else {
                                // The table recorded under "&alias.TABLE" has to match the
                                // dictionary table after both pass through edit_b. A lookup that
                                // finds nothing leaves the section as it is.
                                if (get_data_b(table_data_n, table_dummy_n, "&" + z_n.x_s + ".TABLE")) {
                                    z_mt_n.edit_b(table_edit_n, table_data_n.s);
                                    if (!z_n.equal_b(edit_n.s, table_edit_n.s)) {
                                        z_n.err_s = "not equal (table name) (&" + z_n.x_s + ")!='" + z_n.dot_string_s(edit_n.s) + "'";
                                        state = fetch_err_k;
                                        break;
                                    }
                                    /*名称別の場合はＯ名称指定の場合のみ処理する*/
                                    if (0 != alias3_n.i || 0 != alias1_n.i || z_n.equal_b(w_data_n.mark2_c, 'O', 'N')) {
                                        if (z_n.starts_with_b(w_data_n.dictionary_check_s, "SELECT") || z_n.starts_with_b(w_data_n.dictionary_check_s, "LISTBOX") || z_n.equal_b(w_data_n.mark2_c, 'O', 'N')) {
                                            /*相関名用*/
                                            w_data_n.section1_s = "";
                                        }
                                        else if (z_n.equal_b(w_data_n.dictionary_check_s, "SECTION2")) {
                                            // For SECTION2, a section starting SQL_SET{ keeps its
                                            // 8-character prefix and everything from its first
                                            // '}', dropping what lies between, so
                                            // SQL_SET{A=1;B=2}X becomes SQL_SET{}X. When no '}' is
                                            // found nothing changes.
                                            if (z_n.starts_with_b(w_data_n.section1_s, "SQL_SET{"))
                                                if (7 < (brace_idx = z_n.index(w_data_n.section1_s, '}'))) w_data_n.section1_s = z_n.substring_s(w_data_n.section1_s, 0, 8) + z_n.substring_s(w_data_n.section1_s, brace_idx) /*SET=以外で更新(相関名用)*/;
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            // A check2 starting "SELECT " is dropped. When alias2_n from alias_s is
                            // set, check, check2 and section1 are dropped as well.
                            if (z_n.starts_with_b(z_n.trim_s(z_n.upper_s(w_data_n.check2_s)), "SELECT ")) w_data_n.check2_s = "";
                            if (0 != alias2_n.i) {
                                w_data_n.check2_s = w_data_n.check_s = w_data_n.section1_s = "" /*ＰＣ内のみなのでよけいな物は消す*/;
                            }
                        }
                        // section_clear 9 comes from the dropped-dictionary case above and clears
                        // check and check2 as well as section1.
                        if (9 == section_clear) {
                            w_data_n.section1_s = w_data_n.check2_s = w_data_n.check_s = "" /*よけいな物は消す*/;
                        }
                        // WORK restores the sw_data that was saved when the command was read.
                        if (z_n.equal_b(cmd_s, "WORK")) sw_data = sw_data_save;
                    }
                    // States up to fetch_next_k reach this step and advance by one triple; the
                    // copy-end and repeat stages jump past it.
                    if (fetch_next_k >= state) program_cnt += 3;
                    if (fetch_copy_end_k >= state) {
                        // When the top COPY block has been read to its end, program_cnt returns to
                        // the saved line after COPY and both stack entries are popped. The stage
                        // repeats so that nested copies ending at the same point all return.
                        if (z_n.count(copy_end_a) > 0 && (int)z_n.get_n(copy_end_a, z_n.count(copy_end_a) - 1) <= program_cnt) {
                            program_cnt = (int)z_n.get_n(copy_save_a, z_n.count(copy_save_a) - 1);
                            z_n.remove_v(copy_end_a, z_n.count(copy_end_a) - 1);
                            z_n.remove_v(copy_save_a, z_n.count(copy_save_a) - 1);
                            state = fetch_copy_end_k;
                            continue;
                        }
                        state = fetch_line_k;
                    }
                    else if (fetch_repeat_k >= state) {
                        // The loop stages raise their counter and restart the body at its start
                        // index; the loop's closing line sends control here while the counter is
                        // below its maximum.
                        repeat_cnt++;
                        program_cnt = repeat_start;
                        state = fetch_line_k;
                    }
                    else if (fetch_repeat0_k >= state) {
                        repeat0_cnt++;
                        program_cnt = repeat0_start;
                        state = fetch_line_k;
                    }
                    else if (fetch_repeat2_k >= state) {
                        repeat2_cnt++;
                        program_cnt = repeat2_start;
                        state = fetch_line_k;
                    }
                    else if (fetch_end_k >= state) {
                        // At end of input, loops still counting are continued innermost first, so
                        // a loop with no closing line repeats its body up to the end of input.
                        // Only when none remain does the fetch return true.
                        if (repeat2_cnt < repeat2_max) {
                            state = fetch_repeat2_k;
                        }
                        else if (repeat_cnt < repeat_max) {
                            state = fetch_repeat_k;
                        }
                        else if (repeat0_cnt < repeat0_max) {
                            state = fetch_repeat0_k;
                        }
                        else return true;
                    }
                }
            }
        }

        // The bad_* states build their messages from the text that caused them, while fetch_err_k
        // keeps err_s as it was set earlier.
        if (fetch_bad_name_k == state) z_n.err_s = "bad name \"" + w_s_n.s + "\"";
        else if (fetch_bad_type1_k == state) z_n.err_s = "bad type1 \"" + z_n.trim_s(sx[2]) + "\"";
        else if (fetch_bad_type2_k == state) z_n.err_s = "bad type2 \"" + z_n.trim_s(sx[3]) + "\"";
        else if (fetch_bad_mark_k == state) z_n.err_s = "bad mark \"" + z_n.get_c(w_s_n.s, idx) + "\"";
        else if (fetch_bad_filler_k == state) z_n.err_s = "not numeric or < 1 filler \"" + z_n.trim_s(sx[2]) + "\"";
        // Any error also fills err2_s with the script name, sequence and line text, clears err3_s
        // and sets sw_err to SW_ABORT before false is returned.
        if (fetch_err_k <= state) {
            if (z_n.equal_b(program_no_s, ""))
                z_n.err2_s = "";
            else {
                // program_no_s selects the script name in program_name_a. A number of 0 is read as
                // 9, the program number that rows copied from _ETC_TABLE also carry.
                idx = z_n.to_int(program_no_s);
                if (0 == idx)
                    idx = 9;
                // The sequence is left-padded with zeros to six characters, so seq 12 shows as
                // [000012] before the line text; a number past the end of program_name_a leaves
                // the name empty.
                z_n.err2_s = (z_n.count(z_n.program_name_a) > idx ? (string)z_n.get_n(z_n.program_name_a, idx) : "") + " [" + z_n.pad_start_s(seq_s, 6, '0') + "] " + z_n.prog_s_n.s;
            }
            z_n.err3_s = "";
            z_mt_n.sw_err = z_n.SW_ABORT;
        }
        return false;
    }
}
