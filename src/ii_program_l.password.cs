using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>The login of a job: the person and password check.</summary>
public partial class ii_program_l {
    /// <summary>
    /// Checks the person against its row in the ETC table (SYSTEM_KEY1 'ZZZZZZ_PERSON', SYSTEM_KEY2
    /// the person, SYSTEM_ETC "password check,security,permission,name", the check being the
    /// base64 SHA-256 of "PERSON:password"). With sw 0 the typed person and password of
    /// z_n.security_a must match; with sw 1 the person who passed today goes on while the row is
    /// there. On success the person's values (with sw 0 the typed password too) are taken and today
    /// becomes the pass date; otherwise z_n.err_s is set and the typed password is cleared.
    /// </summary>
    private bool password_b(int sw_ii) {
        string person_s = 1 == sw_ii ? z_n.person_s : z_n.upper_s(z_n.trim_s(((ii_data_l)z_n.get_n(z_n.security_a, PERSON)).data_s));
        ii_data_l password_n = (ii_data_l)z_n.get_n(z_n.security_a, PASSWORD);
        z_n.add_v(z_mt_n.sql_n.parameter_a, person_s);
        if (0 != z_mt_n.sql_n.sql_dbo_zzzz("SELECT SYSTEM_ETC FROM " + z_mt_n.sql_n.m_real_dbo_zzzzzz_s() + "_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_PERSON' AND SYSTEM_KEY2=@P1 AND Z_CANCEL=' '")) return false;
        string[] etc_sx = 1 == z_n.count(z_mt_n.sql_n.sql_a) ? ((string)z_n.get_n(z_mt_n.sql_n.sql_a, 0)).Split(new[] { ',' }, 4) : new string[0];
        string check_s, typed_s = password_n.data_s;
        using (SHA256 sha_n = SHA256.Create()) check_s = Convert.ToBase64String(sha_n.ComputeHash(Encoding.UTF8.GetBytes(person_s + ":" + typed_s)));
        password_n.data_s = "";
        if (4 > z_n.count(etc_sx) || 0 == sw_ii && !z_n.equal_b(etc_sx[0], check_s)) {
            z_n.err_s = "bad (person or password)";
            return false;
        }
        if (0 != z_mt_n.person_i(person_s)) return false;
        if (0 == sw_ii) z_n.password_s = typed_s;
        z_n.password64_check_s = etc_sx[0];
        z_n.person_security_s = etc_sx[1];
        z_n.person_permission_s = etc_sx[2];
        z_n.person_name_s = etc_sx[3];
        z_mt_n.pass_date_s = z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(), 0), 0, 8);
        sw_security_b = true;
        return true;
    }
}
