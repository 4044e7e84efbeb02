/*
 * Holds one session's state and the helpers that ii_program_l and ii_sql_l call through it: lists
 * of programs, languages and common items, the user, job and CGI fields, and the database counters
 * and error texts that ii_sql_l.run_i fills after each statement. The string helpers treat a null
 * string as empty, and the parse helpers report success in return_b, so that flag must be read
 * before the next parse call overwrites it. Several helpers write err_s or equal_err_s as a side
 * effect, so those fields describe the most recent failure of any caller. The script cursor
 * helpers work on prog_s_n.s at position prog_n.i, and each moves the position only when it
 * succeeds.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;

/// <summary>
/// Session state and the string, list, number and date helpers that ii_program_l calls through
/// z_n. Helpers never throw on out-of-range positions: they clamp and return what is there.
/// </summary>
public class ii_z_l {
    public readonly int SW_OFF = 0, SW_ERROR = 1, SW_ABORT = 2;
    public readonly string CHECK2_TYPE1_CHAR_S = "C", CHECK2_TYPE1_NCHAR_S = "N", CHECK2_TYPE1_DECIMAL_S = "D", CHECK2_TYPE1_FLOAT_S = "F", CHECK2_TYPE1_INT_S = "I", CHECK2_TYPE1_DATETIME_S = "T";
    public readonly string CHECK2_TYPE2_CHAR_S = "C", CHECK2_TYPE2_NCHAR_S = "N", CHECK2_TYPE2_DECIMAL_S = "D";
    public readonly char FRAMEWORK_C = 'M';
    public int X_MAX = 80, Y_MAX = 24;

    public ArrayList program_a = new ArrayList(), program_name_a = new ArrayList(), sw_a = new ArrayList(), lang_a = new ArrayList();
    public ArrayList common_a = new ArrayList(), fix_a = new ArrayList(), security_a = new ArrayList();
    public ArrayList copy_etc_name_a = new ArrayList(), copy_etc_start_a = new ArrayList(), copy_etc_end_a = new ArrayList();
    public int program_a_max;
    public ii_zz_l prog_n = new ii_zz_l(), prog_s_n = new ii_zz_l();
    public bool return_b;
    public char db_c = 'P', os_c = 'L', head_c = 'N', input_c = ' ';
    /// <summary>
    /// ii_sql_l.run_i sets the db_ counts only when called with count_sw 1, and db_cancel stays -1
    /// unless the result has a Z_CANCEL column; Npgsql reads timeout_connect and timeout_sql as
    /// seconds.
    /// </summary>
    public int db_affected_cnt, db_cancel = -1, db_column_cnt, db_record_cnt, sql_count_123, sql_limit, split_count, sw_cgi, sw_program = -1, timeout_connect = 15, timeout_sql = 30;
    public string err_s = "", err2_s = "", err21_s = "", err3_s = "", equal_err_s = "";
    public string main_program_s = "", menu_kind_s = "", menu_permission_s = "", menu_security_s = "", part_s = "", inp_out_s = "INP";
    public string lang_s = "", lang_system_s = "", test_s = "", real_test_s = "REAL", page_sw_s = "", prog_save_s = "";
    public string job_s = "", job_name_s = "", job_cgi_s = "", title_s = "", system_s = "", system_name_s = "", x_s = "";
    public string person_s = "", person_name_s = "", person_permission_s = "", person_security_s = "", password_s = "", password64_check_s = "";
    public string exe_name_s = "", exe_option_s = "", exe_param_s = "", exe_path_s = "", dir_s = "", setup_s = "", iv_s = "", registry_s = "";
    public string[] parameter_sx;
    public string cgi_info_s = "", cgi_info_begin_s = "", cgi_info_end_s = "", cgi_info_job_s = "";
    public string receive_s = "", receive_sw_s = "", receive_system_s = "", receive_lang_s = "", receive_job_s = "", receive_person_s = "", receive_computer_name_s = "";
    /// <summary>
    /// When a statement fails, run_i puts the server's message in db_error_s and the SQLSTATE code
    /// in db_i_error_s, or an empty code when the error did not come from the server.
    /// </summary>
    public string db_error_s = "", db_i_error_s = "", db_soft_s = "PostgreSQL", server_name_s = "", instance_s = "", os_drive_s = "", os_ver_s = Environment.OSVersion.VersionString;
    public string sql_s = "", sql_old_s = "", set_s = "", hh_s = "", mm_s = "", trim_trim_s = "";
    public string font_s = "Monospace", font_org_s;
    public Font Font_n;
    public Brush[] Brush_nx;

    public ii_z_l() {
        Font_n = new Font(FontFamily.GenericMonospace, 10f);
        // Colour numbers index this table (ii_z_mt_l.BACKCOLOR is the background).
        Brush_nx = new Brush[] { Brushes.Black, Brushes.White, Brushes.Red, Brushes.Blue, Brushes.Green, Brushes.Gray };
        // common_a[0] is the job's counter (_COUNTER); "#NAME" items follow it.
        ii_data_l counter_n = new ii_data_l(this);
        // It is added first, so it takes index 0 of the new list.
        counter_n.name_s = "#_COUNTER";
        counter_n.data_s = "0";
        counter_n.type1_s = "+";
        add_v(common_a, counter_n);
    }

    /// <summary>
    /// These list wrappers pass indices straight to ArrayList, which throws when an index is out of
    /// range.
    /// </summary>
    public void add_v(ArrayList a, object o) { a.Add(o); }
    public void clear_v(ArrayList a) { a.Clear(); }
    public void set_v(ArrayList a, int i, object o) { a[i] = o; }
    public void remove_v(ArrayList a, int i) { a.RemoveAt(i); }
    public object get_n(ArrayList a, int i) { return a[i]; }
    public int count(ICollection a) { return a.Count; }
    public int max_value() { return int.MaxValue; }

    /// <summary>True when x equals any of the values; a failed string compare leaves its text in equal_err_s.</summary>
    public bool equal_b(string x, params string[] any) {
        // The compare is ordinal and case-sensitive, and null counts as "", so equal_b(null, "")
        // is true; with no values given, the result is false.
        foreach (string s in any) if (string.Equals(x ?? "", s ?? "", StringComparison.Ordinal)) return true;
        // Every failed call overwrites this, including the many internal calls from ii_sql_l, so
        // read it right after the compare it describes.
        equal_err_s = "bad (" + x + ") (" + string.Join(",", any) + ")";
        return false;
    }
    /// <summary>
    /// The char and int overloads leave equal_err_s untouched.
    /// </summary>
    public bool equal_b(char x, params char[] any) { return Array.IndexOf(any, x) >= 0; }
    public bool equal_b(int x, params int[] any) { return Array.IndexOf(any, x) >= 0; }

    public int length(string s) { return null == s ? 0 : s.Length; }
    public char get_c(string s, int i) { return null == s || 0 > i || s.Length <= i ? '\0' : s[i]; }
    public string substring_s(string s, int start) { return substring_s(s, start, int.MaxValue); }
    public string substring_s(string s, int start, int len) {
        if (null == s) return "";
        if (0 > start) start = 0;
        // A negative start counts as 0 and the length is cut at the end: substring_s("ABCDE", 3,
        // 10) gives "DE".
        if (start >= s.Length || 0 >= len) return "";
        return s.Substring(start, Math.Min(len, s.Length - start));
    }
    public int index(string s, char c) { return null == s ? -1 : s.IndexOf(c); }
    /// <summary>
    /// A start equal to the length is allowed and finds nothing; a start beyond the length or below
    /// 0 returns -1.
    /// </summary>
    public int index(string s, char c, int start) { return null == s || start > s.Length || 0 > start ? -1 : s.IndexOf(c, start); }
    public int index(string s, string t) { return index(s, t, 0); }
    public int index(string s, string t, int start) { return null == s || start > s.Length || 0 > start ? -1 : s.IndexOf(t, start, StringComparison.Ordinal); }
    /// <summary>
    /// Only string elements are compared, and the first match wins.
    /// </summary>
    public int index(ArrayList a, string t) { for (int i = 0; a.Count > i; i++) if (a[i] is string && (string)a[i] == t) return i; return -1; }
    public int index(string[] a, string t) { return Array.IndexOf(a, t); }
    public int index_any(string s, char[] c, int start) { return null == s || start > s.Length ? -1 : s.IndexOfAny(c, start); }
    public int last_index(string s, char c) { return null == s ? -1 : s.LastIndexOf(c); }
    public bool starts_with_b(string s, string t) { return null != s && s.StartsWith(t, StringComparison.Ordinal); }
    public bool ends_with_b(string s, string t) { return null != s && s.EndsWith(t, StringComparison.Ordinal); }
    /// <summary>
    /// An empty search string returns s unchanged, because String.Replace throws on it; a null
    /// replacement deletes the matches.
    /// </summary>
    public string replace_s(string s, string a, string b) { return null == s || "" == a ? s ?? "" : s.Replace(a, b ?? ""); }
    public string replace_s(string s, char a, char b) { return null == s ? "" : s.Replace(a, b); }
    public string trim_s(string s) { return null == s ? "" : s.Trim(); }
    public string trim_end_s(string s) { return null == s ? "" : s.TrimEnd(); }
    public string upper_s(string s) { return null == s ? "" : s.ToUpperInvariant(); }
    public string lower_s(string s) { return null == s ? "" : s.ToLowerInvariant(); }
    public char to_upper_c(char c) { return char.ToUpperInvariant(c); }
    public string pad_end_s(string s, int n, char c) { return (s ?? "").PadRight(Math.Max(0, n), c); }
    public string pad_start_s(string s, int n, char c) { return (s ?? "").PadLeft(Math.Max(0, n), c); }
    public string new_line_s() { return "\r\n"; }
    public string[] split_sx(string s, char c) { return (s ?? "").Split(c); }
    /// <summary>
    /// The text after the last '.', so "A.B.C" gives "C"; without a '.', the whole string.
    /// </summary>
    public string dot_string_s(string s) { int i = last_index(s, '.'); return -1 == i ? s ?? "" : s.Substring(i + 1); }

    /// <summary>Hex digit value of c, -1 when c is no hex digit.</summary>
    public int hex(char c) {
        if ('0' <= c && '9' >= c) return c - '0';
        // Upper-casing lets 'a' through 'f' count as well.
        c = char.ToUpperInvariant(c);
        if ('A' <= c && 'F' >= c) return c - 'A' + 10;
        return -1;
    }
    public int kind_code(char c) { return c; }

    /// <summary>Characters counted as Unicode code points (a surrogate pair is one).</summary>
    public int unicode_length(string s) { return null == s ? 0 : new StringInfo(s).LengthInTextElements; }
    /// <summary>Screen width: characters outside the single-width ranges take two columns.</summary>
    public int form_length(string s) {
        int n = 0;
        if (null == s) return 0;
        // A low surrogate is skipped because is_wide already counted its high surrogate as two
        // columns; "Aあ" is 3 columns.
        foreach (char c in s) if (char.IsLowSurrogate(c)) continue; else n += is_wide(c) ? 2 : 1;
        return n;
    }
    private static bool is_wide(char c) {
        // Below 0x1100 nothing is wide, so the ranges are only checked above it; every high
        // surrogate counts as wide, so characters outside the BMP take two columns.
        return c >= 0x1100 && (c <= 0x115F || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3) || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60) || (c >= 0xFFE0 && c <= 0xFFE6) || char.IsHighSurrogate(c));
    }
    /// <summary>Slice from (1-based, -1 = from the start) for count (-1 = to the end), counted in Unicode characters, or in screen columns when unicode_sw is 0.</summary>
    public string set_unicode_s(string s, int from, int count, int unicode_sw) {
        s = s ?? "";
        // from -1 means the first character.
        if (0 > from) from = 1;
        if (0 == unicode_sw) {
            StringBuilder b = new StringBuilder(); int col = 1;
            foreach (char c in s) {
                int w = char.IsLowSurrogate(c) ? 0 : is_wide(c) ? 2 : 1;
                // A character is kept only when it both starts at or after from and ends within
                // from+count. For "AあB" with from 2 and count 2, only "あ" is kept, and a wide
                // character that straddles either edge is dropped whole.
                if (col >= from && (0 > count || col + w <= from + count)) b.Append(c);
                col += w;
            }
            return b.ToString();
        }
        StringInfo si = new StringInfo(s); int len = si.LengthInTextElements;
        if (from > len) return "";
        // count is clamped to the end: "ABCDE" with from 4 and count 5 gives "DE".
        if (0 > count || from - 1 + count > len) count = len - from + 1;
        return si.SubstringByTextElements(from - 1, count);
    }

    /// <summary>Integer text to int; success in return_b. sign '-' allows a minus, '+' and '0' do not; dflt is returned on failure, and with sw 1 err_s tells of it.</summary>
    public int to_int(string s, char sign, int dflt, int sw) {
        int v;
        s = trim_s(s);
        // AllowLeadingSign lets "+5" parse, so the explicit check rejects it. A negative value
        // passes only with sign '-', and overflow fails the parse: to_int("-3", '+', 7, 0) returns
        // 7 with return_b false.
        return_b = int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out v) && ('-' == sign || 0 <= v) && !s.StartsWith("+");
        if (!return_b && 1 == sw) err_s = "not numeric (" + s + ")";
        return return_b ? v : dflt;
    }
    public int to_int(string s) { return to_int(s, '+', 0, 0); }
    /// <summary>
    /// A non-digit gives 0, so in the check-digit helpers it adds nothing to the sum.
    /// </summary>
    public int to_int(char c) { return '0' <= c && '9' >= c ? c - '0' : 0; }
    public decimal decimal_d(int i) { return i; }
    public decimal to_decimal_d(string s, char sign, decimal dflt, int sw) {
        decimal v;
        // NumberStyles.Number accepts a decimal point and thousands separators, so "1,234.5" gives
        // 1234.5.
        return_b = decimal.TryParse(trim_s(s), NumberStyles.Number, CultureInfo.InvariantCulture, out v) && ('-' == sign || 0 <= v);
        return return_b ? v : dflt;
    }
    public double to_double_o(string s, double dflt, int sw) {
        double v;
        // NumberStyles.Float accepts an exponent but not thousands separators.
        return_b = double.TryParse(trim_s(s), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
        return return_b ? v : dflt;
    }
    public string to_string_s(int i) { return i.ToString(CultureInfo.InvariantCulture); }
    public string to_string_s(char c) { return c.ToString(); }
    /// <summary>i as exactly width digits, zero-padded; null when it does not fit.</summary>
    public string to_string_s(int i, int width) {
        string s = i.ToString(CultureInfo.InvariantCulture).PadLeft(width, '0');
        // to_string_s(7, 3) gives "007"; to_string_s(1234, 3) is too long and gives null.
        return s.Length > width ? null : s;
    }

    /// <summary>
    /// This is 17 digits of local time, the length that date_time_s expects.
    /// </summary>
    public string date_time_now_s() { return DateTime.Now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture); }
    /// <summary>Raw yyyyMMddHHmmss... text to "yyyyMMdd HH:mm:ss.fff" (sw 0).</summary>
    public string date_time_s(string s, int sw) {
        // Short input is padded with '0' to 17 characters and anything past 17 is ignored, so
        // "12345678" gives "12345678 00:00:00.000".
        s = (s ?? "").PadRight(17, '0');
        return s.Substring(0, 8) + " " + s.Substring(8, 2) + ":" + s.Substring(10, 2) + ":" + s.Substring(12, 2) + "." + s.Substring(14, 3);
    }
    private static readonly string[] DATE_FORMATS = { "yyyyMMdd", "yyyy-MM-dd", "yyyy/MM/dd", "yyyy-M-d", "yyyy/M/d" };
    /// <summary>A valid date as yyyyMMdd, "" when the text is no date.</summary>
    public string date_good_s(string s, int sw) {
        DateTime d;
        // Matching is exact against the listed patterns, so surrounding text or an impossible
        // month or day gives "".
        return DateTime.TryParseExact(trim_s(s), DATE_FORMATS, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : "";
    }
    public string date_time_good_s(string s) {
        DateTime d;
        // General parsing accepts many layouts; the result has 14 digits and no milliseconds.
        return DateTime.TryParse(trim_s(s), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) : "";
    }
    public string date_time_edit_s(string s, int sw) {
        string d = date_time_good_s(s);
        return "" == d ? "" : d.Substring(0, 4) + "-" + d.Substring(4, 2) + "-" + d.Substring(6, 2) + " " + d.Substring(8, 2) + ":" + d.Substring(10, 2) + ":" + d.Substring(12, 2);
    }
    /// <summary>The text with its last digit run incremented ("A09" gives "A10").</summary>
    public string next_s(string s) {
        char[] c = (s ?? "").ToCharArray(); int i = c.Length - 1;
        while (0 <= i && !char.IsDigit(c[i])) i--;
        // The loop carries over nines: "A09" becomes "A10". If the whole run was nines, the code
        // falls through to the next line.
        for (; 0 <= i && char.IsDigit(c[i]); i--) { if ('9' != c[i]) { c[i]++; return new string(c); } c[i] = '0'; }
        // A "1" goes in front of the zeroed run, so "A99" gives "A100" and "9" gives "10"; text
        // without digits gets a leading "1", so "AB" gives "1AB".
        return new string(c, 0, i + 1) + "1" + new string(c, i + 1, c.Length - i - 1);
    }
    public string digit11_s(string s) {
        int sum = 0, w = 2; s = trim_s(s);
        // Weights 2 to 7 repeat from the rightmost digit. For "123": 3*2 + 2*3 + 1*4 = 16.
        for (int i = s.Length - 1; 0 <= i; i--, w = 7 == w ? 2 : w + 1) sum += to_int(s[i]) * w;
        // 16 % 11 = 5, so d is 6 and "123" becomes "1236"; a remainder of 0 or 1 makes d 11 or 10,
        // which appends "0".
        int d = 11 - sum % 11;
        return s + (10 <= d ? "0" : d.ToString());
    }
    public string jan_s(string s) {
        int sum = 0; s = trim_s(s);
        // Weights alternate 3 and 1 from the rightmost digit. For "12": 2*3 + 1*1 = 7, so
        // (10-7)%10 = 3 gives "123".
        for (int i = s.Length - 1, w = 3; 0 <= i; i--, w = 4 - w) sum += to_int(s[i]) * w;
        return s + ((10 - sum % 10) % 10).ToString();
    }
    public string code39_s(string s) { return "*" + upper_s(s) + "*"; }
    public string full_size_s(string s) {
        StringBuilder b = new StringBuilder();
        // A space becomes U+3000, and '!' through '~' shift by 0xFEE0 into the fullwidth forms, so
        // 'A' (0x41) becomes U+FF21; other characters pass unchanged.
        foreach (char c in s ?? "") b.Append(' ' == c ? '\u3000' : '!' <= c && '~' >= c ? (char)(c + 0xFEE0) : c);
        return b.ToString();
    }
    /// <summary>
    /// Only double quotes are escaped; backslashes pass through as they are.
    /// </summary>
    public string arg_set_s(string s) { return "\"" + (s ?? "").Replace("\"", "\\\"") + "\""; }
    public string url_encode_s(string s, string enc) { return System.Web.HttpUtility.UrlEncode(s ?? "", get_encoding(enc)); }
    public string url_decode_s(string s, string enc) { return System.Web.HttpUtility.UrlDecode(s ?? "", get_encoding(enc)); }
    /// <summary>
    /// An empty name, or one that Encoding.GetEncoding rejects with ArgumentException, falls back
    /// to UTF-8.
    /// </summary>
    private static Encoding get_encoding(string enc) { try { return string.IsNullOrEmpty(enc) ? Encoding.UTF8 : Encoding.GetEncoding(enc); } catch (ArgumentException) { return Encoding.UTF8; } }

    /// <summary>Script cursor: when prog_s_n.s continues at prog_n.i with t, moves past it and returns true.</summary>
    public bool prog_left_b(string t) {
        // The length check comes first so that CompareOrdinal never reads past the end. With s "IF
        // X" at 0, t "IF " matches and moves the cursor to 3.
        if (length(prog_s_n.s) < prog_n.i + t.Length || string.CompareOrdinal(prog_s_n.s, prog_n.i, t, 0, t.Length) != 0) return false;
        prog_n.i += t.Length;
        return true;
    }
    /// <summary>Reads prog_s_n.s from prog_n.i up to stop into w.s and moves past stop; when stop is missing, w.s gets the rest, the cursor stays and err_s tells of it.</summary>
    public bool prog_word_b(ii_zz_l w, string stop) {
        int at = index(prog_s_n.s, stop, prog_n.i);
        if (-1 == at) {
            w.s = substring_s(prog_s_n.s, prog_n.i);
            err_s = "not found (" + stop + ") (" + prog_s_n.s + ")";
            return false;
        }
        // With s "A=B;C" at 0 and stop ";", w.s gets "A=B" and the cursor moves to 4, past the
        // stop.
        w.s = substring_s(prog_s_n.s, prog_n.i, at - prog_n.i);
        prog_n.i = at + stop.Length;
        return true;
    }
    /// <summary>Reads text from at.i up to the first of stops into word.s (trimmed), the stop into stop.c, and moves at.i past it.</summary>
    public bool word_b(ii_zz_l word, ii_zz_l at, ii_zz_l stop, string text, string stops, int sw) {
        // Each character of stops is its own stop, and the nearest one wins.
        int pos = index_any(text, stops.ToCharArray(), at.i);
        if (-1 == pos) {
            // On failure word, stop and at are left unchanged.
            err_s = "not found (" + stops + ") (" + text + ")";
            return false;
        }
        word.s = substring_s(text, at.i, pos - at.i);
        if (0 != sw) word.s = trim_s(word.s);
        stop.c = text[pos];
        // The cursor moves one past the stop character: text "X,Y)" at 0 with stops ",)" gives
        // word "X", stop ',' and position 2.
        at.i = pos + 1;
        return true;
    }

    public string machine_name_s() { return Environment.MachineName; }
    public string user_name_s() { return Environment.UserName; }
    public string drives_s() { return string.Join(",", Environment.GetLogicalDrives()); }
    public string get_bin_path_s() { return AppDomain.CurrentDomain.BaseDirectory; }
    /// <summary>
    /// With no directory given, the system temp path is used; otherwise the result is a "tmp"
    /// folder inside dir.
    /// </summary>
    public string get_tmp_path_s(string dir) { return "" == (dir ?? "") ? System.IO.Path.GetTempPath() : System.IO.Path.Combine(dir, "tmp"); }
}
