/*
 * Most jobs are the example scripts customer_1.txt and customer_2.txt. In customer_1.txt a typed
 * mode of 1, 2 or 3 cancels, adds or changes a row. customer_2.txt lists rows under its SET
 * fields. Each test runs on a SqlTable of its own, and example_n rewrites the name CUSTOMER to
 * that table. example_n reads the script, appends extra lines, parses it through
 * TestStart.program_n, sets the menu security and shows the form with fetch_b. Keys go straight to
 * p through input_v and main_v. The checks read window cells through cell_s, field values through
 * get_data_s or get_data_b, and table contents through SqlTable.cells. SqlRuleTests checks kept
 * values in ZZZZZZ_ETC_TABLE and where paging stops.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>The jobs of the SQL layer on PostgreSQL, each through the start and the keys as a user types them, on the example scripts run on a table of the test's own.</summary>
public class SqlJobTests {
    // The example script with its table CUSTOMER replaced by the test's table and more lines at its end, parsed and shown with the given security.
    internal static ii_program_l example_n(string example_s, SqlTable t, string security_s = "X", params string[] more_sx) {
        // The path climbs four folders from the test binaries to the examples folder.
        ArrayList lines_a = new ArrayList(File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "examples", example_s)));
        // The extra lines go after the script's last line, so they extend whichever section the
        // example ends with.
        lines_a.AddRange(more_sx);
        // Both the PROGRAM= form ",X1,CUSTOMER" and the FROM form are replaced, so the query and
        // the writes both use the test's table.
        for (int k = 0; lines_a.Count > k; k++) lines_a[k] = ((string)lines_a[k]).Replace(",X1,CUSTOMER", ",X1," + t.name_s).Replace("FROM CUSTOMER X1", "FROM " + t.name_s + " X1");
        ii_program_l p = TestStart.program_n("", (string[])lines_a.ToArray(typeof(string)));
        // The security is set before fetch_b, because fetch_b shows the form.
        p.z_n.menu_security_s = security_s;
        Assert.True(p.fetch_b(), p.z_n.err_s);
        return p;
    }
    internal static void type_v(ii_program_l p, string s) {
        // The characters go to p itself, not to the current program of z_mt_n, so this suits jobs
        // that start no other program.
        foreach (char c in s) p.input_v(c);
    }
    internal static void key_v(ii_program_l p, Keys key, int times = 1) {
        for (int k = 0; times > k; k++) p.main_v(key, false, 0);
    }
    // The text the window shows starting at a cell, null when nothing starts there.
    internal static string cell_s(ii_program_l p, int line, int column) {
        // Only a piece that starts exactly at the given line and column matches, and the first
        // match wins; a cell inside a piece gives null.
        foreach (ii_data_l piece_n in p.z_mt_n.form_n.piece_a) if (piece_n.line == line && piece_n.column == column) return piece_n.data_s;
        return null;
    }
    private static string value_s(ii_program_l p, string name_s) {
        ii_zz_l value_n = new ii_zz_l();
        // get_data_b fills value_n, and on failure the assertion shows err_s; the second ii_zz_l
        // is not read afterwards.
        Assert.True(p.get_data_b(value_n, new ii_zz_l(), name_s), p.z_n.err_s);
        return value_n.s;
    }
    private static string[] rows_sx(SqlTable t) {
        // CODE and Z_CANCEL are trimmed, so a blank Z_CANCEL reads as "" and a cancelled one as
        // "1". The cells come out flat in CODE order, four per row.
        return SqlTable.cells("SELECT TRIM(CODE),NAME,AMOUNT,TRIM(Z_CANCEL) FROM " + t.name_s + " ORDER BY CODE");
    }

    [Fact]
    public void input_mode_2_adds_a_row_refuses_a_live_key_and_revives_a_cancelled_one() {
        using (SqlTable t = new SqlTable()) {
            // The SQL section runs for each row shown; STOP_BEFORE before the row is written, STOP_AFTER after.
            string[] more_sx = { "=SET{LAST=CODE};", "WORK=LAST{6}Last", "STOP_BEFORE", "=SET{AMOUNT=7};", "STOP_AFTER", "=SET{LAST=NAME};" };
            ii_program_l p = example_n("customer_1.txt", t, "X", more_sx);
            // Return lists the table, which is still empty, and then mode 2 is typed before code,
            // name and amount.
            key_v(p, Keys.Return);
            type_v(p, "2");
            key_v(p, Keys.Return);
            // The quotes in the code and the name must reach the table unchanged.
            type_v(p, "A'1");
            key_v(p, Keys.Return);
            type_v(p, "O'Neil");
            key_v(p, Keys.Return);
            type_v(p, "1500");
            key_v(p, Keys.Return);
            Assert.Equal("added", cell_s(p, 6, 1));
            // The amount is 7 and not 1500 because STOP_BEFORE set it before the write; LAST holds
            // the name that STOP_AFTER gave it.
            Assert.Equal(new[] { "A'1", "O'Neil", "7", "" }, rows_sx(t));
            Assert.Equal("O'Neil", p.get_data_s("LAST"));
            // The same key again with another name: refused, and STOP_AFTER does not run.
            key_v(p, Keys.Return, 2);
            // Six Backs clear the six characters of O'Neil before the new name is typed.
            key_v(p, Keys.Back, 6);
            type_v(p, "Zed");
            key_v(p, Keys.Return, 2);
            Assert.Equal("registered", p.z_mt_n.form_n.msg_s);
            Assert.Equal("O'Neil", p.get_data_s("LAST"));
            // Once the row is cancelled, the same key is accepted: the row is rewritten with Bea
            // and its cancel mark is cleared.
            SqlTable.exec("UPDATE " + t.name_s + " SET Z_CANCEL='1'");
            key_v(p, Keys.Return, 2);
            key_v(p, Keys.Back, 6);
            type_v(p, "Bea");
            key_v(p, Keys.Return, 2);
            Assert.Equal("", p.z_mt_n.form_n.msg_s);
            Assert.Equal(new[] { "A'1", "Bea", "7", "" }, rows_sx(t));
            // A fresh job that only lists runs the first SET of the SQL section, so LAST gets the
            // code of the row shown.
            ii_program_l list_n = example_n("customer_1.txt", t, "X", more_sx);
            key_v(list_n, Keys.Return);
            Assert.Equal("A'1", list_n.get_data_s("LAST"));
        }
    }

    [Fact]
    public void input_mode_3_writes_only_changed_columns_and_refuses_stale_or_unchanged_rows() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT) VALUES ('A1','Ann',1500)");
            ii_program_l p = example_n("customer_1.txt", t);
            key_v(p, Keys.Return);
            type_v(p, "3");
            key_v(p, Keys.Return, 2);
            // Three Backs clear Ann; afterwards only NAME and the update time appear in the UPDATE
            // that sql_old_s holds.
            key_v(p, Keys.Back, 3);
            type_v(p, "O'Bob");
            key_v(p, Keys.Return, 2);
            Assert.Equal("changed", cell_s(p, 6, 1));
            Assert.StartsWith("UPDATE " + t.name_s + " SET NAME=@P1,Z_UPDATE_TIME=", p.z_n.sql_old_s);
            Assert.Equal(new[] { "A1", "O'Bob", "1500", "" }, rows_sx(t));
            // Going through the row again with nothing typed is refused as the same data.
            key_v(p, Keys.Return, 4);
            Assert.Equal("same data", p.z_mt_n.form_n.msg_s);
            // The amount is changed behind the job's back, so the next write is refused as
            // rewritten, and the table keeps O'Bob and 7.
            SqlTable.exec("UPDATE " + t.name_s + " SET AMOUNT=7");
            key_v(p, Keys.Return, 2);
            key_v(p, Keys.Back, 3);
            type_v(p, "Cy");
            key_v(p, Keys.Return, 2);
            Assert.Equal("rewritten", p.z_mt_n.form_n.msg_s);
            Assert.Equal(new[] { "A1", "O'Bob", "7", "" }, rows_sx(t));
        }
    }

    [Fact]
    public void input_mode_1_marks_the_row_cancelled_and_the_list_shows_it() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT) VALUES ('A1','Ann',1500),('B2','Bob',2)");
            ii_program_l p = example_n("customer_1.txt", t);
            key_v(p, Keys.Return);
            type_v(p, "1");
            // Mode 1 cancels the first row, A1, while B2 keeps its blank mark.
            key_v(p, Keys.Return, 4);
            Assert.Equal("cancelled", cell_s(p, 6, 1));
            Assert.Equal(new[] { "A1", "Ann", "1500", "1", "B2", "Bob", "2", "" }, rows_sx(t));
            // Going through the same keys again is refused with the message in use.
            key_v(p, Keys.Return, 4);
            Assert.Equal("in use", p.z_mt_n.form_n.msg_s);
            ii_program_l list_n = example_n("customer_1.txt", t);
            key_v(list_n, Keys.Return);
            // A fresh list shows the cancel mark on A1's line and no mark on B2's.
            Assert.Equal(new[] { "cancelled", "" }, new[] { cell_s(list_n, 6, 1), cell_s(list_n, 7, 1) });
            Assert.Equal(list_n.z_mt_n.txt_xx_1, list_n.msg_a[1]);
        }
    }

    [Fact]
    public void an_input_list_edits_the_record_scrolled_to_the_top_row() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT) VALUES ('A1','Ann',1500),('B2','Bob',2)");
            ii_program_l p = example_n("customer_1.txt", t);
            key_v(p, Keys.Return);
            key_v(p, Keys.Down);
            // After Down, B2 sits on the top row, and the name field in data_a follows that row.
            Assert.Equal(new[] { "B2", "Bob" }, new[] { cell_s(p, 6, 14), ((ii_data_l)p.data_a[2]).data_s });
            type_v(p, "3");
            key_v(p, Keys.Return, 2);
            key_v(p, Keys.Back, 3);
            type_v(p, "Eve");
            key_v(p, Keys.Return, 2);
            // The change reaches B2, the row on top, while A1 stays as it was.
            Assert.Equal(new[] { "A1", "Ann", "1500", "", "B2", "Eve", "2", "" }, rows_sx(t));
        }
    }

    [Fact]
    public void a_jump_of_the_scroll_bar_keeps_each_rows_own_mark() {
        using (SqlTable t = new SqlTable()) {
            ii_program_l p = example_n("customer_1.txt", t);
            // rows is form_max; the table gets three times that many rows, and every row after the
            // second page is cancelled.
            int rows = p.form_max;
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,Z_CANCEL) SELECT 'C'||LPAD(N::TEXT,5,'0'),CASE WHEN N>" + 2 * rows + " THEN '1' ELSE ' ' END FROM GENERATE_SERIES(1," + 3 * rows + ") N");
            key_v(p, Keys.Return);
            // The bar moved as a drag does, past a page never shown, then back to it.
            p.scroll_y_v(2 * rows + 1, 0);
            Assert.Equal("cancelled", cell_s(p, 6, 1));
            p.scroll_y_v(rows + 1, 0);
            Assert.Equal(new[] { "C" + (rows + 1).ToString("00000"), "" }, new[] { cell_s(p, 6, 14), cell_s(p, 6, 1) });
        }
    }

    [Fact]
    public void a_section_that_fails_on_a_row_while_scrolling_leaves_the_cursor_in_its_field() {
        using (SqlTable t = new SqlTable()) {
            // The SQL section fails on the row 00001X, the ninth of page 2.
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE) SELECT CASE N WHEN 14 THEN '00001X' ELSE LPAD(N::TEXT,6,'0') END FROM GENERATE_SERIES(1,25) N");
            // The added SET copies CODE into N on each row, so the row 00001X fails.
            ii_program_l p = example_n("customer_2.txt", t, "X", "=SET{N=?CODE?};", "WORK=N{6}N");
            key_v(p, Keys.Return, 2);
            // The kind and the index of the cursor's field are noted before paging, so that the
            // failure can be shown to leave them unchanged.
            string kind_s = p.now_kind_s;
            int cnt = p.now_cnt;
            key_v(p, Keys.PageDown);
            Assert.Equal(new object[] { kind_s, cnt }, new object[] { p.now_kind_s, p.now_cnt });
        }
    }

    [Fact]
    public void output_set_fields_give_the_conditions_and_keys_page_through_the_rows() {
        using (SqlTable t = new SqlTable()) {
            // The table gets 25 customers named "N Customer" with amount N, and C00004 is
            // cancelled.
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT,Z_CANCEL) SELECT 'C'||LPAD(N::TEXT,5,'0'),N||' Customer',N,CASE N WHEN 4 THEN '1' ELSE ' ' END FROM GENERATE_SERIES(1,25) N");
            ii_program_l p = example_n("customer_2.txt", t);
            type_v(p, "C00003");
            key_v(p, Keys.Return, 2);
            // The list starts at C00003 and skips the cancelled C00004, so its ten lines run from
            // C00003 and C00005 up to C00013.
            Assert.Equal(new[] { "C00003", "C00005", "C00013" }, new[] { cell_s(p, 7, 1), cell_s(p, 8, 1), cell_s(p, 16, 1) });
            key_v(p, Keys.PageDown);
            Assert.Equal(new[] { "C00014", "PAGE 2/3" }, new[] { cell_s(p, 7, 1), cell_s(p, 1, 61) });
            // The tenth record on top is still on page 1.
            key_v(p, Keys.Up);
            Assert.Equal(new[] { "C00013", "PAGE 1/3" }, new[] { cell_s(p, 7, 1), cell_s(p, 1, 61) });
            key_v(p, Keys.Down, 2);
            Assert.Equal("C00015", cell_s(p, 7, 1));
            // C00015 is the twelfth row listed; PageUp goes back ten rows to the second, which is
            // C00005.
            key_v(p, Keys.PageUp);
            Assert.Equal("C00005", cell_s(p, 7, 1));
            // Name starts with "2": 2 and 20 on, not 12.
            ii_program_l name_n = example_n("customer_2.txt", t);
            // Return passes the code field, so the 2 is typed into the name field.
            key_v(name_n, Keys.Return);
            type_v(name_n, "2");
            key_v(name_n, Keys.Return);
            Assert.Equal(new[] { "C00002", "C00020" }, new[] { cell_s(name_n, 7, 1), cell_s(name_n, 8, 1) });
        }
    }

    [Fact]
    public void a_set_field_with_a_comparison_mark_narrows_the_list_through_where_and_left_empty_does_not() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE) VALUES ('A1'),('B2'),('C3')");
            // The SET field CODE with {<=} puts its condition into ?_WHERE1? as a parameter.
            ii_program_l p = TestStart.program_n("", "PROGRAM=OUTPUT,X1," + t.name_s, "SET={<=}CODE{6}Up to", "DATA=C_CODE{6}Code", "SQL=SELECT X1.CODE FROM " + t.name_s + " X1 ?_WHERE1? ORDER BY X1.CODE");
            Assert.True(p.fetch_b(), p.z_n.err_s);
            type_v(p, "B2");
            key_v(p, Keys.Return);
            Assert.Equal(new object[] { "A1", "B2" }, p.sql0_a.ToArray());
            Assert.Contains(" WHERE(X1.CODE<=@P1) ", p.z_n.sql_s);
            // Two Backs clear B2, and with the field empty the query has no condition and lists
            // all three rows.
            key_v(p, Keys.Back, 2);
            key_v(p, Keys.Return);
            Assert.Equal(new object[] { "A1", "B2", "C3" }, p.sql0_a.ToArray());
        }
    }

    [Fact]
    public void a_failing_statement_rolls_back_and_shows_the_database_message() {
        using (SqlTable t = new SqlTable()) {
            ii_program_l p = example_n("customer_1.txt", t);
            key_v(p, Keys.Return);
            type_v(p, "2");
            key_v(p, Keys.Return);
            type_v(p, "A1");
            key_v(p, Keys.Return, 2);
            // 99999999 is above the CHECK limit of 10000000 on AMOUNT in SqlTable, so the insert
            // fails.
            type_v(p, "99999999");
            key_v(p, Keys.Return);
            // PostgreSQL folds unquoted names to lower case, so its message names the table in
            // lower case.
            Assert.StartsWith("new row for relation \"" + t.name_s.ToLowerInvariant() + "\" violates check constraint", p.z_mt_n.form_n.msg_s);
            Assert.Empty(rows_sx(t));
            key_v(p, Keys.Return, 3);
            // Eight Backs clear the eight digits; amount 5 is then written, with NAME at its
            // default of ''.
            key_v(p, Keys.Back, 8);
            type_v(p, "5");
            key_v(p, Keys.Return);
            Assert.Equal(new[] { "A1", "", "5", "" }, rows_sx(t));
        }
    }

    [Fact]
    public void a_failed_query_shows_its_message_and_the_next_query_lists_the_rows() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT) VALUES ('A1','Ann',1500)");
            ii_program_l p = example_n("customer_2.txt", t);
            // The rename makes the query fail; the table is renamed back before the checks so that
            // Dispose can drop it.
            SqlTable.exec("ALTER TABLE " + t.name_s + " RENAME TO " + t.name_s + "_GONE");
            key_v(p, Keys.Return, 2);
            SqlTable.exec("ALTER TABLE " + t.name_s + "_GONE RENAME TO " + t.name_s);
            Assert.Equal("relation \"" + t.name_s.ToLowerInvariant() + "\" does not exist", p.z_mt_n.form_n.msg_s);
            key_v(p, Keys.Return);
            Assert.Equal(new[] { "", "A1", "Ann" }, new[] { p.z_mt_n.form_n.msg_s, cell_s(p, 7, 1), cell_s(p, 7, 8) });
        }
    }

    [Fact]
    public void copy_at_reads_its_lines_from_the_etc_table_and_table_names_resolve_to_columns() {
        using (SqlTable t = new SqlTable()) {
            // The block's lines, stored out of order, and a cancelled line that must not come.
            SqlTable.exec("INSERT INTO ZZZZZZ_ETC_TABLE (SYSTEM_KEY1,SYSTEM_KEY2,SYSTEM_ETC,Z_CANCEL) VALUES"
                + "('ZZZZZZ_COPY',RPAD('" + t.name_s + "',25)||'00020','=SET{COLUMN=''?&X1.AMOUNT?''};',' '),"
                + "('ZZZZZZ_COPY',RPAD('" + t.name_s + "',25)||'00010','WORK=COLUMN{20}Column',' '),"
                + "('ZZZZZZ_COPY',RPAD('" + t.name_s + "',25)||'00030','WORK=GONE{1}Gone','1')");
            try {
                // With -T the script runs as a time job, and run_i returns 0 when it ends without
                // error.
                ii_program_l p = TestStart.program_n("-T", "TABLE=X1," + t.name_s, "COPY=@" + t.name_s);
                Assert.Equal(0, ii_main_l.run_i(p));
                Assert.Equal("COLUMN", ((ii_data_l)Assert.Single(p.work_a)).name_s);
                // ?&X1.AMOUNT? resolves to the qualified column name, while @LENGTH1 gives 9 for
                // DECIMAL(9,0) and 30 for VARCHAR(30).
                Assert.Equal("X1.AMOUNT", value_s(p, "COLUMN"));
                Assert.Equal(t.name_s, value_s(p, "&X1.TABLE"));
                Assert.Equal("9", value_s(p, "&X1.AMOUNT@LENGTH1"));
                Assert.Equal("30", value_s(p, "&X1.NAME@LENGTH1"));
            } finally {
                // ZZZZZZ_ETC_TABLE is shared, so only this test's rows are deleted, even when the
                // checks fail.
                SqlTable.exec("DELETE FROM ZZZZZZ_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_COPY' AND SYSTEM_KEY2 LIKE '" + t.name_s + "%'");
            }
        }
    }

    // LEFT joins the second table on its key against the column JOIN_KEY= names; INNER without keys (*) on the JOIN_ON= text.
    [Theory]
    [InlineData("LEFT=X2,{0}", "JOIN_KEY=NAME", new[] { "A1", "Bee", "A2", "" })]
    [InlineData("INNER=X2,{0},X1,*", "JOIN_ON=X2.AMOUNT=X1.AMOUNT", new[] { "A2", "Bee", "", "" })]
    public void a_join_lists_a_column_of_a_second_table(string join_s, string on_s, string[] cells_sx) {
        using (SqlTable t = new SqlTable())
        using (SqlTable u = new SqlTable()) {
            // LEFT: A1's name B2 finds u's row and shows Bee, while A2's ZZ finds nothing. INNER:
            // only A2's amount of 5 matches u's row.
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT) VALUES ('A1','B2',1),('A2','ZZ',5)");
            SqlTable.exec("INSERT INTO " + u.name_s + " (CODE,NAME,AMOUNT) VALUES ('B2','Bee',5)");
            // string.Format puts the second table's name into {0} of the join line.
            ii_program_l p = TestStart.program_n("", "PROGRAM=OUTPUT,X1," + t.name_s, string.Format(join_s, u.name_s), on_s,
                "DATA=CODE{6}Code", "DATA=OTHER{30}Other", "SQL=SELECT X1.CODE,X2.NAME ?_FROM1? ?_FROM2? ORDER BY X1.CODE");
            Assert.True(p.fetch_b(), p.z_n.err_s);
            key_v(p, Keys.Return);
            Assert.Equal("", p.z_mt_n.form_n.msg_s);
            Assert.Equal(cells_sx, new[] { cell_s(p, 6, 1), cell_s(p, 6, 8), cell_s(p, 7, 1), cell_s(p, 7, 8) });
        }
    }
}

/// <summary>The rules the jobs rest on: kept values and the paging limits.</summary>
public class SqlRuleTests {
    [Fact]
    public void a_kept_value_counts_only_while_its_row_is_live() {
        // Names of this run alone: other runs use the same table at the same time.
        string key_s = "TEST_KEEP_" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        // The doubled quote stores it's kept, and Z_CANCEL marks the _GONE row as cancelled.
        SqlTable.exec("INSERT INTO ZZZZZZ_ETC_TABLE (SYSTEM_KEY1,SYSTEM_KEY2,SYSTEM_ETC,Z_CANCEL) VALUES ('ZZZZZZ_KEEP:','" + key_s + "_LIVE','it''s kept',' '),('ZZZZZZ_KEEP:','" + key_s + "_GONE','gone','1')");
        try {
            ii_program_l p = TestStart.program_n("");
            // A name starting with ! reads a kept value; a cancelled row and a missing one both
            // give "".
            Assert.Equal("it's kept", p.get_data_s("!" + key_s + "_LIVE"));
            Assert.Equal("", p.get_data_s("!" + key_s + "_GONE"));
            Assert.Equal("", p.get_data_s("!" + key_s + "_NONE"));
        } finally {
            SqlTable.exec("DELETE FROM ZZZZZZ_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_KEEP:' AND SYSTEM_KEY2 LIKE '" + key_s + "%'");
        }
    }

    [Fact]
    public void paging_stops_at_the_first_and_the_last_page() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE) SELECT 'C'||LPAD(N::TEXT,5,'0') FROM GENERATE_SERIES(1,25) N");
            ii_program_l p = SqlJobTests.example_n("customer_2.txt", t);
            SqlJobTests.key_v(p, Keys.Return, 2);
            // With 25 rows and ten to a page, the list has three pages.
            Assert.Equal(new[] { 25, 3, 10, 29 }, new[] { p.record_max, p.page_max, p.y_largechange, p.y_maximum });
            SqlJobTests.key_v(p, Keys.PageUp);
            // PageUp and Up at the top leave the first record on top.
            SqlJobTests.key_v(p, Keys.Up);
            Assert.Equal(1, p.record_start_cnt);
            // Five PageDowns stop at record 21, the start of the last page, where C00025 is the
            // fifth line and the line below it is empty.
            SqlJobTests.key_v(p, Keys.PageDown, 5);
            Assert.Equal(21, p.record_start_cnt);
            Assert.Equal(new[] { "C00025", "" }, new[] { SqlJobTests.cell_s(p, 11, 1), SqlJobTests.cell_s(p, 12, 1) });
            SqlJobTests.key_v(p, Keys.Down);
            Assert.Equal(21, p.record_start_cnt);
        }
    }
}
