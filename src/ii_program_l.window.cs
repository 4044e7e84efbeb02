using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>The screen side of ii_program_l: drawing, the key handler and the current item.</summary>
public partial class ii_program_l {
    /// <summary>Text at a cell, cut to width columns, in a colour letter of ii_data_l.color_n; 'W' is a (white) input cell.</summary>
    private void display_v(string text_si, int line_ii, int column_ii, int width_ii, char color_ci) {
        if (null == z_mt_n.form_n) return;
        z_mt_n.form_n.put_v(z_n.set_unicode_s(text_si, 1, width_ii, 0), line_ii, column_ii, width_ii, ii_data_l.color_n(z_n.to_string_s(color_ci), z_n), 'W' == color_ci ? '#' : ' ');
    }
    /// <summary>An item of the current kind at the current base line/column: sw 0 blank, else its value (masked for the password).</summary>
    private void display_v(int sw_ii, ii_data_l data_ni, string kind_si) {
        string s = 0 == sw_ii ? "" : data_ni.data_s;
        if (z_n.equal_b(kind_si, "PASSWORD") && PASSWORD == z_n.security_a.IndexOf(data_ni)) s = z_n.pad_end_s("", z_n.length(s), '*');
        field_v(data_ni, s, line, column);
    }
    /// <summary>An item at its line/column plus the given base: shown 0 blank, 1 its value.</summary>
    public void display_v(int shown_ii, ii_data_l data_ni, int line_ii, int column_ii) {
        field_v(data_ni, 0 == shown_ii ? "" : data_ni.data_s, line_ii, column_ii);
    }
    /// <summary>The current item now_n (the password prompt draws its two items this way).</summary>
    private void display_v(int sw_ii) {
        display_v(sw_ii, now_n, now_kind_s);
    }
    private void field_v(ii_data_l data_ni, string s_si, int line_ii, int column_ii) {
        if (null == z_mt_n.form_n || 'N' == data_ni.mark2_c) return;
        // Form text is no input, whatever its mark.
        bool input_b = z_n.equal_b(data_ni.mark2_c, ' ', '/', '!', '#') && !form_data_a.Contains(data_ni);
        z_mt_n.form_n.put_v(z_n.set_unicode_s(s_si, 1, data_ni.length0, 0), line_ii + data_ni.line, column_ii + data_ni.column, data_ni.length0, data_ni.Brush_n, input_b ? '#' : ' ');
    }
    /// <summary>The message line ("" clears it).</summary>
    private void display_msg_v(string s_si) {
        if (null != z_mt_n.form_n) z_mt_n.form_n.msg_v(s_si);
    }
    /// <summary>The clock at the right of line 1, when a query starts.</summary>
    private void display_time_v() {
        display_v(z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(), 0), 9, 8), 1, z_n.X_MAX - 7, 8, 'N');
    }
    /// <summary>The page indicator on line 1: "PAGE now/max".</summary>
    private void display_page_v() {
        display_v(page_s + " " + z_n.to_string_s(page_now) + "/" + z_n.to_string_s(page_max), 1, z_n.X_MAX - 19, 12, 'N');
    }

    /// <summary>
    /// The key handler. b is false at every call site and is not used; sw 1 (a Left key fed while
    /// the view scrolls) moves only the caret, as any Left does. Keys.None puts the cursor on an
    /// input field. Return checks the field and goes to the next input field; past the last one
    /// (mark '/' for DATA, '#' for SET, or the password) the program kind acts. Escape restores the
    /// saved values. Up/Down and PageUp/PageDown scroll y; with Control, Left/Right and
    /// PageUp/PageDown scroll x.
    /// </summary>
    public void main_v(Keys key, bool b, int sw_ii) {
        // -2 stopped the call chain that started a program; a key starts a new chain.
        z_n.sw_program = -1;
        bool control_b = Keys.Control == (key & Keys.Modifiers);
        int record_was = record_cnt;
        switch (key & Keys.KeyCode) {
            case Keys.Return:
                return_v();
                break;
            case Keys.Escape:
                // Escape restores changed values; with nothing changed it ends the program.
                if (z_n.equal_b(now_kind_s, "PASSWORD")) break;
                if (!changed_b()) {
                    end_v();
                    return;
                }
                data_cancel_v(z_n.equal_b(now_kind_s, "SET") ? "SET" : "DATA");
                first_input_v();
                break;
            case Keys.Back:
                if (!input_now_b() || 0 == keyboard_n.unicode) break;
                now_n.data_s = z_n.substring_s(now_n.data_s, 0, keyboard_n.unicode - 1) + z_n.substring_s(now_n.data_s, keyboard_n.unicode);
                keyboard_n.unicode--;
                break;
            case Keys.Left:
                if (control_b) scroll_x_line_up_v();
                else if (0 < keyboard_n.unicode) keyboard_n.unicode--;
                break;
            case Keys.Right:
                if (control_b) scroll_x_line_down_v();
                else if (input_now_b() && z_n.length(now_n.data_s) > keyboard_n.unicode) keyboard_n.unicode++;
                break;
            case Keys.Up:
                scroll_y_line_up_v(2);
                break;
            case Keys.Down:
                scroll_y_line_down_v(2);
                break;
            case Keys.PageUp:
                if (control_b) scroll_x_page_up_v(); else scroll_y_page_up_v(2);
                break;
            case Keys.PageDown:
                if (control_b) scroll_x_page_down_v(); else scroll_y_page_down_v(2);
                break;
            default:
                if (!input_now_b()) next_input_b(now_cnt);
                break;
        }
        // The row an INPUT list edits is its top row: scrolling to another record takes its values.
        if (record_was != record_cnt && z_n.equal_b(program_s, "INPUT") && z_n.equal_b(now_kind_s, "DATA", "START")) row_v();
        show_v();
    }
    private bool changed_b() {
        ArrayList list_a = kind_a();
        for (int k = 1; z_n.count(list_a) > k; k++) if (!z_n.equal_b(((ii_data_l)z_n.get_n(list_a, k)).data_s, ((ii_data_l)z_n.get_n(list_a, k)).data_save_s)) return true;
        return false;
    }
    /// <summary>A typed character goes into the current input field at the caret, within the field's width.</summary>
    public void input_v(char key_ci) {
        if (!input_now_b()) return;
        string s = z_n.substring_s(now_n.data_s, 0, keyboard_n.unicode) + key_ci + z_n.substring_s(now_n.data_s, keyboard_n.unicode);
        if (z_n.form_length(s) > now_n.length0) return;
        now_n.data_s = s;
        keyboard_n.unicode++;
        show_v();
    }
    /// <summary>True when there is a current item: now_n is then now_a[now_cnt].</summary>
    private bool now_kind_b() {
        if (null == now_a || !z_n.equal_b(now_kind_s, "DATA", "START", "SET", "PASSWORD") || 0 > now_cnt || z_n.count(now_a) <= now_cnt) return false;
        now_n = (ii_data_l)z_n.get_n(now_a, now_cnt);
        return true;
    }

    // The list of the current kind: now_a may be a copy of it after form_data_b.
    private ArrayList kind_a() {
        return z_n.equal_b(now_kind_s, "SET") ? set_a : z_n.equal_b(now_kind_s, "PASSWORD") ? z_n.security_a : data_a;
    }
    // Fields marked ' ', '/', '!' or '#' take input; set_a[0] never does, data_a[0] (START) only from data_start.
    private bool input_b(ArrayList list_ai, int cnt_ii) {
        if (0 > cnt_ii || z_n.count(list_ai) <= cnt_ii) return false;
        if (list_ai == set_a && 1 > cnt_ii || list_ai == data_a && data_start > cnt_ii) return false;
        return z_n.equal_b(((ii_data_l)z_n.get_n(list_ai, cnt_ii)).mark2_c, ' ', '/', '!', '#');
    }
    private bool input_now_b() {
        return now_kind_b() && input_b(kind_a(), now_cnt);
    }
    // Moves the cursor to the first input field at or after from_ii, with the caret after its text.
    private bool next_input_b(int from_ii) {
        ArrayList list_a = kind_a();
        for (int k = from_ii; z_n.count(list_a) > k; k++) if (input_b(list_a, k)) {
            if (list_a == data_a) now_kind_s = START == k ? "START" : "DATA";
            now_a = list_a;
            now_cnt = k;
            keyboard_n.unicode = z_n.length(((ii_data_l)z_n.get_n(list_a, k)).data_s);
            // A field out of view scrolls into it, to the last line from below, to the first from
            // above, within the offsets fetch_b allows.
            int y = line + ((ii_data_l)z_n.get_n(list_a, k)).line;
            if (1 == sw_y_scroll && scroll_y_line_top <= y && (scroll_y_line_top > y - scroll_y_offset || form_y_max < y - scroll_y_offset)) scroll_y_v(1 + Math.Max(scroll_cnt_start, Math.Min(scroll_cnt_max, form_y_max < y - scroll_y_offset ? y - form_y_max : y - scroll_y_line_top)), 0);
            return true;
        }
        return false;
    }
    private void first_input_v() {
        next_input_b(z_n.equal_b(now_kind_s, "SET") ? 1 : z_n.equal_b(now_kind_s, "PASSWORD") ? PERSON : data_start);
    }
    // Return: a field whose value does not fit its type or its checks keeps the cursor and shows
    // the message; a field that fits runs its own code, then the cursor moves on, or to the field
    // an EXIT{} of the code named.
    private void return_v() {
        if (now_kind_b()) {
            if (!check_b(now_n) || !allowed_b(now_n)) {
                display_msg_v(z_n.err_s);
                return;
            }
            display_msg_v("");
            exit_cnt = -1;
            if (!z_n.equal_b(now_kind_s, "PASSWORD") && !field_section_b()) return;
            if (0 <= exit_cnt) {
                next_input_b(exit_cnt);
                return;
            }
        }
        next_field_v();
    }
    /// <summary>
    /// A mouse click at a cell: on an input field of the current kind the cursor moves there, when
    /// the field left passes its checks as with Return, and the field's CLICK= code runs as a
    /// section (an EXIT{} in it moves the cursor on).
    /// </summary>
    public void click_v(int line_ii, int column_ii) {
        ArrayList list_a = kind_a();
        for (int k = 0; z_n.count(list_a) > k; k++) {
            ii_data_l data_n = (ii_data_l)z_n.get_n(list_a, k);
            if (!input_b(list_a, k) || line + data_n.line != line_ii || column + data_n.column > column_ii || column + data_n.column + data_n.length0 <= column_ii) continue;
            if (now_kind_b() && (!check_b(now_n) || !allowed_b(now_n))) {
                display_msg_v(z_n.err_s);
                return;
            }
            display_msg_v("");
            next_input_b(k);
            exit_cnt = -1;
            if (0 != statements_i(data_n.click_s, now_kind_s)) display_msg_v(z_n.err_s);
            else next_input_b(0 <= exit_cnt ? exit_cnt : k);
            show_v();
            return;
        }
    }
    private void next_field_v() {
        if (now_kind_b()) {
            bool last_b = z_n.equal_b(now_kind_s, "SET") ? '#' == now_n.mark2_c : z_n.equal_b(now_kind_s, "PASSWORD") ? PASSWORD == now_cnt : '/' == now_n.mark2_c;
            if (!last_b && next_input_b(now_cnt + 1)) return;
        }
        // Past the last input field: SET input runs the query (INPUT then edits its rows), the
        // password logs in, INPUT data is written, other data is kept as the saved state.
        if (z_n.equal_b(now_kind_s, "SET")) {
            set_where_v();
            z_mt_n.sw_err = z_n.SW_OFF;
            if (!run_sql_b()) {
                display_msg_v(z_n.err_s);
                return;
            }
            display_page_v();
            if (z_n.equal_b(program_s, "INPUT")) {
                row_v();
                return;
            }
        } else if (z_n.equal_b(now_kind_s, "PASSWORD")) {
            // A login takes the prompt line away and puts the person on line 1, drawn before it.
            if (password_b(0)) {
                foreach (ii_data_l data_n in z_n.security_a) display_v("", data_n.line, data_n.column, data_n.length0, 'N');
                display_v("", 2, 4, z_mt_n.txt_person_cnt, 'N');
                display_v("", 2, 14 + z_mt_n.txt_person_cnt, z_mt_n.txt_password_cnt, 'N');
                if ('N' == z_n.head_c) display_v(z_n.person_name_s, 1, 1, 16, 'N');
                begin2_v();
                if (z_n.SW_OFF != z_mt_n.sw_err) begin_failed_v();
                return;
            }
            // The refused password, cleared by password_b, is drawn again.
            display_v(2);
            display_msg_v(z_n.err_s);
        } else if (z_n.equal_b(program_s, "INPUT")) write_v();
        else data_save_v("DATA");
        first_input_v();
    }
    // The INPUT write of the current row, and its message in the row.
    private void write_v() {
        if (0 != program_i(0, z_n.real_test_s)) display_msg_v(z_n.err_s);
        else if (-2 != z_n.sw_program) {
            if (z_n.count(msg_a) > record_cnt) z_n.set_v(msg_a, record_cnt, sw_msg);
            display_v(z_n.substring_s((string)z_n.get_n(z_n.lang_a, sw_msg), 1), line + ((ii_data_l)z_n.get_n(data_a, START)).line, 1 + column, 10, 'L');
            data_save_v("DATA");
        }
    }
    // The current record's row of an INPUT list: its values from sql0_a, saved for the compare.
    private void row_v() {
        int pos = (record_cnt - 1) * sql_column_cnt_ix[0];
        begin_data_v();
        line = line_start;
        for (int k = 1; z_n.count(data_a) > k; k++) ((ii_data_l)z_n.get_n(data_a, k)).data_s = sql_column_cnt_ix[0] >= k && z_n.count(sql0_a) > pos + k - 1 ? (string)z_n.get_n(sql0_a, pos + k - 1) : "";
        data_save_v("DATA");
        first_input_v();
    }
    /// <summary>A value fits its type1: '+' a number without sign, '-' a signed one, both within length1 digits of which length2 decimals; 'D' a date; 'E'/'T' a date and time. Empty always fits.</summary>
    private bool check_b(ii_data_l data_ni) {
        string s = z_n.replace_s(z_n.trim_s(data_ni.data_s), ",", ""), bad_s = "";
        if (z_n.equal_b(s, "")) return true;
        switch (z_n.get_c(data_ni.type1_s, 0)) {
            case '+':
            case '-':
                z_n.to_decimal_d(s, z_n.get_c(data_ni.type1_s, 0), z_n.decimal_d(0), 0);
                string[] part_sx = z_n.split_sx(z_n.replace_s(z_n.replace_s(s, "-", ""), "+", ""), '.');
                if (!z_n.return_b || z_n.length(part_sx[0]) > data_ni.length1 - data_ni.length2 || 1 < z_n.count(part_sx) && z_n.length(part_sx[1]) > data_ni.length2) bad_s = "not numeric";
                break;
            case 'D':
                if (z_n.equal_b(z_n.date_good_s(s, 0), "")) bad_s = "not date";
                break;
            case 'E':
            case 'T':
                if (z_n.equal_b(z_n.date_time_good_s(s), "")) bad_s = "not date time";
                break;
        }
        if (z_n.equal_b(bad_s, "")) return true;
        z_n.err_s = z_n.equal_b(data_ni.message_s, "") ? bad_s + " (" + data_ni.title_s + ")" : data_ni.message_s;
        return false;
    }
    /// <summary>
    /// The field's checks: CHECK= (check_s) lists the allowed values separated by commas; CHECK2=
    /// (check2_s) too, each value optionally followed by a blank and a comment, or it is a query
    /// starting with "SELECT " whose first column gives them. A value not allowed fails with the
    /// field's message, or "not found" and the value. An empty value passes.
    /// </summary>
    private bool allowed_b(ii_data_l data_ni) {
        string s = z_n.trim_s(data_ni.data_s);
        ii_zz_l query_n = new ii_zz_l();
        for (int kind = 0; 2 > kind; kind++) {
            string list_s = 0 == kind ? data_ni.check_s : data_ni.check2_s;
            ArrayList allowed_a = new ArrayList();
            if (z_n.equal_b(s, "") || z_n.equal_b(z_n.trim_s(list_s), "")) continue;
            if (1 == kind && z_n.starts_with_b(z_n.upper_s(z_n.trim_s(list_s)), "SELECT ")) {
                if (!z_mt_n.edit_b(query_n, list_s)) return false;
                set_where_parameter_v();
                if (0 != z_mt_n.sql_n.sql_usr(query_n.s, z_n.inp_out_s)) return false;
                for (int k = 0; 0 < z_n.db_column_cnt && z_n.count(z_mt_n.sql_n.sql_a) > k; k += z_n.db_column_cnt) z_n.add_v(allowed_a, z_n.trim_s((string)z_n.get_n(z_mt_n.sql_n.sql_a, k)));
            } else foreach (string value_s in z_n.split_sx(list_s, ',')) z_n.add_v(allowed_a, 0 == kind ? z_n.trim_s(value_s) : z_n.split_sx(z_n.trim_s(value_s), ' ')[0]);
            if (allowed_a.Contains(s)) continue;
            z_n.err_s = z_n.equal_b(data_ni.message_s, "") ? "not found (" + s + ")" : data_ni.message_s;
            return false;
        }
        return true;
    }
    // Redraws the current input field and puts the caret in it.
    private void show_v() {
        // A program that has started another, or has ended, leaves the window to the running one.
        if (null == z_mt_n.form_n || 0 == z_n.count(z_mt_n.program_list_n.a) || this != z_mt_n.program_n()) return;
        if (!input_now_b()) {
            z_mt_n.form_n.caret_v(0, 0);
            return;
        }
        display_v(2);
        z_mt_n.form_n.caret_v(line + now_n.line, column + now_n.column + z_n.form_length(z_n.substring_s(now_n.data_s, 0, keyboard_n.unicode)));
    }
}
