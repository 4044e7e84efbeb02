/*
 * Turns the job script in z_n.program_a into the section, field, table and join settings of
 * ii_program_l, then lays out the screen. Each script line fills three list slots: an index, a
 * sequence number and the text. fetch_b keeps one state number and tests its phases as 'state at
 * most X', so a low state runs every later phase in one pass, while storing a higher state and
 * continuing jumps ahead. Line prefixes act as conditions, and COPY= and the three REPEAT kinds
 * move program_cnt back or into copied rows, with copy_save_a and copy_end_a stacking the return
 * points. At end of input, SET fields go onto an 80-column grid and FORM rows become text pieces
 * and field slots, then the password prompt or begin2_v runs; on a parse error z_n.err2_s names
 * the failing line and false comes back.
 */
using System.Data.Odbc;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using FirebirdSql.Data.FirebirdClient;

public partial class ii_program_l
{
    /// <summary>
    /// True means control has moved on: a TIME main program stopped after parsing, the program list
    /// is longer than the PROGRAM= sections read, the password prompt is waiting in main_v, or
    /// begin2_v ran. False means a failure; parse errors also fill err2_s and set sw_err, while a
    /// failing form_data_b returns false without them.
    /// </summary>
    public bool fetch_b()
    {
        // Phases are tested as 'state at most X' in ascending order, so state 0 or B_BEGIN reads a
        // line and flows on into prefix and command checks, and a jump is made by storing a later
        // constant and continuing. B_COND_TRUE and B_COND_FALSE send control back to B_SEQ, so
        // several prefixes on one line are handled in turn. Every value from B_ERROR upward leaves
        // the loop, and the B_BAD_* values choose the error text written after it.
        const int B_BEGIN = 1, B_SEQ = 2, B_COND = 3, B_COND_TRUE = 4, B_COND_FALSE = 5, B_COMMAND = 6,
            B_BAD_COMMAND = 7, B_DATA = 8, B_MARK = 9, B_EXTRA = 10, B_SECTION1 = 11, B_SECTION1_NEXT = 12,
            B_TITLE = 13, B_NEXT = 14, B_COPY_END = 15, B_REPEAT = 16, B_REPEAT0 = 17, B_REPEAT2 = 18,
            B_EOF = 19, B_BEGIN2 = 20, B_ERROR = 21, B_BAD_NAME = 22, B_BAD_TYPE1 = 23, B_BAD_TYPE2 = 24,
            B_BAD_MARK = 25, B_BAD_FILLER = 26;
        // Dotted form of the current field's name; it is declared outside the loop because B_TITLE
        // reads it on a later pass than the one that set it.
        string dot_name_s = "";
        ii_zz_l dummy_n = new ii_zz_l();
        ii_zz_l data_type_n = new ii_zz_l();
        // OR-chain state across the prefixes of one line: 0 none open, 1 a failed test was
        // followed by '|', 2 a passed test was followed by '|', so a later failure no longer drops
        // the line.
        int or_state = 0;
        // Search set for the sign that ends a %NAME+ or %NAME- prefix.
        char[] plus_minus_c = new char[2];
        plus_minus_c[0] = '+';
        plus_minus_c[1] = '-';
        string program_index_s = "";
        string work_s = "";
        // Shared scratch: i also carries sw_check_b answers, and after a bad mark it still holds
        // the index of the rejected character, which the error text after the loop reads.
        int i = 0, j = 0;
        int close_pos, brace_pos, section_pos;
        string key_mark_s, input_mark_s, set_title_s;
        int data_ix, set_ix, pos, tab_pos, title_length, set_column, set_line;
        int sw_check, sw_check2, sw_title, sw_message, state;
        bool ok;
        ii_zz_l edit_n;
        int name_not_first, k, section_mode;
        ii_zz_l alias1_n, alias2_n, alias3_n, alias4_n, table_edit_n, table_data_n, table_dummy_n, text_n;
        bool first_b;
        int indent, form_column, field_length;
        string form_line_s;
        ii_data_l form_data_n, data_n;
        int cut;

        // The parse and layout fields below are reset before reading, so they do not carry the
        // previous run's values into this one.
        z_n.prog_save_s = "";
        sw_data = SW_NON;

        sw_comment = 0;
        sw_comment2 = 0;

        column = 0;
        // The cursor row starts at begin_line; the password prompt later sets line and column to
        // 0.
        line = begin_line;

        name_start = 0;
        name2_start = 0;

        // A count of 0 means that REPEAT kind is not looping; the $ and # substitutions at B_BEGIN
        // and the end-of-input resumption test these counters.
        repeat_start = 0;
        repeat_max = 0;
        repeat_cnt = 0;

        repeat2_start = 0;
        repeat2_max = 0;
        repeat2_cnt = 0;

        repeat0_start = 0;
        repeat0_max = 0;
        repeat0_cnt = 0;

        // Row offset into z_n.program_a; B_NEXT advances it by three because each script line
        // takes three slots.
        program_cnt = 0;

        set_input_start = 0;

        // -1 means not set yet; B_TITLE fills the input-end and key counters when a matching field
        // appears.
        keyboard_start_cnt = keyboard_cnt = -1;
        now_cnt = 0;
        sw_program_next = 0;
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
        // Record counters are 1-based; the INPUT setup at end of input sets them to 1 again.
        record_start_cnt = record_cnt = 1;

        sw_set_input_b = false;
        sw_set_key_input_b = false;
        page_now = 0;
        page_max = 0;
        line_now = 1;

        // Form bounds start at the full Y_MAX by X_MAX area; form_width_v, form_high_v and the
        // static display later grow or shrink them.
        form_y_max = line_max = z_n.Y_MAX;
        form_right_max = form_x_max = scroll_cnt_max = column_max = z_n.X_MAX;

        program_s = "";
        w_data_dummy_s_n.s = "";
        wmi_s = "";
        code39_s = "";
        digit11_s = "";
        jan_s = "";

        full_size_s = "";
        page_s = "";

        // -1 means no follow-on program; it is set only when the program list outlasts the
        // PROGRAM= sections.
        z_n.sw_program = -1;

        close_pos = 0;
        brace_pos = 0;
        section_pos = 0;
        key_mark_s = "";
        input_mark_s = "";
        set_title_s = "";
        data_ix = 0;

        pos = 0;
        tab_pos = 0;

        set_column = 1;
        set_line = 4;
        // These flags make the first CHECK=, CHECK2=, TITLE= or MESSAGE= of a section empty the
        // old text before appending.
        sw_check = 0;
        sw_check2 = 0;
        sw_title = 0;
        sw_message = 0;

        sw_resize_b = false;

        sw_form = 0;

        sw_caret_keep = 0;

        // Stays -1 until a FORM0= line, or the first form row holding a field, sets where the
        // repeated record rows begin.
        form_occurs_start = -1;

        // First data_a index drawn by the static display; PROGRAM=INPUT lowers it to 0.
        data_start = 1;

        set_start = 0;

        // For a program_c of 'M' or 'T' the script has no PROGRAM= choice: program_s is 'NOT' from
        // the start, so every line counts, and program_no begins at 1. Otherwise program_s stays
        // empty and most commands are passed over until PROGRAM= selects a section.
        if (z_n.equal_b(z_mt_n.program_c, 'M', 'T'))
        {
            program_no = 1;
            program_s = "NOT";
        }
        else
        {
            program_no = 0;
        }
        if ('T' == z_mt_n.program_c)
        {
            // A time-job takes its permissions and part from the menu values and sends '=' lines
            // to the BEGIN entry of etc_a from the first line on.
            job_permission_default_s = job_permission_s = sql_permission_s = z_n.menu_permission_s;
            job_part_s = z_n.part_s;
            sw_data = SW_ETC;
            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
            program_s = "NOT";
        }
        // 0 is below B_BEGIN, so the first pass reads the first line.
        state = 0;
        while (true)
        {
            if (B_BEGIN >= state)
            {
                // Each new line starts with no OR chain open.
                or_state = 0;
                // End of input is measured against z_n.program_a_max, not the list count, because
                // COPY=@ appends rows to program_a; while copy_end_a is non-empty those rows are
                // still being read. A join still pending from INNER=, LEFT= and the like is
                // flushed by join_after_v before finishing.
                if (0 == z_n.count(copy_end_a) && program_cnt >= z_n.program_a_max)
                {
                    if (!z_n.equal_b(join_cmd_s, "")) join_after_v();
                    program_index_s = seq_s = z_n.prog_s_n.s = "";
                    state = B_EOF;
                    continue;
                }

                // Past the rows actually stored: B_NEXT steps on, and B_COPY_END returns from the
                // open copy.
                if (!(program_cnt < z_n.count(z_n.program_a)))
                {
                    state = B_NEXT;
                    continue;
                }
                // Index, sequence and text of the line; the index and sequence feed the error text
                // after the loop.
                program_index_s = (string)z_n.get_n(z_n.program_a, program_cnt);
                seq_s = z_n.trim_s((string)z_n.get_n(z_n.program_a, program_cnt + 1));
                z_n.prog_s_n.s = z_n.trim_s((string)z_n.get_n(z_n.program_a, program_cnt + 2));
                // Inside REPEAT0= the tokens $$, $- and $+ become its count, that count minus one
                // and that count plus one; only while REPEAT0 is idle do they take REPEAT2's
                // count. With repeat0_cnt 3, 'A$$' becomes 'A3', '$-' becomes '2' and '$+' becomes
                // '4'.
                if (0 != repeat0_cnt)
                { // REPEAT0=
                    z_n.prog_s_n.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s, "$$", string.Concat(repeat0_cnt)),
                        "$-", string.Concat(repeat0_cnt - 1)), "$+", string.Concat(repeat0_cnt + 1));
                }
                else if (0 != repeat2_cnt)
                { // REPEAT2=
                    z_n.prog_s_n.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s, "$$", string.Concat(repeat2_cnt)),
                        "$-", string.Concat(repeat2_cnt - 1)), "$+", string.Concat(repeat2_cnt + 1));
                }
                // REPEAT= has its own ##, #- and #+ tokens, so it is substituted independently of
                // the $ kinds and both can appear on one line.
                if (0 != repeat_cnt)
                { // REPEAT=
                    z_n.prog_s_n.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s, "##", string.Concat(repeat_cnt)),
                        "#-", string.Concat(repeat_cnt - 1)), "#+", string.Concat(repeat_cnt + 1));
                }
                // The command cursor goes back to the start of the new text; prog_left_b and
                // prog_word_b move it forward as they consume prefixes and words.
                z_n.prog_n.i = 0;
            }

            if (B_SEQ >= state)
            {
                // A '*' at the cursor passes the line, whether it stands at the start or after
                // passed prefixes.
                if (z_n.prog_left_b("*"))
                { // COMMENT
                    state = B_NEXT;
                    continue;
                }
                // COMMENT_BEGIN and COMMENT2_BEGIN open passed-over blocks. COMMENT_END closes
                // both kinds while COMMENT2_END closes only the second, so a COMMENT2 block can
                // sit inside a COMMENT block and end without ending it.
                if (z_n.prog_left_b("COMMENT_BEGIN"))
                { // COMMENT
                    sw_comment = 1;
                    state = B_NEXT;
                    continue;
                }
                if (z_n.prog_left_b("COMMENT2_BEGIN"))
                { // COMMENT2
                    sw_comment2 = 1;
                    state = B_NEXT;
                    continue;
                }
                if (z_n.prog_left_b("COMMENT_END"))
                { // END_COMMENT
                    sw_comment = 0;
                    sw_comment2 = 0;
                    state = B_NEXT;
                    continue;
                }
                if (z_n.prog_left_b("COMMENT2_END"))
                { // END_COMMENT2
                    sw_comment2 = 0;
                    state = B_NEXT;
                    continue;
                }
                // Inside a comment block the line goes straight to the prefix tests, skipping '='
                // continuations and commands. Only prefixes and the COMMENT directives above still
                // act, so '%NAME+COMMENT_END' can end a block conditionally.
                if ((1 == sw_comment) || (1 == sw_comment2))
                {
                    state = B_COND;
                    continue;
                }
                // A leading '=' continues the current section: the rest of the line plus a line
                // break is appended to section2_s of section_data_n.
                if (z_n.prog_left_b("="))
                {
                    // No section has been chosen by PROGRAM= yet, so the continuation is dropped
                    // without an error.
                    if (z_n.equal_b(program_s, ""))
                    {
                        state = B_NEXT;
                        continue;
                    }
                    // sw_data stays SW_NON until DATA=, SET=, SQL=, PROGRAM=, a MENU section word
                    // or a time-job start sets a section to append to.
                    if (SW_NON == sw_data)
                    {
                        z_n.err_s = "not after (DATA=,SET=,SQL=,START,STOP_BEFORE,STOP_AFTER,BEGIN_END,END)";
                        state = B_ERROR;
                        break;
                    }
                    section_data_n.section2_s += string.Concat(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), z_n.new_line_s());
                    // Under BEGIN_END the same text also goes to the END entry of etc_a, so one
                    // block fills both.
                    if (SW_BEGIN_END == sw_data)
                    {
                        ((ii_data_l)z_n.get_n(etc_a, END)).section2_s += string.Concat(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), z_n.new_line_s());
                    }
                    state = B_NEXT;
                    continue;
                }
            }

            if (B_COND >= state)
            {
                // '%NAME+' or '%NAME-' tests a switch in z_n.sw_a, as set by PLUS=, MINUS= and
                // PROGRAM=.
                if (z_n.prog_left_b("%"))
                { // %+-
                    i = z_n.index_any(z_n.prog_s_n.s, plus_minus_c, z_n.prog_n.i);
                    // No sign after the name, or a sign right at the cursor (an empty name), ends
                    // the parse with an error.
                    if (z_n.equal_b(i, -1, z_n.prog_n.i))
                    {
                        state = B_ERROR;
                        break;
                    }

                    work_s = z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i, i - z_n.prog_n.i);
                    // A switch found with the value '-' reads as '-'; any other value, or an
                    // unknown name, counts as '+'. After MINUS=%X, '%X-' passes and '%X+' fails;
                    // for a never-set Y, '%Y+' passes.
                    if (z_mt_n.get_name_b(z_n.sw_a, work_s))
                    {
                        work_s = z_mt_n.get_name_data_n.data_s;
                        if (!z_n.equal_b(work_s, "-")) work_s = "+";
                    }
                    else
                    {
                        work_s = "+";
                    }
                    // The cursor moves past the sign, so the next test or command starts right
                    // after the prefix.
                    z_n.prog_n.i = i + 1;
                    if (z_n.get_c(z_n.prog_s_n.s, i) == z_n.get_c(work_s, 0))
                    { // - OR +
                        state = B_COND_TRUE;
                    }
                    else
                    {
                        state = B_COND_FALSE;
                    }
                }
                else
                {
                    // A run of leading digits is handed to sw_check_b with repeat_cnt formatted to
                    // the same width. An answer of 2 passes the test and 1 fails it; any other
                    // answer means the digits were not a test, and the letter tests below are
                    // tried.
                    i = z_n.prog_n.i;
                    while ((z_n.length(z_n.prog_s_n.s) > i) && ('0' <= z_n.get_c(z_n.prog_s_n.s, i)) && !('9' < z_n.get_c(z_n.prog_s_n.s, i))) i++;
                    if (i != z_n.prog_n.i)
                    {
                        if (2 == (i = sw_check_b(i - z_n.prog_n.i, z_n.to_string_s(repeat_cnt, i - z_n.prog_n.i) ?? "", "")))
                        {
                            state = B_COND_TRUE;
                            continue;
                        }
                        if (1 == i)
                        {
                            state = B_COND_FALSE;
                            continue;
                        }
                    }
                    // '$' plus digits tests the REPEAT0 count while REPEAT0 is active, otherwise
                    // the REPEAT2 count, formatted to the digit width.
                    if (z_n.prog_left_b("$"))
                    {
                        i = z_n.prog_n.i;
                        while ((z_n.length(z_n.prog_s_n.s) > i) && ('0' <= z_n.get_c(z_n.prog_s_n.s, i)) && !('9' < z_n.get_c(z_n.prog_s_n.s, i))) i++;
                        if (i != z_n.prog_n.i)
                        {
                            if (0 != repeat0_cnt)
                            {
                                if (2 == (i = sw_check_b(i - z_n.prog_n.i, z_n.to_string_s(repeat0_cnt, i - z_n.prog_n.i) ?? "", "")))
                                {
                                    state = B_COND_TRUE;
                                    continue;
                                }
                            }
                            else if (2 == (i = sw_check_b(i - z_n.prog_n.i, z_n.to_string_s(repeat2_cnt, i - z_n.prog_n.i) ?? "", "")))
                            {
                                state = B_COND_TRUE;
                                continue;
                            }
                            if (1 == i)
                            {
                                state = B_COND_FALSE;
                                continue;
                            }
                        }
                    }
                    // Letter tests follow in a fixed order: OS or database, language, program,
                    // test mode, then menu kind. The first test that answers 1 or 2 decides the
                    // line, and later letters are not looked at.
                    if (2 == (i = sw_check_b(1, string.Concat(z_n.os_c), string.Concat(z_n.db_c)))) // O=OS,D=DATABASE
                    {
                        state = B_COND_TRUE;
                    }
                    else if (1 == i)
                    {
                        state = B_COND_FALSE;
                    }
                    else if (2 == (i = sw_check_b(2, z_n.lang_s, ""))) // L=LANGUAGE
                    {
                        state = B_COND_TRUE;
                    }
                    else if (1 == i)
                    {
                        state = B_COND_FALSE;
                    }
                    else if (2 == (i = sw_check_b(3, program_s, "")))
                    { // P=PROGRAM
                        state = B_COND_TRUE;
                    }
                    else if (1 == i)
                    {
                        state = B_COND_FALSE;
                    }
                    else if (2 == (i = sw_check_b(4, z_n.test_s, "")))
                    { // T=TEST
                        state = B_COND_TRUE;
                    }
                    else if (1 == i)
                    {
                        state = B_COND_FALSE;
                    }
                    else if (2 == (i = sw_check_b(5, program_s, "")))
                    {
                        state = B_COND_TRUE;
                    }
                    else if (1 == i)
                    {
                        state = B_COND_FALSE;
                    }
                    else if (2 == (i = sw_check_b(6, program_s, "")))
                    {
                        state = B_COND_TRUE;
                    }
                    else if (1 == i)
                    {
                        state = B_COND_FALSE;
                    }
                    else if (2 == (i = sw_check_b(10, string.Concat("MENU_", z_n.menu_kind_s), "")))
                    {
                        state = B_COND_TRUE;
                    }
                    else if (1 == i)
                    {
                        state = B_COND_FALSE;
                    }
                    else if (2 == (i = sw_check_b(11, string.Concat("MENU_", z_n.menu_kind_s), "")))
                    {
                        state = B_COND_TRUE;
                    }
                    else if (1 == i)
                    {
                        state = B_COND_FALSE;
                    }
                    else if ((1 == sw_comment) || (1 == sw_comment2) || (1 == or_state))
                    {
                        state = B_NEXT;
                    }
                    else state = B_COMMAND;
                }
            }
            else if (B_COND_TRUE >= state)
            {
                // A passed test followed by '|' sets or_state 2, so a later failing member cannot
                // drop the line; without '|' the chain closes.
                if (z_n.prog_left_b("|")) or_state = 2;
                else or_state = 0;
                // Spaces after the prefix are skipped before B_SEQ looks again for comments, '='
                // and further prefixes.
                for (; z_n.prog_n.i < z_n.length(z_n.prog_s_n.s); z_n.prog_n.i++)
                {
                    if (' ' != z_n.get_c(z_n.prog_s_n.s, z_n.prog_n.i)) break;
                }
                state = B_SEQ;
            }
            else if (B_COND_FALSE >= state)
            {
                // A failed test followed by '|' keeps the line alive for the next alternative,
                // recording 1 unless an earlier member already passed (2). Trace '%A-|%B+CMD' with
                // A and B both '+': A fails, so or_state is 1; B passes, so or_state returns to 0
                // and CMD runs. With B set to '-' as well, B fails while or_state is 1, and the
                // line is passed over.
                if (z_n.prog_left_b("|"))
                {
                    if (0 == or_state) or_state = 1;
                    for (; z_n.prog_n.i < z_n.length(z_n.prog_s_n.s); z_n.prog_n.i++)
                    {
                        if (' ' != z_n.get_c(z_n.prog_s_n.s, z_n.prog_n.i)) break;
                    }
                    state = B_SEQ;
                }
                else if (2 == or_state)
                {
                    or_state = 0;
                    while (' ' == z_n.get_c(z_n.prog_s_n.s, z_n.prog_n.i)) z_n.prog_n.i++;
                    state = B_SEQ;
                }
                else state = B_NEXT;
            }
            else
            {
                if (B_COMMAND >= state)
                {
                    // In a MENU main program with a chosen section, bare section words pick which
                    // etc_a or data_a entry later '=' lines fill, before the usual 'WORD='
                    // parsing.
                    if (z_n.equal_b(z_n.main_program_s, "MENU") && !z_n.equal_b(program_s, ""))
                    {
                        if (z_n.prog_left_b("START"))
                        {
                            sw_data = SW_START;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(data_a, START);
                            state = B_NEXT;
                            continue;
                        }
                        // prog_left_b matches prefixes, so longer words are tested first:
                        // STOP_BEFORE before STOP, and BEGIN_END before BEGIN; otherwise
                        // 'BEGIN_END' would be taken as BEGIN.
                        if (z_n.prog_left_b("STOP_BEFORE"))
                        {
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, STOP_BEFORE);
                            state = B_NEXT;
                            continue;
                        }
                        if (z_n.prog_left_b("STOP_AFTER") || z_n.prog_left_b("STOP"))
                        {
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, STOP_AFTER);
                            state = B_NEXT;
                            continue;
                        }
                        if (z_n.prog_left_b("BEGIN_END"))
                        {
                            sw_data = SW_BEGIN_END;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
                            state = B_NEXT;
                            continue;
                        }
                        if (z_n.prog_left_b("BEGIN"))
                        {
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
                            state = B_NEXT;
                            continue;
                        }
                        if (z_n.prog_left_b("END"))
                        {
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, END);
                            state = B_NEXT;
                            continue;
                        }
                        if (z_n.prog_left_b("COLOR"))
                        {
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, COLOR);
                            state = B_NEXT;
                            continue;
                        }
                    }
                    // Reads the command word up to '='; a line without '=' is a bad command unless
                    // no section has been chosen yet.
                    ok = z_n.prog_word_b(w_s_n, "=");
                    cmd_s = w_s_n.s;
                    if (!ok)
                    {
                        if (z_n.equal_b(program_s, ""))
                        {
                            state = B_NEXT;
                            continue;
                        }
                        state = B_BAD_COMMAND;
                        continue;
                    }
                    // Commands are matched in upper case, so 'data=' and 'DATA=' are the same.
                    cmd_s = z_n.upper_s(cmd_s);
                    // JOIN_KEY= adds key columns to the join opened by INNER=, LEFT=, RIGHT= or
                    // FULL=; a plain COMMA join takes none.
                    if (z_n.equal_b(cmd_s, "JOIN_KEY"))
                    {
                        if (z_n.equal_b(program_s, ""))
                        {
                            state = B_NEXT;
                            continue;
                        }
                        if (z_n.equal_b(join_cmd_s, "", "COMMA"))
                        {
                            z_n.err_s = "not after (INNER=,LEFT=,RIGHT=,FULL=)";
                            state = B_ERROR;
                            break;
                        }
                        // Lines are appended with no separator, so a continued key list must carry
                        // its own commas. The total may not exceed the index columns that TABLE=
                        // collected in join_key_my_a.
                        join_key_s += z_n.trim_s(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i));
                        sx = z_n.split_sx(join_key_s, ',');
                        if (z_n.count(sx) > z_n.count(join_key_my_a))
                        {
                            z_n.err_s = string.Concat("over (index) (", z_n.count(sx), ">", z_n.count(join_key_my_a), ")");
                            state = B_ERROR;
                            break;
                        }
                        state = B_NEXT;
                        continue;
                    }
                    if (z_n.equal_b(cmd_s, "JOIN_ON", "JOIN_WHERE"))
                    {
                        if (z_n.equal_b(program_s, ""))
                        {
                            state = B_NEXT;
                            continue;
                        }
                        if (z_n.equal_b(join_cmd_s, "", "COMMA"))
                        {
                            z_n.err_s = "not after (INNER=,LEFT=,RIGHT=,FULL=)";
                            state = B_ERROR;
                            break;
                        }
                        // JOIN_ON= and JOIN_WHERE= lines share join_on_s, joined by line breaks.
                        join_on_s = string.Concat(join_on_s, z_n.equal_b(join_on_s, "") ? "" : z_n.new_line_s(),
                            z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i));
                        state = B_NEXT;
                        continue;
                    }
                    // Any other command ends a pending join, so join_after_v runs once the
                    // JOIN_KEY and JOIN_ON lines of that join are over.
                    if (!z_n.equal_b(join_cmd_s, "")) join_after_v();
                    // B_COMMAND means not handled yet: a case below either sets another state or
                    // leaves it, and a command left at B_COMMAND goes on to the second switch.
                    state = B_COMMAND;

                    switch (cmd_s)
                    {
                        #region "COPY="
                        case "COPY":
                            // COPY=name runs a NAME= block in place: the return row and the block
                            // end are pushed, and program_cnt jumps to the block start.
                            if (!data_set_b(name_copy_s_n, 2))
                            {
                                state = B_ERROR;
                                break;
                            }
                            if (z_n.equal_b(name_copy_s_n.s, ""))
                            {
                                z_n.err_s = "COPY is null";
                                state = B_ERROR;
                                break;
                            }
                            // Plain names come from NAME= or NAME2= blocks already closed above
                            // this line; a name beginning with '@' is fetched from the database
                            // instead.
                            if (-1 == (i = z_n.index(name_a, name_copy_s_n.s)))
                            {
                                if (z_n.starts_with_b(name_copy_s_n.s, "@"))
                                {
                                    // copy_etc_name_a caches '@' names, so each one is queried and
                                    // appended to program_a only once per run.
                                    if (-1 == (i = z_n.index(z_n.copy_etc_name_a, name_copy_s_n.s)))
                                    {
                                        // Reads the stored lines of this copy from the ETC table.
                                        // Each row holds a constant index, a slice of SYSTEM_KEY2
                                        // as sequence and the SYSTEM_ETC text, in the same
                                        // three-slot order as program_a rows. The name after '@'
                                        // has its quotes doubled for the SQL literal, and the TRIM
                                        // call becomes RTRIM unless db_c is 'F'.
                                        if (0 != z_mt_n.sql_n.sql_dbo_zzzz(
                                            string.Concat("SELECT '9',",
                                            z_mt_n.db_n.substr_s, "(SYSTEM_KEY2",
                                            z_mt_n.db_n.from_s, "26", z_mt_n.db_n.for_s,
                                            "5),SYSTEM_ETC FROM ",
                                            z_mt_n.sql_n.m_real_dbo_zzzzzz_s(),
                                            "_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_COPY' AND ",
                                            'F' == z_n.db_c ? "" : "R",
                                            "TRIM(", z_mt_n.db_n.substr_s, "(SYSTEM_KEY2",
                                            z_mt_n.db_n.from_s, "1", z_mt_n.db_n.for_s, "25))='",
                                            z_n.replace_s(z_n.substring_s(name_copy_s_n.s, 1), "'", "''"),
                                            "' AND Z_CANCEL=' ' ORDER BY 2"
                                            )))
                                        {
                                            z_n.err_s = string.Concat("bad (program) ZZZZZZ_ETC_TABLE/ZZZZZZ_COPY(",
                                                z_n.substring_s(name_copy_s_n.s, 1), ")");
                                            state = B_ERROR;
                                            break;
                                        }
                                        if (0 == z_n.count(z_mt_n.sql_n.sql_a))
                                        {
                                            z_n.err_s = string.Concat("not found ZZZZZZ_ETC_TABLE/ZZZZZZ_COPY(",
                                                z_n.substring_s(name_copy_s_n.s, 1), ")");
                                            state = B_ERROR;
                                            break;
                                        }
                                        // The fetched rows go to the end of program_a; their start
                                        // and end offsets are kept beside the name, and sql_a is
                                        // emptied for the next query.
                                        z_n.add_v(z_n.copy_etc_name_a, name_copy_s_n.s);
                                        z_n.add_v(z_n.copy_etc_start_a, z_n.count(z_n.program_a));
                                        i = 0;
                                        while (i < z_n.count(z_mt_n.sql_n.sql_a))
                                        {
                                            z_n.add_v(z_n.program_a, z_n.get_n(z_mt_n.sql_n.sql_a, i));
                                            i++;
                                        }
                                        z_n.clear_v(z_mt_n.sql_n.sql_a);
                                        z_n.add_v(z_n.copy_etc_end_a, z_n.count(z_n.program_a));
                                        i = z_n.count(z_n.copy_etc_end_a) - 1;
                                    }
                                    // The copied block is then registered like a NAME= block, so
                                    // the jump below treats both alike.
                                    z_n.add_v(name_a, z_n.get_n(z_n.copy_etc_name_a, i));
                                    z_n.add_v(name_start_a, z_n.get_n(z_n.copy_etc_start_a, i));
                                    z_n.add_v(name_end_a, z_n.get_n(z_n.copy_etc_end_a, i));
                                    i = z_n.count(name_end_a) - 1;
                                }
                                else
                                {
                                    z_n.err_s = string.Concat("not found (NAME? =", name_copy_s_n.s, ")");
                                    state = B_ERROR;
                                    break;
                                }
                            }
                            // An empty block (end not after start) does nothing, and the line is
                            // simply passed.
                            if (!((int)z_n.get_n(name_end_a, i) > (int)z_n.get_n(name_start_a, i)))
                            {
                                state = B_NEXT;
                                break;
                            }
                            // The return row is the line after COPY=; B_COPY_END pops it when
                            // program_cnt reaches the block end. Blocks can nest because both
                            // lists work as stacks.
                            z_n.add_v(copy_save_a, program_cnt + 3);
                            z_n.add_v(copy_end_a, (int)z_n.get_n(name_end_a, i)); // COPY END
                            program_cnt = (int)z_n.get_n(name_start_a, i);
                            state = B_BEGIN;
                            break;
                        #endregion
                        #region "DICTIONARY="
                        case "DICTIONARY":
                            // DICTIONARY= loads dictionary entries for table_a through sql_n under
                            // the job permission; a non-zero answer is a parse error.
                            if (z_n.equal_b(program_s, ""))
                            {
                                state = B_NEXT;
                                break;
                            }

                            if (!data_set_b(w_s_n))
                            {
                                state = B_ERROR;
                                break;
                            }
                            if (0 != z_mt_n.sql_n.set_dictionary(table_a,
                                w_s_n.s, z_n.inp_out_s, job_permission_s))
                            {
                                state = B_ERROR;
                                break;
                            }

                            state = B_NEXT;
                            break;
                        #endregion
                        #region "FORM0="
                        // FORM0= marks where the repeated record rows of a list form begin (the
                        // first FORM0= wins), then adds its text as FORM= does.
                        case "FORM0":
                            if (z_n.equal_b(program_s, ""))
                            {
                                state = B_NEXT;
                                break;
                            }

                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }

                            if (-1 == form_occurs_start) form_occurs_start = z_n.count(form_a);
                            goto case "FORM";
                        #endregion
                        #region "FORM=,FORM1="
                        // Each FORM= or FORM1= line adds one form row; sw_form 1 allows one FORM2=
                        // to extend it.
                        case "FORM":
                        case "FORM1":
                            if (z_n.equal_b(program_s, ""))
                            {
                                state = B_NEXT;
                                break;
                            }

                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }

                            z_n.add_v(form_a, z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i));
                            sw_form = 1;

                            state = B_NEXT;
                            break;
                        #endregion
                        #region "FORM2="
                        // FORM2= appends its text to the last form row only right after FORM0=,
                        // FORM= or FORM1=, and clears sw_form, so a second FORM2= in a row is
                        // refused.
                        case "FORM2":
                            if (z_n.equal_b(program_s, ""))
                            {
                                state = B_NEXT;
                                break;
                            }

                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }

                            if (1 != sw_form)
                            {
                                z_n.err_s = "not after (FORM0=,FORM1=)";
                                state = B_ERROR;
                                break;
                            }
                            z_n.set_v(form_a, z_n.count(form_a) - 1,
                                string.Concat((string)z_n.get_n(form_a, z_n.count(form_a) - 1),
                                z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i)));
                            sw_form = 0;

                            state = B_NEXT;
                            break;
                        #endregion
                        #region "LINE="
                        // LINE= caps how many records the list layout shows; 0 leaves the count
                        // set by the screen height.
                        case "LINE":
                            if (z_n.equal_b(program_s, ""))
                            {
                                state = B_NEXT;
                                break;
                            }

                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }

                            if (!data_set_b(w_s_n, 2))
                            {
                                state = B_ERROR;
                                break;
                            }
                            line_default = z_n.to_int(w_s_n.s, '0', 0, 1);
                            if (!z_n.return_b)
                            {
                                state = B_ERROR;
                                break;
                            }

                            state = B_NEXT;
                            break;
                        #endregion
                        #region "NAME=[name,][format,]..."
                        // NAME= closes any open NAME2= and NAME= blocks and stores their start and
                        // end rows, the end being this line and exclusive; it then opens a new
                        // block from the next row. A block is registered only when the next NAME=
                        // or NAME2= closes it, so COPY= can reach only blocks closed above it.
                        case "NAME":
                            if (0 != name2_start)
                            {// NEXT_NAME2=
                                // A NAME2= immediately followed by NAME= would make an empty
                                // block, which is an error.
                                if (name2_start == program_cnt)
                                {
                                    z_n.err_s = string.Concat("program is null (NAME2=", name2_name_n.s, ")");
                                    state = B_ERROR;
                                    break;
                                }
                                z_n.add_v(name_a, name2_name_n.s);
                                z_n.add_v(name_start_a, name2_start);
                                z_n.add_v(name_end_a, program_cnt);
                                name2_start = 0;
                            }
                            if (0 != name_start)
                            {// NAME=
                                if (name_start == program_cnt)
                                {
                                    z_n.err_s = string.Concat("program is null (NAME=", name_name_n.s, ")");
                                    state = B_ERROR;
                                    break;
                                }
                                z_n.add_v(name_a, name_name_n.s);
                                z_n.add_v(name_start_a, name_start);
                                z_n.add_v(name_end_a, program_cnt);
                                name_start = 0;
                            }
                            if (!data_set_b(name_name_n, 1))
                            {
                                state = B_ERROR;
                                break;
                            }
                            if (!(-1 == z_n.index(name_a, name_name_n.s)))
                            {
                                z_n.err_s = string.Concat("same (NAME) (NAME?=", name_name_n.s, ")");
                                state = B_ERROR;
                                break;
                            }
                            // An empty name opens no block, so 'NAME=' alone just closes the
                            // previous one.
                            if (!z_n.equal_b(name_name_n.s, "")) name_start = program_cnt + 3;
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "NAME2="
                        // NAME2= is ignored inside copied text, and it closes only an earlier
                        // NAME2= block, so it can mark a sub-block inside an open NAME= block. It
                        // may not reuse a closed name or the name of the open NAME= block.
                        case "NAME2":
                            if (z_n.count(copy_save_a) > 0)
                            { // in COPY=
                                state = B_NEXT;
                                break;
                            }

                            if (0 != name2_start)
                            { // NEXT_NAME2=
                                if (name2_start == program_cnt)
                                {
                                    z_n.err_s = string.Concat("program is null (NAME2=", name2_name_n.s, ")");
                                    state = B_ERROR;
                                    break;
                                }
                                z_n.add_v(name_a, name2_name_n.s);
                                z_n.add_v(name_start_a, name2_start);
                                z_n.add_v(name_end_a, program_cnt);
                                name2_start = 0;
                            }
                            if (!data_set_b(name2_name_n, 1))
                            {
                                state = B_ERROR;
                                break;
                            }
                            if (-1 != z_n.index(name_a, name2_name_n.s)
                                || !z_n.equal_b(name2_name_n.s, "") && z_n.equal_b(name_name_n.s, name2_name_n.s))
                            {
                                z_n.err_s = string.Concat("find (same name) (NAME?=", name2_name_n.s, ")");
                                state = B_ERROR;
                                break;
                            }
                            if (!z_n.equal_b(name2_name_n.s, ""))
                                name2_start = program_cnt + 3;
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "JOB_PART="
                        // JOB_PART= and PERMISSION= are refused in menu ('M') and time-job ('T')
                        // scripts; z_mt_n checks the value before it replaces the job defaults.
                        case "JOB_PART":
                            if (z_n.equal_b(program_s, ""))
                            {
                                state = B_NEXT;
                                break;
                            }

                            if ('M' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (i?_menu.txt)";
                                state = B_ERROR;
                                break;
                            }
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }

                            if (!data_set_b(w_s_n, 2))
                            {
                                state = B_ERROR;
                                break;
                            }
                            if (!z_mt_n.check_part_b(w_s_n.s, string.Concat(cmd_s, "=")))
                            {
                                state = B_ERROR;
                                break;
                            }
                            job_part_s = w_s_n.s;
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "PERMISSION="
                        case "PERMISSION":
                        case "JOB_PERMISSION":
                            if (z_n.equal_b(program_s, ""))
                            {
                                state = B_NEXT;
                                break;
                            }

                            if ('M' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (i?_menu.txt)";
                                state = B_ERROR;
                                break;
                            }
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }

                            if (!data_set_b(w_s_n, 2))
                            {
                                state = B_ERROR;
                                break;
                            }
                            if (!z_mt_n.check_permission_b(w_s_n.s, string.Concat(cmd_s, "=")))
                            {
                                state = B_ERROR;
                                break;
                            }
                            // PERMISSION= sets the default, SQL and job permission together; a
                            // later parsed PROGRAM= section resets all three to the menu
                            // permission.
                            job_permission_default_s = sql_permission_s = job_permission_s = w_s_n.s;
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "FROM="
                        // FROM=alias,table sets the main table, and only while no TABLE= alias
                        // exists yet; a value without a comma is ignored.
                        case "FROM":
                            if ('M' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (i?_menu.txt)";
                                state = B_ERROR;
                                break;
                            }

                            if ('J' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (MENU)";
                                state = B_ERROR;
                                break;
                            }

                            if (0 < (z_n.count(keep_alias_a)))
                            {
                                z_n.err_s = "only one (FROM)";
                                state = B_ERROR;
                                break;
                            }
                            sx = z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ',');
                            if (1 < z_n.count(sx))
                            {
                                table_alias_s = z_mt_n.alias_s(z_n.trim_s(sx[0]));
                                table_s = z_n.trim_s(sx[1]);
                                if (!set_table_b())
                                {
                                    state = B_ERROR;
                                    break;
                                }
                            }
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "PROGRAM="
                        // PROGRAM= picks one section of the script: program_no counts PROGRAM=
                        // lines, and only the one whose count equals the program list size is
                        // parsed. With a list of two, the first PROGRAM= is skipped (program_s
                        // stays empty, so its lines are passed over), the second is parsed, and a
                        // third ends input with sw_program_next set.
                        case "PROGRAM":
                            if ('M' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (i?_menu.txt)";
                                state = B_ERROR;
                                break;
                            }
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            if (program_no == z_n.count(z_mt_n.program_list_n.a))
                            {
                                sw_program_next = 1;
                                state = B_EOF;
                                break;
                            }
                            program_no++;
                            if (program_no < z_n.count(z_mt_n.program_list_n.a))
                            {
                                state = B_NEXT;
                                break;
                            }

                            // Each parsed section starts again from the menu permission and part.
                            job_permission_default_s = sql_permission_s = job_permission_s = z_n.menu_permission_s;
                            job_part_s = z_n.part_s;

                            sx = z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ',');
                            // The kind is the first comma part, defaulting to the menu kind; only
                            // OUTPUT, INPUT and NOT are accepted.
                            program_s = z_n.upper_s(z_n.trim_s(sx[0]));
                            if (z_n.equal_b(program_s, ""))
                                program_s = z_n.menu_kind_s;
                            if (!z_n.equal_b(program_s, "OUTPUT", "INPUT", "NOT"))
                            {
                                z_n.err_s = z_n.equal_err_s;
                                state = B_ERROR;
                                break;
                            }

                            if (z_n.equal_b(program_s, "INPUT"))
                                data_start = 0;
                            // Following '=' lines go to the BEGIN entry of etc_a.
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);

                            sel_s = z_n.inp_out_s;
                            // OUTPUT sets the two Z_CANCEL switches the opposite way from INPUT
                            // and NOT, and every ZZZZZZ_SQL_* switch is set to '+', so %NAME
                            // prefixes later in the script can test them.
                            z_mt_n.set_name_data_b(z_n.sw_a, "Z_CANCEL_SELECT"
                                , z_n.equal_b(program_s, "OUTPUT") ? "-" : "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "Z_CANCEL_WHERE"
                                , z_n.equal_b(program_s, "OUTPUT") ? "+" : "-");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_SELECT", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_FROM", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_LEFT", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_WHERE", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_GROUP", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_HAVING", "+");
                            z_mt_n.set_name_data_b(z_n.sw_a, "ZZZZZZ_SQL_ORDER", "+");
                            // Optional second and third parts give the main alias and table, as
                            // FROM= does.
                            if (2 < z_n.count(sx))
                            {
                                table_alias_s = z_mt_n.alias_s(z_n.trim_s(sx[1]));
                                table_s = z_n.trim_s(sx[2]);
                                if (!set_table_b())
                                {
                                    state = B_ERROR;
                                    break;
                                }
                            }
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "REPEAT="
                        // REPEAT= both closes and opens a loop. While an inner REPEAT2 or its own
                        // count is below its maximum, it loops back; once done, it resets and
                        // reads new bounds from this same line. repeat_set_b returns the maximum
                        // in i_n and the first count in j_n: with 3 and 1, the body runs with
                        // counts 1, 2 and 3.
                        case "REPEAT":
                            if (repeat2_cnt < repeat2_max)
                            {
                                state = B_REPEAT2;
                                break;
                            }
                            repeat2_cnt = repeat2_max = repeat2_start = 0;
                            if (repeat_cnt < repeat_max)
                            {
                                state = B_REPEAT;
                                break;
                            }
                            repeat_cnt = repeat_max = repeat_start = 0;
                            if (!repeat_set_b(i_n, j_n))
                            {
                                state = B_ERROR;
                                break;
                            }
                            // Bounds whose first count is above the maximum open no loop.
                            if (!(i_n.i < j_n.i))
                            {
                                repeat_max = i_n.i;
                                repeat_cnt = j_n.i;
                                repeat_start = program_cnt + 3;
                            }
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "REPEAT0="
                        // REPEAT0= is the outermost kind: it first finishes a pending REPEAT2 and
                        // REPEAT before testing its own count.
                        case "REPEAT0":
                            if (repeat2_cnt < repeat2_max)
                            {
                                state = B_REPEAT2;
                                break;
                            }
                            repeat2_cnt = repeat2_max = repeat2_start = 0;
                            if (repeat_cnt < repeat_max)
                            {
                                state = B_REPEAT;
                                break;
                            }
                            repeat_cnt = repeat_max = repeat_start = 0;
                            if (repeat0_cnt < repeat0_max)
                            {
                                state = B_REPEAT0;
                                break;
                            }
                            repeat0_cnt = repeat0_max = repeat0_start = 0;
                            if (!repeat_set_b(i_n, j_n))
                            {
                                state = B_ERROR;
                                break;
                            }
                            if (!(i_n.i < j_n.i))
                            {
                                repeat0_max = i_n.i;
                                repeat0_cnt = j_n.i;
                                repeat0_start = program_cnt + 3;
                            }
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "REPEAT2="
                        // REPEAT2= is the innermost kind and checks only itself.
                        case "REPEAT2":
                            if (repeat2_cnt < repeat2_max)
                            {
                                state = B_REPEAT2;
                                break;
                            }
                            repeat2_cnt = repeat2_max = repeat2_start = 0;
                            if (!repeat_set_b(i_n, j_n))
                            {
                                state = B_ERROR;
                                break;
                            }
                            if (!(i_n.i < j_n.i))
                            {
                                repeat2_max = i_n.i;
                                repeat2_cnt = j_n.i;
                                repeat2_start = program_cnt + 3;
                            }
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "FULL|LEFT|RIGHT|INNER"
                        // A join command records its kind and then parses its table part exactly
                        // as TABLE= does; it needs a main alias from PROGRAM= or FROM=.
                        case "FULL":
                        case "FULL2":
                        case "LEFT":
                        case "LEFT2":
                        case "RIGHT":
                        case "RIGHT2":
                        case "INNER2":
                        case "INNER":
                        case "COMMA":
                            if (z_n.equal_b(program_s, ""))
                            {
                                state = B_NEXT;
                                break;
                            }
                            join_cmd_s = cmd_s;
                            if (z_n.equal_b(table_alias_s, ""))
                            {
                                z_n.err_s = "not after(PROGRAM=...TABLE)";
                                state = B_ERROR;
                                break;
                            }
                            goto case "TABLE";
                        #endregion
                        #region "TABLE="
                        // TABLE=alias,table[,other alias][,index] adds a table under a unique
                        // alias and registers it in table_a as '&alias'.
                        case "TABLE":
                            if (z_n.equal_b(program_s, ""))
                            {
                                state = B_NEXT;
                                break;
                            }
                            sx = z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ',');
                            if (2 > (z_n.count(sx)))
                            {
                                z_n.err_s = "not found (,)";
                                state = B_ERROR;
                                break;
                            }
                            w_s_n.s = z_mt_n.alias_s(z_n.trim_s(sx[0]));
                            // Aliases must be unique across all TABLE= and join lines.
                            for (i = 0; i < z_n.count(keep_alias_a); i++)
                            {
                                if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(keep_alias_a, i)))
                                {
                                    z_n.err_s = string.Concat("find (same alias name) \"&", w_s_n.s, "\"");
                                    state = B_ERROR;
                                    break;
                                }
                            }
                            if (B_ERROR == state) break;
                            z_n.add_v(keep_alias_a, w_s_n.s);
                            z_n.add_v(keep_table_a, z_n.trim_s(sx[1]));
                            if (0 != z_mt_n.sql_n.set_table(table_a, string.Concat("&",
                                w_s_n.s), z_mt_n.edit_s(z_n.trim_s(sx[1])), z_n.inp_out_s, 0))
                            {
                                state = B_ERROR;
                                break;
                            }
                            // For joins the new alias is also recorded in join_alias_my_a. It
                            // joins against the named other alias, which must already be there, or
                            // against the first alias in that list when none is given.
                            if (!z_n.equal_b(join_cmd_s, ""))
                            {
                                for (i = 0; i < z_n.count(join_alias_my_a); i++)
                                {
                                    if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(join_alias_my_a, i)))
                                    {
                                        z_n.err_s = string.Concat("find (same alias name) \"&", w_s_n.s, "\"");
                                        state = B_ERROR;
                                        break;
                                    }
                                }
                                z_n.add_v(join_alias_my_a, w_s_n.s);
                                join_table_s = z_n.trim_s(sx[1]);
                                w_s_n.s = 2 < (z_n.count(sx)) ? z_mt_n.alias_s(z_n.trim_s(sx[2])) : "";
                                if (z_n.equal_b(w_s_n.s, ""))
                                    w_s_n.s = (string)z_n.get_n(join_alias_my_a, 0);
                                else
                                {
                                    for (i = 0; i < z_n.count(join_alias_my_a); i++)
                                    {
                                        if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(join_alias_my_a, i)))
                                            break;
                                    }
                                    if (i == z_n.count(join_alias_my_a))
                                    {
                                        z_n.err_s = string.Concat("not found (alias name) (&", w_s_n.s, ") ");
                                        state = B_ERROR;
                                        break;
                                    }
                                }
                                if (B_ERROR == state) break;
                                z_n.add_v(join_alias_other_a, w_s_n.s);
                                // The fourth part picks an index number from 0 to 9, with empty
                                // meaning 0; '*' or a COMMA join takes no keys. Index columns from
                                // sql_n.index_a, read in groups of three, feed both key lists when
                                // their first slot equals the text given, so the match uses the
                                // index text as written.
                                w_s_n.s = 3 < z_n.count(sx) ? z_n.trim_s(sx[3]) : "0";
                                if (!z_n.equal_b(w_s_n.s, "*")
                                    && !z_n.equal_b(join_cmd_s, "COMMA"))
                                {
                                    if (z_n.equal_b(w_s_n.s, ""))
                                        w_s_n.s = "0";
                                    i = z_n.to_int(w_s_n.s, '+', 0, 0);
                                    if (!z_n.return_b)
                                    {
                                        z_n.err_s = string.Concat("bad (index not plus) index(", w_s_n.s, ")");
                                        state = B_ERROR;
                                        break;
                                    }
                                    if (9 < i)
                                    {
                                        z_n.err_s = string.Concat("over (index) (", w_s_n.s, ">9)");
                                        state = B_ERROR;
                                        break;
                                    }
                                    for (i = 0; i < z_n.count(z_mt_n.sql_n.index_a); i += 3)
                                    {
                                        if (z_n.equal_b(w_s_n.s, (string)z_n.get_n(z_mt_n.sql_n.index_a, i)))
                                        {
                                            z_n.add_v(join_key_my_a, z_n.get_n(z_mt_n.sql_n.index_a, i + 2));
                                            z_n.add_v(join_key_other_a, z_n.get_n(z_mt_n.sql_n.index_a, i + 2));
                                        }
                                    }
                                    // An empty join_key_my_a after the scan is an error.
                                    if (0 == z_n.count(join_key_my_a))
                                    {
                                        z_n.err_s = string.Concat("not found (index) (", w_s_n.s, ")");
                                        state = B_ERROR;
                                        break;
                                    }
                                }
                            }
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "MINUS=,PLUS="
                        // MINUS=%NAME sets switch NAME to '-', and PLUS=%NAME sets it to '+'.
                        // After spaces are cut, the value must be '%' followed by at least one
                        // more character. These switches drive the %NAME+ and %NAME- prefixes.
                        case "MINUS":
                            if (!data_set_b(w_s_n, 2))
                            {
                                state = B_ERROR;
                                break;
                            }
                            z_mt_n.space_cut_v(w_s_n);
                            if (z_n.length(w_s_n.s) < 2 || '%' != z_n.get_c(w_s_n.s, 0))
                            {
                                state = B_ERROR;
                                break;
                            }
                            z_mt_n.set_name_data_b(z_n.sw_a, z_n.substring_s(w_s_n.s, 1), "-");
                            state = B_NEXT;
                            break;
                        case "PLUS":
                            if (!data_set_b(w_s_n, 2))
                            {
                                state = B_ERROR;
                                break;
                            }
                            z_mt_n.space_cut_v(w_s_n);
                            if (z_n.length(w_s_n.s) < 2 || '%' != z_n.get_c(w_s_n.s, 0))
                            {
                                state = B_ERROR;
                                break;
                            }
                            z_mt_n.set_name_data_b(z_n.sw_a, z_n.substring_s(w_s_n.s, 1), "+");
                            state = B_NEXT;
                            break;
                        #endregion
                        default:
                            break;
                    }
                    // Errors from the first switch end the loop; any other state that was set is
                    // followed on the next pass.
                    if (B_ERROR <= state) break;
                    if (B_COMMAND != state) continue;
                    // The section commands below need a chosen PROGRAM= section.
                    if (z_n.equal_b(program_s, "")) { state = B_NEXT; continue; }
                    switch (cmd_s)
                    {
                        #region "WORK="
                        // WORK= adds a field to work_a without changing section_data_n, so CHECK=,
                        // TITLE= and the like still apply to the enclosing DATA= or SET= section;
                        // B_TITLE restores sw_data.
                        case "WORK":
                            sw_data_save = sw_data;
                            sw_data = SW_WORK;
                            z_n.add_v(work_a, w_data_n = new ii_data_l(z_n));
                            state = B_DATA;
                            break;
                        #endregion
                        #region "CHECK=,CHECK1="
                        case "CHECK":
                        case "CHECK1":
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK))
                            {
                                z_n.err_s = "not after (DATA=,SET=)";
                                state = B_ERROR;
                                break;
                            }
                            // The first CHECK= of a section empties check_s; later ones append to
                            // it.
                            if (0 == sw_check)
                            {
                                sw_check = 1;
                                section_data_n.check_s = "";
                            }
                            // An OUTPUT program keeps checks only in SET sections. Setting check_s
                            // clears check2_s, and CHECK2= does the reverse, so only the kind
                            // written last stays.
                            if (!z_n.equal_b(program_s, "OUTPUT") || SW_SET == sw_data)
                            {
                                section_data_n.check_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                                section_data_n.check2_s = "";
                            }
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "CHECK2="
                        case "CHECK2":
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK))
                            {
                                z_n.err_s = "not after (DATA=,SET=)";
                                state = B_ERROR;
                                break;
                            }
                            if (0 == sw_check2)
                            {
                                sw_check2 = 1;
                                section_data_n.check2_s = "";
                            }
                            if (!z_n.equal_b(program_s, "OUTPUT") || SW_SET == sw_data)
                            {
                                // CHECK2= lines join with a line break once the text starts with
                                // 'SELECT ', with a space otherwise, and with nothing when the new
                                // part starts with ','. 'A' then 'B' gives 'A B'; 'A' then ',B'
                                // gives 'A,B'.
                                section_data_n.check2_s += string.Concat(
                                    z_n.starts_with_b(z_n.upper_s(section_data_n.check2_s), "SELECT ") ? z_n.new_line_s() :
                                    !z_n.starts_with_b(z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), ",")
                                    && !z_n.equal_b(section_data_n.check2_s, "") ? " " : "",
                                    z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i));
                                section_data_n.check_s = "";
                            }
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "CLICK="
                        // CLICK= and INPUT= text is appended to the current section with no
                        // separator.
                        case "CLICK":
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK))
                            {
                                z_n.err_s = "not after (DATA=,SET=)";
                                state = B_ERROR;
                                break;
                            }
                            section_data_n.click_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "DATA="
                        // DATA= and SET= each start a new section entry, which becomes both the
                        // current section and the field parsed from the rest of this line.
                        case "DATA":
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            sw_data = SW_DATA;
                            z_n.add_v(data_a, section_data_n = w_data_n = new ii_data_l(z_n));
                            state = B_DATA;
                            break;
                        #endregion
                        #region "INPUT="
                        case "INPUT":
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK))
                            {
                                z_n.err_s = "not after (DATA=,SET=)";
                                state = B_ERROR;
                                break;
                            }
                            section_data_n.input_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "SET="
                        case "SET":
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            sw_data = SW_SET;
                            z_n.add_v(set_a, section_data_n = w_data_n = new ii_data_l(z_n));
                            state = B_DATA;
                            break;
                        #endregion
                        #region "SQL="
                        // SQL= text goes to sql_s line by line, and later '=' lines continue into
                        // the SQL entry of etc_a.
                        case "SQL":
                            if ('M' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (i?_menu.txt)";
                                state = B_ERROR;
                                break;
                            }
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            sql_s = string.Concat(sql_s, z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i), z_n.new_line_s());
                            sw_data = SW_ETC;
                            section_data_n = w_data_n = (ii_data_l)z_n.get_n(etc_a, SQL);
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "SQL_SELECT="
                        case "SQL_SELECT":
                            if ('M' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (i?_menu.txt)";
                                state = B_ERROR;
                                break;
                            }
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            sql_select_s = string.Concat(sql_select_s,
                                z_n.equal_b(sql_select_s, "") ? "" : z_n.new_line_s(),
                                z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i));
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "CONTROL="
                        // CONTROL= takes a comma list up to a tab; each name must be in CONTROL_SX
                        // and sets its CONTROL_IX flag to 1. SQL target names also need
                        // menu_check_b, and they choose sel_s (DBO, OUT or LOGIN) or set
                        // sel_test_s.
                        case "CONTROL":
                            z_mt_n.edit_b(z_n.prog_s_n, z_n.prog_s_n.s);
                            z_n.prog_word_b(w_s_n, "\t");
                            sx = z_n.split_sx(z_n.upper_s(w_s_n.s), ',');
                            for (i = 0; z_n.count(sx) > i; i++)
                            {
                                if (z_n.equal_b(z_n.trim_s(sx[i]), ""))
                                    continue;
                                if (-1 == (j = z_n.index(CONTROL_SX, z_n.trim_s(sx[i]))))
                                {
                                    z_n.err_s = string.Concat("bad (control) (", z_n.trim_s(sx[i]), ")");
                                    state = B_ERROR;
                                    break;
                                }
                                CONTROL_IX[j] = 1;
                                if (z_n.equal_b(j,
                                    C_SQL_DBO, C_SQL_D, C_SQL_OUT, C_SQL_O, C_SQL_LOGIN, C_SQL_TEST))
                                {
                                    if (!z_mt_n.menu_check_b(string.Concat("CONTROL=", z_n.trim_s(sx[i]))))
                                    {
                                        state = B_ERROR;
                                        break;
                                    }
                                    if (z_n.equal_b(j, C_SQL_DBO, C_SQL_D))
                                    {
                                        sel_s = "DBO";
                                    }
                                    else if (z_n.equal_b(j, C_SQL_OUT, C_SQL_O))
                                    {
                                        sel_s = "OUT";
                                    }
                                    else if (C_SQL_LOGIN == j)
                                    {
                                        sel_s = "LOGIN";
                                    }
                                    else if (C_SQL_TEST == j)
                                    {
                                        sel_test_s = "TEST";
                                    }
                                }
                            }
                            // The inner break only left the for loop, so the error state has to be
                            // kept here.
                            if (B_ERROR != state) state = B_NEXT;
                            break;
                        #endregion
                        #region "MESSAGE="
                        case "MESSAGE":
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            // MESSAGE= is allowed after START as well as after DATA=, SET= and
                            // WORK=.
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK, SW_START))
                            {
                                z_n.err_s = "not after (DATA=,SET=,START)";
                                state = B_ERROR;
                                break;
                            }
                            if (0 == sw_message)
                            {
                                sw_message = 1;
                                section_data_n.message_s = "";
                            }
                            section_data_n.message_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "TITLE="
                        case "TITLE":
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }

                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET, SW_WORK))
                            {
                                z_n.err_s = "not after (DATA=,SET=)";
                                state = B_ERROR;
                                break;
                            }
                            if (0 == sw_title)
                            {
                                sw_title = 1;
                                section_data_n.title_s = "";
                            }
                            // Each TITLE= appends to the title, and the whole text is passed
                            // through edit_b again.
                            section_data_n.title_s += z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            edit_n = new ii_zz_l();
                            edit_n.s = section_data_n.title_s;
                            z_mt_n.edit_b(edit_n, section_data_n.title_s);
                            section_data_n.title_s = edit_n.s;
                            state = B_NEXT;
                            break;
                        #endregion
                        #region "SELECT="
                        case "SELECT":
                            if ('T' == z_mt_n.program_c)
                            {
                                z_n.err_s = "not use (time-job)";
                                state = B_ERROR;
                                break;
                            }
                            if (!z_n.equal_b(sw_data, SW_DATA, SW_SET))
                            {
                                z_n.err_s = "not after (DATA=,SET=)";
                                state = B_ERROR;
                                break;
                            }
                            // SELECT= lines join with line breaks, and only in DATA= or SET=
                            // sections.
                            section_data_n.select_s = string.Concat(section_data_n.select_s,
                                z_n.equal_b(section_data_n.select_s, "") ? "" : z_n.new_line_s(),
                                z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i));
                            state = B_NEXT;
                            break;
                        #endregion
                        default:
                            break;
                    }
                    // A case that chose B_DATA or B_NEXT falls through to those phases in this
                    // pass; a command that no case matched keeps B_COMMAND and falls into
                    // B_BAD_COMMAND.
                    if (B_COMMAND > state) continue;
                    if (B_ERROR <= state) break;
                }

                if (B_BAD_COMMAND >= state)
                {
                    // A command word that is empty or starts with a null character marks a blank
                    // line, which is passed.
                    if (z_n.equal_b(cmd_s, "") ||
                        0 < z_n.length(cmd_s) && '\0' == z_n.get_c(cmd_s, 0))
                    {
                        state = B_NEXT;
                        continue;
                    }
                    z_n.err_s = string.Concat("bad (command) (", cmd_s, ")");
                    state = B_ERROR;
                    break;
                }

                // Field line of DATA=, SET= or WORK=: '{marks,alias,filler,colour}' then
                // 'NAME{length1,length2,type1,type2}', optional brace groups, '{{section1}}' and a
                // title.
                if (B_DATA >= state)
                {
                    // In a MENU main program each new DATA= or SET= field restarts the CHECK,
                    // TITLE and MESSAGE first-use flags; WORK= fields keep them.
                    if (z_n.equal_b(z_n.main_program_s, "MENU")
                        && !z_n.equal_b(cmd_s, "WORK"))
                    {
                        sw_message = 0;
                        sw_title = 0;
                        sw_check2 = 0;
                        sw_check = 0;
                    }
                    z_mt_n.edit_b(z_n.prog_s_n, z_n.prog_s_n.s);
                    // Without a leading '{' there is no mark group; sx is built from an empty
                    // string, so marks, alias, filler and colour stay unset.
                    if (!z_n.prog_left_b("{"))
                    {
                        sx = z_n.split_sx("", ',');
                        state = B_MARK;
                        continue;
                    }
                    if (!z_n.prog_word_b(w_s_n, "}"))
                    {
                        state = B_ERROR;
                        break;
                    }
                    if (!z_mt_n.edit_b(w_s_n, w_s_n.s))
                    {
                        state = B_ERROR;
                        break;
                    }
                    sx = z_n.split_sx(w_s_n.s, ',');
                }

                if (B_MARK >= state)
                {
                    // Marks are read upper-cased with spaces removed, one character at a time;
                    // each slot accepts one value, so a repeated kind is a bad mark.
                    w_s_n.s = z_n.replace_s(z_n.upper_s(z_n.trim_s(sx[0])), " ", "");
                    if (!z_n.equal_b(z_n.trim_s(sx[0]), ""))
                    {
                        for (i = 0; z_n.length(w_s_n.s) > i; i++)
                        {
                            // mark1 takes 'K' for a key field, or '*'.
                            if (z_n.equal_b(z_n.get_c(w_s_n.s, i), 'K', '*'))
                            {// KEY OR PROGRAM ONLY
                                if (' ' == w_data_n.mark1_c)
                                    w_data_n.mark1_c = z_n.get_c(w_s_n.s, i);
                                else
                                {
                                    state = B_BAD_MARK;
                                    break;
                                }
                            }
                            else if (z_n.equal_b(z_n.get_c(w_s_n.s, i), 'O', 'N', '/', '!', '#'))
                            {
                                // mark2 takes one of O, N, /, ! or #; 'O' also sets colour 'L'.
                                if (' ' == w_data_n.mark2_c)
                                {
                                    w_data_n.mark2_c = z_n.get_c(w_s_n.s, i);
                                    if ('O' == z_n.get_c(w_s_n.s, i)) w_data_n.org_color_v("L", z_n);
                                }
                                else
                                {
                                    state = B_BAD_MARK;
                                    break;
                                }
                            }
                            else if ('=' == z_n.get_c(w_s_n.s, i))
                            {
                                // mark3 builds a comparison: '=' may follow '', '<' or '>', giving
                                // '=', '<=' or '>='. '>' may follow '' or '<', giving '>' or '<>'.
                                // '==' is refused because '=' cannot follow '='.
                                if (z_n.equal_b(w_data_n.mark3_s, "", "<", ">"))
                                    w_data_n.mark3_s += z_n.get_c(w_s_n.s, i);
                                else
                                {
                                    state = B_BAD_MARK;
                                    break;
                                }
                            }
                            else if ('>' == z_n.get_c(w_s_n.s, i))
                            {
                                if (z_n.equal_b(w_data_n.mark3_s, "", "<"))
                                    w_data_n.mark3_s += z_n.get_c(w_s_n.s, i);
                                else
                                {
                                    state = B_BAD_MARK;
                                    break;
                                }
                            }
                            else if (z_n.equal_b(z_n.get_c(w_s_n.s, i), '<', 'L', 'I', 'E', 'A', 'C', 'D'))
                            {
                                // '<' and the letters L, I, E, A, C and D start mark3 only when it
                                // is empty, so 'A=' is a bad mark.
                                if (z_n.equal_b(w_data_n.mark3_s, ""))
                                    w_data_n.mark3_s += z_n.get_c(w_s_n.s, i);
                                else
                                {
                                    state = B_BAD_MARK;
                                    break;
                                }
                            }
                            else if ('G' == z_n.get_c(w_s_n.s, i))
                            {
                                // mark4 takes 'G' once; a digit from 1 to 9 goes to mark5, which
                                // later widens length1.
                                if (z_n.equal_b(w_data_n.mark4_s, ""))
                                    w_data_n.mark4_s += z_n.get_c(w_s_n.s, i);
                                else
                                {
                                    state = B_BAD_MARK;
                                    break;
                                }
                            }
                            else if ('1' <= z_n.get_c(w_s_n.s, i) && '9' >= z_n.get_c(w_s_n.s, i))
                            {
                                if (0 == w_data_n.mark5)
                                    w_data_n.mark5 = z_n.to_int(z_n.get_c(w_s_n.s, i));
                                else
                                {
                                    state = B_BAD_MARK;
                                    break;
                                }
                            }
                            else
                            {
                                state = B_BAD_MARK;
                                break;
                            }
                        }
                    }
                    if (B_BAD_MARK == state) break;
                    // order_count follows the last DATA= field that is either a key whose mark3 is
                    // not 'C', or has mark3 'A' or 'D'.
                    if (z_n.equal_b(z_n.main_program_s, "MENU"))
                    {
                        if (SW_DATA == sw_data
                            && ('K' == w_data_n.mark1_c && !z_n.equal_b(w_data_n.mark3_s, "C")
                            || z_n.equal_b(w_data_n.mark3_s, "A", "D")))
                            order_count = z_n.count(data_a) - 1;
                    }

                    if ((1 < z_n.count(sx))
                        && !z_n.equal_b(z_n.trim_s(sx[1]), ""))
                    {
                        w_data_n.alias_s = z_n.trim_s(sx[1]);
                    }
                    // Filler is extra columns after the field in the SET grid; a value to_int
                    // rejects stops with B_BAD_FILLER.
                    if ((2 < z_n.count(sx))
                        && !z_n.equal_b(z_n.trim_s(sx[2]), ""))
                    {
                        w_data_n.filler = z_n.to_int(z_n.trim_s(sx[2]), '+', 0, 1);
                        if (!z_n.return_b)
                        {
                            state = B_BAD_FILLER;
                            break;
                        }
                    }
                    if ((3 < z_n.count(sx))
                        && !z_n.equal_b(z_n.trim_s(sx[3]), ""))
                        w_data_n.org_color_v(z_n.trim_s(sx[3]), z_n);

                    // The name ends at '{'; with no '{' the rest of the line is taken as the name
                    // and the cursor moves to the end.
                    if (!z_n.prog_word_b(w_s_n, "{"))
                    {
                        if (z_n.length(z_n.prog_s_n.s) > z_n.prog_n.i)
                        {
                            w_s_n.s = z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                            z_n.prog_n.i = z_n.length(z_n.prog_s_n.s);
                        }
                    }
                    w_s_n.s = z_n.upper_s(w_s_n.s);
                    name_not_first = 0;
                    // A digit in first position, or a '-' anywhere, is refused and reported
                    // 1-based: '1AB' gives [1]='1', and 'A-B' gives [2]='-'.
                    for (k = 0; k < z_n.length(w_s_n.s); k++)
                    {
                        if (0 == name_not_first
                            && '0' <= z_n.get_c(w_s_n.s, k) && '9' >= z_n.get_c(w_s_n.s, k)
                            || '-' == z_n.get_c(w_s_n.s, k))
                        {
                            z_n.err_s = string.Concat("bad (data name) [", k + 1, "]='", z_n.get_c(w_s_n.s, k), "'");
                            state = B_ERROR;
                            break;
                        }
                        name_not_first = 1;
                    }
                    if (B_ERROR == state) break;
                    // Names may not start with _, #, &, @, ! or ^.
                    if (z_n.starts_with_b(w_s_n.s, "_") || z_n.starts_with_b(w_s_n.s, "#")
                        || z_n.starts_with_b(w_s_n.s, "&") || z_n.starts_with_b(w_s_n.s, "@")
                        || z_n.starts_with_b(w_s_n.s, "!") || z_n.starts_with_b(w_s_n.s, "^"))
                    {
                        z_n.err_s = string.Concat("bad (data name _..,#..,&..,@..,!..,^..) (",
                            w_s_n.s, ") ");
                        state = B_ERROR;
                        break;
                    }
                    // '$NAME' takes its value from set_old_data_data_b; this is allowed for SET=
                    // and WORK= fields and for DATA= fields of a NOT program. On success, BEGIN's
                    // section1_s gets 'SET{NAME=$NAME};'. A failed lookup is an error only when
                    // the program list has more than one entry.
                    if (z_n.starts_with_b(w_s_n.s, "$"))
                    {
                        w_s_n.s = z_n.trim_s(z_n.substring_s(w_s_n.s, 1));
                        if (z_n.equal_b(program_s, "NOT") && z_n.equal_b(cmd_s, "DATA")
                            || !z_n.equal_b(cmd_s, "DATA"))
                        {
                            ok = set_old_data_data_b(w_s_n.s);
                            w_data_n.data_s = set_data_data_s;
                            data_type_n.c = set_data_type_c;
                            if (!ok)
                            {
                                if (1 < z_n.count(z_mt_n.program_list_n.a))
                                {
                                    state = B_BAD_NAME;
                                    break;
                                }
                            }
                            else
                            {
                                ii_data_l etc_begin_n = (ii_data_l)z_n.get_n(etc_a, BEGIN);
                                etc_begin_n.section1_s = string.Concat(etc_begin_n.section1_s, "SET{", w_s_n.s, "=$", w_s_n.s, "};");
                            }
                        }
                        else
                        {
                            state = B_BAD_NAME;
                            break;
                        }
                    }
                    if (z_n.equal_b(w_s_n.s, ""))
                    {
                        z_n.err_s = "data name is null";
                        state = B_ERROR;
                        break;
                    }
                    // find_name_b refuses a name already used by another field.
                    if (find_name_b(w_s_n.s))
                    {
                        z_n.err_s = string.Concat("same (data name) \"", w_s_n.s, "\"");
                        state = B_ERROR;
                        break;
                    }
                    w_data_n.name_s = w_s_n.s;
                    // The default title is the dotted name after its first '_', or the whole name
                    // when it has none, since index -1 plus 1 is 0.
                    dot_name_s = z_n.dot_string_s(w_data_n.name_s);
                    i = z_n.index(dot_name_s, '_');
                    w_data_n.title_s = z_n.substring_s(dot_name_s, i + 1);
                    if (!z_n.prog_word_b(w_s_n, "}"))
                    {
                        state = B_ERROR;
                        break;
                    }
                    if (!z_mt_n.edit_b(w_s_n, w_s_n.s))
                    {
                        state = B_ERROR;
                        break;
                    }
                    sx = z_n.split_sx(w_s_n.s, ',');
                    // Size parts starting with '$' are replaced by the value get_data_b resolves.
                    for (i = 0; z_n.count(sx) > i; i++)
                    {
                        w_s_n.s = z_n.trim_s(sx[i]);
                        if (!z_n.equal_b(w_s_n.s, "") &&
                            '$' == z_n.get_c(w_s_n.s, 0))
                        {
                            edit_n = new ii_zz_l();
                            ok = get_data_b(edit_n, dummy_n, w_s_n.s);
                            sx[i] = edit_n.s;
                            if (!ok)
                            {
                                state = B_ERROR;
                                break;
                            }
                        }
                    }
                    if (B_ERROR == state) break;
                    // length1 is required; length2, type1 and type2 are read only when present.
                    w_data_n.length1 = z_n.to_int(z_n.trim_s(sx[0]), '+', 0, 1);
                    if (!z_n.return_b)
                    {
                        state = B_ERROR;
                        break;
                    }
                    if (1 < z_n.count(sx))
                    {
                        w_data_n.length2 = z_n.to_int(z_n.trim_s(sx[1]), '+', 0, 1);
                        if (!z_n.return_b)
                        {
                            state = B_ERROR;
                            break;
                        }
                    }
                    if (2 < z_n.count(sx))
                    {
                        w_data_n.type1_s = (z_n.equal_b(z_n.trim_s(sx[2]), ""))
                             ? " " : z_n.trim_s(sx[2]);
                        // A type1 longer than one character may not contain +, -, D, F, T or E.
                        if (1 < z_n.length(w_data_n.type1_s))
                        {
                            if (!(-1 == (z_n.index(w_data_n.type1_s, '+'))))
                            {
                                state = B_BAD_TYPE1;
                                break;
                            }
                            if (!(-1 == (z_n.index(w_data_n.type1_s, '-'))))
                            {
                                state = B_BAD_TYPE1;
                                break;
                            }
                            if (!(-1 == (z_n.index(w_data_n.type1_s, 'D'))))
                            {
                                state = B_BAD_TYPE1;
                                break;
                            }
                            if (!(-1 == (z_n.index(w_data_n.type1_s, 'F'))))
                            {
                                state = B_BAD_TYPE1;
                                break;
                            }
                            if (!(-1 == (z_n.index(w_data_n.type1_s, 'T'))))
                            {
                                state = B_BAD_TYPE1;
                                break;
                            }
                            if (!(-1 == (z_n.index(w_data_n.type1_s, 'E'))))
                            {
                                state = B_BAD_TYPE1;
                                break;
                            }
                        }
                    }
                    // For numeric types '+' and '-', type2 must be C, Z or E; for any other type
                    // it must be I, L, K, X, *, # or R.
                    if (3 < z_n.count(sx))
                    {
                        w_s_n.s = z_n.upper_s(z_n.trim_s(sx[3]));
                        if (!z_n.equal_b(w_s_n.s, ""))
                        {
                            if (z_n.equal_b(w_data_n.type1_s, "+", "-"))
                            {
                                if (z_n.equal_b(w_s_n.s, "C", "Z", "E"))
                                    w_data_n.type2_c = z_n.get_c(w_s_n.s, 0);
                                else
                                {
                                    state = B_BAD_TYPE2;
                                    break;
                                }
                            }
                            else if (z_n.equal_b(w_s_n.s, "I", "L", "K", "X", "*", "#", "R"))
                                w_data_n.type2_c = z_n.get_c(w_s_n.s, 0);
                            else
                            {
                                state = B_BAD_TYPE2;
                                break;
                            }
                        }
                    }
                    // mark5 widens the stored length; length0 is the screen width worked out
                    // below.
                    w_data_n.length1 = w_data_n.length1 + w_data_n.mark5;
                    w_data_n.length0 = w_data_n.length1;
                    // A zero length leaves the width to the FORM '@' run or to the SET grid at end
                    // of input.
                    if (0 == w_data_n.length0)
                    {
                        state = B_EXTRA;
                        continue;
                    }
                    // Widths above 80 are cut to 80 unless the field is marked 'N'.
                    if ('N' != w_data_n.mark2_c
                        && 80 < w_data_n.length1) w_data_n.length0 = 80;
                    // Numeric widths add a sign column for '-', a point when length2 > 0, one
                    // separator per three integer digits unless type2 is C or E, and a leading
                    // zero when all digits are decimals. {7,2,+} gives 7 + 1 + (7-1-2)/3 = 9, as
                    // in 12,345.67, and 10 with '-'. {3,3,+} gives 3 + 1 + 0 + 1 = 5, as in 0.123.
                    switch (z_n.get_c(w_data_n.type1_s, 0))
                    {
                        case '-': // PLUS_MINUS
                            w_data_n.length0 = w_data_n.length0 + 1;
                            goto case '+';
                        case '+': // PLUS
                            if (0 < w_data_n.length2) w_data_n.length0 = w_data_n.length0 + 1; // EQ_POINT
                            if (!z_n.equal_b(w_data_n.type2_c, 'C', 'E')) // COMMA
                                w_data_n.length0 = w_data_n.length0 + (w_data_n.length1 - 1 - w_data_n.length2) / 3;
                            if (w_data_n.length1 == w_data_n.length2) // no integer
                                w_data_n.length0 = w_data_n.length0 + 1; // 0
                            break;

                        // Type D widens 8 or 9 to 10.
                        case 'D':
                            if (7 < w_data_n.length0 && 10 > w_data_n.length0)
                                w_data_n.length0 = 10;
                            break;

                        // Types E and T widen 8-9 to 10, 12-13 to 16, 14-16 to 19 and 17-22 to 23;
                        // other widths are kept.
                        case 'E':
                        case 'T':
                            if (7 < w_data_n.length0 && 10 > w_data_n.length0)
                                w_data_n.length0 = 10;
                            if (11 < w_data_n.length0 && 14 > w_data_n.length0)
                                w_data_n.length0 = 16;
                            else if (13 < w_data_n.length0 && 17 > w_data_n.length0)
                                w_data_n.length0 = 19;
                            else if (16 < w_data_n.length0 && 23 > w_data_n.length0)
                                w_data_n.length0 = 23;
                            break;

                        default:
                            break;
                    }
                }

                // Up to six optional '{...}' groups follow in a fixed order: check, check2,
                // message, dictionary check, dictionary table and dictionary left. A '{{' at any
                // of these places starts section1 instead, and the groups not yet read stay unset.
                if (B_EXTRA >= state)
                {
                    if (z_n.prog_left_b("{"))
                    { // CHECK
                        // After one '{', a second '{' means section1; otherwise the cursor goes
                        // back so that prog_word_b reads the group up to '}'.
                        section_pos = z_n.prog_n.i;
                        if (z_n.prog_left_b("{"))
                        {
                            state = B_SECTION1;
                            continue;
                        }
                        else
                        {
                            z_n.prog_n.i = section_pos;
                            if (!z_n.prog_word_b(w_s_n, "}"))
                            {
                                state = B_ERROR;
                                break;
                            }
                            w_data_n.check_s = w_s_n.s;
                        }
                    }

                    if (z_n.prog_left_b("{"))
                    { // CHECK2
                        section_pos = z_n.prog_n.i;
                        if (z_n.prog_left_b("{"))
                        {
                            state = B_SECTION1;
                            continue;
                        }
                        else
                        {
                            z_n.prog_n.i = section_pos;
                            if (!z_n.prog_word_b(w_s_n, "}"))
                            {
                                state = B_ERROR;
                                break;
                            }
                            w_data_n.check2_s = w_s_n.s;
                        }
                    }

                    if (z_n.prog_left_b("{"))
                    { // MESSAGE
                        section_pos = z_n.prog_n.i;
                        if (z_n.prog_left_b("{"))
                        {
                            state = B_SECTION1;
                            continue;
                        }
                        else
                        {
                            z_n.prog_n.i = section_pos;
                            if (!z_n.prog_word_b(w_s_n, "}"))
                            {
                                state = B_ERROR;
                                break;
                            }
                            w_data_n.message_s = w_s_n.s;
                        }
                    }

                    if (z_n.prog_left_b("{"))
                    { // DICTIONARY_CHECK
                        section_pos = z_n.prog_n.i;
                        if (z_n.prog_left_b("{"))
                        {
                            state = B_SECTION1;
                            continue;
                        }
                        else
                        {
                            z_n.prog_n.i = section_pos;
                            if (!z_n.prog_word_b(w_s_n, "}"))
                            {
                                state = B_ERROR;
                                break;
                            }
                            w_data_n.dictionary_check_s = w_s_n.s;
                        }
                    }
                    if (z_n.prog_left_b("{"))
                    { // DICTIONARY_TABLE
                        section_pos = z_n.prog_n.i;
                        if (z_n.prog_left_b("{"))
                        {
                            state = B_SECTION1;
                            continue;
                        }
                        else
                        {
                            z_n.prog_n.i = section_pos;
                            if (!z_n.prog_word_b(w_s_n, "}"))
                            {
                                state = B_ERROR;
                                break;
                            }
                            w_data_n.dictionary_table_s = w_s_n.s;
                        }
                    }
                    if (z_n.prog_left_b("{"))
                    { // DICTIONARY_LEFT
                        section_pos = z_n.prog_n.i;
                        if (z_n.prog_left_b("{"))
                        {
                            state = B_SECTION1;
                            continue;
                        }
                        else
                        {
                            z_n.prog_n.i = section_pos;
                            if (!z_n.prog_word_b(w_s_n, "}"))
                            {
                                state = B_ERROR;
                                break;
                            }
                            w_data_n.dictionary_left_s = w_s_n.s;
                        }
                    }

                    // With all six groups read, '{{' may still start section1; otherwise the
                    // cursor is restored and the title follows.
                    section_pos = z_n.prog_n.i;
                    if (z_n.prog_left_b("{"))
                    {
                        if (z_n.prog_left_b("{"))
                        {
                            state = B_SECTION1;
                            continue;
                        }
                    }
                    z_n.prog_n.i = section_pos;
                    state = B_TITLE;
                }
                else
                {
                    // section1 text starts right after '{{'; B_SECTION1_NEXT keeps this start
                    // while it searches.
                    if (B_SECTION1 >= state) section_pos = z_n.prog_n.i;

                    if (B_SECTION1_NEXT >= state)
                    {
                        // Reads to the next '}' and checks whether another '}' follows; a lone '}'
                        // belongs to the text, so the search repeats. For '{{A{B}C}} T', the first
                        // '}' after B is followed by 'C' and the next by '}', so section1 becomes
                        // 'A{B}C'.
                        if (!z_n.prog_word_b(w_s_n, "}"))
                        {
                            state = B_ERROR;
                            break;
                        }
                        close_pos = z_n.prog_n.i;
                        if (!z_n.prog_left_b("}"))
                        {
                            state = B_SECTION1_NEXT;
                            continue;
                        }
                        // close_pos lies past the first '}' of the pair, so a length of close_pos
                        // - section_pos - 1 leaves it out.
                        w_data_n.section1_s = z_n.trim_s(
                            z_n.substring_s(z_n.prog_s_n.s, section_pos, close_pos - section_pos - 1));
                    }

                    if (B_TITLE >= state)
                    {
                        // Any text left on the line replaces the default title.
                        if (z_n.length(z_n.prog_s_n.s) > z_n.prog_n.i)
                            w_data_n.title_s = z_n.substring_s(z_n.prog_s_n.s, z_n.prog_n.i);
                        // A 'Z_' field with no mark1 gets '*' and, if mark2 is blank, 'O'.
                        if (' ' == w_data_n.mark1_c
                            && z_n.starts_with_b(dot_name_s, "Z_"))
                        {
                            w_data_n.mark1_c = '*';
                            if (' ' == w_data_n.mark2_c) w_data_n.mark2_c = 'O';
                        }
                        // Key fields record the last key index of data_a and join the comma list
                        // program_name_key_s; WORK= fields are excluded.
                        if ('K' == w_data_n.mark1_c && !z_n.equal_b(cmd_s, "WORK"))
                        { // KEY=
                            if (z_n.equal_b(cmd_s, "DATA"))
                                data_key_cnt = z_n.count(data_a) - 1;
                            program_name_key_s = string.Concat(program_name_key_s, program_name_key_sep_s, dot_name_s);
                            program_name_key_sep_s = ",";
                        }
                        else if (' ' == w_data_n.mark1_c
                            && z_n.equal_b(cmd_s, "DATA"))
                        { // NOTKEY=
                            // Non-key DATA= fields join program_name_data_s, and a CONTROL_IX[C_3]
                            // of 2 drops back to 0 once such a field exists.
                            program_name_data_s = string.Concat(program_name_data_s, program_name_data_sep_s, dot_name_s);
                            program_name_data_sep_s = ",";
                            if (2 == CONTROL_IX[C_3]) CONTROL_IX[C_3] = 0;
                        }
                        // data_all_s and data_all_sql_s list every DATA= field name, plain and in
                        // its alias column form.
                        if (z_n.equal_b(cmd_s, "DATA"))
                        { // EXCLUDE WORK=
                            data_all_s = string.Concat(data_all_s,
                                z_n.equal_b(data_all_s, "") ? "" : ",", w_data_n.name_s);
                            data_all_sql_s = string.Concat(data_all_sql_s,
                                z_n.equal_b(data_all_sql_s, "") ? "" : ",",
                                z_mt_n.set_alias_column_name_s(w_data_n.name_s));
                        }
                        // Fields whose mark2 allows input (blank, /, ! or #) update the last input
                        // index, which end of input uses to mark where input ends.
                        if (z_n.equal_b(w_data_n.mark2_c, ' ', '/', '!', '#'))
                        {
                            if (z_n.equal_b(cmd_s, "DATA"))
                                data_input_end_cnt = z_n.count(data_a) - 1;
                            else if (z_n.equal_b(cmd_s, "SET"))
                                set_input_end_cnt = z_n.count(set_a) - 1;
                        }
                        section_mode = 0;
                        alias1_n = new ii_zz_l();
                        alias2_n = new ii_zz_l();
                        alias3_n = new ii_zz_l();
                        alias4_n = new ii_zz_l();
                        // alias_s splits the field's alias into x_s and four flags that are read
                        // below.
                        z_n.x_s = z_mt_n.alias_s(alias1_n, alias2_n, alias3_n, alias4_n, w_data_n);
                        edit_n = new ii_zz_l();
                        table_edit_n = new ii_zz_l();
                        table_data_n = new ii_zz_l();
                        table_dummy_n = new ii_zz_l();
                        // Dictionary fields (SECTION1, SECTION2, SELECT... or LISTBOX...) keep
                        // section1 only when alias4 is set and either their dictionary table
                        // differs from the main table or CONTROL SAME is on. Otherwise
                        // section_mode 9 clears section1, check and check2 below.
                        if (z_n.equal_b(w_data_n.dictionary_check_s, "SECTION1", "SECTION2")
                            || z_n.starts_with_b(w_data_n.dictionary_check_s, "SELECT")
                            || z_n.starts_with_b(w_data_n.dictionary_check_s, "LISTBOX"))
                        {
                            z_mt_n.edit_b(edit_n, w_data_n.dictionary_table_s);
                            z_mt_n.edit_b(table_edit_n, table_s);
                            if (z_n.equal_b(edit_n.s, table_edit_n.s) && 0 == CONTROL_IX[C_SAME] || 0 == alias4_n.i)
                            {
                                section_mode = 9;
                                w_data_n.section1_s = "";
                            }
                            else
                            {
                                // If '&x.TABLE' resolves, it must name the same table as the
                                // dictionary table.
                                if (get_data_b(table_data_n, table_dummy_n, string.Concat("&", z_n.x_s, ".TABLE")))
                                { // table check
                                    z_mt_n.edit_b(table_edit_n, table_data_n.s);
                                    if (!z_n.equal_b(edit_n.s, table_edit_n.s))
                                    {
                                        z_n.err_s = string.Concat("not equal (table name) (&", z_n.x_s, ")!='",
                                            z_n.dot_string_s(edit_n.s), "'");
                                        state = B_ERROR;
                                        break;
                                    }
                                    // With alias flag 1 or 3 set, or mark2 'O' or 'N', SELECT and
                                    // LISTBOX checks and O/N fields lose section1. SECTION2 keeps
                                    // only 'SQL_SET{' and what follows the first '}', so
                                    // 'SQL_SET{A,B}X' becomes 'SQL_SET{}X'.
                                    if (0 != alias3_n.i || 0 != alias1_n.i
                                        || z_n.equal_b(w_data_n.mark2_c, 'O', 'N'))
                                    {
                                        if (z_n.starts_with_b(w_data_n.dictionary_check_s, "SELECT")
                                            || z_n.starts_with_b(w_data_n.dictionary_check_s, "LISTBOX")
                                            || z_n.equal_b(w_data_n.mark2_c, 'O', 'N'))
                                        {
                                            w_data_n.section1_s = "";
                                        }
                                        else if (z_n.equal_b(w_data_n.dictionary_check_s, "SECTION2"))
                                        {
                                            // A brace_pos above 7 means the '}' lies after the
                                            // 8-character 'SQL_SET{'.
                                            if (z_n.starts_with_b(w_data_n.section1_s, "SQL_SET{")
                                                && 7 < (brace_pos = z_n.index(w_data_n.section1_s, '}')))
                                                w_data_n.section1_s = string.Concat(
                                                    z_n.substring_s(w_data_n.section1_s, 0, 8),
                                                    z_n.substring_s(w_data_n.section1_s, brace_pos));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Non-dictionary fields drop a CHECK2 that is a SELECT statement, and
                            // alias flag 2 clears section1, check and check2.
                            if (z_n.starts_with_b(z_n.trim_s(z_n.upper_s(w_data_n.check2_s)), "SELECT "))
                            {
                                w_data_n.check2_s = "";
                            }
                            if (0 != alias2_n.i)
                                w_data_n.section1_s = w_data_n.check_s = w_data_n.check2_s = "";
                        }
                        if (9 == section_mode)
                        {
                            w_data_n.section1_s = w_data_n.check_s = w_data_n.check2_s = "";
                        }
                        // A WORK= field returns sw_data to the section that was open before it.
                        if (z_n.equal_b(cmd_s, "WORK")) sw_data = sw_data_save;
                    }

                    // Moves to the next script row, three slots on.
                    if (B_NEXT >= state) program_cnt += 3;

                    // Returns from every COPY block whose end has been reached; the loop repeats,
                    // so nested copies ending at the same row all unwind.
                    if (B_COPY_END >= state)
                    {
                        if (0 < z_n.count(copy_end_a)
                            && (int)z_n.get_n(copy_end_a, z_n.count(copy_end_a) - 1) <= program_cnt)
                        {
                            program_cnt = (int)z_n.get_n(copy_save_a, z_n.count(copy_save_a) - 1);
                            z_n.remove_v(copy_end_a, z_n.count(copy_end_a) - 1);
                            z_n.remove_v(copy_save_a, z_n.count(copy_save_a) - 1);
                            state = B_COPY_END;
                            continue;
                        }
                        state = B_BEGIN;
                    }
                    else if (B_REPEAT >= state)
                    {
                        // Loop-back targets: count up and restart at the row after the opening
                        // REPEAT line.
                        repeat_cnt = repeat_cnt + 1;
                        program_cnt = repeat_start;
                        state = B_BEGIN;
                    }
                    else if (B_REPEAT0 >= state)
                    {
                        repeat0_cnt = repeat0_cnt + 1;
                        program_cnt = repeat0_start;
                        state = B_BEGIN;
                    }
                    else if (B_REPEAT2 >= state)
                    {
                        repeat2_cnt = repeat2_cnt + 1;
                        program_cnt = repeat2_start;
                        state = B_BEGIN;
                    }
                    else
                    {
                        // At end of input an open REPEAT kind keeps looping, innermost first, so
                        // an unclosed REPEAT runs its body to the end of the script.
                        if (B_EOF >= state)
                        {
                            if (repeat2_cnt < repeat2_max)
                            {
                                state = B_REPEAT2;
                                continue;
                            }
                            if (repeat_cnt < repeat_max)
                            {
                                state = B_REPEAT;
                                continue;
                            }
                            if (repeat0_cnt < repeat0_max)
                            {
                                state = B_REPEAT0;
                                continue;
                            }
                            // A TIME main program stops here with the parsed settings and no
                            // screen layout.
                            if (z_n.equal_b(z_n.main_program_s, "TIME"))
                            {
                                return true;
                            }
                            // When there are fewer PROGRAM= sections than list entries, sw_program
                            // gets the last list index and no layout is made.
                            if (program_no < z_n.count(z_mt_n.program_list_n.a))
                            {
                                z_n.sw_program = z_n.count(z_mt_n.program_list_n.a) - 1;
                                return true;
                            }

                            for (i = 1; i < z_n.count(set_a); i++)
                            {
                                w_data_n = (ii_data_l)z_n.get_n(set_a, i);
                                if ('K' == w_data_n.mark1_c && 'O' != w_data_n.mark2_c)
                                    sw_set_key_input_b = true;
                                if ('K' == w_data_n.mark1_c)
                                    key_mark_s = "+";
                                else
                                    key_mark_s = "*";
                                // Input fields set sw_set_input_b and record the first input
                                // index; 'N' fields get a default width of 80 but take no place in
                                // the grid.
                                if (z_n.equal_b(w_data_n.mark2_c, ' ', '!', '/', '#'))
                                {
                                    sw_set_input_b = true;
                                    input_mark_s = "#";
                                    if (0 == set_start) set_input_start = i;
                                    set_start = 1;
                                }
                                else if ('N' == w_data_n.mark2_c)
                                {
                                    if (0 == w_data_n.length0)
                                        w_data_n.length0 = 80;
                                    continue;
                                }
                                else input_mark_s = "=";
                                text_n = new ii_zz_l();
                                z_mt_n.edit_b(text_n, w_data_n.title_s);
                                w_data_n.title_s = text_n.s;
                                set_title_s = string.Concat(w_data_n.title_s, key_mark_s, input_mark_s);
                                title_length = z_n.form_length(set_title_s);
                                // Numeric SET fields default type2 to 'Z' and turn 'C' into 'E'.
                                if (z_n.equal_b(w_data_n.type1_s, "+", "-"))
                                {
                                    if (' ' == w_data_n.type2_c)
                                        w_data_n.type2_c = 'Z';
                                    else if ('C' == w_data_n.type2_c)
                                        w_data_n.type2_c = 'E';
                                }
                                // A field with no width takes the rest of the line, or 79 minus
                                // the title when the title alone fills it. At column 1 with a
                                // 6-wide title, 80 - 7 = 73, so the field spans columns 8 to 80.
                                if (0 == w_data_n.length0)
                                {
                                    j = 80 - (set_column + title_length);
                                    if (1 > j) j = 79 - title_length;
                                    w_data_n.length0 = j;
                                    w_data_n.length1 = j;
                                }
                                if (-1 == click_set_top) click_set_top = set_line;
                                // Wraps before the title when title plus field would pass column
                                // 80. A field too wide to share a line with its title is not
                                // counted here, so the title stays and the field wraps after it.
                                if (80 < set_column + title_length + (81 > title_length + w_data_n.length0 ? w_data_n.length0 : 0))
                                {
                                    set_line = set_line + 1;
                                    set_column = 1;
                                }

                                display_v(set_title_s, set_line, set_column, title_length, 'N');
                                set_column = set_column + title_length;
                                if (80 < set_column + w_data_n.length0)
                                {
                                    set_line = set_line + 1;
                                    set_column = 1;
                                }
                                if (13 < set_line)
                                {
                                    z_n.err_s = "over (display 10 line SET=)";
                                    state = B_ERROR;
                                    break;
                                }

                                w_data_n.line = set_line;
                                // One blank column separates title and field except at column 1;
                                // the next title starts after the width, one column and the
                                // filler. A 6-wide title at column 1 with a 10-wide field puts the
                                // field at 8, and the next column is 7 + 10 + 1 = 18.
                                w_data_n.column = set_column + (1 == set_column ? 0 : 1);
                                set_column = set_column + w_data_n.length0;
                                set_column = set_column + 1 + w_data_n.filler;
                                click_set_bottom = set_line;
                            }
                            if (B_ERROR == state) break;
                            if (-1 == click_set_top)
                                click_set_bottom = click_set_top = 2;
                            // The last input field of data_a with a blank mark2 becomes '/', and
                            // that of set_a becomes '#', marking where input ends.
                            if (-1 != data_input_end_cnt
                                && ' ' == ((ii_data_l)z_n.get_n(data_a, data_input_end_cnt)).mark2_c)
                                ((ii_data_l)z_n.get_n(data_a, data_input_end_cnt)).mark2_c = '/';
                            if (-1 != set_input_end_cnt
                                && ' ' == ((ii_data_l)z_n.get_n(set_a, set_input_end_cnt)).mark2_c)
                                ((ii_data_l)z_n.get_n(set_a, set_input_end_cnt)).mark2_c = '#';
                            // FORM rows become literal pieces in form_data_a and positions for
                            // data_a fields. indent pads the first field row to column 14 for
                            // INPUT, or to column 3 for OUTPUT with CONTROL C_0.
                            first_b = true;
                            indent = 0;
                            if (z_n.equal_b(program_s, "INPUT")) indent = 13;
                            else if (z_n.equal_b(program_s, "OUTPUT") && 1 == CONTROL_IX[C_0]) indent = 2;
                            i = j = data_ix = 0;
                            for (; i < z_n.count(form_a); i++)
                            {
                                form_column = 1;
                                pos = 0;
                                // Each '@' run becomes a tab followed by a character whose code is
                                // the run length: 'NAME @@@@@ X' becomes 'NAME ', a tab, (char)5
                                // and ' X'.
                                form_line_s = z_n.replace_s((string)z_n.get_n(form_a, i), '\t', ' ');
                                work_s = "";
                                pos = tab_pos = 0;
                                for (; pos < z_n.length(form_line_s); pos = j)
                                { // @
                                    if (-1 == (tab_pos = z_n.index(form_line_s, '@', pos)))
                                    {
                                        work_s += z_n.substring_s(form_line_s, pos);
                                        break;
                                    }
                                    j = tab_pos;
                                    while (j < z_n.length(form_line_s))
                                    {
                                        if ('@' == z_n.get_c(form_line_s, j)) j++;
                                        else break;
                                    }
                                    work_s = string.Concat(work_s, z_n.substring_s(form_line_s, pos, tab_pos - pos), '\t', (char)(j - tab_pos));
                                }
                                text_n = new ii_zz_l();
                                z_mt_n.edit_b(text_n, work_s);
                                work_s = text_n.s;
                                pos = tab_pos = 0;
                                // Walks the coded row: text before each tab is a literal piece,
                                // and each tab places the next data_a field.
                                while (pos < z_n.length(work_s))
                                {
                                    if (-1 == (tab_pos = z_n.index(work_s, '\t', pos)))
                                        tab_pos = z_n.length(work_s);
                                    else
                                    {
                                        // The first row holding a field sets form_occurs_start
                                        // when FORM0= did not.
                                        if (-1 == form_occurs_start) form_occurs_start = i;
                                        if (first_b)
                                        {
                                            first_b = false;
                                            // On the first field row, START takes this row, and
                                            // leading spaces short of indent are padded: with
                                            // indent 13 and 5 spaces, 8 are added, and the tab
                                            // position moves by 8.
                                            if (0 < indent)
                                            {
                                                ((ii_data_l)z_n.get_n(data_a, START)).line = i;
                                                k = 0;
                                                while (k < z_n.length(work_s))
                                                {
                                                    if (' ' == z_n.get_c(work_s, k))
                                                        k++;
                                                    else
                                                    {
                                                        if (k < indent)
                                                        {
                                                            k = indent - k;
                                                            work_s = string.Concat(z_n.pad_end_s("", k, ' '), work_s);
                                                            tab_pos += k;
                                                        }
                                                        break;
                                                    }
                                                }
                                                indent = 0;
                                            }
                                        }
                                    }
                                    // form_column tracks the screen column, one per skipped space.
                                    while (z_n.length(work_s) > pos && ' ' == z_n.get_c(work_s, pos))
                                    {
                                        pos++;
                                        form_column++;
                                    }
                                    if (pos < tab_pos)
                                    {
                                        form_data_n = new ii_data_l(z_n);
                                        form_data_n.data_s = z_n.substring_s(work_s, pos, tab_pos - pos);
                                        form_data_n.line = i;
                                        form_data_n.column = form_column;
                                        // A literal running right up to a field gets one extra
                                        // column of gap.
                                        if (0 < tab_pos && ' ' != z_n.get_c(work_s, tab_pos - 1))
                                        {
                                            form_column++;
                                        }
                                        form_column = form_column + z_n.form_length(form_data_n.data_s);
                                        // Trailing spaces are cut after the column advance, so the
                                        // stored text is short while later positions still count
                                        // them.
                                        form_data_n.data_s = z_n.trim_end_s(form_data_n.data_s);
                                        form_data_n.length0 = z_n.form_length(form_data_n.data_s);
                                        form_data_n.length1 = z_n.form_length(form_data_n.data_s);
                                        form_data_n.org_color_v("N", z_n);
                                        // Pieces that are empty after trimming are not kept.
                                        if (0 < form_data_n.length0)
                                            z_n.add_v(form_data_a, form_data_n);
                                        if (form_x_max < form_column)
                                            form_width_v(form_column);
                                    }
                                    if (tab_pos == z_n.length(work_s)) break;
                                    // data_ix moves to the next field, skipping 'N' fields; since
                                    // it starts from 0, data_a[0] is never placed here. '@' runs
                                    // beyond the last field end the row.
                                    data_ix++;
                                    while (data_ix < z_n.count(data_a) && 'N' == ((ii_data_l)z_n.get_n(data_a, data_ix)).mark2_c)
                                    {
                                        data_ix++;
                                    }
                                    if (data_ix >= z_n.count(data_a)) break;
                                    data_n = (ii_data_l)z_n.get_n(data_a, data_ix);
                                    // Line and column are kept if already set, so only fields
                                    // without a position take the place of the '@' run.
                                    if (0 == data_n.line)
                                        data_n.line = i;
                                    if (0 == data_n.column)
                                        data_n.column = form_column;
                                    // The run length is read back from the character after the
                                    // tab.
                                    field_length = z_n.get_c(work_s, tab_pos + 1);
                                    // A field with no width takes the run length; numeric fields
                                    // then shrink length1 to the digit count, taking one column
                                    // for the sign, one for the point and one per four remaining
                                    // columns for separators. A run of 9 with {0,2,+} keeps 9 - 1
                                    // - (9-1-2)/4 = 7 digits, the inverse of 7 digits shown in 9.
                                    if (0 == data_n.length0)
                                    {
                                        data_n.length0 = field_length;
                                        data_n.length1 = data_n.length0;
                                        if (z_n.equal_b(z_n.get_c(data_n.type1_s, 0), '+', '-'))
                                        {
                                            cut = 0;
                                            if ('-' == z_n.get_c(data_n.type1_s, 0))
                                                cut++;
                                            if (0 < data_n.length2)
                                                cut++;
                                            if (!z_n.equal_b(data_n.type2_c, 'C', 'E'))
                                                cut = cut + (data_n.length1 - cut - data_n.length2) / 4;
                                            data_n.length1 -= cut;
                                        }
                                    }
                                    // Skips the tab and the length character; the column moves on
                                    // by the field width.
                                    pos = tab_pos + 2;
                                    form_column += data_n.length0;
                                    // A run longer than the field still takes its full width. A
                                    // field wider than its run consumes that many following spaces
                                    // so later text keeps its place, then gets a one-column gap if
                                    // text follows directly.
                                    if (field_length > data_n.length0)
                                    {
                                        form_column += field_length - data_n.length0;
                                    }
                                    else
                                    {
                                        j = data_n.length0 - field_length;
                                        for (; 0 < j && pos < z_n.length(work_s); j--, pos++)
                                            if (!(' ' == z_n.get_c(work_s, pos)))
                                                break;
                                        if ((pos < z_n.length(work_s)) && ' ' != z_n.get_c(work_s, pos))
                                            form_column++;
                                    }
                                    // form_width_v widens the form when a row reaches past
                                    // form_x_max.
                                    if (form_x_max < form_column)
                                        form_width_v(form_column);
                                }
                            }
                            // data_ix still points at the last placed field. Fields left without
                            // an '@' run get one new empty form row each, at column indent + 1 for
                            // the first and 1 after that.
                            if (0 != z_n.count(form_a))
                            {
                                data_ix++;
                                for (; data_ix < z_n.count(data_a); data_ix++)
                                {
                                    data_n = (ii_data_l)z_n.get_n(data_a, data_ix);
                                    if ('N' == data_n.mark2_c) continue;
                                    if (first_b)
                                    {
                                        first_b = false;
                                        ((ii_data_l)z_n.get_n(data_a, START)).line = i;
                                        if (-1 == form_occurs_start) form_occurs_start = i;
                                    }
                                    if (0 == data_n.line) data_n.line = i;
                                    if (0 == data_n.column) data_n.column = indent + 1;
                                    indent = 0;
                                    z_n.add_v(form_a, "");
                                    i++;
                                }
                            }
                            // No FORM rows means ii_format_l.format builds the layout. Menu ('M')
                            // and NOT programs show the form once; other programs repeat the
                            // record rows as a list.
                            if (0 == z_n.count(form_a))
                            {
                                ii_format_l.format(z_n, z_mt_n);
                            }
                            else if ('M' == z_mt_n.program_c || z_n.equal_b(program_s, "NOT"))
                            {
                                // Static display: form pieces and fields are drawn with
                                // line_offset + line_start - 1 added to their form row, which is 4
                                // with the defaults.
                                scroll_y_line_top = 4;
                                for (i = 0; i < z_n.count(form_data_a); i++)
                                {
                                    display_v(1, (ii_data_l)z_n.get_n(form_data_a, i),
                                        line_offset + line_start - 1, column_offset);
                                }
                                // The form grows when its rows pass form_y_max; otherwise it
                                // shrinks to fit unless CONTROL HIGH keeps the height.
                                if ((line_max = line_start + z_n.count(form_a) - 1) > form_y_max)
                                    form_high_v(line_max);
                                else if (0 == CONTROL_IX[C_HIGH])
                                {
                                    form_y_max = line_max;
                                    sw_resize_b = true;
                                }
                                for (i = data_start; i < z_n.count(data_a); i++)
                                    display_v(1, (ii_data_l)z_n.get_n(data_a, i),
                                        line_offset + line_start - 1, column_offset);
                            }
                            else
                            {
                                sw_y_scroll = 2;
                                sw_resize_b = true;
                                y_largechange = 0;
                                y_maximum = 0;
                                if (-1 == line_start)
                                {
                                    line_offset = 1;
                                    line_start = 3;
                                }
                                else
                                {
                                    line_offset = z_n.count(form_a) - form_occurs_start;
                                    if (4 > click_set_bottom)
                                    {
                                        line_start = 5;
                                    }
                                    else
                                    {
                                        line_start = click_set_bottom + 2;
                                    }
                                    click_data_top = line_start - 1;
                                    if (0 != line_offset && !z_n.equal_b(program_s, "NOT"))
                                    {
                                        // Records fill the desktop height (form_y_max under
                                        // CONTROL HIGH) less the separator and header rows. With
                                        // height 40, the separator at 4, one header row and two
                                        // rows per record: (40 - 4 - 1 - 1) / 2 = 17, then capped
                                        // by LINE=.
                                        line_occurs = ((0 == CONTROL_IX[C_HIGH]
                                            ? z_mt_n.form_y_desktop
                                            : form_y_max) - click_data_top - 1 - form_occurs_start) / line_offset;
                                        if (0 != line_default && line_occurs > line_default)
                                            line_occurs = line_default;
                                    }
                                    // Header rows before form_occurs_start are drawn once, then
                                    // the record rows line_occurs times, line_offset apart.
                                    if (0 < form_occurs_start)
                                        form_display_v(0, form_occurs_start - 1, line_start);
                                    if (0 == line_occurs) line_occurs = 1;
                                    data_ix = line_start;
                                    for (i = 0; i < line_occurs; i++)
                                    {
                                        form_display_v(form_occurs_start, z_n.count(form_a), data_ix);
                                        data_ix += line_offset;
                                    }
                                    // Separator rows of '=' mark the top and bottom of the record
                                    // area, and the bottom one also sets the form height.
                                    w_s_n.s = z_n.pad_end_s("", z_n.X_MAX, '=');
                                    paint_list_n.add_v(w_s_n.s, click_data_top, 1, z_n.X_MAX, z_n.font_s, z_n.Font_n, z_n.Brush_nx[z_mt_n.BACKCOLOR], z_n, z_mt_n);
                                    data_ix = data_ix + form_occurs_start;
                                    form_y_max = data_ix + 1;
                                    click_data_bottom = data_ix;
                                    paint_list_n.add_v(w_s_n.s, click_data_bottom, 1, z_n.X_MAX, z_n.font_s, z_n.Font_n, z_n.Brush_nx[z_mt_n.BACKCOLOR], z_n, z_mt_n);
                                    column_occurs = 1;
                                }
                            }
                            // A failing form_data_b(0) ends fetch_b without the error text below.
                            if (!form_data_b(0)) return false;

                            // Each shown SET field gets an empty paint slot at its grid position.
                            for (set_ix = 1; set_ix < z_n.count(set_a); set_ix++)
                            {
                                w_data_n = (ii_data_l)z_n.get_n(set_a, set_ix);
                                if ('N' != w_data_n.mark2_c && 0 != w_data_n.length0)
                                {
                                    paint_list_n.add_v("", w_data_n.line, w_data_n.column,
                                        w_data_n.length0, w_data_n.font_s, w_data_n.Font_n, w_data_n.org_Brush_n, z_n, z_mt_n);
                                }
                            }

                            // form_max is the number of records shown. INPUT programs size msg_a
                            // and sql0_a from it: form_max + 1 message slots and, for each slot,
                            // three strings per data_a entry plus three. With form_max 17 and 10
                            // entries, that is 18 slots and 18 * 33 = 594 strings.
                            form_max = line_occurs * column_occurs;
                            record_limit = record_down_limit = 0;
                            z_n.clear_v(sql0_a);

                            // INPUT starts at record 1 and page 1, with the START entry at column
                            // 12; record_down_limit follows record_limit unless CONTROL 2 or MAX
                            // is set.
                            if (z_n.equal_b(program_s, "INPUT"))
                            {
                                ((ii_data_l)z_n.get_n(data_a, START)).column = 12;
                                z_n.clear_v(msg_a);
                                record_limit = form_max;
                                if (0 == CONTROL_IX[C_2] && 0 == CONTROL_IX[C_MAX])
                                    record_down_limit = record_limit;
                                sql_column_cnt_ix[0] = z_n.count(data_a);
                                cancel = z_n.count(data_a);
                                line_cnt = 1;
                                record_cnt = 1;
                                record_start_cnt = 1;
                                column_cnt = 1;
                                page_now = 1;
                                line_now = 1;
                                for (i = 0; i <= form_max; i++)
                                {
                                    z_n.add_v(msg_a, -1);
                                    for (j = 0; j < (z_n.count(data_a) + 1) * 3; j++)
                                        z_n.add_v(sql0_a, "");
                                }
                            }
                            else
                            {
                                ((ii_data_l)z_n.get_n(data_a, START)).column = 1;
                            }
                            ((ii_data_l)z_n.get_n(data_a, START)).length0 = 1;
                            ((ii_data_l)z_n.get_n(data_a, START)).length1 = 1;

                            ((ii_data_l)z_n.get_n(data_a, START)).title_s = "_START";

                            if (1 == sw_y_scroll)
                            {
                                sw_resize_b = true;
                                scroll_y_line_top = 4;
                                if (0 == CONTROL_IX[C_HIGH])
                                    form_y_max = z_mt_n.form_y_desktop;
                                y_largechange = form_max = form_y_max - scroll_y_line_top + 1;
                                y_maximum = line_max - scroll_y_line_top + 1;
                                y_maximum = (y_maximum / y_largechange + (y_maximum % y_largechange == 0 ? 0 : 1)) * y_largechange - 1;
                                scroll_cnt_start = 0;
                                scroll_cnt_max = line_max - form_y_max;
                            }
                            // The resize runs once, after all the height changes above.
                            if (sw_resize_b) z_mt_n.sc_n.resize_v(1);
                            z_mt_n.title_bar_v();

                            if (z_n.equal_b(z_n.test_s, "TEST"))
                            {
                                display_v("****[ TEST ]****", 1, 1, 16, 'R');
                                z_n.head_c = 'R';
                            }
                            else
                            {
                                display_v(z_n.person_name_s, 1, 1, 16, 'N');
                                z_n.head_c = 'N';
                            }
                            display_v('M' == z_mt_n.program_c ? string.Concat("[", z_n.title_s, "]")
                                    : string.Concat("(", z_n.job_name_s, ")"), 1, 28, 32, z_n.head_c);

                            // The password check applies to the first program of jobs other than
                            // 'M' and 'F' unless menu security is 'X'. A stored pass date other
                            // than today clears person security; when security is not 'A' and
                            // person security is still set, a true password_b(1) skips the prompt
                            // and goes to begin2_v.
                            if (!z_n.equal_b(z_n.menu_security_s, "X")
                             && 'M' != z_mt_n.program_c
                             && 'F' != z_mt_n.program_c && 1 == program_no)
                            {
                                if (z_n.equal_b(z_mt_n.pass_date_s, "")
                                 || !z_n.equal_b(z_mt_n.pass_date_s, z_n.substring_s(
                                                          z_n.date_time_s(z_n.date_time_now_s(), 0), 0, 8)))
                                    z_n.person_security_s = "";
                                if (!z_n.equal_b(z_n.menu_security_s, "A")
                                    && !z_n.equal_b(z_n.person_security_s, ""))
                                {
                                    if (password_b(1)) { state = B_BEGIN2; continue; }
                                }
                                line = column = 0;
                                display_v((string)z_n.get_n(z_n.lang_a, z_mt_n.txt_person), 2, 4,
                                    z_mt_n.txt_person_cnt, 'N');
                                display_v((string)z_n.get_n(z_n.lang_a, z_mt_n.txt_password),
                                    2, 14 + z_mt_n.txt_person_cnt,
                                    z_mt_n.txt_password_cnt, 'N');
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

                        // When no password is needed, or password_b passed, begin2_v starts the
                        // job.
                        if (B_BEGIN2 >= state)
                        {
                            begin2_v();
                            return true;
                        }
                    }
                }
            }
        }

        // Error texts for the B_BAD_* states use the values still held when the loop stopped: the
        // name, the sx parts, or the rejected mark at index i.
        if (B_BAD_NAME == state) z_n.err_s = string.Concat("bad name \"", w_s_n.s, "\"");
        else if (B_BAD_TYPE1 == state) z_n.err_s = string.Concat("bad type1 \"", z_n.trim_s(sx[2]), "\"");
        else if (B_BAD_TYPE2 == state) z_n.err_s = string.Concat("bad type2 \"", z_n.trim_s(sx[3]), "\"");
        else if (B_BAD_MARK == state) z_n.err_s = string.Concat("bad mark \"", z_n.get_c(w_s_n.s, i), "\"");
        else if (B_BAD_FILLER == state) z_n.err_s = string.Concat("not numeric or < 1 filler \"", z_n.trim_s(sx[2]), "\"");

        // err2_s names the source by its index slot in program_name_a (0 read as 9), then the
        // sequence padded to six digits and the line text: seq '12' gives ' [000012] '.
        if (B_ERROR <= state)
        {
            if (z_n.equal_b(program_index_s, "")) z_n.err2_s = "";
            else
            {
                i = z_n.to_int(program_index_s);
                if (0 == i) i = 9;
                z_n.err2_s = string.Concat(
                    z_n.count(z_n.program_name_a) > i
                    ? (string)z_n.get_n(z_n.program_name_a, i) : "", " [",
                    z_n.pad_start_s(seq_s, 6, '0'), "] ", z_n.prog_s_n.s);
            }
            z_n.err3_s = "";
            z_mt_n.sw_err = z_n.SW_ABORT;
            return false;
        }
        return false;
    }
}
