using System.Collections;
using Xunit;

/// <summary>The jobs of the SQL layer on PostgreSQL, each through the start as a user runs it.</summary>
public class SqlJobTests {
    private static string value_s(ii_program_l p, string name_s) {
        ii_zz_l value_n = new ii_zz_l();
        Assert.True(p.get_data_b(value_n, new ii_zz_l(), name_s), p.z_n.err_s);
        return value_n.s;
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
            p.z_n.person_s = "O'Neil";
            Assert.Equal(0, mt.sql_n.sql_usr("INSERT INTO " + t.name_s + "(CODE," + mt.z_insert_name_s() + ")VALUES('A1'," + mt.z_insert_value_s() + ")", "INP"));
            string select_s = "SELECT Z_CANCEL,Z_INSERT_PERSON,Z_UPDATE_PERSON FROM " + t.name_s;
            mt.sql_n.sql_usr(select_s, "INP");
            Assert.Equal(new object[] { "", "O'Neil", "O'Neil" }, mt.sql_n.sql_a.ToArray());
            p.z_n.person_s = "Kay";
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
}
