using System;
using System.Collections;

/// <summary>
/// The holder behind z_mt_n: the running program chain, the SQL layer and dialect, the window
/// parts, the message numbers into z_n.lang_a, and the text helpers that need the current program.
/// </summary>
public partial class ii_z_mt_l {
    public ii_z_l z_n;
    public char program_c = ' ';
    public int sw_err;
    public bool sw_security_b;
    public ii_program_list_l program_list_n = new ii_program_list_l();
    public ii_sql_l sql_n;
    public ii_db_l db_n = new ii_db_l();
    public ii_sc_l sc_n = new ii_sc_l();
    public ii_form_l form_n;
    public ii_listbox_l listbox_n = new ii_listbox_l();
    public ii_data_l get_name_data_n;
    public int BACKCOLOR = 1, form_x_desktop = 80, form_y_desktop = 24;
    public float lang_font_org = 10f;
    public string pass_date_s = "", restore_db_s = "", window_s = "";
    // Message numbers: each indexes its text in z_n.lang_a. Row and error messages drop the
    // first character of the text, which is a one-letter class (O ok, N refused, X mark).
    public int txt_ok_0, txt_ok_1, txt_ok_2, txt_ok_3, txt_ng_1, txt_ng_data, txt_ng_find, txt_ng_none, txt_ng_same, txt_ng_xxxx, txt_xx_1, txt_run, txt_person, txt_password;
    public int txt_person_cnt = 8, txt_password_cnt = 8;

    public ii_z_mt_l(ii_z_l z_n_ni) {
        z_n = z_n_ni;
        sql_n = new ii_sql_l(z_n, this);
        txt_ok_0 = text_i("Oreferred");
        txt_ok_1 = text_i("Ocancelled");
        txt_ok_2 = text_i("Oadded");
        txt_ok_3 = text_i("Ochanged");
        txt_ng_1 = text_i("Nin use");
        txt_ng_data = text_i("Nrewritten");
        txt_ng_find = text_i("Nregistered");
        txt_ng_none = text_i("Nno data");
        txt_ng_same = text_i("Nsame data");
        txt_ng_xxxx = text_i("Nerror");
        txt_xx_1 = text_i("Xcancelled");
        txt_run = text_i("running...");
        txt_person = text_i("PERSON");
        txt_password = text_i("PASSWORD");
        // The login prompt's two fields on line 2, after their labels (fetch_b draws the labels).
        security_v("PERSON", 4 + txt_person_cnt + 1, txt_person_cnt);
        security_v("PASSWORD", 14 + txt_person_cnt + txt_password_cnt + 1, 16);
    }
    private void security_v(string name_si, int column_ii, int length_ii) {
        ii_data_l data_n = new ii_data_l(z_n);
        data_n.name_s = data_n.title_s = name_si;
        data_n.line = 2;
        data_n.column = column_ii;
        data_n.length0 = data_n.length1 = length_ii;
        z_n.add_v(z_n.security_a, data_n);
    }
    private int text_i(string text_s) {
        z_n.add_v(z_n.lang_a, text_s);
        return z_n.count(z_n.lang_a) - 1;
    }

    /// <summary>The running program: the last one in program_list_n.a.</summary>
    public ii_program_l program_n() {
        return (ii_program_l)z_n.get_n(program_list_n.a, z_n.count(program_list_n.a) - 1);
    }

    /// <summary>Expands every ?NAME? in src_s through the running program's get_data_b into holder_n.s; false with z_n.err_s set on an error.</summary>
    public bool edit_b(ii_zz_l holder_n, string src_s) {
        string out_s = "";
        ii_zz_l value_n = new ii_zz_l(), type_n = new ii_zz_l();
        int at = 0, open, close;
        src_s = src_s ?? "";
        while (-1 != (open = z_n.index(src_s, '?', at))) {
            if (-1 == (close = z_n.index(src_s, '?', open + 1))) {
                z_n.err_s = "not found (?) (" + src_s + ")";
                holder_n.s = src_s;
                return false;
            }
            value_n.s = "";
            if (!program_n().get_data_b(value_n, type_n, z_n.substring_s(src_s, open + 1, close - open - 1))) {
                holder_n.s = src_s;
                return false;
            }
            out_s += z_n.substring_s(src_s, at, open - at) + value_n.s;
            at = close + 1;
        }
        holder_n.s = out_s + z_n.substring_s(src_s, at);
        return true;
    }
    public string edit_s(string src_s) {
        ii_zz_l holder_n = new ii_zz_l();
        edit_b(holder_n, src_s);
        return holder_n.s;
    }

    /// <summary>Finds name in a list of named items; get_name_data_n then points at it.</summary>
    public bool get_name_b(ArrayList a_ai, string name_si) {
        for (int i = 0; z_n.count(a_ai) > i; i++) if (z_n.equal_b(((ii_data_l)z_n.get_n(a_ai, i)).name_s, name_si)) {
            get_name_data_n = (ii_data_l)z_n.get_n(a_ai, i);
            return true;
        }
        return false;
    }
    /// <summary>Sets the value of name in a list of named items, adding the item when it is new.</summary>
    public bool set_name_data_b(ArrayList a_ai, string name_si, string data_si) {
        if (!get_name_b(a_ai, name_si)) {
            get_name_data_n = new ii_data_l();
            get_name_data_n.name_s = name_si;
            z_n.add_v(a_ai, get_name_data_n);
        }
        get_name_data_n.data_s = data_si;
        return true;
    }
    public void space_cut_v(ii_zz_l s_ni) {
        s_ni.s = z_n.replace_s(s_ni.s, " ", "");
    }
    public void trace_v(int level, string s_si) {
        if (!z_n.equal_b(Environment.GetEnvironmentVariable("II_TRACE") ?? "", "")) Console.Error.WriteLine(s_si);
    }

    /// <summary>Part and permission codes are one to four letters or digits.</summary>
    public bool check_part_b(string s_si, string cmd_si) { return code_b(s_si, cmd_si); }
    public bool check_permission_b(string s_si, string cmd_si) { return code_b(s_si, cmd_si); }
    private bool code_b(string s_si, string cmd_si) {
        bool ok = 0 < z_n.length(s_si) && 4 >= z_n.length(s_si);
        foreach (char c in s_si ?? "") if (!char.IsLetterOrDigit(c)) ok = false;
        if (!ok) z_n.err_s = "bad (" + cmd_si + ") (" + s_si + ")";
        return ok;
    }
    /// <summary>The connection controls of CONTROL= are for an ADMIN person, or for a run without security.</summary>
    public bool menu_check_b(string s_si) {
        if (z_n.equal_b(z_n.menu_security_s, "X") || z_n.equal_b(z_n.person_security_s, "ADMIN")) return true;
        z_n.err_s = "not allowed (" + s_si + ")";
        return false;
    }

    /// <summary>A user's alias, trimmed and upper-cased.</summary>
    public string alias_s(string s_si) { return z_n.upper_s(z_n.trim_s(s_si)); }
    /// <summary>Alias of a field: its own alias (flag 4 set, a dictionary join of its own) or the program's table alias. Flags 1 to 3 stay 0.</summary>
    public string alias_s(ii_zz_l alias1_ni, ii_zz_l alias2_ni, ii_zz_l alias3_ni, ii_zz_l alias4_ni, ii_data_l data_ni) {
        alias1_ni.i = alias2_ni.i = alias3_ni.i = 0;
        alias4_ni.i = z_n.equal_b(data_ni.alias_s, "") ? 0 : 1;
        return 0 == alias4_ni.i ? program_n().table_alias_s : alias_s(data_ni.alias_s);
    }
    /// <summary>Alias that qualifies a column name: the part before '.', else the program's table alias.</summary>
    public string set_alias_s(string name_si) {
        int dot = z_n.last_index(name_si, '.');
        return -1 == dot ? program_n().table_alias_s : z_n.substring_s(name_si, 0, dot);
    }
    public string set_alias_column_name_s(string name_si) {
        string alias = set_alias_s(name_si);
        return (z_n.equal_b(alias, "") ? "" : alias + ".") + z_n.dot_string_s(name_si);
    }

    public string random_s(int digits) {
        Random r = new Random();
        return 0 < digits ? z_n.to_string_s(r.Next((int)Math.Pow(10, Math.Min(digits, 9)))) : z_n.to_string_s(r.Next());
    }
    public string sql_string_s(string s_si) { return z_n.replace_s(s_si, "'", "''"); }
}
