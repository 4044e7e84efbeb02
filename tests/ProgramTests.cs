/*
 * The tests drive the ii runtime the way a user would. start_n writes the scripts into a new
 * folder and starts the first one with the ii.config found next to the test binaries. type_v sends
 * characters and then Return to whichever program z_mt_n reports as current. The checks then read
 * the window's pieces, its message, its title and the values of fields. After a PROGRAM statement,
 * an END section or Escape hands the window to another program, that program is read back through
 * z_mt_n.program_n(). The menu case also points two example jobs at a SqlTable, to show that jobs
 * started from a menu reach the database.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>Programs that start programs: menu to job, PROGRAM= blocks by depth, $NAME, END.</summary>
public class ProgramTests {
    // Writes the named scripts into a new folder and starts the first one.
    private static ii_program_l start_n(params string[] name_and_lines_sx) {
        string dir_s = Path.Combine(Path.GetTempPath(), "ii_test_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir_s);
        // The arguments come in pairs: index k holds a file name and k + 1 holds its text, so an
        // odd count runs past the end of the array.
        for (int k = 0; name_and_lines_sx.Length > k; k += 2) File.WriteAllText(Path.Combine(dir_s, name_and_lines_sx[k]), name_and_lines_sx[k + 1]);
        // Only the first script is started; the others sit in the same folder so that it can start
        // them by name.
        ii_program_l p = ii_main_l.start_n(new[] { Path.Combine(dir_s, name_and_lines_sx[0]) }, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ii.config"));
        Assert.True(p.fetch_b(), p.z_n.err_s);
        return p;
    }
    private static void type_v(ii_program_l p, string s) {
        // Keys go to the program that z_mt_n names as current, not to p, so once p has started
        // another program the typing reaches that one.
        foreach (char c in s) p.z_mt_n.program_n().input_v(c);
        p.z_mt_n.program_n().main_v(Keys.Return, false, 0);
    }
    private static string value_s(ii_program_l p, string name_s) { return p.get_data_s(name_s); }

    [Fact]
    public void a_menu_starts_the_job_of_the_chosen_entry_and_gets_it_back_at_its_end() {
        // The digit typed into SEL builds the job name, so typing 2 gives job_2, which has to
        // exist as job_2.txt in the same folder.
        ii_program_l menu_n = start_n("i1_menu.txt", "DATA=SEL{1,0,+}Select\n=PROGRAM{job_?SEL?,NOT};\nFORM=  Number @\n",
            "job_2.txt", "PROGRAM=\nDATA=TOTAL{5,0,+}Total\nFORM=  JOB TWO\nFORM=  Total @@@@@\n");
        type_v(menu_n, "2");
        ii_program_l job_n = menu_n.z_mt_n.program_n();
        Assert.NotSame(menu_n, job_n);
        // While the job runs, the menu's program_c is blank, while z_n keeps the job name and the
        // window title shows it.
        Assert.Equal(new object[] { "NOT", ' ', "job_2", "II (job_2)" }, new object[] { job_n.program_s, menu_n.z_mt_n.program_c, menu_n.z_n.job_name_s, menu_n.z_mt_n.form_n.Text });
        Assert.Contains(menu_n.z_mt_n.form_n.piece_a.ToArray(), o => "JOB TWO" == ((ii_data_l)o).data_s);
        Assert.DoesNotContain(menu_n.z_mt_n.form_n.piece_a.ToArray(), o => "2" == ((ii_data_l)o).data_s);
        // Escape in the job ends it and gives the window back to the menu, whose form is drawn
        // again.
        job_n.main_v(Keys.Escape, false, 0);
        Assert.Same(menu_n, menu_n.z_mt_n.program_n());
        Assert.Equal(new object[] { 'M', "II [II]" }, new object[] { menu_n.z_mt_n.program_c, menu_n.z_mt_n.form_n.Text });
        Assert.Contains(menu_n.z_mt_n.form_n.piece_a.ToArray(), o => "Number" == ((ii_data_l)o).data_s);
        // The list job and then the maintenance job, both with the COPY=@ fields NAME and AMOUNT, list their rows after Return.
        using (SqlTable t = new SqlTable()) {
            SqlTable.exec("INSERT INTO " + t.name_s + " (CODE,NAME,AMOUNT) VALUES ('A1','Ann',1500)");
            foreach (string sel_s in new[] { "2", "1" }) {
                // The example names the table CUSTOMER both in its PROGRAM= line and in its FROM
                // clause; both are rewritten to the test's table.
                File.WriteAllText(Path.Combine(menu_n.z_n.dir_s, "job_" + sel_s + ".txt"), File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "examples", "customer_" + sel_s + ".txt"))
                    .Replace(",X1,CUSTOMER", ",X1," + t.name_s).Replace("FROM CUSTOMER X1", "FROM " + t.name_s + " X1"));
                // Back clears the one digit of SEL that the previous pass left, before the next
                // choice is typed.
                menu_n.main_v(Keys.Back, false, 0);
                type_v(menu_n, sel_s);
                job_n = menu_n.z_mt_n.program_n();
                job_n.main_v(Keys.Return, false, 0);
                job_n.main_v(Keys.Return, false, 0);
                // An empty message shows that the job's query ran without an error.
                Assert.Equal(new object[] { "job_" + sel_s, "" }, new object[] { menu_n.z_n.job_name_s, menu_n.z_mt_n.form_n.msg_s });
                Assert.Contains(job_n.z_mt_n.form_n.piece_a.ToArray(), o => "Ann" == ((ii_data_l)o).data_s);
                Assert.Contains(job_n.z_mt_n.form_n.piece_a.ToArray(), o => "1500" == ((ii_data_l)o).data_s);
                job_n.main_v(Keys.Escape, false, 0);
                Assert.Same(menu_n, menu_n.z_mt_n.program_n());
            }
        }
    }

    [Fact]
    public void the_second_block_reads_the_first_through_dollar_names_and_its_end_returns() {
        // two_blocks.txt holds two PROGRAM= blocks; entering CODE in the first one starts the
        // second.
        ii_program_l first_n = start_n("two.txt", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "examples", "two_blocks.txt")));
        type_v(first_n, "A01");
        ii_program_l second_n = first_n.z_mt_n.program_n();
        Assert.Equal(2, first_n.z_mt_n.program_list_n.a.Count);
        Assert.Equal("A01", value_s(second_n, "CODE"));
        // $CODE in the second block reads CODE from the first, so both names give A01 here.
        Assert.Equal("A01", second_n.get_data_s("$CODE"));
        second_n.main_v(Keys.Escape, false, 0);
        // The text "ended" comes from the second block's END section, which Escape runs before
        // control returns.
        Assert.Equal("ended", value_s(second_n, "NAME"));
        Assert.Same(first_n, first_n.z_mt_n.program_n());
        Assert.Equal("A01", value_s(first_n, "CODE"));
    }

    [Theory]
    [InlineData("=PROGRAM{};", "not found (PROGRAM=) (2)")]
    [InlineData("=PROGRAM{nosuch};", "not found (job) (nosuch)")]
    [InlineData("=PROGRAM{};\nPROGRAM=NOT\nDATA=B{1}B\nBEGIN\n=SET{NOSUCH='1'};", "not found (data name) SET{NOSUCH}")]
    public void a_program_that_cannot_start_leaves_the_message_and_the_cursor(string statement_s, string err_s) {
        // Each statement runs as the code of field A after x and Return; in the last case the
        // second block starts, but its BEGIN fails on an unknown name.
        ii_program_l p = start_n("one.txt", "PROGRAM=NOT\nDATA=A{1}A\n" + statement_s + "\n");
        type_v(p, "x");
        // A start that fails leaves p as the current program, with the reason shown as the window
        // message.
        Assert.Same(p, p.z_mt_n.program_n());
        Assert.Equal(err_s, p.z_mt_n.form_n.msg_s);
    }

    [Fact]
    public void a_program_the_end_section_starts_runs_and_then_the_end_goes_on() {
        // An empty PROGRAM{} inside END starts the next PROGRAM= block; the SET that follows it
        // waits until that block has ended.
        ii_program_l p = start_n("one.txt", "PROGRAM=NOT\nDATA=A{4}A\nEND\n=PROGRAM{};\n=SET{A='back'};\nPROGRAM=NOT\nDATA=B{1}B\n");
        p.main_v(Keys.Escape, false, 0);
        ii_program_l second_n = p.z_mt_n.program_n();
        Assert.NotSame(p, second_n);
        second_n.main_v(Keys.Escape, false, 0);
        // A is set to back only after the second program ends, and the empty list shows that the
        // first program has ended as well.
        Assert.Equal("back", value_s(p, "A"));
        Assert.Empty(p.z_mt_n.program_list_n.a);
    }

    [Fact]
    public void a_field_set_by_code_is_drawn_and_escape_with_nothing_changed_ends_the_first_program() {
        // A's code sets B, an {O} field; the FORM line places A at column 1 and B at column 5.
        ii_program_l p = start_n("one.txt", "PROGRAM=NOT\nDATA=A{3}A\n=SET{B='x'};\nDATA={O}B{3}B\nFORM=@@@ @@@\n");
        type_v(p, "a");
        Assert.Equal("x", SqlJobTests.cell_s(p, 4, 5));
        p.main_v(Keys.Escape, false, 0);
        Assert.Empty(p.z_mt_n.program_list_n.a);
    }
}
