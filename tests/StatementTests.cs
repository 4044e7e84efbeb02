/*
 * These tests run statements in sections, field checks and CLICK= through scripts given line by
 * line. shown_n parses a script through TestStart.program_n and shows its form with fetch_b, for
 * tests that go on to type keys. time_job_n starts the script with -T and runs it to the end
 * through ii_main_l.run_i, which must return 0. data_n reads data_a by index; in these scripts,
 * indices 1, 2 and 3 follow the DATA= lines in order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>The section statements SQL1, SQL2, SQL_SET, COLOR and EXIT, the field checks and CLICK=, through the start and the keys.</summary>
public class StatementTests {
    private static ii_program_l shown_n(params string[] lines_sx) {
        ii_program_l p = TestStart.program_n("", lines_sx);
        Assert.True(p.fetch_b(), p.z_n.err_s);
        return p;
    }
    private static ii_program_l time_job_n(params string[] lines_sx) {
        ii_program_l p = TestStart.program_n("-T", lines_sx);
        Assert.Equal(0, ii_main_l.run_i(p));
        return p;
    }
    private static ii_data_l data_n(ii_program_l p, int i) { return (ii_data_l)p.data_a[i]; }

    [Fact]
    public void sql1_in_a_time_job_writes_a_row_and_sql2_counts_its_rows_and_columns() {
        using (SqlTable t = new SqlTable()) {
            // "Ann" is handed over as the first run parameter, and ?_EXE_PARAMETER1? in the INSERT
            // takes its value.
            ii_program_l p = TestStart.program_n("-T", new[] { "=SQL1{INSERT INTO " + t.name_s + " (CODE,NAME) VALUES ('A1','?_EXE_PARAMETER1?')};", "=SQL2{SELECT CODE,NAME FROM " + t.name_s + "};" }, "Ann");
            Assert.Equal(0, ii_main_l.run_i(p));
            Assert.Equal(new[] { "A1", "Ann" }, SqlTable.cells("SELECT TRIM(CODE),NAME FROM " + t.name_s));
            // SQL1 reports one row written and no columns, while SQL2 reports the one row it read
            // and its two columns.
            Assert.Equal(new[] { "1", "0", "1", "2" }, new[] { p.get_data_s("_SQL1_COUNT"), p.get_data_s("_SQL1_COLUMN"), p.get_data_s("_SQL2_COUNT"), p.get_data_s("_SQL2_COLUMN") });
        }
    }

    [Fact]
    public void sql_set_gives_fields_the_columns_of_the_first_row() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT) VALUES ('A1','Ann',5),('B2','Bob',7)");
            // Each field takes a column by its name, in any letter case. The first row by CODE
            // gives Ann and 5, and the counts give two rows and two columns.
            ii_program_l p = time_job_n("WORK=N{30}Name", "WORK=M{9,0,+}Amount", "=SQL_SET{N=NAME, M=amount}SELECT NAME,AMOUNT FROM " + t.name_s + " ORDER BY CODE;");
            Assert.Equal(new[] { "Ann", "5", "2", "2" }, new[] { p.get_data_s("N"), p.get_data_s("M"), p.get_data_s("_SQL_SET_COUNT"), p.get_data_s("_SQL_SET_COLUMN") });
            ii_program_l bad_n = TestStart.program_n("-T", "WORK=N{30}Name", "=SQL_SET{N=NONE}SELECT NAME FROM " + t.name_s + ";");
            // A column the query doesn't return makes run_i give 1, with err_s naming the mapping.
            Assert.Equal(1, ii_main_l.run_i(bad_n));
            Assert.Equal("not found (column) SQL_SET{N=NONE}", bad_n.z_n.err_s);
            // A SET field's condition (?_WHERE1?) gets its value in a section's statement as in the query.
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE) VALUES ('C3')");
            // The SQL_SET in the COLOR section uses the same ?_WHERE1? as the query, so with B2
            // typed it counts A1 and B2.
            ii_program_l list_n = shown_n("PROGRAM=OUTPUT,X1," + t.name_s, "SET={<=}CODE{6}Up to", "DATA=C_CODE{6}Code", "SQL=SELECT X1.CODE FROM " + t.name_s + " X1 ?_WHERE1? ORDER BY X1.CODE", "WORK=W{9}Count", "COLOR", "=SQL_SET{W=N}SELECT COUNT(*) AS N FROM " + t.name_s + " X1 ?_WHERE1?;");
            SqlJobTests.type_v(list_n, "B2");
            SqlJobTests.key_v(list_n, Keys.Return);
            Assert.Equal(new[] { "2", "" }, new[] { list_n.get_data_s("W"), list_n.z_mt_n.form_n.msg_s });
        }
    }

    [Fact]
    public void a_color_section_colours_a_field_by_a_value() {
        // The COLOR section sets the brush of NAME from the value of CODE: typing R turns it red.
        ii_program_l p = shown_n("PROGRAM=NOT", "DATA=CODE{1}Colour", "DATA=NAME{10}Name", "COLOR", "=COLOR{NAME=?CODE?};", "FORM=@", "FORM=@@@@@@@@@@");
        Assert.Same(Brushes.Black, data_n(p, 2).Brush_n);
        SqlJobTests.type_v(p, "R");
        SqlJobTests.key_v(p, Keys.Return, 2);
        Assert.Same(Brushes.Red, data_n(p, 2).Brush_n);
        Assert.Contains(p.z_mt_n.form_n.piece_a.ToArray(), o => 5 == ((ii_data_l)o).line && Brushes.Red == ((ii_data_l)o).Brush_n);
    }

    [Fact]
    public void exit_in_a_fields_code_moves_the_cursor_to_the_named_field() {
        // A's code skips B and sends the cursor to C, the third field; C's code names A, which
        // comes earlier.
        ii_program_l p = shown_n("PROGRAM=NOT", "DATA=A{3}A", "=EXIT{C};", "DATA=B{3}B", "DATA=C{3}C", "=EXIT{A};");
        SqlJobTests.key_v(p, Keys.Return);
        Assert.Equal(3, p.now_cnt);
        // Only the field itself or a later one can be named.
        SqlJobTests.key_v(p, Keys.Return);
        Assert.Equal(new object[] { 3, "not found (data name) EXIT[A]" }, new object[] { p.now_cnt, p.z_mt_n.form_n.msg_s });
    }

    [Fact]
    public void checks_keep_the_cursor_on_a_value_not_listed_and_a_select_check_reads_its_first_column() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME) VALUES ('A1','Y'),('A2','X')");
            // B takes the first word of each CHECK2 entry, X or Y, and shows MESSAGE otherwise.
            // C's CHECK2 is a query with ?B? in it, so with B at Y only A1 passes.
            ii_program_l p = shown_n("PROGRAM=NOT", "DATA=A{3}A", "CHECK=A1, B2", "DATA=B{3}B", "CHECK2=X Ex", "CHECK2=,Y Why", "MESSAGE=only X or Y",
                "DATA=C{6}C", "CHECK2=SELECT CODE,NAME FROM " + t.name_s, "CHECK2=WHERE NAME='?B?'");
            SqlJobTests.type_v(p, "C1");
            SqlJobTests.key_v(p, Keys.Return);
            Assert.Equal(new object[] { 1, "not found (C1)" }, new object[] { p.now_cnt, p.z_mt_n.form_n.msg_s });
            SqlJobTests.key_v(p, Keys.Back, 2);
            SqlJobTests.type_v(p, "B2");
            SqlJobTests.key_v(p, Keys.Return);
            // Ex is the text of an entry, not its value, so it is refused.
            SqlJobTests.type_v(p, "Ex");
            SqlJobTests.key_v(p, Keys.Return);
            Assert.Equal(new object[] { 2, "only X or Y" }, new object[] { p.now_cnt, p.z_mt_n.form_n.msg_s });
            SqlJobTests.key_v(p, Keys.Back, 2);
            SqlJobTests.type_v(p, "Y");
            SqlJobTests.key_v(p, Keys.Return);
            SqlJobTests.type_v(p, "A2");
            SqlJobTests.key_v(p, Keys.Return);
            Assert.Equal(new object[] { 3, "not found (A2)" }, new object[] { p.now_cnt, p.z_mt_n.form_n.msg_s });
            // One Back removes the 2 of A2, and typing 1 gives A1.
            SqlJobTests.key_v(p, Keys.Back);
            SqlJobTests.type_v(p, "1");
            SqlJobTests.key_v(p, Keys.Return);
            // data_save_s holds the values the checks accepted.
            Assert.Equal(new[] { "B2", "Y", "A1", "" }, new[] { data_n(p, 1).data_save_s, data_n(p, 2).data_save_s, data_n(p, 3).data_save_s, p.z_mt_n.form_n.msg_s });
        }
    }

    [Fact]
    public void a_click_on_a_field_moves_the_cursor_there_after_the_checks_and_runs_its_click_code() {
        ii_program_l p = shown_n("PROGRAM=NOT", "DATA=A{3}A", "CHECK=A1", "DATA=B{5}B", "CLICK=SET{B='hey'};", "FORM=A @@@", "FORM=B @@@@@");
        SqlJobTests.type_v(p, "ZZ");
        // A still holds ZZ, which fails its check, so the cursor stays on A with the check's
        // message.
        p.click_v(5, 5);
        Assert.Equal(new object[] { 1, "not found (ZZ)", "" }, new object[] { p.now_cnt, p.z_mt_n.form_n.msg_s, data_n(p, 2).data_s });
        SqlJobTests.key_v(p, Keys.Back, 2);
        SqlJobTests.type_v(p, "A1");
        p.click_v(5, 5);
        // After A passes, the click moves the cursor to B and runs its CLICK code, and the value
        // hey is drawn at column 3.
        Assert.Equal(new object[] { 2, "", "hey" }, new object[] { p.now_cnt, p.z_mt_n.form_n.msg_s, SqlJobTests.cell_s(p, 5, 3) });
        Assert.Equal(new[] { 5, 6 }, new[] { p.z_mt_n.form_n.caret_line, p.z_mt_n.form_n.caret_column });
    }

    [Fact]
    public void a_failing_sql1_in_stop_before_rolls_the_input_write_back_with_the_database_message() {
        using (SqlTable t = new SqlTable()) {
            string[] lines_sx = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "examples", "customer_1.txt"));
            for (int k = 0; lines_sx.Length > k; k++) lines_sx[k] = lines_sx[k].Replace(",X1,CUSTOMER", ",X1," + t.name_s).Replace("FROM CUSTOMER X1", "FROM " + t.name_s + " X1");
            // The example goes in as one argument joined by newlines, followed by a STOP_BEFORE
            // section whose first SQL1 inserts B2 and whose second breaks the amount check.
            ii_program_l p = shown_n(string.Join("\n", lines_sx), "STOP_BEFORE", "=SQL1{INSERT INTO " + t.name_s + " (CODE,NAME) VALUES ('B2','before')};", "=SQL1{UPDATE " + t.name_s + " SET AMOUNT=99999999};");
            SqlJobTests.key_v(p, Keys.Return);
            SqlJobTests.type_v(p, "2");
            SqlJobTests.key_v(p, Keys.Return);
            SqlJobTests.type_v(p, "A1");
            SqlJobTests.key_v(p, Keys.Return, 3);
            Assert.StartsWith("new row for relation \"" + t.name_s.ToLowerInvariant() + "\" violates check constraint", p.z_mt_n.form_n.msg_s);
            // The failing SQL1 undoes the whole write, so neither A1 nor the B2 from the first
            // SQL1 stays in the table.
            Assert.Empty(SqlTable.cells("SELECT CODE FROM " + t.name_s));
        }
    }
}
