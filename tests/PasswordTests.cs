/*
 * Runs the login prompt that a job which is not a menu shows before its first screen, and checks
 * what it lets in. job_n starts a small job under a given menu_security_s and fetches it, and
 * type_v types keystrokes into a program, ending with Return. The main test stores a person row in
 * ZZZZZZ_ETC_TABLE, drives the prompt of the customer_1.txt example with wrong and right
 * passwords, and then reads the Z_ columns of the rows it adds. The finally block deletes that row
 * even when an assertion fails.
 */
using System;
using System.Windows.Forms;
using Xunit;

/// <summary>A job that is not a menu asks for the person and password unless menu_security_s is X.</summary>
public class PasswordTests {
    // A job started with the security of the test, shown.
    private static ii_program_l job_n(string security_s) {
        ii_program_l p = TestStart.program_n("", "PROGRAM=NOT", "DATA=A{3}A");
        // The security is set before fetch_b, which decides whether the prompt is shown.
        p.z_n.menu_security_s = security_s;
        Assert.True(p.fetch_b(), p.z_n.err_s);
        return p;
    }
    private static void type_v(ii_program_l p, string s) {
        foreach (char c in s) p.input_v(c);
        p.main_v(Keys.Return, false, 0);
    }

    [Fact]
    public void the_prompt_refuses_a_wrong_password_and_a_cancelled_person_and_the_person_let_in_marks_the_row_added() {
        // A fresh person code on each run, so runs do not share or clash on the stored row.
        string person_s = "P" + Guid.NewGuid().ToString("N").Substring(0, 7).ToUpperInvariant();
        string where_s = " WHERE SYSTEM_KEY1='ZZZZZZ_PERSON' AND SYSTEM_KEY2='" + person_s + "'";
        // The stored value is the base64 SHA-256 of "person:pw1", followed by the security ADMIN,
        // a code and the display name.
        SqlTable.exec("INSERT INTO ZZZZZZ_ETC_TABLE (SYSTEM_KEY1,SYSTEM_KEY2,SYSTEM_ETC) VALUES ('ZZZZZZ_PERSON','" + person_s + "',ENCODE(SHA256(CONVERT_TO('" + person_s + ":pw1','UTF8')),'base64')||',ADMIN,0009,Test Person')");
        try {
            using (SqlTable t = new SqlTable()) {
                ii_program_l p = SqlJobTests.example_n("customer_1.txt", t, "");
                Assert.Equal("PASSWORD", p.now_kind_s);
                type_v(p, person_s);
                type_v(p, "bad");
                Assert.Equal(new[] { "bad (person or password)", "PASSWORD" }, new[] { p.z_mt_n.form_n.msg_s, p.now_kind_s });
                // _PERSON cannot be read while no one is logged in.
                Assert.False(p.get_data_b(new ii_zz_l(), new ii_zz_l(), "_PERSON"));
                // The right password of a cancelled person.
                SqlTable.exec("UPDATE ZZZZZZ_ETC_TABLE SET Z_CANCEL='1'" + where_s);
                type_v(p, "");
                type_v(p, "pw1");
                // Even the right password leaves the prompt open while the row is marked
                // cancelled.
                Assert.Equal("PASSWORD", p.now_kind_s);
                SqlTable.exec("UPDATE ZZZZZZ_ETC_TABLE SET Z_CANCEL=' '" + where_s);
                type_v(p, "");
                type_v(p, "pw1");
                Assert.Equal(new[] { person_s, "Test Person", "ADMIN" }, new[] { p.get_data_s("_PERSON"), p.get_data_s("_PERSON_NAME"), p.z_n.person_security_s });
                Assert.Equal(DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture), p.z_mt_n.pass_date_s);
                // A row added in mode 2 carries the person in its Z_ columns.
                SqlJobTests.key_v(p, Keys.Return);
                type_v(p, "2");
                type_v(p, "A1");
                SqlJobTests.key_v(p, Keys.Return);
                type_v(p, "5");
                // Both columns are filled from the session setting ii.person that the login set.
                Assert.Equal(new[] { person_s, person_s }, SqlTable.cells("SELECT Z_INSERT_PERSON,Z_UPDATE_PERSON FROM " + t.name_s));
                // The person who passed today is let in again without the prompt.
                ii_program_l again_n = TestStart.program_n("", "PROGRAM=NOT", "DATA=A{3}A");
                // Copying the person, security and today's pass date lets a new program skip the
                // prompt.
                again_n.z_n.menu_security_s = "";
                again_n.z_n.person_s = p.z_n.person_s;
                again_n.z_n.person_security_s = p.z_n.person_security_s;
                again_n.z_mt_n.pass_date_s = p.z_mt_n.pass_date_s;
                Assert.True(again_n.fetch_b(), again_n.z_n.err_s);
                Assert.Equal("DATA", again_n.now_kind_s);
                // A BEGIN that fails after the login reports its message, and the window closes as without the login.
                ii_program_l begin_n = TestStart.program_n("", "PROGRAM=NOT", "DATA=A{3}A", "BEGIN", "=SET{NO_SUCH=1};");
                begin_n.z_n.menu_security_s = "";
                Assert.True(begin_n.fetch_b(), begin_n.z_n.err_s);
                type_v(begin_n, person_s);
                type_v(begin_n, "pw1");
                Assert.Equal(new object[] { "not found (data name) SET{NO_SUCH}", 1, 0 }, new object[] { begin_n.z_n.err_s, Environment.ExitCode, begin_n.z_mt_n.program_list_n.a.Count });
                // ExitCode is process-wide, so it is reset to keep later tests from seeing 1.
                Environment.ExitCode = 0;
            }
        } finally {
            SqlTable.exec("DELETE FROM ZZZZZZ_ETC_TABLE" + where_s);
        }
    }

    [Fact]
    public void with_security_x_the_first_program_of_a_job_does_not_ask() {
        // With X, the first screen is DATA, not PASSWORD.
        Assert.Equal("DATA", job_n("X").now_kind_s);
    }
}
