/*
 * Starts programs from example scripts or from inline script lines, drives them with input_v for
 * typed characters and main_v for keys, then checks the form's pieces, field data, scroll offsets
 * and messages. Every test first passes through shown_n, which requires fetch_b to succeed and
 * reports the program's err_s if it fails. Fields are reached by index in data_a, and drawn text
 * is found by exact line and column through cell_s. The query test fills a SqlTable with 25 rows
 * and disposes of it when its using block ends.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>The window jobs, run from the example scripts through the start and main_v, then the rules they rest on.</summary>
public class WindowTests {
    private static ii_program_l start_n(string example_s) {
        // The examples folder is four directories above the test binary directory.
        string path_s = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "examples", example_s);
        return ii_main_l.start_n(new[] { path_s }, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ii.config"));
    }
    private static ii_program_l shown_n(ii_program_l p) {
        // A false result fails the test with err_s as the message. Otherwise the same program is
        // returned so calls can be chained.
        Assert.True(p.fetch_b(), p.z_n.err_s);
        return p;
    }
    private static void type_v(ii_program_l p, string s) {
        // Each character is sent on its own, as separate key presses would arrive.
        foreach (char c in s) p.input_v(c);
    }
    // The text the window shows starting at a cell, null when nothing starts there.
    private static string cell_s(ii_program_l p, int line, int column) {
        // Only a piece that starts exactly at this line and column matches. A piece that starts
        // earlier and covers the cell is not found.
        foreach (ii_data_l piece_n in p.z_mt_n.form_n.piece_a) if (piece_n.line == line && piece_n.column == column) return piece_n.data_s;
        return null;
    }
    /// <summary>
    /// Index 1 holds the first DATA line of a script and index 2 the second.
    /// </summary>
    private static ii_data_l data_n(ii_program_l p, int i) { return (ii_data_l)p.data_a[i]; }

    [Fact]
    public void form_lines_show_titles_fields_and_title_bar_and_refuse_a_non_number() {
        ii_program_l p = shown_n(start_n("not_form.txt"));
        // The title bar carries the script's file name without its extension, in parentheses.
        Assert.Equal("II (not_form)", p.z_mt_n.form_n.Text);
        Assert.Equal("Code", cell_s(p, 6, 3));
        type_v(p, "A01");
        p.main_v(Keys.Return, false, 0);
        type_v(p, "Smith");
        p.main_v(Keys.Return, false, 0);
        // Amount is the third field and gets 12x. The test expects this to be refused with a
        // message naming the field while the cursor stays on field 3.
        type_v(p, "12x");
        p.main_v(Keys.Return, false, 0);
        Assert.Equal("A01", cell_s(p, 6, 11));
        Assert.Equal("Smith", data_n(p, 2).data_s);
        Assert.Equal("not numeric (Amount)", p.z_mt_n.form_n.msg_s);
        Assert.Equal(3, p.now_cnt);
    }

    [Fact]
    public void without_form_lines_ii_format_puts_each_field_after_the_widest_title() {
        ii_program_l p = shown_n(start_n("not_noform.txt"));
        Assert.Equal("Amount", cell_s(p, 6, 1));
        Assert.Equal(new[] { 4, 5, 6 }, new[] { data_n(p, 1).line + 4, data_n(p, 2).line + 4, data_n(p, 3).line + 4 });
        // Amount, six characters wide at column 1, is the widest title. It ends at column 6, and
        // the field starts at 8.
        Assert.Equal(8, data_n(p, 2).column);
        Assert.Equal(7, p.form_y_max);
    }

    [Fact]
    public void a_field_marked_n_is_not_drawn_when_a_section_gives_it_a_value() {
        // The =SET section gives HIDDEN a value, and its DATA line carries the {N} mark.
        ii_program_l p = shown_n(TestStart.program_n("", "PROGRAM=NOT", "=SET{HIDDEN='SECRET'};", "DATA=CODE{6}Code", "DATA={N}HIDDEN{10}Hidden", "DATA=NAME{20}Name"));
        Assert.Equal("SECRET", data_n(p, 2).data_s);
        // The field still holds the value, but no piece on the form shows it.
        Assert.DoesNotContain(p.z_mt_n.form_n.piece_a.ToArray(), piece_n => "SECRET" == ((ii_data_l)piece_n).data_s);
    }

    [Fact]
    public void a_tall_wide_form_scrolls_by_line_and_page() {
        ii_program_l p = shown_n(start_n("tall.txt"));
        p.main_v(Keys.PageDown, false, 0);
        p.main_v(Keys.Up, false, 0);
        p.main_v(Keys.Control | Keys.PageDown, false, 0);
        p.main_v(Keys.Control | Keys.Left, false, 0);
        // PageDown then Up leaves y at 20, one below the 21 that repeated PageDown reaches.
        // Control+Left moves x one column left of the right limit form_right_max - 80.
        Assert.Equal(new[] { 20, p.form_right_max - 80 - 1 }, new[] { p.scroll_y_offset, p.scroll_x_offset });
        // The scroll bars must show the same values as the offsets after the moves.
        Assert.Equal(new[] { 20, p.scroll_x_offset }, new[] { p.z_mt_n.sc_n.y_scroll_n.bar_n.Value, p.z_mt_n.sc_n.x_scroll_n.bar_n.Value });
    }

    [Fact]
    public void a_menu_file_shows_its_static_page() {
        ii_program_l p = shown_n(start_n("i1_menu.txt"));
        Assert.Equal('M', p.z_mt_n.program_c);
        // The title reads II [II] here, not the file name in parentheses.
        Assert.Equal("II [II]", p.z_mt_n.form_n.Text);
        Assert.Equal("CUSTOMER MENU", cell_s(p, 4, 3));
        Assert.Equal(new[] { 9, 10 }, new[] { data_n(p, 1).line + 4, data_n(p, 1).column });
        Assert.Equal(9, p.form_y_max);
        type_v(p, "1");
        Assert.Equal("1", cell_s(p, 9, 10));
    }

    // A value goes in when it fits its type: Return then saves it (one field: back to itself).
    [Theory]
    [InlineData("{7,0,+}", "1234567", true)]
    [InlineData("{7,0,+}", "12345678", false)]
    [InlineData("{7,0,+}", "-5", false)]
    [InlineData("{7,2,-}", "-12.34", true)]
    [InlineData("{7,2,-}", "1.234", false)]
    [InlineData("{8,0,D}", "20240131", true)]
    [InlineData("{8,0,D}", "20241331", false)]
    [InlineData("{14,0,T}", "2024-01-31 10:20:30", true)]
    [InlineData("{14,0,T}", "2024-01-31 25:20:30", false)]
    [InlineData("{6}", "any 1", true)]
    public void a_value_is_taken_only_when_it_fits_the_type(string lengths_s, string value_s, bool taken_b) {
        ii_program_l p = shown_n(TestStart.program_n("", "PROGRAM=NOT", "DATA=F" + lengths_s + "Field", "FORM=@@@@@@@@@@@@@@@@@@@@@@@"));
        type_v(p, value_s);
        p.main_v(Keys.Return, false, 0);
        // With only one field, Return comes back to it. A refused value leaves data_save_s empty
        // and sets a message. For example, with {7,0,+} the values 12345678 (eight digits) and -5
        // (a sign) are refused, 1.234 has too many decimals for {7,2,-}, and month 13 or hour 25
        // fail the D and T types.
        Assert.Equal(taken_b ? value_s : "", data_n(p, 1).data_save_s);
        Assert.Equal(taken_b, "" == p.z_mt_n.form_n.msg_s);
    }

    [Fact]
    public void typing_stays_within_the_width_back_deletes_and_escape_restores() {
        ii_program_l p = shown_n(TestStart.program_n("", "PROGRAM=NOT", "DATA=A{3}A", "DATA=B{3}B"));
        // A wide character takes two columns.
        type_v(p, "\u5168ab");
        // With a width of 3, the wide character and a fill the field, so b is not added.
        Assert.Equal("\u5168a", data_n(p, 1).data_s);
        p.main_v(Keys.Left, false, 0);
        // Left puts the cursor before a, so Back removes the wide character and X is then inserted
        // in front of a.
        p.main_v(Keys.Back, false, 0);
        type_v(p, "X");
        Assert.Equal("Xa", data_n(p, 1).data_s);
        // Escape returns the field to empty, its value before typing, and the cursor stays on
        // field 1.
        p.main_v(Keys.Escape, false, 0);
        Assert.Equal(new[] { "", "1" }, new[] { data_n(p, 1).data_s, p.now_cnt.ToString() });
    }

    // List columns without FORM lines: after the INPUT message and mode cells, each as wide as its title or field, plus one; rows as many as LINE= says.
    [Theory]
    [InlineData("OUTPUT", new[] { 1, 8, 29 })]
    [InlineData("INPUT", new[] { 14, 21, 42 })]
    public void a_list_without_form_lines_gets_a_column_per_field(string kind_s, int[] columns) {
        ii_program_l p = shown_n(TestStart.program_n("", "PROGRAM=" + kind_s, "LINE=2", "DATA=CODE{6}Code", "DATA=NAME{20}Name", "DATA=AMOUNT{9,0,+}Amount"));
        // For OUTPUT, Code starts at column 1. Its width of 6 plus one puts Name at 8, and Name's
        // 20 plus one puts Amount at 29. INPUT columns start 13 columns later.
        Assert.Equal(columns, new[] { data_n(p, 1).column, data_n(p, 2).column, data_n(p, 3).column });
        Assert.Equal("Amount", cell_s(p, p.line_start, columns[2]));
        Assert.Equal(new[] { "", null }, new[] { cell_s(p, 7, columns[0]), cell_s(p, 8, columns[0]) });
    }

    // The view stops at the form's ends: y at the last page, x at the right edge minus the window width.
    [Theory]
    [InlineData(new[] { Keys.PageDown, Keys.PageDown, Keys.PageDown }, 21, 0)]
    [InlineData(new[] { Keys.Down, Keys.Up, Keys.Up }, 0, 0)]
    [InlineData(new[] { Keys.Control | Keys.PageDown, Keys.Control | Keys.PageDown, Keys.Control | Keys.Right }, 0, -1)]
    [InlineData(new[] { Keys.Control | Keys.PageDown, Keys.Control | Keys.PageUp }, 0, 0)]
    public void scrolling_stops_at_the_form_ends(Keys[] keys, int y_offset, int x_offset) {
        ii_program_l p = shown_n(start_n("tall.txt"));
        foreach (Keys key in keys) p.main_v(key, false, 0);
        // An x_offset of -1 in the data selects form_right_max - 80, which depends on the loaded
        // form.
        Assert.Equal(new[] { y_offset, -1 == x_offset ? p.form_right_max - 80 : x_offset }, new[] { p.scroll_y_offset, p.scroll_x_offset });
    }

    // Each query draws the page line on line 1, a later one with fewer rows again.
    [Fact]
    public void a_query_draws_the_page_line_and_a_second_query_draws_it_again() {
        using (SqlTable t = new SqlTable()) {
            // Inserts codes C00001 to C00025, named Customer 1 to Customer 25, each with an amount
            // equal to its number.
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT) SELECT 'C'||LPAD(N::TEXT,5,'0'),'Customer '||N,N FROM GENERATE_SERIES(1,25) N");
            ii_program_l p = SqlJobTests.example_n("customer_2.txt", t);
            SqlJobTests.key_v(p, Keys.Return, 2);
            Assert.Equal("PAGE 1/3", cell_s(p, 1, 61));
            type_v(p, "C00020");
            SqlJobTests.key_v(p, Keys.Return, 2);
            // Querying for C00020 alone yields one row, and the page line is redrawn as PAGE 1/1.
            Assert.Equal(new[] { "C00020", "PAGE 1/1" }, new[] { cell_s(p, 7, 1), cell_s(p, 1, 61) });
        }
    }

    // Return moves the cursor to a field below the window and back to one above it: the view follows.
    [Fact]
    public void the_cursor_line_stays_within_the_window_when_it_moves_out_of_view() {
        ii_program_l p = shown_n(start_n("tall.txt"));
        // Return moves from field 1 to field 2, which is below the window, then back to field 1.
        // After each move, the caret's line within the view must lie between scroll_y_line_top and
        // form_y_max.
        foreach (int field in new[] { 2, 1 }) {
            p.main_v(Keys.Return, false, 0);
            Assert.Equal(field, p.now_cnt);
            Assert.InRange(p.z_mt_n.form_n.caret_line - p.scroll_y_offset, p.scroll_y_line_top, p.form_y_max);
        }
    }
}
