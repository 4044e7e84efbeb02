using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>The jobs of the SQL layer on PostgreSQL, each through the start and the keys as a user types them, on the example scripts run on a table of the test's own.</summary>
public class SqlJobTests {
    // The example script with its table CUSTOMER replaced by the test's table, parsed and shown.
    internal static ii_program_l example_n(string example_s, SqlTable t) {
        string[] lines_sx = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "examples", example_s));
        for (int k = 0; lines_sx.Length > k; k++) lines_sx[k] = lines_sx[k].Replace(",X1,CUSTOMER", ",X1," + t.name_s).Replace("FROM CUSTOMER X1", "FROM " + t.name_s + " X1");
        ii_program_l p = TestStart.program_n("", lines_sx);
        Assert.True(p.fetch_b(), p.z_n.err_s);
        return p;
    }
    internal static void type_v(ii_program_l p, string s) {
        foreach (char c in s) p.input_v(c);
    }
    internal static void key_v(ii_program_l p, Keys key, int times = 1) {
        for (int k = 0; times > k; k++) p.main_v(key, false, 0);
    }
    // The text the window shows starting at a cell, null when nothing starts there.
    internal static string cell_s(ii_program_l p, int line, int column) {
        foreach (ii_data_l piece_n in p.z_mt_n.form_n.piece_a) if (piece_n.line == line && piece_n.column == column) return piece_n.data_s;
        return null;
    }
    private static string value_s(ii_program_l p, string name_s) {
        ii_zz_l value_n = new ii_zz_l();
        Assert.True(p.get_data_b(value_n, new ii_zz_l(), name_s), p.z_n.err_s);
        return value_n.s;
    }
    private static string[] rows_sx(SqlTable t) {
        return SqlTable.cells("SELECT TRIM(CODE),NAME,AMOUNT,TRIM(Z_CANCEL) FROM " + t.name_s + " ORDER BY CODE");
    }

    [Fact]
    public void job1_input_mode_2_adds_a_row_refuses_a_live_key_and_revives_a_cancelled_one() {
        using (SqlTable t = new SqlTable()) {
            ii_program_l p = example_n("customer_1.txt", t);
            key_v(p, Keys.Return);
            type_v(p, "2");
            key_v(p, Keys.Return);
            type_v(p, "A1");
            key_v(p, Keys.Return);
            type_v(p, "Ann");
            key_v(p, Keys.Return);
            type_v(p, "1500");
            key_v(p, Keys.Return);
            Assert.Equal("added", cell_s(p, 6, 1));
            Assert.Equal(new[] { "A1", "Ann", "1500", "" }, rows_sx(t));
            // The same key again, through mode, key, name and amount.
            key_v(p, Keys.Return, 4);
            Assert.Equal("registered", p.z_mt_n.form_n.msg_s);
            SqlTable.exec("UPDATE " + t.name_s + " SET Z_CANCEL='1'");
            key_v(p, Keys.Return, 2);
            key_v(p, Keys.Back, 3);
            type_v(p, "Bea");
            key_v(p, Keys.Return, 2);
            Assert.Equal("", p.z_mt_n.form_n.msg_s);
            Assert.Equal(new[] { "A1", "Bea", "1500", "" }, rows_sx(t));
        }
    }

    [Fact]
    public void job2_input_mode_3_writes_only_changed_columns_and_refuses_stale_or_unchanged_rows() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT) VALUES ('A1','Ann',1500)");
            ii_program_l p = example_n("customer_1.txt", t);
            key_v(p, Keys.Return);
            type_v(p, "3");
            key_v(p, Keys.Return, 2);
            key_v(p, Keys.Back, 3);
            type_v(p, "Bob");
            key_v(p, Keys.Return, 2);
            Assert.Equal("changed", cell_s(p, 6, 1));
            Assert.StartsWith("UPDATE " + t.name_s + " SET NAME='Bob',Z_UPDATE_TIME=", p.z_n.sql_old_s);
            Assert.Equal(new[] { "A1", "Bob", "1500", "" }, rows_sx(t));
            key_v(p, Keys.Return, 4);
            Assert.Equal("same data", p.z_mt_n.form_n.msg_s);
            SqlTable.exec("UPDATE " + t.name_s + " SET AMOUNT=7");
            key_v(p, Keys.Return, 2);
            key_v(p, Keys.Back, 3);
            type_v(p, "Cy");
            key_v(p, Keys.Return, 2);
            Assert.Equal("rewritten", p.z_mt_n.form_n.msg_s);
            Assert.Equal(new[] { "A1", "Bob", "7", "" }, rows_sx(t));
        }
    }

    [Fact]
    public void job3_input_mode_1_marks_the_row_cancelled_and_the_list_shows_it() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT) VALUES ('A1','Ann',1500),('B2','Bob',2)");
            ii_program_l p = example_n("customer_1.txt", t);
            key_v(p, Keys.Return);
            type_v(p, "1");
            key_v(p, Keys.Return, 4);
            Assert.Equal("cancelled", cell_s(p, 6, 1));
            Assert.Equal(new[] { "A1", "Ann", "1500", "1", "B2", "Bob", "2", "" }, rows_sx(t));
            key_v(p, Keys.Return, 4);
            Assert.Equal("in use", p.z_mt_n.form_n.msg_s);
            ii_program_l list_n = example_n("customer_1.txt", t);
            key_v(list_n, Keys.Return);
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
            Assert.Equal(new[] { "B2", "Bob" }, new[] { cell_s(p, 6, 14), ((ii_data_l)p.data_a[2]).data_s });
            type_v(p, "3");
            key_v(p, Keys.Return, 2);
            key_v(p, Keys.Back, 3);
            type_v(p, "Eve");
            key_v(p, Keys.Return, 2);
            Assert.Equal(new[] { "A1", "Ann", "1500", "", "B2", "Eve", "2", "" }, rows_sx(t));
        }
    }

    [Fact]
    public void job4_output_set_fields_give_the_conditions_and_keys_page_through_the_rows() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT,Z_CANCEL) SELECT 'C'||LPAD(N::TEXT,5,'0'),'Customer '||N,N,CASE N WHEN 4 THEN '1' ELSE ' ' END FROM GENERATE_SERIES(1,25) N");
            ii_program_l p = example_n("customer_2.txt", t);
            type_v(p, "C00003");
            key_v(p, Keys.Return, 2);
            Assert.Equal(new[] { "C00003", "C00005", "C00013" }, new[] { cell_s(p, 7, 1), cell_s(p, 8, 1), cell_s(p, 16, 1) });
            key_v(p, Keys.PageDown);
            Assert.Equal(new[] { "C00014", "PAGE 2/3" }, new[] { cell_s(p, 7, 1), cell_s(p, 1, 61) });
            key_v(p, Keys.Down);
            Assert.Equal("C00015", cell_s(p, 7, 1));
            key_v(p, Keys.PageUp);
            Assert.Equal("C00005", cell_s(p, 7, 1));
        }
    }

    [Fact]
    public void job5_a_failing_statement_rolls_back_and_shows_the_database_message() {
        using (SqlTable t = new SqlTable()) {
            ii_program_l p = example_n("customer_1.txt", t);
            key_v(p, Keys.Return);
            type_v(p, "2");
            key_v(p, Keys.Return);
            type_v(p, "A1");
            key_v(p, Keys.Return, 2);
            type_v(p, "99999999");
            key_v(p, Keys.Return);
            Assert.StartsWith("new row for relation \"" + t.name_s.ToLowerInvariant() + "\" violates check constraint", p.z_mt_n.form_n.msg_s);
            Assert.Empty(rows_sx(t));
            key_v(p, Keys.Return, 3);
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
            SqlTable.exec("ALTER TABLE " + t.name_s + " RENAME TO " + t.name_s + "_GONE");
            key_v(p, Keys.Return, 2);
            SqlTable.exec("ALTER TABLE " + t.name_s + "_GONE RENAME TO " + t.name_s);
            Assert.Equal("relation \"" + t.name_s.ToLowerInvariant() + "\" does not exist", p.z_mt_n.form_n.msg_s);
            key_v(p, Keys.Return);
            Assert.Equal(new[] { "", "A1", "Ann" }, new[] { p.z_mt_n.form_n.msg_s, cell_s(p, 7, 1), cell_s(p, 7, 8) });
        }
    }

    [Fact]
    public void job6_copy_at_reads_its_lines_from_the_etc_table_and_table_names_resolve_to_columns() {
        using (SqlTable t = new SqlTable()) {
            // The block's lines, stored out of order, and a cancelled line that must not come.
            SqlTable.exec("INSERT INTO ZZZZZZ_ETC_TABLE (SYSTEM_KEY1,SYSTEM_KEY2,SYSTEM_ETC,Z_CANCEL) VALUES"
                + "('ZZZZZZ_COPY',RPAD('" + t.name_s + "',25)||'00020','=SET{COLUMN=''?&X1.AMOUNT?''};',' '),"
                + "('ZZZZZZ_COPY',RPAD('" + t.name_s + "',25)||'00010','WORK=COLUMN{20}Column',' '),"
                + "('ZZZZZZ_COPY',RPAD('" + t.name_s + "',25)||'00030','WORK=GONE{1}Gone','1')");
            try {
                ii_program_l p = TestStart.program_n("-T", "TABLE=X1," + t.name_s, "COPY=@" + t.name_s);
                Assert.Equal(0, ii_main_l.run_i(p));
                Assert.Equal("COLUMN", ((ii_data_l)Assert.Single(p.work_a)).name_s);
                Assert.Equal("X1.AMOUNT", value_s(p, "COLUMN"));
                Assert.Equal(t.name_s, value_s(p, "&X1.TABLE"));
                Assert.Equal("9", value_s(p, "&X1.AMOUNT@LENGTH1"));
                Assert.Equal("30", value_s(p, "&X1.NAME@LENGTH1"));
            } finally {
                SqlTable.exec("DELETE FROM ZZZZZZ_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_COPY' AND SYSTEM_KEY2 LIKE '" + t.name_s + "%'");
            }
        }
    }
}

/// <summary>The rules the jobs rest on: the SQL layer's results and errors, the table metadata, the Z_ columns and the dialect.</summary>
public class SqlRuleTests {
    private static ii_program_l program_n() { return TestStart.program_n("-T"); }

    [Fact]
    public void a_query_fills_its_list_row_by_row_with_counts_and_the_cancel_column() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT,Z_CANCEL) VALUES ('A1','Ann',1500,' '),('B2','Bob',NULL,'1'),('C3','Cy',7,' ')");
            ii_program_l p = program_n();
            ArrayList out_a = new ArrayList { "stale" };
            Assert.Equal(0, p.z_mt_n.sql_n.sql_sel(out_a, "INP", "", "SELECT CODE,AMOUNT,Z_CANCEL FROM " + t.name_s + " ORDER BY CODE"));
            Assert.Equal(new object[] { "A1", "1500", "", "B2", "", "1", "C3", "7", "" }, out_a.ToArray());
            Assert.Equal(3, p.z_n.db_record_cnt);
            Assert.Equal(3, p.z_n.db_column_cnt);
            Assert.Equal(2, p.z_n.db_cancel);
            p.z_n.sql_limit = 2;
            Assert.Equal(0, p.z_mt_n.sql_n.sql_sel(out_a, "INP", "", "SELECT CODE FROM " + t.name_s + " ORDER BY CODE"));
            Assert.Equal(new object[] { "A1", "B2" }, out_a.ToArray());
            Assert.Equal(-1, p.z_n.db_cancel);
            Assert.Equal(0, p.z_mt_n.sql_n.sql_usr("UPDATE " + t.name_s + " SET AMOUNT=0 WHERE Z_CANCEL=' '", "INP"));
            Assert.Equal(2, p.z_n.db_record_cnt);
        }
    }

    [Fact]
    public void a_failing_statement_gives_the_database_message_and_its_transaction_rolls_back() {
        using (SqlTable t = new SqlTable()) {
            ii_program_l p = program_n();
            ii_sql_l sql_n = p.z_mt_n.sql_n;
            Assert.Equal(0, sql_n.sql_usr("BEGIN TRANSACTION", "INP"));
            Assert.Equal(0, sql_n.sql_usr("INSERT INTO " + t.name_s + " (CODE,AMOUNT) VALUES ('A1',1)", "INP"));
            Assert.Equal(1, sql_n.sql_usr("INSERT INTO " + t.name_s + " (CODE,AMOUNT) VALUES ('A2',99999999)", "INP"));
            Assert.StartsWith("new row for relation \"" + t.name_s.ToLowerInvariant() + "\" violates check constraint", p.z_n.err_s);
            Assert.Equal("23514", p.z_n.db_i_error_s);
            Assert.Empty(sql_n.sql_a);
            sql_n.sql_usr("ROLLBACK TRANSACTION", "INP");
            Assert.Empty(SqlTable.cells("SELECT CODE FROM " + t.name_s));
            // The connection serves the next statement.
            Assert.Equal(0, sql_n.sql_usr("SELECT COUNT(*) FROM " + t.name_s, "INP"));
            Assert.Equal("0", sql_n.sql_a[0]);
        }
    }

    [Fact]
    public void set_table_gives_the_index_columns_and_which_z_columns_the_table_has() {
        using (SqlTable t = new SqlTable())
        using (SqlTable bare = new SqlTable(false)) {
            SqlTable.exec("CREATE UNIQUE INDEX " + t.name_s + "_NAME ON " + t.name_s + " (NAME,AMOUNT)");
            ii_program_l p = program_n();
            ArrayList table_a = new ArrayList();
            Assert.Equal(0, p.z_mt_n.sql_n.set_table(table_a, "&X2", t.name_s.ToLowerInvariant(), "INP", 0));
            Assert.Equal(new object[] { "0", "1", "CODE", "1", "1", "NAME", "1", "2", "AMOUNT" }, p.z_mt_n.sql_n.index_a.ToArray());
            Assert.Equal(new[] { "1", "1", "1", "1", "1" }, p.z_mt_n.sql_n.z_value_sx);
            Assert.Equal(new[] { "&X2.TABLE", "&X2.CODE", "&X2.NAME", "&X2.AMOUNT", "&X2.Z_CANCEL" }, System.Array.ConvertAll(table_a.GetRange(0, 5).ToArray(), o => ((ii_data_l)o).name_s));
            Assert.Equal(new[] { "-", "9", "0" }, new[] { ((ii_data_l)table_a[3]).type1_s, ((ii_data_l)table_a[3]).length1.ToString(), ((ii_data_l)table_a[3]).length2.ToString() });
            Assert.Equal(1, p.z_mt_n.sql_n.set_table(table_a, "&X3", "NO_SUCH_TABLE", "INP", 0));
            Assert.Equal("not found (table) (NO_SUCH_TABLE)", p.z_n.err_s);

            // FROM= keeps the edited table name for the table write, and a table without
            // Z_CANCEL drops the cancel condition from the query.
            ii_program_l f = TestStart.program_n("-T", "FROM=X1," + bare.name_s);
            Assert.True(f.fetch_b(), f.z_n.err_s);
            Assert.Equal(bare.name_s, f.table_edit_s);
            Assert.Equal("0", f.z_mt_n.sql_n.z_value_sx[0]);
            Assert.True(f.z_mt_n.get_name_b(f.z_n.sw_a, "Z_CANCEL_WHERE"));
            Assert.Equal("-", f.z_mt_n.get_name_data_n.data_s);
        }
    }

    [Fact]
    public void the_z_columns_mark_a_row_cancelled_and_an_add_revives_it() {
        using (SqlTable t = new SqlTable()) {
            ii_program_l p = program_n();
            ii_z_mt_l mt = p.z_mt_n;
            Assert.Equal(0, mt.person_i("O'Neil"));
            Assert.Equal(0, mt.sql_n.sql_usr("INSERT INTO " + t.name_s + "(CODE," + mt.z_insert_name_s() + ")VALUES('A1'," + mt.z_insert_value_s() + ")", "INP"));
            string select_s = "SELECT Z_CANCEL,Z_INSERT_PERSON,Z_UPDATE_PERSON FROM " + t.name_s;
            mt.sql_n.sql_usr(select_s, "INP");
            Assert.Equal(new object[] { "", "O'Neil", "O'Neil" }, mt.sql_n.sql_a.ToArray());
            Assert.Equal(0, mt.person_i("Kay"));
            Assert.Equal(0, mt.sql_n.sql_usr("UPDATE " + t.name_s + " SET " + mt.z_update_s("CANCEL", "", "") + " WHERE CODE='A1'", "INP"));
            mt.sql_n.sql_usr(select_s, "INP");
            Assert.Equal(new object[] { "1", "O'Neil", "Kay" }, mt.sql_n.sql_a.ToArray());
            Assert.Equal(0, mt.sql_n.sql_usr("UPDATE " + t.name_s + " SET " + mt.z_update_s("ADD", "", "") + " WHERE CODE='A1'", "INP"));
            mt.sql_n.sql_usr(select_s, "INP");
            Assert.Equal(new object[] { "", "Kay", "Kay" }, mt.sql_n.sql_a.ToArray());
            // _Z_ALL_NAME_VALUE names exactly the Z_ columns of a table made with _Z_CREATE.
            mt.sql_n.sql_usr("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='" + t.name_s.ToLowerInvariant() + "' AND UPPER(COLUMN_NAME) IN (" + p.get_data_s("_Z_ALL_NAME_VALUE") + ")", "INP");
            Assert.Equal("5", mt.sql_n.sql_a[0]);
        }
    }

    [Fact]
    public void dialect_placeholders_make_postgresql_text() {
        ii_program_l p = TestStart.program_n("-T", "WORK=Q{200}SELECT ?_SUBSTR('ABCDEF';2;3)?,?_CONCAT('A';'B';'C')?,?_DAY_CHAR('20240131';3)?,?_WEEK_CHAR('20240131')?,"
            + "?_FIND('ABCDEF';'CD')?,?_MOD(7;3)?,?_NVL(NULL;'X')?,?_ROUNDUP(1.21;1)?,?_REPEAT('AB';2)?,?_NOW8?='?_TODAY?',?_LEN('ABC')?,?_CHAR(12)?");
        Assert.True(p.fetch_b(), p.z_n.err_s);
        Assert.Equal(0, p.z_mt_n.sql_n.sql_usr(p.get_data_s("Q@TITLE"), "INP"));
        Assert.Equal(new object[] { "BCD", "ABC", "20240203", "3", "3", "1", "X", "1.3", "ABAB", "True", "3", "12" }, p.z_mt_n.sql_n.sql_a.ToArray());
    }

    [Fact]
    public void a_kept_value_counts_only_while_its_row_is_live() {
        SqlTable.exec("INSERT INTO ZZZZZZ_ETC_TABLE (SYSTEM_KEY1,SYSTEM_KEY2,SYSTEM_ETC,Z_CANCEL) VALUES ('ZZZZZZ_KEEP:','TEST_KEEP_LIVE','it''s kept',' '),('ZZZZZZ_KEEP:','TEST_KEEP_GONE','gone','1') ON CONFLICT DO NOTHING");
        try {
            ii_program_l p = TestStart.program_n("");
            Assert.Equal("it's kept", p.get_data_s("!TEST_KEEP_LIVE"));
            Assert.Equal("", p.get_data_s("!TEST_KEEP_GONE"));
            Assert.Equal("", p.get_data_s("!TEST_KEEP_NONE"));
        } finally {
            SqlTable.exec("DELETE FROM ZZZZZZ_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_KEEP:' AND SYSTEM_KEY2 LIKE 'TEST_KEEP_%'");
        }
    }
    private static object call_n(ii_program_l p, string method_s, params object[] args_nx) {
        return typeof(ii_program_l).GetMethod(method_s, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(p, args_nx);
    }
    private static void set_v(ii_program_l p, string name_s, string data_s, string save_s) {
        p.find_name_i = 1;
        Assert.True(p.find_name_b(name_s, p.data_a));
        p.find_name_data_n.data_s = data_s;
        p.find_name_data_n.data_save_s = save_s;
    }

    [Fact]
    public void the_change_check_lists_only_changed_columns_as_literals_and_an_unchanged_row_as_nothing() {
        using (SqlTable t = new SqlTable()) {
            ii_program_l p = SqlJobTests.example_n("customer_1.txt", t);
            set_v(p, "CODE", "A'1", "A'1");
            set_v(p, "NAME", "O'Neil", "Ann");
            set_v(p, "AMOUNT", "1,500", "1500");
            Assert.Equal("UPDATE " + t.name_s + " SET NAME='O''Neil',Z_UPDATE_TIME=CURRENT_TIMESTAMP,Z_UPDATE_PERSON=COALESCE(CURRENT_SETTING('ii.person',TRUE),'') WHERE CODE='A''1'", call_n(p, "update_s", "CHANGE"));
            set_v(p, "AMOUNT", "", "1500");
            Assert.Equal("'O''Neil',NULL", call_n(p, "sql_data_all_s", ",", ' ', 0, ""));
            Assert.StartsWith("UPDATE " + t.name_s + " SET NAME='O''Neil',AMOUNT=NULL,Z_UPDATE_TIME=", (string)call_n(p, "update_s", "CHANGE"));
            Assert.StartsWith("UPDATE " + t.name_s + " SET NAME='O''Neil',AMOUNT=NULL,Z_CANCEL=' ',Z_INSERT_TIME=", (string)call_n(p, "update_s", "ADD"));
            Assert.Equal("UPDATE " + t.name_s + " SET Z_CANCEL='1',Z_UPDATE_TIME=CURRENT_TIMESTAMP,Z_UPDATE_PERSON=COALESCE(CURRENT_SETTING('ii.person',TRUE),'') WHERE CODE='A''1'", call_n(p, "update_s", "CANCEL"));
            set_v(p, "NAME", "Ann ", "Ann");
            set_v(p, "AMOUNT", "1500.0", "1,500");
            Assert.Equal("", call_n(p, "update_s", "CHANGE"));
            Assert.Equal(p.z_mt_n.txt_ng_same, p.sw_msg);
            // The key goes to the row's SELECT as a parameter.
            string select_s = (string)call_n(p, "get_sql_select_s", "Z_CANCEL,NAME", 1);
            Assert.Equal("SELECT Z_CANCEL,NAME FROM " + t.name_s + " WHERE CODE=@P1 FOR UPDATE", select_s);
            Assert.Equal(new object[] { "A'1" }, p.z_mt_n.sql_n.parameter_a.ToArray());
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME) VALUES ('A''1','Zed')");
            Assert.Equal(0, p.z_mt_n.sql_n.sql_usr(select_s, "INP"));
            Assert.Equal(new object[] { "", "Zed" }, p.z_mt_n.sql_n.sql_a.ToArray());
        }
    }

    [Fact]
    public void paging_stops_at_the_first_and_the_last_page() {
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE) SELECT 'C'||LPAD(N::TEXT,5,'0') FROM GENERATE_SERIES(1,25) N");
            ii_program_l p = SqlJobTests.example_n("customer_2.txt", t);
            SqlJobTests.key_v(p, Keys.Return, 2);
            Assert.Equal(new[] { 25, 3, 10, 29 }, new[] { p.record_max, p.page_max, p.y_largechange, p.y_maximum });
            SqlJobTests.key_v(p, Keys.PageUp);
            SqlJobTests.key_v(p, Keys.Up);
            Assert.Equal(1, p.record_start_cnt);
            SqlJobTests.key_v(p, Keys.PageDown, 5);
            Assert.Equal(21, p.record_start_cnt);
            Assert.Equal(new[] { "C00025", "" }, new[] { SqlJobTests.cell_s(p, 11, 1), SqlJobTests.cell_s(p, 12, 1) });
            SqlJobTests.key_v(p, Keys.Down);
            Assert.Equal(21, p.record_start_cnt);
        }
    }
}
