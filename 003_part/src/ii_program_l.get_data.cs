/// <summary>
/// Resolves one placeholder name into a value or an SQL fragment for the current program, with its
/// type character returned through type_c_ni.
/// </summary>
public class ii_program_l {
    /// <summary>
    /// s1_si and s2_si are joined into one name, and s2_si alone is used in error messages. sw_ii
    /// set to 1 turns a missing "#" name into an error instead of an empty value. The result is
    /// false with z_n.err_s set when the name cannot be resolved.
    /// </summary>
    private bool get_data_b(ii_zz_l s_ni, ii_zz_l type_c_ni, string s1_si, string s2_si, int sw_ii) {
        string a = s1_si + s2_si;
        s_ni.s = "";
        type_c_ni.c = ' ';
        ii_data_l c = new ii_data_l();
        ii_zz_l d = new ii_zz_l();
        ii_zz_l f = new ii_zz_l();
        d.i = -1;
        f.i = -1;
        int s = 1;
        string x = "";
        string y = "";
        string ai;
        ii_zz_l ak = new ii_zz_l();
        ii_zz_l al = new ii_zz_l();
        ii_zz_l am = new ii_zz_l();
        c = new ii_data_l();
        // ar steers the "&" condition form: -5 keeps the whole name and aliases it, 0 cuts at the
        // last dot, -9 drops the column part, and any other value is the cut position.
        int ar = -5;
        string @as = "";
        string at = "";
        string au = "";
        string av = "";
        // An empty name resolves to an empty value and counts as found, so callers can pass blank
        // slots without checking first.
        if (z_n.equal_b(a, "")) {
            s_ni.s = "";
            return true;
        }
        // A name wrapped in single quotes is a literal. Doubled quotes inside it fold back to one,
        // so 'it''s' gives it's. The length check above 1 keeps a lone quote from being read as
        // both ends.
        if (z_n.length(a) > 1 && z_n.get_c(a, 0) == '\'' && z_n.get_c(a, z_n.length(a) - 1) == '\'') {
            s_ni.s = z_n.replace_s(z_n.substring_s(a, 1, z_n.length(a) - 2), "''", "'");
            return true;
        }
        ai = z_n.trim_s(z_n.upper_s(a));
        // Stage levels for the cascade at the end of the method. The smaller be is, the more of
        // the trailing "if (level >= be)" steps run. 1 means a position suffix was parsed and
        // lookup is still needed, 2 means look in data/set/work, 3 means take the set_data result,
        // 4 means take the field object c, 5 means numeric, 6 means plain text, 7 means output is
        // ready, and 8 means s_ni was already written and everything after is skipped.
        int aw = 1;
        int ax = 2;
        int ay = 3;
        int az = 4;
        int ba = 5;
        int bb = 6;
        int bc = 7;
        int bd = 8;
        int be = 0;
        int dw = 0;
        int bf;
        // A "[" after some text starts a position suffix such as NAME[3;5], which takes a Unicode
        // substring from 3 for 5. dw is 0, so a "[" in the very first character is not a suffix.
        ak.i = bf = z_n.index(a, '[');
        if (dw < bf) {
            for (; ; ) {
                ai = z_n.upper_s(z_n.trim_s(z_n.substring_s(a, 0, ak.i)));
                ak.i++;
                // Nothing before the "[" means the whole text is the name, so parsing restarts
                // with the full upper-cased string.
                if (z_n.equal_b(ai, "")) {
                    ai = z_n.trim_s(z_n.upper_s(a));
                    ak.i = 0;
                    break;
                }
                if (!z_n.word_b(al, ak, am, a, ";]", 1)) {
                    return false;
                }
                // A second ";" straight after the first, with only control characters or spaces
                // between, clears s. That switches the mode set_unicode_s uses for the start and
                // length.
                if (am.c == ';') {
                    for (; ; ) {
                        if (z_n.length(a) > ak.i && ' ' > z_n.get_c(a, ak.i)) {
                            ak.i++;
                        } else {
                            break;
                        }
                    }
                    if (z_n.length(a) > ak.i && z_n.get_c(a, ak.i) == ';') {
                        s = 0;
                        ak.i++;
                    }
                }
                if (!compute_b(d, al.s)) {
                    return false;
                }
                // Position 0 is rejected. Positions are 1-based, and -1 is kept to mean that no
                // suffix was given.
                if (d.i == 0) {
                    z_n.err_s = "bad (position) (" + al.s + ") ";
                    return false;
                }
                if (am.c == ';') {
                    if (!z_n.word_b(al, ak, am, a, "]", 1)) {
                        return false;
                    }
                    if (!compute_b(f, al.s)) {
                        return false;
                    }
                }
                be = aw;
                break;
            }
        }
        // Without a position suffix, plain numbers pass through unchanged and are typed '-', so
        // arithmetic in SQL stays unquoted.
        if (be == 0) {
            int bg = 0;
            for (; ; ) {
                z_n.to_decimal_d(a, '-', z_n.decimal_d(0), 0);
                if (z_n.return_b) {
                    s_ni.s = a;
                    type_c_ni.c = '-';
                    be = bd;
                    break;
                }
                z_n.to_double_o(a, 0d, 0);
                if (z_n.return_b) {
                    s_ni.s = a;
                    type_c_ni.c = '-';
                    be = bd;
                    break;
                }
                x = z_n.upper_s(a);
                // "0X" plus 1 to 4 hex digits gives one character code. For example, 0X41 gives
                // 4*16+1 = 65. Reading stops at the first non-hex digit, so 0X4G gives code 4.
                if (z_n.starts_with_b(x, "0X") && 3 <= z_n.length(x) && 6 >= z_n.length(x)) {
                    i = 2;
                    while (z_n.length(x) > i) {
                        if (z_n.hex(z_n.get_c(x, i)) == -1) {
                            break;
                        }
                        bg = bg * 16 + z_n.hex(z_n.get_c(x, i));
                        i++;
                    }
                    s_ni.s = z_n.to_string_s((char)bg);
                    be = bd;
                    break;
                }
                break;
            }
        }
        // This runs once as a single-pass block. break jumps straight to the stage cascade once be
        // is set, and it also runs when only the position suffix was parsed.
        while (aw >= be) {
            if (z_n.length(ai) > 2) {
                // The "@" search starts at index 1 so that a name beginning with "@" is not taken
                // as a suffix. Everything from that "@" on, such as @LENGTH, is applied after the
                // value is resolved.
                i = bf = z_n.index(ai, '@', 1);
                if (bf != -1) {
                    y = z_n.upper_s(z_n.substring_s(ai, i));
                    ai = z_n.upper_s(z_n.substring_s(ai, 0, i));
                }
            }
            System.Collections.Generic.Dictionary<string, int> bh;
            string bi, bj;
            int bk, bl, bm, bn, bo, bp, bq, br, bs, bt, bu;
            string bv;
            ii_zz_l bw, bx;
            string by, bz, ca, cb;
            int cc, cd, ce, cf;
            string[] cg;
            int ch, ci, cj, ck, cl;
            ii_zz_l cm, cn;
            string co, cp, cq;
            int cr;
            string cs, ct;
            string[] cu;
            int cv;
            ii_zz_l cw, cx;
            int cy, cz, da, db, dc;
            string dd, de, df, dg;
            int dh;
            ii_zz_l di;
            string dj, dk;
            ii_zz_l dl, dm, dn, @do;
            // Names starting with "_" are built-in. Fixed names come from the table below. Names
            // with arguments, numbered names and conditions are handled after it.
            if (z_n.starts_with_b(ai, "_")) {
                if (ai != null) {
                    // The name table is built on the first call and cached in n. Several spellings
                    // map to one case number, so renaming a case means changing every key that
                    // points to it.
                    if ((object)n == null) {
                        bh = new System.Collections.Generic.Dictionary<string, int>(339);
                        bh.Add("_", 0);
                        bh.Add("_$", 1);
                        bh.Add("_#", 2);
                        bh.Add("_A", 3);
                        bh.Add("_AND_SPACE", 4);
                        bh.Add("_ARG", 5);
                        bh.Add("_C", 6);
                        bh.Add("_CGI_INFO", 7);
                        bh.Add("_CGI_INFO_BEGIN", 8);
                        bh.Add("_CGI_INFO_JOB", 9);
                        bh.Add("_CGI_INFO_END", 10);
                        bh.Add("_CHECK_TYPE", 11);
                        bh.Add("_CHECK1_TYPE", 12);
                        bh.Add("_CHECK2_TYPE1", 13);
                        bh.Add("_CHECK2_TYPE1_CHAR", 14);
                        bh.Add("_CHECK2_TYPE1_NCHAR", 15);
                        bh.Add("_CHECK2_TYPE1_DECIMAL", 16);
                        bh.Add("_CHECK2_TYPE1_FLOAT", 17);
                        bh.Add("_CHECK2_TYPE1_DATETIME", 18);
                        bh.Add("_CHECK2_TYPE1_INT", 19);
                        bh.Add("_CHECK2_TYPE2_CHAR", 20);
                        bh.Add("_CHECK2_TYPE2_NCHAR", 21);
                        bh.Add("_CHECK2_TYPE2_DECIMAL", 22);
                        bh.Add("_(C", 23);
                        bh.Add("_C(", 23);
                        bh.Add("_CL", 23);
                        bh.Add("_CODE", 24);
                        bh.Add("_CODE39", 25);
                        bh.Add("_COMPUTER", 26);
                        bh.Add("_COMPUTER_NAME", 27);
                        bh.Add("_COUNTER", 28);
                        bh.Add("_)C", 29);
                        bh.Add("_C)", 29);
                        bh.Add("_CR", 29);
                        bh.Add("_D", 30);
                        bh.Add("_DATA", 31);
                        bh.Add("_GROUP_COUNT", 32);
                        bh.Add("_LEFT_COUNT", 32);
                        bh.Add("_SELECT_COUNT", 32);
                        bh.Add("_DATA_COUNT", 32);
                        bh.Add("_DATA_ALL", 33);
                        bh.Add("_DATA_ALL_SQL", 34);
                        bh.Add("_DATE", 35);
                        bh.Add("_DATE_GOOD", 36);
                        bh.Add("_DATETIME", 37);
                        bh.Add("_DATETIME_GOOD", 38);
                        bh.Add("_DIGIT11", 39);
                        bh.Add("_DB", 40);
                        bh.Add("_DB_ERROR", 41);
                        bh.Add("_DB_HEADER", 42);
                        bh.Add("_DB_I_ERROR", 43);
                        bh.Add("_DB_SOFT", 44);
                        bh.Add("_DRIVES", 45);
                        bh.Add("_E", 46);
                        bh.Add("_EC", 47);
                        bh.Add("_EDIT", 48);
                        bh.Add("_EDIT_ERROR", 49);
                        bh.Add("_ENVIRONMENT", 50);
                        bh.Add("_ERROR", 51);
                        bh.Add("_EXE_NAME", 52);
                        bh.Add("_EXE_OPTION", 53);
                        bh.Add("_EXE_PARAM", 54);
                        bh.Add("_EXE_PATH", 55);
                        bh.Add("_FIND_CHAR", 56);
                        bh.Add("_FIND_CHAR_NOT", 57);
                        bh.Add("_FIND_CHAR_LAST", 58);
                        bh.Add("_FIND_CHAR_LAST_NOT", 59);
                        bh.Add("_FIND_COUNT", 60);
                        bh.Add("_FIND_REPEAT", 61);
                        bh.Add("_FIND_STRING", 62);
                        bh.Add("_FIND_STRING_NOT", 63);
                        bh.Add("_FIND_STRING_LAST", 64);
                        bh.Add("_FIND_STRING_LAST_NOT", 65);
                        bh.Add("_FOR", 66);
                        bh.Add("_FROM", 67);
                        bh.Add("_PART", 68);
                        bh.Add("_PI", 69);
                        bh.Add("_SETUP", 70);
                        bh.Add("_SPACE", 71);
                        bh.Add("_SPACE_ERASE", 72);
                        bh.Add("_SQL", 73);
                        bh.Add("_SQL_FILE", 74);
                        bh.Add("_SQL_FILE_COUNT", 75);
                        bh.Add("_SQL_FILE_COLUMN", 76);
                        bh.Add("_SQL_OLD", 77);
                        bh.Add("_FONT", 78);
                        bh.Add("_FONT_SIZE", 79);
                        bh.Add("_FRAMEWORK", 80);
                        bh.Add("_FROM_WORK", 81);
                        bh.Add("_FROM_COUNT", 82);
                        bh.Add("_FROM_DUAL", 83);
                        bh.Add("_FULL_SIZE", 84);
                        bh.Add("_FUNC_BEGIN", 85);
                        bh.Add("_FUNC_END", 86);
                        bh.Add("_FUNC_RETURNS", 87);
                        bh.Add("_HAVING", 88);
                        bh.Add("_HHMM", 89);
                        bh.Add("_ICHART", 90);
                        bh.Add("_IPRINT", 90);
                        bh.Add("_ICHART2", 91);
                        bh.Add("_IPRINT2", 91);
                        bh.Add("_INP_OUT", 92);
                        bh.Add("_INPUT", 93);
                        bh.Add("_INPUT_POSITION", 94);
                        bh.Add("_INSTANCE", 95);
                        bh.Add("_I", 96);
                        bh.Add("_IDB_L", 97);
                        bh.Add("_IV", 98);
                        bh.Add("_JAN", 99);
                        bh.Add("_JOB", 100);
                        bh.Add("_JOB_CGI", 101);
                        bh.Add("_JOB_NAME", 102);
                        bh.Add("_JOB_PART", 103);
                        bh.Add("_JOB_PERMISSION", 104);
                        bh.Add("_JSON", 105);
                        bh.Add("_SQL_PERMISSION", 106);
                        bh.Add("_L", 107);
                        bh.Add("_LANG", 108);
                        bh.Add("_LANG_SYSTEM", 109);
                        bh.Add("_CHECK2", 110);
                        bh.Add("_LIST_BOX_COMMENT", 110);
                        bh.Add("_LOCK1", 111);
                        bh.Add("_LOCK2", 112);
                        bh.Add("_LOGIN_ID", 113);
                        bh.Add("_LOGIN_ID_ADMIN", 114);
                        bh.Add("_LOWER", 115);
                        bh.Add("_M", 116);
                        bh.Add("_MM", 116);
                        bh.Add("_MX", 116);
                        bh.Add("_M_REAL", 117);
                        bh.Add("_M_TEST", 117);
                        bh.Add("_MM_REAL", 118);
                        bh.Add("_MM_TEST", 118);
                        bh.Add("_MENU_KIND", 119);
                        bh.Add("_MENU_PERMISSION", 120);
                        bh.Add("_MENU_SECURITY", 121);
                        bh.Add("_N", 122);
                        bh.Add("_NAME", 123);
                        bh.Add("_NAME_SQL", 124);
                        bh.Add("_NEXT", 125);
                        bh.Add("_NEW_LINE", 126);
                        bh.Add("_NOW_DATE", 127);
                        bh.Add("_NOW0", 128);
                        bh.Add("_NOW8", 129);
                        bh.Add("_NOW17", 130);
                        bh.Add("_O", 131);
                        bh.Add("_O_INSERT", 132);
                        bh.Add("_O_INSERT2", 132);
                        bh.Add("_O_UPDATE_ADD", 132);
                        bh.Add("_O_UPDATE_ADD2", 132);
                        bh.Add("_O_UPDATE_CHANGE", 132);
                        bh.Add("_O_UPD_CHA", 132);
                        bh.Add("_O_UPDATE_CHANGE2", 132);
                        bh.Add("_O_UPD_CHA2", 132);
                        bh.Add("_O_DATA", 133);
                        bh.Add("_O_DATA_SQL", 134);
                        bh.Add("_O_DEFAULT", 135);
                        bh.Add("_O_ELSE", 136);
                        bh.Add("_O_END", 137);
                        bh.Add("_O_END_IF", 138);
                        bh.Add("_O_EQUAL", 139);
                        bh.Add("_O_FD", 140);
                        bh.Add("_O_FROM", 141);
                        bh.Add("_O_FS", 142);
                        bh.Add("_O_IF", 143);
                        bh.Add("_O_IF_END", 144);
                        bh.Add("_O_IN1", 145);
                        bh.Add("_O_IN2", 146);
                        bh.Add("_O_INTO", 147);
                        bh.Add("_O_NEW", 148);
                        bh.Add("_O_OLD", 149);
                        bh.Add("_O_DECLARE", 150);
                        bh.Add("_O_SET", 151);
                        bh.Add("_O_SQL", 152);
                        bh.Add("_O_THEN", 153);
                        bh.Add("_O_WD", 154);
                        bh.Add("_O_WHERE", 155);
                        bh.Add("_O_WHERE2", 156);
                        bh.Add("_O_WS", 157);
                        bh.Add("_OBJECT_AS", 158);
                        bh.Add("_OBJECT_BEGIN", 159);
                        bh.Add("_OBJECT_END", 160);
                        bh.Add("_OBJECT_MAIN", 161);
                        bh.Add("_ORDER_COUNT", 162);
                        bh.Add("_OS", 163);
                        bh.Add("_OS_DRIVE", 164);
                        bh.Add("_OS_VERSION", 165);
                        bh.Add("_P", 166);
                        bh.Add("_PASS_DAY", 167);
                        bh.Add("_PASSWORD", 168);
                        bh.Add("_PASSWORD64_CHECK", 169);
                        bh.Add("_PASSWORD_LINK", 170);
                        bh.Add("_PAGE_SW", 171);
                        bh.Add("_PATH", 172);
                        bh.Add("_PERMISSION", 173);
                        bh.Add("_PERSON", 174);
                        bh.Add("_SECURITY", 175);
                        bh.Add("_PERSON_NAME", 176);
                        bh.Add("_PP", 177);
                        bh.Add("_PP1", 178);
                        bh.Add("_PP2", 179);
                        bh.Add("_PROC", 180);
                        bh.Add("_PROC_L", 181);
                        bh.Add("_PROC_R", 182);
                        bh.Add("_PROGRAM_COUNT", 183);
                        bh.Add("_PROGRAM_DATA", 184);
                        bh.Add("_PROGRAM_KEY", 185);
                        bh.Add("_PROGRAM_NO", 186);
                        bh.Add("_Q", 187);
                        bh.Add("_R", 188);
                        bh.Add("_RAND()", 189);
                        bh.Add("_RANDOM", 190);
                        bh.Add("_READ_DATA", 191);
                        bh.Add("_READ1_DATA", 192);
                        bh.Add("_READ2_DATA", 193);
                        bh.Add("_REAL_TEST", 194);
                        bh.Add("_REAL_TEST_L", 195);
                        bh.Add("_RECEIVE_LANG", 196);
                        bh.Add("_RECEIVE_SYSTEM", 197);
                        bh.Add("_RECEIVE_JOB", 198);
                        bh.Add("_RECEIVE_PERSON", 199);
                        bh.Add("_RECEIVE_COMPUTER_NAME", 200);
                        bh.Add("_RECEIVE", 201);
                        bh.Add("_RECEIVE_SW", 202);
                        bh.Add("_REGISTRY", 203);
                        bh.Add("_REPEAT", 204);
                        bh.Add("_S", 205);
                        bh.Add("_PERSON_ADMIN", 206);
                        bh.Add("_SERVER", 207);
                        bh.Add("_SERVER_NAME", 208);
                        bh.Add("_SET", 209);
                        bh.Add("_WHERE_COUNT", 210);
                        bh.Add("_SET_COUNT", 210);
                        bh.Add("_SET1", 211);
                        bh.Add("_SET2", 212);
                        bh.Add("_SPLIT_COUNT", 213);
                        bh.Add("_SPLIT_CHAR_COUNT", 214);
                        bh.Add("_SPLIT_FORM_COUNT", 215);
                        bh.Add("_SQL_1_UPDATE", 216);
                        bh.Add("_SQL_CHAR", 217);
                        bh.Add("_SQL_CHAR_SET", 218);
                        bh.Add("_SQL_COUNT", 219);
                        bh.Add("_SQL_COUNT_123", 220);
                        bh.Add("_SQL_COLUMN", 221);
                        bh.Add("_SQL_DECIMAL", 222);
                        bh.Add("_SQL_DATE", 223);
                        bh.Add("_SQL_DATETIME", 224);
                        bh.Add("_SQL_FLOAT", 225);
                        bh.Add("_SQL_INT", 226);
                        bh.Add("_SQL_LENGTH", 227);
                        bh.Add("_SQL_NCHAR", 228);
                        bh.Add("_SQL_NULL", 229);
                        bh.Add("_SQL_NVARCHAR", 230);
                        bh.Add("_SQL_REPEAT_COUNT", 231);
                        bh.Add("_SQL_REPEAT_COLUMN", 232);
                        bh.Add("_SQL_SET_COUNT", 233);
                        bh.Add("_SQL_SET_COLUMN", 234);
                        bh.Add("_SQL_VARCHAR", 235);
                        bh.Add("_SQL1_COUNT", 236);
                        bh.Add("_SQL1_COLUMN", 237);
                        bh.Add("_SQL2_COUNT", 238);
                        bh.Add("_SQL2_COLUMN", 239);
                        bh.Add("_START", 240);
                        bh.Add("_STRING_0_9", 241);
                        bh.Add("_STRING_A_Z", 242);
                        bh.Add("_SUBSTR", 243);
                        bh.Add("_SYSTEM", 244);
                        bh.Add("_SYSTEM_L", 245);
                        bh.Add("_SYSTEM_NAME", 246);
                        bh.Add("_T", 247);
                        bh.Add("_TABLE", 248);
                        bh.Add("_TIMEOUT_CONNECT", 249);
                        bh.Add("_TIMEOUT_SQL", 250);
                        bh.Add("_TMP", 251);
                        bh.Add("_TODAY", 252);
                        bh.Add("_TODAY_CLIENT", 253);
                        bh.Add("_TODAY_TIME", 254);
                        bh.Add("_TODAY_TIME_CLIENT", 255);
                        bh.Add("_TRIM", 256);
                        bh.Add("_UPPER", 257);
                        bh.Add("_URL", 258);
                        bh.Add("_URL_DECODE", 259);
                        bh.Add("_URL_ENCODE", 260);
                        bh.Add("_USER", 261);
                        bh.Add("_USER_DOMAIN", 262);
                        bh.Add("_UTF8_GET", 263);
                        bh.Add("_UTF8_SET", 264);
                        bh.Add("_VARIABLE", 265);
                        bh.Add("_VERSION1", 266);
                        bh.Add("_VERSION2", 267);
                        bh.Add("_W", 268);
                        bh.Add("_WW", 268);
                        bh.Add("_WX", 268);
                        bh.Add("_W_I", 269);
                        bh.Add("_W_INP", 269);
                        bh.Add("_W_O", 269);
                        bh.Add("_W_OUT", 269);
                        bh.Add("_W_REAL", 270);
                        bh.Add("_W_TEST", 270);
                        bh.Add("_W_REAL_I", 271);
                        bh.Add("_W_REAL_INP", 271);
                        bh.Add("_W_REAL_O", 271);
                        bh.Add("_W_REAL_OUT", 271);
                        bh.Add("_W_TEST_I", 271);
                        bh.Add("_W_TEST_INP", 271);
                        bh.Add("_W_TEST_O", 271);
                        bh.Add("_W_TEST_OUT", 271);
                        bh.Add("_WW_I", 272);
                        bh.Add("_WW_INP", 272);
                        bh.Add("_WW_O", 272);
                        bh.Add("_WW_OUT", 272);
                        bh.Add("_WW_REAL", 273);
                        bh.Add("_WW_TEST", 273);
                        bh.Add("_WW_REAL_I", 274);
                        bh.Add("_WW_REAL_INP", 274);
                        bh.Add("_WW_REAL_O", 274);
                        bh.Add("_WW_REAL_OUT", 274);
                        bh.Add("_WW_TEST_I", 274);
                        bh.Add("_WW_TEST_INP", 274);
                        bh.Add("_WW_TEST_O", 274);
                        bh.Add("_WW_TEST_OUT", 274);
                        bh.Add("_WHERE_AND", 275);
                        bh.Add("_WINDOW", 276);
                        bh.Add("_WMI", 277);
                        bh.Add("_WORK", 278);
                        bh.Add("_WORK_TABLE", 279);
                        bh.Add("_X", 280);
                        bh.Add("_XML", 281);
                        bh.Add("_YEN", 282);
                        bh.Add("_Z_ALL_NAME", 283);
                        bh.Add("_Z_ALL_NAME_VALUE", 284);
                        bh.Add("_Z_CREATE", 285);
                        bh.Add("_Z_INSERT_NAME", 286);
                        bh.Add("_Z_INSERT_VALUE", 287);
                        bh.Add("_Z_UPDATE_ADD", 288);
                        bh.Add("_Z_UPDATE_CANCEL", 289);
                        bh.Add("_Z_UPDATE_CHANGE", 290);
                        bh.Add("_(SUBSTR", 291);
                        bh.Add("_)SUBSTR", 292);
                        n = bh;
                    }
                    // Case numbers are indexes into this switch only. Each sets x and the stage:
                    // bb means text, ba means a number typed '+', az means the field object c is
                    // used.
                    if (n.TryGetValue(ai, out bf)) {
                        switch (bf) {
                        case 0:
                            x = " ";
                            be = bb;
                            goto L1;
                        case 1:
                            x = "$";
                            be = bb;
                            goto L1;
                        case 2:
                            x = "#";
                            be = bb;
                            goto L1;
                        case 3:
                            x = "@";
                            be = bb;
                            goto L1;
                        case 4:
                            // This adds " AND(...)" only when there is an extra condition, so an
                            // empty condition leaves the WHERE clause untouched.
                            x = !z_n.equal_b(and_space_s, "") ? " AND(" + and_space_s + ")" : "";
                            be = bb;
                            goto L1;
                        case 5:
                            x = arg_s;
                            be = bb;
                            goto L1;
                        case 6:
                            x = z_mt_n.db_n.c_s;
                            be = bb;
                            goto L1;
                        case 7:
                            x = z_n.cgi_info_s;
                            be = bb;
                            goto L1;
                        case 8:
                            x = z_n.cgi_info_begin_s;
                            be = bb;
                            goto L1;
                        case 9:
                            x = z_n.cgi_info_job_s;
                            be = bb;
                            goto L1;
                        case 10:
                            x = z_n.cgi_info_end_s;
                            be = bb;
                            goto L1;
                        case 11:
                            x = z_mt_n.db_n.CHECK_TYPE_S;
                            be = bb;
                            goto L1;
                        case 12:
                            x = z_mt_n.db_n.CHECK_TYPE_S;
                            be = bb;
                            goto L1;
                        case 13:
                            x = z_n.CHECK2_TYPE1_CHAR_S + "," + z_n.CHECK2_TYPE1_NCHAR_S + "," + z_n.CHECK2_TYPE1_DECIMAL_S + "," + z_n.CHECK2_TYPE1_DATETIME_S + "," + z_n.CHECK2_TYPE1_FLOAT_S;
                            be = bb;
                            goto L1;
                        case 14:
                            x = z_n.CHECK2_TYPE1_CHAR_S;
                            be = bb;
                            goto L1;
                        case 15:
                            x = z_n.CHECK2_TYPE1_NCHAR_S;
                            be = bb;
                            goto L1;
                        case 16:
                            x = z_n.CHECK2_TYPE1_DECIMAL_S;
                            be = bb;
                            goto L1;
                        case 17:
                            x = z_n.CHECK2_TYPE1_FLOAT_S;
                            be = bb;
                            goto L1;
                        case 18:
                            x = z_n.CHECK2_TYPE1_DATETIME_S;
                            be = bb;
                            goto L1;
                        case 19:
                            x = z_n.CHECK2_TYPE1_INT_S;
                            be = bb;
                            goto L1;
                        case 20:
                            x = z_n.CHECK2_TYPE2_CHAR_S;
                            be = bb;
                            goto L1;
                        case 21:
                            x = z_n.CHECK2_TYPE2_NCHAR_S;
                            be = bb;
                            goto L1;
                        case 22:
                            x = z_n.CHECK2_TYPE2_DECIMAL_S;
                            be = bb;
                            goto L1;
                        case 23:
                            x = z_mt_n.db_n.cl_s;
                            be = bb;
                            goto L1;
                        case 24:
                            x = code_s;
                            be = bb;
                            goto L1;
                        case 25:
                            x = code39_s;
                            be = bb;
                            goto L1;
                        case 26:
                            x = z_n.replace_s(z_n.upper_s(z_n.machine_name_s()), '-', '_');
                            be = bb;
                            goto L1;
                        case 27:
                            x = z_n.upper_s(z_n.machine_name_s());
                            be = bb;
                            goto L1;
                        case 28:
                            // The counter is the first entry of the common list. Its type is taken
                            // from the first character of type1_s, so an empty type1_s there would
                            // fail.
                            x = ((ii_data_l)z_n.get_n(z_n.common_a, 0)).data_s;
                            type_c_ni.c = z_n.get_c(((ii_data_l)z_n.get_n(z_n.common_a, 0)).type1_s, 0);
                            be = bb;
                            goto L1;
                        case 29:
                            x = z_mt_n.db_n.cr_s;
                            be = bb;
                            goto L1;
                        case 30:
                            x = z_mt_n.db_n.d_s;
                            be = bb;
                            goto L1;
                        case 31:
                            // This needs a current field. Otherwise it reports the name as not
                            // found instead of returning empty.
                            if (now_kind_b()) {
                                c = now_n;
                                be = az;
                                goto L1;
                            }
                            return set_data_err_b(s2_si);
                        case 32:
                            // Minus 1 because slot 0 of data_a is not a column; columns are
                            // numbered from 1.
                            x = "" + (z_n.count(data_a) - 1);
                            be = ba;
                            goto L1;
                        case 33:
                            x = data_all_s;
                            be = bb;
                            goto L1;
                        case 34:
                            x = data_all_sql_s;
                            be = bb;
                            goto L1;
                        case 35:
                            x = date_s;
                            be = bb;
                            goto L1;
                        case 36:
                            x = date_good_s;
                            be = bb;
                            goto L1;
                        case 37:
                            x = date_time_s;
                            be = bb;
                            goto L1;
                        case 38:
                            x = date_time_good_s;
                            be = bb;
                            goto L1;
                        case 39:
                            x = digit11_s;
                            be = bb;
                            goto L1;
                        case 40:
                            x = "" + z_n.db_c;
                            be = bb;
                            goto L1;
                        case 41:
                            x = z_n.db_error_s;
                            be = bb;
                            goto L1;
                        case 42:
                            // This builds a schema prefix. Engine 'D' gets none. Engine 'I' joins
                            // parts with "_" instead of the engine separator. The first letter of
                            // real_test_s is always appended. Engine 'P' lower-cases the whole
                            // prefix.
                            x = (z_n.db_c != 'D' ? "I" + (z_n.db_c != 'I' ? z_mt_n.db_n.user_sep_s : "_") + z_n.system_s + (z_n.db_c != 'I' ? z_mt_n.db_n.user_sep_s : "_") : "") + z_n.substring_s(z_n.real_test_s, 0, 1);
                            if (z_n.db_c == 'P') {
                                x = z_n.lower_s(x);
                            }
                            be = bb;
                            goto L1;
                        case 43:
                            x = z_n.db_i_error_s;
                            be = bb;
                            goto L1;
                        case 44:
                            x = z_n.db_soft_s;
                            be = bb;
                            goto L1;
                        case 45:
                            x = z_n.drives_s();
                            be = bb;
                            goto L1;
                        case 46:
                            x = z_mt_n.db_n.e_s;
                            be = bb;
                            goto L1;
                        case 47:
                            x = z_mt_n.db_n.ec_s;
                            be = bb;
                            goto L1;
                        case 48:
                            x = edit_s;
                            be = bb;
                            goto L1;
                        case 49:
                            x = edit_error_s;
                            be = bb;
                            goto L1;
                        case 50:
                            x = environment_s;
                            be = bb;
                            goto L1;
                        case 51:
                            x = z_n.err_s;
                            be = bb;
                            goto L1;
                        case 52:
                            x = z_n.exe_name_s;
                            be = bb;
                            goto L1;
                        case 53:
                            x = z_n.exe_option_s;
                            be = bb;
                            goto L1;
                        case 54:
                            x = z_n.exe_param_s;
                            be = bb;
                            goto L1;
                        case 55:
                            x = z_n.exe_path_s;
                            be = bb;
                            goto L1;
                        case 56:
                            x = find_char_s;
                            be = ba;
                            goto L1;
                        case 57:
                            x = find_char_not_s;
                            be = ba;
                            goto L1;
                        case 58:
                            x = find_char_last_s;
                            be = ba;
                            goto L1;
                        case 59:
                            x = find_char_last_not_s;
                            be = ba;
                            goto L1;
                        case 60:
                            x = find_count_s;
                            be = ba;
                            goto L1;
                        case 61:
                            x = find_repeat_s;
                            be = ba;
                            goto L1;
                        case 62:
                            x = find_string_s;
                            be = ba;
                            goto L1;
                        case 63:
                            x = find_string_not_s;
                            be = ba;
                            goto L1;
                        case 64:
                            x = find_string_last_s;
                            be = ba;
                            goto L1;
                        case 65:
                            x = find_string_last_not_s;
                            be = ba;
                            goto L1;
                        case 66:
                            x = z_mt_n.db_n.for_s;
                            be = ba;
                            goto L1;
                        case 67:
                            x = z_mt_n.db_n.from_s;
                            be = ba;
                            goto L1;
                        case 68:
                            x = z_n.part_s;
                            be = bb;
                            goto L1;
                        case 69:
                            x = "3.14159265358979";
                            be = ba;
                            goto L1;
                        case 70:
                            x = z_n.setup_s;
                            be = bb;
                            goto L1;
                        case 71:
                            x = space_s;
                            be = bb;
                            goto L1;
                        case 72:
                            x = space_erase_s;
                            be = bb;
                            goto L1;
                        case 73:
                            x = z_n.sql_s;
                            be = bb;
                            goto L1;
                        case 74:
                            x = z_n.job_s + z_n.hh_s + z_n.mm_s;
                            // The file name is the job followed by hour and minute, so two runs in
                            // the same minute share a name.
                            be = bb;
                            goto L1;
                        case 75:
                            x = "" + file_record_cnt;
                            be = ba;
                            goto L1;
                        case 76:
                            x = "" + file_column_cnt;
                            be = ba;
                            goto L1;
                        case 77:
                            x = z_n.sql_old_s;
                            be = bb;
                            goto L1;
                        case 78:
                            x = "" + z_n.font_org_s;
                            be = bb;
                            goto L1;
                        case 79:
                            x = "" + z_mt_n.lang_font_org;
                            be = ba;
                            goto L1;
                        case 80:
                            x = "" + z_n.FRAMEWORK_C;
                            be = bb;
                            goto L1;
                        case 81:
                            x = "";
                            be = ba;
                            goto L1;
                        case 82:
                            x = "" + z_n.count(join_a);
                            be = ba;
                            goto L1;
                        case 83:
                            // "*" in the dual-table text is replaced by the system name plus the
                            // first letter of real_test_s.
                            x = z_n.replace_s(z_mt_n.db_n.from_dual_s, "*", z_n.system_s + z_n.substring_s(z_n.real_test_s, 0, 1));
                            be = bb;
                            goto L1;
                        case 84:
                            x = full_size_s;
                            be = bb;
                            goto L1;
                        case 85:
                            x = z_mt_n.db_n.func_begin_s;
                            be = bb;
                            goto L1;
                        case 86:
                            x = z_mt_n.db_n.func_end_s;
                            be = bb;
                            goto L1;
                        case 87:
                            x = z_mt_n.db_n.func_returns_s;
                            be = bb;
                            goto L1;
                        case 88:
                            x = having_s;
                            be = bb;
                            goto L1;
                        case 89:
                            x = z_n.hh_s + z_n.mm_s;
                            be = bb;
                            goto L1;
                        case 90:
                            x = "mono";
                            be = bb;
                            goto L1;
                        case 91:
                            // This takes characters 1 to 6 of the name as the program stem, for
                            // example "ICHART" from "_ICHART2".
                            x = z_n.get_bin_path_s() + z_n.substring_s(ai, 1, 6) + "U" + z_n.FRAMEWORK_C + ".EXE";
                            be = bb;
                            goto L1;
                        case 92:
                            x = z_n.inp_out_s;
                            be = bb;
                            goto L1;
                        case 93:
                            x = z_n.to_string_s(z_n.input_c);
                            be = bb;
                            goto L1;
                        case 94:
                            // The +1 turns a 0-based position into a 1-based one.
                            x = "" + (keyboard_n.get_unicode() + 1);
                            be = ba;
                            goto L1;
                        case 95:
                            x = z_n.instance_s;
                            be = bb;
                            goto L1;
                        case 96:
                            x = z_n.get_bin_path_s();
                            be = bb;
                            goto L1;
                        case 97:
                            x = z_n.lower_s("I_" + z_n.system_s + "_" + z_n.real_test_s);
                            be = bb;
                            goto L1;
                        case 98:
                            x = z_n.iv_s;
                            be = bb;
                            goto L1;
                        case 99:
                            x = jan_s;
                            be = bb;
                            goto L1;
                        case 100:
                            x = z_n.job_s;
                            be = bb;
                            goto L1;
                        case 101:
                            x = z_n.job_cgi_s;
                            be = bb;
                            goto L1;
                        case 102:
                            x = z_n.job_name_s;
                            be = bb;
                            goto L1;
                        case 103:
                            x = job_part_s;
                            be = bb;
                            goto L1;
                        case 104:
                            x = job_permission_s;
                            be = bb;
                            goto L1;
                        case 105:
                            // This returns the handle of the most recent JSON builder, or "0" when
                            // none is open.
                            x = z_n.count(json_a) != 0 ? "" + ((ii_xml_json_l)z_n.get_n(json_a, z_n.count(json_a) - 1)).xml_json : "0";
                            be = ba;
                            goto L1;
                        case 106:
                            x = sql_permission_s;
                            be = bb;
                            goto L1;
                        case 107:
                            x = "{";
                            be = bb;
                            goto L1;
                        case 108:
                            x = z_n.lang_s;
                            be = bb;
                            goto L1;
                        case 109:
                            x = z_n.lang_system_s;
                            be = bb;
                            goto L1;
                        case 110:
                            x = z_mt_n.listbox_n.comment_s;
                            be = bb;
                            goto L1;
                        case 111:
                            x = z_mt_n.db_n.lock1_s;
                            be = bb;
                            goto L1;
                        case 112:
                            x = z_mt_n.db_n.lock2_s;
                            be = bb;
                            goto L1;
                        case 113:
                            x = login_id_s;
                            be = bb;
                            goto L1;
                        case 114:
                            x = z_mt_n.db_n.admin_s;
                            be = bb;
                            goto L1;
                        case 115:
                            x = lower_s;
                            be = bb;
                            goto L1;
                        case 116:
                            // The _M/_W families differ only in which parts come from the name and
                            // which from the session. Characters 3 to 6 or 4 to 7 of the name
                            // carry the real/test word, as in _M_REAL or _MM_TEST.
                            x = _pmx_s(ai, z_n.real_test_s, "", job_permission_s, job_part_s);
                            be = bb;
                            goto L1;
                        case 117:
                            x = _pmx_s(ai, z_n.substring_s(ai, 3, 4), "", job_permission_s, job_part_s);
                            be = bb;
                            goto L1;
                        case 118:
                            x = _pmx_s(ai, z_n.substring_s(ai, 4, 4), "", job_permission_s, job_part_s);
                            be = bb;
                            goto L1;
                        case 119:
                            x = z_n.menu_kind_s;
                            be = bb;
                            goto L1;
                        case 120:
                            x = z_n.menu_permission_s;
                            be = bb;
                            goto L1;
                        case 121:
                            x = z_n.menu_security_s;
                            be = bb;
                            goto L1;
                        case 122:
                            x = z_mt_n.db_n.n_s;
                            be = bb;
                            goto L1;
                        case 123:
                            if (now_kind_b()) {
                                x = now_n.name_s;
                                be = bb;
                                goto L1;
                            }
                            // With no current field this leaves be at 0, so the name falls through
                            // and is looked up as a column.
                            goto L1;
                        case 124:
                            // The alias lookup can throw when there is no current field. This
                            // returns an empty value instead of failing the whole expression.
                            try {
                                x = z_mt_n.set_alias_column_name_s(now_n.name_s);
                            } catch (System.Exception) {
                                x = "";
                            }
                            be = bb;
                            goto L1;
                        case 125:
                            x = next_s;
                            be = bb;
                            goto L1;
                        case 126:
                            x = z_n.new_line_s();
                            be = bb;
                            goto L1;
                        case 127:
                            x = z_mt_n.db_n.now_date_s;
                            be = bb;
                            goto L1;
                        case 128:
                            x = z_mt_n.db_n.now0_s;
                            be = bb;
                            goto L1;
                        case 129:
                            x = z_mt_n.db_n.now8_s;
                            be = bb;
                            goto L1;
                        case 130:
                            x = z_mt_n.db_n.now17_s;
                            be = bb;
                            goto L1;
                        case 131:
                            x = o_o_s;
                            be = bb;
                            goto L1;
                        case 132:
                            x = o_insert_update_s(ai);
                            be = bb;
                            goto L1;
                        case 133:
                            x = z_mt_n.db_n.o_data_s;
                            be = bb;
                            goto L1;
                        case 134:
                            x = z_mt_n.db_n.o_data_sql_s;
                            be = bb;
                            goto L1;
                        case 135:
                            x = z_mt_n.db_n.o_default_s;
                            be = bb;
                            goto L1;
                        case 136:
                            x = z_mt_n.db_n.o_end_s + "  ELSE BEGIN ";
                            be = bb;
                            goto L1;
                        case 137:
                            x = z_mt_n.db_n.o_end_s;
                            be = bb;
                            goto L1;
                        case 138:
                            x = z_mt_n.db_n.o_end_if_s;
                            be = bb;
                            goto L1;
                        case 139:
                            x = z_mt_n.db_n.o_equal_s;
                            be = bb;
                            goto L1;
                        case 140:
                            x = z_mt_n.db_n.o_fd_s;
                            be = bb;
                            goto L1;
                        case 141:
                            x = z_mt_n.db_n.o_from_s;
                            be = bb;
                            goto L1;
                        case 142:
                            x = z_mt_n.db_n.o_fs_s;
                            be = bb;
                            goto L1;
                        case 143:
                            x = z_mt_n.db_n.o_if_s;
                            be = bb;
                            goto L1;
                        case 144:
                            x = z_mt_n.db_n.o_end_s + " " + z_mt_n.db_n.o_end_if_s;
                            be = bb;
                            goto L1;
                        case 145:
                            x = z_mt_n.db_n.o_in1_s;
                            be = bb;
                            goto L1;
                        case 146:
                            x = z_mt_n.db_n.o_in2_s;
                            be = bb;
                            goto L1;
                        case 147:
                            x = o_into_s;
                            be = bb;
                            goto L1;
                        case 148:
                            x = z_mt_n.db_n.o_new_s;
                            be = bb;
                            goto L1;
                        case 149:
                            x = z_mt_n.db_n.o_old_s;
                            be = bb;
                            goto L1;
                        case 150:
                            x = z_mt_n.db_n.o_declare_s;
                            be = bb;
                            goto L1;
                        case 151:
                            x = z_mt_n.db_n.o_set_s;
                            be = bb;
                            goto L1;
                        case 152:
                            x = o_sql_s;
                            be = bb;
                            goto L1;
                        case 153:
                            x = z_mt_n.db_n.o_then_s;
                            be = bb;
                            goto L1;
                        case 154:
                            x = z_mt_n.db_n.o_wd_s;
                            be = bb;
                            goto L1;
                        case 155:
                            // This variant also keeps only rows not marked cancelled.
                            x = o_where_s + " AND Z_CANCEL=' '";
                            be = bb;
                            goto L1;
                        case 156:
                            x = o_where_s;
                            be = bb;
                            goto L1;
                        case 157:
                            x = z_mt_n.db_n.o_ws_s;
                            be = bb;
                            goto L1;
                        case 158:
                            x = z_mt_n.db_n.object_as_s;
                            be = bb;
                            goto L1;
                        case 159:
                            x = z_mt_n.db_n.object_begin_s;
                            be = bb;
                            goto L1;
                        case 160:
                            x = z_mt_n.db_n.object_end_s;
                            be = bb;
                            goto L1;
                        case 161:
                            x = z_mt_n.db_n.object_main_s;
                            be = bb;
                            goto L1;
                        case 162:
                            // An explicit order count wins. Otherwise the column count is used,
                            // which is data_a minus slot 0.
                            x = "" + (order_count != 0 ? order_count : z_n.count(data_a) - 1);
                            be = ba;
                            goto L1;
                        case 163:
                            x = "" + z_n.os_c;
                            be = bb;
                            goto L1;
                        case 164:
                            x = z_n.os_drive_s;
                            be = bb;
                            goto L1;
                        case 165:
                            x = z_n.os_ver_s;
                            be = bb;
                            goto L1;
                        case 166:
                            x = z_n.dir_s;
                            be = bb;
                            goto L1;
                        case 167:
                            // This returns two characters from offset 6 of the password date. An
                            // empty date gives empty, without a substring past the end.
                            x = !z_n.equal_b(z_mt_n.pass_date_s, "") ? z_n.substring_s(z_mt_n.pass_date_s, 6, 2) : "";
                            be = bb;
                            goto L1;
                        case 168:
                            x = z_n.password_s;
                            be = bb;
                            goto L1;
                        case 169:
                            x = z_n.password64_check_s;
                            be = bb;
                            goto L1;
                        case 170:
                            x = z_n.password_s;
                            be = bb;
                            goto L1;
                        case 171:
                            x = z_n.page_sw_s;
                            be = bb;
                            goto L1;
                        case 172:
                            x = z_n.get_tmp_path_s("");
                            be = bb;
                            goto L1;
                        case 173:
                            // Person and permission values only exist after security is loaded.
                            // Asking earlier is an error, not an empty string.
                            if (!sw_security_b) {
                                z_n.err_s = "not ready (" + ai + ")";
                                return false;
                            }
                            x = z_n.person_permission_s;
                            be = bb;
                            goto L1;
                        case 174:
                            if (!sw_security_b) {
                                z_n.err_s = "not ready (" + ai + ")";
                                return false;
                            }
                            x = z_n.person_s;
                            be = bb;
                            goto L1;
                        case 175:
                            if (!sw_security_b) {
                                z_n.err_s = "not ready (" + ai + ")";
                                return false;
                            }
                            x = z_n.person_security_s;
                            be = bb;
                            goto L1;
                        case 176:
                            if (!sw_security_b) {
                                z_n.err_s = "not ready (" + ai + ")";
                                return false;
                            }
                            x = z_n.person_name_s;
                            be = bb;
                            goto L1;
                        case 177:
                            x = z_n.menu_permission_s + z_n.part_s;
                            be = bb;
                            goto L1;
                        case 178:
                            x = z_n.menu_permission_s;
                            be = bb;
                            goto L1;
                        case 179:
                            x = z_n.part_s;
                            be = bb;
                            goto L1;
                        case 180:
                            x = z_mt_n.db_n.proc_s;
                            be = bb;
                            goto L1;
                        case 181:
                            x = z_mt_n.db_n.proc_l_s;
                            be = bb;
                            goto L1;
                        case 182:
                            x = z_mt_n.db_n.proc_r_s;
                            be = bb;
                            goto L1;
                        case 183:
                            x = "" + sql_record_cnt_ix[3];
                            be = ba;
                            goto L1;
                        case 184:
                            x = program_name_data_s;
                            be = bb;
                            goto L1;
                        case 185:
                            x = program_name_key_s;
                            be = bb;
                            goto L1;
                        case 186:
                            x = "" + z_n.count(z_mt_n.program_list_n.a);
                            be = ba;
                            goto L1;
                        case 187:
                            x = "?";
                            be = bb;
                            goto L1;
                        case 188:
                            x = "}";
                            be = bb;
                            goto L1;
                        case 189:
                            x = z_mt_n.db_n.cast_oracle1_s + z_mt_n.db_n.rand_s + z_mt_n.db_n.cast_oracle2_s;
                            be = bb;
                            goto L1;
                        case 190:
                            x = z_mt_n.random_s(random_i);
                            be = ba;
                            goto L1;
                        case 191:
                            x = program_read_data_s;
                            be = bb;
                            goto L1;
                        case 192:
                            x = read_nx[0].read_data_s;
                            be = bb;
                            goto L1;
                        case 193:
                            x = read_nx[1].read_data_s;
                            be = bb;
                            goto L1;
                        case 194:
                            x = z_n.real_test_s;
                            be = bb;
                            goto L1;
                        case 195:
                            x = z_n.lower_s(z_n.real_test_s);
                            be = bb;
                            goto L1;
                        case 196:
                            x = z_n.receive_lang_s;
                            be = bb;
                            goto L1;
                        case 197:
                            x = z_n.receive_system_s;
                            be = bb;
                            goto L1;
                        case 198:
                            x = z_n.receive_job_s;
                            be = bb;
                            goto L1;
                        case 199:
                            x = z_n.receive_person_s;
                            be = bb;
                            goto L1;
                        case 200:
                            x = z_n.receive_computer_name_s;
                            be = bb;
                            goto L1;
                        case 201:
                            x = z_n.receive_s;
                            be = bb;
                            goto L1;
                        case 202:
                            x = z_n.receive_sw_s;
                            be = bb;
                            goto L1;
                        case 203:
                            x = z_n.registry_s;
                            be = bb;
                            goto L1;
                        case 204:
                            x = z_mt_n.db_n.repeat_s;
                            be = bb;
                            goto L1;
                        case 205:
                            x = "#";
                            be = bb;
                            goto L1;
                        case 206:
                            if (!sw_security_b) {
                                z_n.err_s = "not ready (" + ai + ")";
                                return false;
                            }
                            // The role is shown for PERSON or ADMIN users whose permission matches
                            // ZZZZ or the menu, and for GUEST. Everyone else gets empty.
                            if (z_n.equal_b(z_n.person_security_s, "PERSON", "ADMIN") && z_n.equal_b(z_n.menu_permission_s, "ZZZZ", z_n.person_permission_s) || z_n.equal_b(z_n.person_security_s, "GUEST")) {
                                x = z_n.person_security_s;
                            } else {
                                x = "";
                            }
                            be = bb;
                            goto L1;
                        case 207:
                            x = z_n.replace_s(z_n.server_name_s, '-', '_');
                            be = bb;
                            goto L1;
                        case 208:
                            x = z_n.server_name_s;
                            be = bb;
                            goto L1;
                        case 209:
                            x = z_n.set_s;
                            be = bb;
                            goto L1;
                        case 210:
                            x = "" + (z_n.count(set_a) - 1);
                            be = ba;
                            goto L1;
                        case 211:
                            x = "" + z_mt_n.db_n.set1_s;
                            be = bb;
                            goto L1;
                        case 212:
                            x = "" + z_mt_n.db_n.set2_s;
                            be = bb;
                            goto L1;
                        case 213:
                            x = "" + z_n.split_count;
                            be = ba;
                            goto L1;
                        case 214:
                            x = "" + split_char_count;
                            be = ba;
                            goto L1;
                        case 215:
                            x = "" + split_form_count;
                            be = ba;
                            goto L1;
                        case 216:
                            x = "" + z_n.db_record_cnt;
                            be = ba;
                            goto L1;
                        case 217:
                            x = "CHAR";
                            be = bb;
                            goto L1;
                        case 218:
                            x = z_mt_n.db_n.sql_char_set_s;
                            be = bb;
                            goto L1;
                        case 219:
                            x = "" + sql_record_cnt_ix[0];
                            be = ba;
                            goto L1;
                        case 220:
                            x = "" + z_n.sql_count_123;
                            be = ba;
                            goto L1;
                        case 221:
                            x = "" + sql_column_cnt_ix[0];
                            be = ba;
                            goto L1;
                        case 222:
                            x = "DECIMAL";
                            be = bb;
                            goto L1;
                        case 223:
                            x = "DATE";
                            be = bb;
                            goto L1;
                        case 224:
                            x = z_mt_n.db_n.sql_date_time_s;
                            be = bb;
                            goto L1;
                        case 225:
                            x = "FLOAT";
                            be = bb;
                            goto L1;
                        case 226:
                            x = "INT";
                            be = bb;
                            goto L1;
                        case 227:
                            x = z_mt_n.db_n.sql_length_s;
                            be = ba;
                            goto L1;
                        case 228:
                            x = z_mt_n.db_n.sql_nchar_s;
                            be = bb;
                            goto L1;
                        case 229:
                            x = z_mt_n.db_n.sql_null_s;
                            be = bb;
                            goto L1;
                        case 230:
                            x = z_mt_n.db_n.sql_nvarchar_s;
                            be = bb;
                            goto L1;
                        case 231:
                            x = "" + sql_record_cnt_ix[5];
                            be = ba;
                            goto L1;
                        case 232:
                            x = "" + sql_column_cnt_ix[5];
                            be = ba;
                            goto L1;
                        case 233:
                            x = "" + sql_record_cnt_ix[4];
                            be = ba;
                            goto L1;
                        case 234:
                            x = "" + sql_column_cnt_ix[4];
                            be = ba;
                            goto L1;
                        case 235:
                            x = z_mt_n.db_n.sql_varchar_s;
                            be = bb;
                            goto L1;
                        case 236:
                            x = "" + sql_record_cnt_ix[1];
                            be = ba;
                            goto L1;
                        case 237:
                            x = "" + sql_column_cnt_ix[1];
                            be = ba;
                            goto L1;
                        case 238:
                            x = "" + sql_record_cnt_ix[2];
                            be = ba;
                            goto L1;
                        case 239:
                            x = "" + sql_column_cnt_ix[2];
                            be = ba;
                            goto L1;
                        case 240:
                            x = ((ii_data_l)z_n.get_n(data_a, 0)).data_s;
                            be = bb;
                            goto L1;
                        case 241:
                            x = "0123456789";
                            be = bb;
                            goto L1;
                        case 242:
                            x = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                            be = bb;
                            goto L1;
                        case 243:
                            x = z_mt_n.db_n.substr_s;
                            be = bb;
                            goto L1;
                        case 244:
                            x = z_n.system_s;
                            be = bb;
                            goto L1;
                        case 245:
                            x = z_n.lower_s(z_n.system_s);
                            be = bb;
                            goto L1;
                        case 246:
                            x = z_n.system_name_s;
                            be = bb;
                            goto L1;
                        case 247:
                            x = table_alias_s;
                            be = bb;
                            goto L1;
                        case 248:
                            if (z_n.equal_b(table_s, "")) {
                                return set_data_err_b(s2_si);
                            }
                            // The table name goes through edit_b so that placeholders inside it
                            // are expanded as well.
                            z_mt_n.edit_b(al, table_s);
                            x = al.s;
                            be = bb;
                            goto L1;
                        case 249:
                            x = "" + z_n.timeout_connect;
                            be = ba;
                            goto L1;
                        case 250:
                            x = "" + z_n.timeout_sql;
                            be = ba;
                            goto L1;
                        case 251:
                            x = "" + z_n.get_tmp_path_s(z_n.dir_s);
                            be = bb;
                            goto L1;
                        case 252:
                            x = z_mt_n.sql_n.sql_date_s();
                            be = bb;
                            goto L1;
                        case 253:
                            x = z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(), 0), 0, 8);
                            be = bb;
                            goto L1;
                        case 254:
                            x = z_mt_n.sql_n.sql_time_s();
                            be = bb;
                            goto L1;
                        case 255:
                            x = z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(), 0), 0, 17);
                            be = bb;
                            goto L1;
                        case 256:
                            x = z_n.trim_trim_s;
                            be = bb;
                            goto L1;
                        case 257:
                            x = upper_s;
                            be = bb;
                            goto L1;
                        case 258:
                            x = url_s;
                            be = bb;
                            goto L1;
                        case 259:
                            x = url_decode_s;
                            be = bb;
                            goto L1;
                        case 260:
                            x = url_encode_s;
                            be = bb;
                            goto L1;
                        case 261:
                            x = z_n.user_name_s();
                            be = bb;
                            goto L1;
                        case 262:
                            x = System.Environment.UserDomainName;
                            be = bb;
                            goto L1;
                        case 263:
                            x = z_n.to_string_s(z_mt_n.db_n.utf8_get);
                            be = ba;
                            goto L1;
                        case 264:
                            x = z_n.to_string_s(z_mt_n.db_n.utf8_set);
                            be = ba;
                            goto L1;
                        case 265:
                            x = variable_s;
                            be = bb;
                            goto L1;
                        case 266:
                            x = "" + ii_version_l.VERSION1;
                            be = ba;
                            goto L1;
                        case 267:
                            x = "" + ii_version_l.VERSION2;
                            be = ba;
                            goto L1;
                        case 268:
                            x = _pmx_s(ai, z_n.real_test_s, z_n.inp_out_s, job_permission_s, job_part_s);
                            be = bb;
                            goto L1;
                        case 269:
                            x = _pmx_s(ai, z_n.real_test_s, z_n.substring_s(ai, 3, 1), job_permission_s, job_part_s);
                            be = bb;
                            goto L1;
                        case 270:
                            x = _pmx_s(ai, z_n.substring_s(ai, 3, 4), z_n.inp_out_s, job_permission_s, job_part_s);
                            be = bb;
                            goto L1;
                        case 271:
                            x = _pmx_s(ai, z_n.substring_s(ai, 3, 4), z_n.substring_s(ai, 8, 1), job_permission_s, job_part_s);
                            be = bb;
                            goto L1;
                        case 272:
                            x = _pmx_s(ai, z_n.real_test_s, z_n.substring_s(ai, 4, 1), job_permission_s, job_part_s);
                            be = bb;
                            goto L1;
                        case 273:
                            x = _pmx_s(ai, z_n.substring_s(ai, 4, 4), z_n.inp_out_s, job_permission_s, job_part_s);
                            be = bb;
                            goto L1;
                        case 274:
                            x = _pmx_s(ai, z_n.substring_s(ai, 4, 4), z_n.substring_s(ai, 9, 1), job_permission_s, job_part_s);
                            be = bb;
                            goto L1;
                        case 275:
                            x = where_and_s;
                            // The first use after _WHERE## yields the stored word, usually WHERE.
                            // Every later use yields AND, so conditions chain without a leading
                            // AND.
                            where_and_s = "AND";
                            be = bb;
                            goto L1;
                        case 276:
                            x = z_mt_n.window_s;
                            be = bb;
                            goto L1;
                        case 277:
                            x = wmi_s;
                            be = bb;
                            goto L1;
                        case 278:
                            x = z_mt_n.work_s();
                            be = bb;
                            goto L1;
                        case 279:
                            x = z_mt_n.work_table_s();
                            be = bb;
                            goto L1;
                        case 280:
                            x = z_n.x_s;
                            be = bb;
                            goto L1;
                        case 281:
                            x = z_n.count(xml_a) != 0 ? "" + ((ii_xml_json_l)z_n.get_n(xml_a, z_n.count(xml_a) - 1)).xml_json : "0";
                            be = ba;
                            goto L1;
                        case 282:
                            x = "\\";
                            be = bb;
                            goto L1;
                        case 283:
                            x = z_mt_n.z_all_name_s("");
                            be = bb;
                            goto L1;
                        case 284:
                            x = z_mt_n.z_all_name_s("'");
                            be = bb;
                            goto L1;
                        case 285:
                            x = z_mt_n.z_create_s();
                            be = bb;
                            goto L1;
                        case 286:
                            x = z_mt_n.z_insert_name_s();
                            be = bb;
                            goto L1;
                        case 287:
                            x = z_mt_n.z_insert_value_s();
                            be = bb;
                            goto L1;
                        case 288:
                            x = z_mt_n.z_update_s("ADD", "", "");
                            be = bb;
                            goto L1;
                        case 289:
                            x = z_mt_n.z_update_s("CANCEL", "", "");
                            be = bb;
                            goto L1;
                        case 290:
                            x = z_mt_n.z_update_s("CHANGE", "", "");
                            be = bb;
                            goto L1;
                        case 291:
                            x = z_mt_n.db_n.substr_s + "(";
                            be = bb;
                            goto L1;
                        case 292:
                            x = ")";
                            be = bb;
                            goto L1;
                        }
                    }
                }
                bi = "";
                bj = "";
                bk = -1;
                bl = 1;
                bm = 0;
                bn = 0;
                bo = 0;
                // The "(" search starts at index 2, so "_(" and "_)" are not taken as function
                // calls.
                bp = z_n.index(ai, '(', 2);
                if (bp == -1) {
                    // "_(NAME" and "_)NAME" with no argument list give just the opening or closing
                    // part of the engine function NAME. bl skips the two-character marker.
                    if (z_n.starts_with_b(ai, "_(") || z_n.starts_with_b(ai, "_)")) {
                        bl = 2;
                        bp = z_n.length(ai);
                    }
                }
                if (bp != -1) {
                    // This looks the function name up in the engine table. The matching s1_a,
                    // s2_a, cnt_a and oracle_a entries give its prefix, suffix, minimum argument
                    // count and cast flag.
                    bk = z_n.index(z_mt_n.db_n.k_a, z_n.substring_s(ai, bl, bp - bl));
                }
                if (bk != -1) {
                    bi = (string)z_n.get_n(z_mt_n.db_n.s1_a, bk);
                    bj = (string)z_n.get_n(z_mt_n.db_n.s2_a, bk);
                    // With no text in either prefix or suffix, the function keeps its own name.
                    // With no suffix, plain "(" and ")" are added.
                    if (z_n.equal_b(bi + bj, "")) {
                        bi = (string)z_n.get_n(z_mt_n.db_n.k_a, bk);
                    }
                    if (z_n.equal_b(bj, "")) {
                        bi += "(";
                        bj = ")";
                    }
                    if ((int)z_n.get_n(z_mt_n.db_n.oracle_a, bk) == 1) {
                        bi = z_mt_n.db_n.cast_oracle1_s + bi;
                        bj += z_mt_n.db_n.cast_oracle2_s;
                    }
                    if (bl == 2) {
                        if (z_n.starts_with_b(ai, "_(")) {
                            x = bi;
                            be = bb;
                            goto L1;
                        }
                        x = bj;
                        be = bb;
                        goto L1;
                    }
                }
                // Only names ending in ")" are function calls. Anything else falls to the numbered
                // and prefixed forms below.
                if (!z_n.ends_with_b(ai, ")")) {
                } else {
                    // bq is the argument start and also, for built-ins, selects the output branch
                    // by that length, so a new prefix of the same length lands in the same branch.
                    // br marks date handling (1) or _CONTINUE (-1). bs is the minimum argument
                    // count, and a negative bs selects an _O_ statement form. bt marks an unknown
                    // function passed through. bu marks _O_INSERT/_O_UPDATE forms. bm selects XML
                    // (1) or JSON (2). bn skips escaping. bo sets key case, 1 for lower and 2 for
                    // capitalised.
                    bq = 0;
                    br = 0;
                    bs = 1;
                    bt = 0;
                    bu = 0;
                    if (bk != -1) {
                        bq = bp + 1;
                        bs = (int)z_n.get_n(z_mt_n.db_n.cnt_a, bk);
                    } else if (z_n.starts_with_b(ai, "_CONCAT(")) {
                        bq = 8;
                        bs = 2;
                    } else if (z_n.starts_with_b(ai, "_CONTINUE(")) {
                        bq = 10;
                        br = -1;
                    } else if (z_n.starts_with_b(ai, "_DATE(")) {
                        bq = 6;
                        br = 1;
                    } else if (z_n.starts_with_b(ai, "_DAY_CHAR(")) {
                        bq = 10;
                        bs = 2;
                    } else if (z_n.starts_with_b(ai, "_DAY_DATE(")) {
                        bq = 10;
                        bs = 2;
                        br = 1;
                    } else if (z_n.starts_with_b(ai, "_DIV(")) {
                        bq = 5;
                        bs = 2;
                    } else if (z_n.starts_with_b(ai, "_FIND(")) {
                        bq = 6;
                        bs = 2;
                    } else if (z_n.starts_with_b(ai, "_FUNC(")) {
                        bq = 6;
                    } else if (z_n.starts_with_b(ai, "_JSON(")) {
                        bq = 6;
                        bm = 2;
                    } else if (z_n.starts_with_b(ai, "_JSON_L(")) {
                        bq = 8;
                        bm = 2;
                        bo = 1;
                    } else if (z_n.starts_with_b(ai, "_JSON_P(")) {
                        bq = 8;
                        bm = 2;
                        bo = 2;
                    } else if (z_n.starts_with_b(ai, "_JSON2(")) {
                        bq = 7;
                        bm = 2;
                        bn = 1;
                    } else if (z_n.starts_with_b(ai, "_JSON2_L(")) {
                        bq = 9;
                        bm = 2;
                        bn = 1;
                        bo = 1;
                    } else if (z_n.starts_with_b(ai, "_JSON2_P(")) {
                        bq = 9;
                        bm = 2;
                        bn = 1;
                        bo = 2;
                    } else if (z_n.starts_with_b(ai, "_INPUT(")) {
                        bq = 7;
                        bs = 3;
                    } else if (z_n.starts_with_b(ai, "_L(")) {
                        bq = 3;
                    } else if (z_n.starts_with_b(ai, "_MOD(")) {
                        bq = 5;
                        bs = 2;
                    } else if (z_n.starts_with_b(ai, "_O_IF(")) {
                        bq = 6;
                        bs = -1;
                    } else if (z_n.starts_with_b(ai, "_O_INSERT(")) {
                        bq = 10;
                        bs = 1;
                        bu = 1;
                    } else if (z_n.starts_with_b(ai, "_O_INSERT2(")) {
                        bq = 11;
                        bs = 1;
                        bu = 1;
                    } else if (z_n.starts_with_b(ai, "_O_INTO(")) {
                        bq = 8;
                        bs = 2;
                    } else if (z_n.starts_with_b(ai, "_O_SET(")) {
                        bq = 7;
                        bs = -2;
                    } else if (z_n.starts_with_b(ai, "_O_SQL(")) {
                        bq = 7;
                        bs = -5;
                    } else if (z_n.starts_with_b(ai, "_O_UPDATE_ADD(")) {
                        bq = 14;
                        bs = 1;
                        bu = 1;
                    } else if (z_n.starts_with_b(ai, "_O_UPDATE_ADD2(")) {
                        bq = 15;
                        bs = 1;
                        bu = 1;
                    } else if (z_n.starts_with_b(ai, "_O_UPDATE_CHANGE(")) {
                        bq = 17;
                        bs = 1;
                        bu = 1;
                    } else if (z_n.starts_with_b(ai, "_O_UPD_CHA(")) {
                        bq = 11;
                        bs = 1;
                        bu = 1;
                    } else if (z_n.starts_with_b(ai, "_O_UPDATE_CHANGE2(")) {
                        bq = 18;
                        bs = 1;
                        bu = 1;
                    } else if (z_n.starts_with_b(ai, "_O_UPD_CHA2(")) {
                        bq = 12;
                        bs = 1;
                        bu = 1;
                    } else if (z_n.starts_with_b(ai, "_P(")) {
                        bq = 3;
                    } else if (z_n.starts_with_b(ai, "_R(")) {
                        bq = 3;
                        bs = 3;
                    } else if (z_n.starts_with_b(ai, "_REPEAT(")) {
                        bq = 8;
                        bs = 2;
                    } else if (z_n.starts_with_b(ai, "_ROUNDUP(")) {
                        bq = 9;
                        bs = 2;
                    } else if (z_n.starts_with_b(ai, "_SUBSTR(")) {
                        bq = 8;
                        bs = 3;
                    } else if (z_n.starts_with_b(ai, "_WEEK_CHAR(")) {
                        bq = 11;
                    } else if (z_n.starts_with_b(ai, "_WEEK_DATE(")) {
                        bq = 11;
                        br = 1;
                    } else if (z_n.starts_with_b(ai, "_XML(")) {
                        bq = 5;
                        bm = 1;
                    } else if (z_n.starts_with_b(ai, "_XML_L(")) {
                        bq = 7;
                        bm = 1;
                        bo = 1;
                    } else if (z_n.starts_with_b(ai, "_XML_P(")) {
                        bq = 7;
                        bm = 1;
                        bo = 2;
                    } else if (z_n.starts_with_b(ai, "_XML2(")) {
                        bq = 6;
                        bm = 1;
                        bn = 1;
                    } else if (z_n.starts_with_b(ai, "_XML2_L(")) {
                        bq = 8;
                        bm = 1;
                        bn = 1;
                        bo = 1;
                    } else if (z_n.starts_with_b(ai, "_XML2_P(")) {
                        bq = 8;
                        bm = 1;
                        bn = 1;
                        bo = 2;
                    } else if ((bq = z_n.index(ai, '(') + 1) != 0) {
                        bt = 1;
                    } else {
                        goto L1;
                    }
                    bv = z_n.substring_s(ai, bq, z_n.length(ai) - bq - 1);
                    // _L(text) lower-cases and _P(text) capitalises only the first letter. Both
                    // work on the literal text, not on a resolved name.
                    if (bt == 0 && bq == 3) {
                        if (z_n.starts_with_b(ai, "_L(")) {
                            x = z_n.lower_s(bv);
                            be = bb;
                            goto L1;
                        }
                        if (z_n.starts_with_b(ai, "_P(")) {
                            x = z_n.upper_s(z_n.substring_s(bv, 0, 1)) + z_n.lower_s(z_n.substring_s(bv, 1));
                            be = bb;
                            goto L1;
                        }
                    }
                    // An argument wrapped in one pair of parentheses with no spaces or semicolons
                    // is itself a name, so it is resolved first. An empty result becomes "0" for
                    // numeric types and " " otherwise.
                    if (z_n.starts_with_b(bv, "(") && z_n.ends_with_b(bv, ")") && z_n.index(bv, ';') == -1 && z_n.index(bv, ' ') == -1) {
                        bw = new ii_zz_l();
                        bx = new ii_zz_l();
                        if (get_data_b(bw, bx, z_n.substring_s(bv, 1, z_n.length(bv) - 2))) {
                            bv = bw.s;
                            if (z_n.equal_b(bv, "")) {
                                if (z_n.equal_b(bx.c, '+', '-')) {
                                    bv = "0";
                                } else {
                                    bv = " ";
                                }
                            }
                        } else {
                            z_n.err_s = "not found (data name) " + bv + " (" + ai + ")";
                            return false;
                        }
                    }
                    // _CONTINUE stores its argument and outputs nothing. The next function call
                    // gets the stored text prepended, which lets a long argument be split across
                    // several placeholders.
                    if (br == -1) {
                        continue_s += bv;
                        x = "";
                        be = bb;
                    } else {
                        bv = continue_s + bv;
                        continue_s = "";
                        // This is the _O_IF, _O_SET and _O_SQL statement forms. Prefixes C., F.
                        // and W. written after a separator are rewritten: C. is dropped, F.
                        // becomes the engine's from/field prefix, and W. becomes its work prefix.
                        // The S variants are used for _O_SQL and the D variants otherwise.
                        if (bs < 0) {
                            by = "";
                            bz = "";
                            ca = "";
                            cb = " ()+-*/%=<>!,;:";
                            cc = 0;
                            cd = 0;
                            if (bs == -5) {
                                // Each _O_SQL call starts a fresh statement. Later calls with
                                // other modes do not clear it.
                                o_sql_s = "";
                            }
                            if (bs == -2) {
                                // In _O_SET, "(=)" stands for the engine's assignment-from text.
                                bv = z_n.replace_s(bv, "(=)", z_mt_n.db_n.o_from_s);
                            }
                            // The scan starts at 1 because a prefix letter must sit before the
                            // dot.
                            for (ce = 1; ce < z_n.length(bv); ce++) {
                                if (z_n.get_c(bv, ce) == '.') {
                                    cd = 0;
                                    ca = "";
                                    if (z_n.equal_b(z_n.to_upper_c(z_n.get_c(bv, ce - 1)), 'C', 'F', 'W')) {
                                        if (ce == 1 || z_n.index(cb, z_n.get_c(bv, ce - 2)) != -1) {
                                            cd = 1;
                                            if (z_n.to_upper_c(z_n.get_c(bv, ce - 1)) == 'F') {
                                                ca = -5 >= bs ? z_mt_n.db_n.o_fs_s : z_mt_n.db_n.o_fd_s;
                                            } else if (z_n.to_upper_c(z_n.get_c(bv, ce - 1)) == 'W') {
                                                ca = -5 >= bs ? z_mt_n.db_n.o_ws_s : z_mt_n.db_n.o_wd_s;
                                            }
                                            goto L0;
                                        }
                                    }
                                    continue;
                                    L0: ;
                                    bz = bz + z_n.substring_s(bv, cc, ce - cd - cc) + ca;
                                    cc = ce + 1;
                                    // A prefix with no column after it, at the end or before a
                                    // separator, reuses the last column name seen. So "F.X=W."
                                    // reads as F.X=W.X.
                                    if (ce + 1 == z_n.length(bv) || z_n.index(cb, z_n.get_c(bv, ce + 1)) != -1) {
                                        bz += by;
                                    } else {
                                        cf = cc;
                                        for (; cf < z_n.length(bv); cf++) {
                                            if (z_n.index(cb, z_n.get_c(bv, cf)) != -1) {
                                                break;
                                            }
                                        }
                                        by = z_n.substring_s(bv, cc, cf - cc);
                                    }
                                }
                            }
                            bz += z_n.substring_s(bv, cc);
                            if (bs == -1) {
                                x = z_mt_n.db_n.o_if_s + bz + z_mt_n.db_n.o_then_s + " BEGIN";
                            } else if (bs == -2) {
                                x = z_mt_n.db_n.o_set_s + bz + ";";
                            } else {
                                x = bz;
                                o_sql_s = o_sql_s + " " + bz;
                            }
                            be = bb;
                        } else {
                            // This is the general case. Arguments are split on ";" and resolved
                            // one by one.
                            cg = z_n.split_sx(bv, ';');
                            ch = z_n.count(cg);
                            // This builds XML or JSON from resolved names. Each key is the part
                            // after the first dot of the argument. For XML the first argument is
                            // the element and the rest are attributes. For JSON the result is one
                            // object.
                            if (bm != 0) {
                                ci = 1;
                                cj = 2;
                                ck = 1;
                                cl = 2;
                                x = "";
                                cm = new ii_zz_l();
                                cn = new ii_zz_l();
                                co = "";
                                cp = "";
                                cq = "";
                                if (cj == bm) {
                                    co = "{";
                                    cp = "}";
                                }
                                for (cr = 0; cr < ch; cr++) {
                                    if (!get_data_b(cm, cn, cg[cr], 0)) {
                                        z_n.err_s = "not found (data name) " + cg[cr] + " (" + ai + ")";
                                        return false;
                                    }
                                    cs = z_n.substring_s(cg[cr], z_n.index(cg[cr], '.') + 1);
                                    if (ck == bo) {
                                        cs = z_n.lower_s(cs);
                                    } else if (cl == bo) {
                                        cs = z_n.substring_s(cs, 0, 1) + z_n.lower_s(z_n.substring_s(cs, 1));
                                    }
                                    if (bn == 0) {
                                        if (cj == bm) {
                                            // In JSON, backslash is escaped first so that the
                                            // backslashes added for quotes and slashes are not
                                            // doubled again.
                                            cm.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(cm.s, "\\", "\\\\"), "\"", "\\\""), "/", "\\/");
                                        } else {
                                            cm.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(cm.s, "&", "&amp;"), "<", "&lt;"), ">", "&gt;");
                                            // In XML, the first value is element text and is left
                                            // unquoted. Only attribute values need quotes escaped.
                                            if (cr != 0) {
                                                cm.s = z_n.replace_s(cm.s, "\"", "&quot;");
                                            }
                                        }
                                    }
                                    cq = "";
                                    // In JSON, numeric types '+', '-' and 'E' go unquoted unless
                                    // empty. In raw mode, a value that already looks like an
                                    // object "{...}" is embedded as it is.
                                    if (ci == bm || cj == bm && (!z_n.equal_b(cn.c, '+', '-', 'E') || z_n.length(cm.s) == 0)) {
                                        if (bn == 0 || ci == bm || z_n.length(cm.s) == 0 || !z_n.equal_b(z_n.substring_s(cm.s, 0, 1), "{") || !z_n.equal_b(z_n.substring_s(cm.s, z_n.length(cm.s) - 1, 1), "}")) {
                                            cq = "\"";
                                        }
                                    }
                                    if (cr == 0 && ci == bm) {
                                        x = x + "<" + cs;
                                        cp = ">" + cm.s + "</" + cs + ">";
                                    } else {
                                        ct = x;
                                        x = ct + co + (ci != bm ? "\"" : " ") + cs + (ci != bm ? "\":" : "=") + cq + cm.s + cq;
                                    }
                                    if (cj == bm) {
                                        co = ",";
                                    }
                                }
                                x += cp;
                                be = bb;
                            } else {
                                // Too few arguments is an error. Extra arguments are allowed, and
                                // most forms ignore them.
                                if (ch < bs) {
                                    z_n.err_s = "under (parameter count) (" + ch + "<" + bs + ")(" + ai + ")";
                                    return false;
                                }
                                cu = new string[ch];
                                for (cv = 0; cv < ch; cv++) {
                                    cg[cv] = z_n.trim_s(cg[cv]);
                                    // An argument in parentheses is a name to resolve. One in
                                    // double quotes is resolved and then quoted as an SQL string.
                                    // An empty quoted result becomes "' '" so the SQL still holds
                                    // a one-space value.
                                    if (z_n.starts_with_b(cg[cv], "(") && z_n.ends_with_b(cg[cv], ")") || z_n.starts_with_b(cg[cv], "\"") && z_n.ends_with_b(cg[cv], "\"")) {
                                        cw = new ii_zz_l();
                                        cx = new ii_zz_l();
                                        if (get_data_b(cw, cx, z_n.substring_s(cg[cv], 1, z_n.length(cg[cv]) - 2))) {
                                            cu[cv] = cw.s;
                                        } else {
                                            z_n.err_s = "not found (data name) " + cg[cv] + " (" + ai + ")";
                                            return false;
                                        }
                                        if (z_n.starts_with_b(cg[cv], "\"") && z_n.ends_with_b(cg[cv], "\"")) {
                                            cu[cv] = "'" + z_mt_n.sql_string_s(cu[cv]) + "'";
                                        }
                                        if (z_n.equal_b(cu[cv], "''")) {
                                            cu[cv] = "' '";
                                        }
                                    } else {
                                        cu[cv] = cg[cv];
                                    }
                                    // An argument starting with "." gets the table alias added in
                                    // front. _R is left out because its arguments are plain text.
                                    if (!z_n.starts_with_b(ai, "_R(") && z_n.starts_with_b(cu[cv], ".")) {
                                        cu[cv] = table_alias_s + cu[cv];
                                    }
                                }
                                if (bu != 0) {
                                    // The resolved arguments are handed over through a field, so
                                    // o_insert_update_s must run right after this.
                                    o_insert_update_sx = cu;
                                    x = o_insert_update_s(z_n.substring_s(ai, 0, bq - 1));
                                    be = bb;
                                } else if (bt == 1) {
                                    x = z_n.substring_s(ai, 1, bq - 1) + cu[0];
                                    for (cy = 1; cy < z_n.count(cu); cy++) {
                                        x = x + "," + cu[cy];
                                    }
                                    x += ")";
                                    be = bb;
                                } else {
                                    if (bk != -1) {
                                        // ATAN2 takes its two arguments in the opposite order on
                                        // engine 'I', so they are swapped there.
                                        if (z_n.starts_with_b(ai, "_ATAN2")) {
                                            string[] ex = new string[5];
                                            ex[0] = bi;
                                            ex[1] = cu[z_n.db_c != 'I' ? 0 : 1];
                                            ex[2] = ",";
                                            string[] fc = ex;
                                            int fd = 3;
                                            string[] fe = cu;
                                            int ff;
                                            if (z_n.db_c == 'I') {
                                                ff = 0;
                                            } else {
                                                ff = 1;
                                            }
                                            fc[fd] = fe[ff];
                                            ex[4] = bj;
                                            x = string.Concat(ex);
                                        } else {
                                            x = bi + cu[0];
                                            for (cz = 1; cz < z_n.count(cu); cz++) {
                                                x = x + "," + cu[cz];
                                            }
                                            x += bj;
                                            be = bb;
                                            goto L1;
                                        }
                                    } else if (bq == 3) {
                                        // bq 3 at this point can only be _R(text;from;to), since
                                        // _L and _P have already returned.
                                        x = z_n.replace_s(cu[0], cu[1], cu[2]);
                                    } else if (bq == 5) {
                                        if (z_n.starts_with_b(ai, "_DIV(")) {
                                            x = z_mt_n.db_n.div1_s + cu[0] + "/" + cu[1] + z_mt_n.db_n.div2_s;
                                        } else {
                                            x = z_mt_n.db_n.mod1_s + cu[0] + z_mt_n.db_n.mod2_s + cu[1] + z_mt_n.db_n.mod3_s;
                                        }
                                    } else if (bq == 6) {
                                        if (br == 0) {
                                            if (bs == 1) {
                                                x = cu[0] + "(";
                                                for (da = 1; da < ch; da++) {
                                                    x = x + (da != 1 ? "," : "") + cu[da];
                                                }
                                                x += ")";
                                            } else {
                                                // _FIND has two arguments, the text and the search
                                                // string. Engines D, M and P take them in the
                                                // reverse order from the others, so the engine
                                                // prefix, middle and suffix wrap them accordingly.
                                                x = z_mt_n.db_n.find1_s + (z_n.equal_b(z_n.db_c, 'D', 'M', 'P') ? cu[1] : cu[0]) + z_mt_n.db_n.find2_s + (!z_n.equal_b(z_n.db_c, 'D', 'M', 'P') ? cu[1] : cu[0]) + z_mt_n.db_n.find3_s;
                                            }
                                        } else {
                                            x = func_date_s(cu[0], 0);
                                        }
                                    } else if (bq == 7) {
                                        // _INPUT(name;size;label) writes an HTML text box. The
                                        // current value comes from the "#" name of the same field,
                                        // and size is also used as the maximum length.
                                        x = cu[2] + " <input type=\"text\" name=\"" + z_n.lower_s(cu[0]) + "\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(get_data_s("#" + cu[0])) + "\" size=\"" + cu[1] + "\" maxlength=\"" + cu[1] + "\">";
                                    } else if (bq == 8) {
                                        if (z_n.starts_with_b(ai, "_REPEAT(")) {
                                            // Engine 'O' has no REPEAT, so it pads the text with
                                            // itself to length*count. Engine 'M' uses REPLICATE.
                                            x = (z_n.db_c != 'O' ? (z_n.db_c != 'M' ? "REPEAT" : "REPLICATE") + "(" : "RPAD(" + cu[0] + ",LENGTH(" + cu[0] + ")*" + cu[1] + ",") + cu[0] + (z_n.db_c != 'O' ? "," + cu[1] : "") + ")";
                                        } else if (bs == 3) {
                                            x = z_mt_n.db_n.substr_s + "(" + cu[0] + z_mt_n.db_n.from_s + cu[1] + z_mt_n.db_n.for_s + cu[2] + ")";
                                        } else if (z_n.starts_with_b(ai, "_CONCAT(")) {
                                            x = z_mt_n.db_n.cl_s + cu[0];
                                            for (db = 1; db < ch; db++) {
                                                x = x + z_mt_n.db_n.c_s + cu[db];
                                            }
                                            x += z_mt_n.db_n.cr_s;
                                        } else {
                                            // This is the _O_INTO form, written as pairs of column
                                            // and value. Engine M writes "col=value" assignments.
                                            // The others list the values and collect an INTO list.
                                            // Engines D and M keep that list in o_into_s for
                                            // later, while the rest append it right away.
                                            o_into_s = "";
                                            x = "";
                                            for (dc = 0; dc < ch; dc += 2) {
                                                dd = z_mt_n.db_n.o_ws_s;
                                                if (z_n.starts_with_b(z_n.upper_s(cu[dc]), "W.")) {
                                                    cu[dc] = z_n.substring_s(cu[dc], 2);
                                                } else if (z_n.starts_with_b(z_n.upper_s(cu[dc]), "F.")) {
                                                    cu[dc] = z_n.substring_s(cu[dc], 2);
                                                    dd = z_mt_n.db_n.o_fs_s;
                                                }
                                                // A missing or empty value in a pair falls back to
                                                // the column name itself.
                                                x = x + (!z_n.equal_b(x, "") ? "," : "") + (z_n.db_c != 'M' ? "" : dd + cu[dc] + "=") + (dc + 1 < ch && !z_n.equal_b(cu[dc + 1], "") ? cu[dc + 1] : cu[dc]);
                                                if (z_n.db_c != 'M') {
                                                    o_into_s = o_into_s + (!z_n.equal_b(o_into_s, "") ? "," : "INTO ") + dd + cu[dc];
                                                }
                                            }
                                            if (z_n.db_c != 'D' && z_n.db_c != 'M') {
                                                x = x + " " + o_into_s;
                                                o_into_s = "";
                                            }
                                        }
                                    } else if (bq == 9) {
                                        // This rounds up to cu1 decimal places. With 2 it is
                                        // ceil(x*100)/100, so 1.231 gives 1.24. With -2 it is
                                        // ceil(x/100)*100, so 1231 gives 1300.
                                        x = "CASE WHEN " + cu[1] + "<0 THEN " + z_mt_n.db_n.ceil_s + "((" + cu[0] + ")/POWER(10,0-(" + cu[1] + ")))*POWER(10,0-(" + cu[1] + ")) ELSE " + z_mt_n.db_n.ceil_s + "((" + cu[0] + ")*POWER(10," + cu[1] + "))/POWER(10," + cu[1] + ") END";
                                    } else if (bq == 10) {
                                        // Engines D and M take the day count before the date. The
                                        // others take it after.
                                        x = z_mt_n.db_n.day1_s + (z_n.equal_b(z_n.db_c, 'D', 'M') ? cu[1] : func_date_s(cu[0], br)) + z_mt_n.db_n.day2_s + (!z_n.equal_b(z_n.db_c, 'D', 'M') ? cu[1] : func_date_s(cu[0], br)) + z_mt_n.db_n.day3_s;
                                    } else {
                                        x = z_mt_n.db_n.week1_s + func_date_s(cu[0], br) + z_mt_n.db_n.week2_s;
                                    }
                                    be = bb;
                                }
                            }
                        }
                    }
                }
                L1: ;
                // A name resolved in the switch or function section skips the remaining forms.
                if (aw < be) {
                    break;
                }
                i = 1;
                // This is the condition form: a flag letter at index 1, optional R and C, an
                // operator (E, G, GE, L, LE, LG), then "&" and a column. For example, "_NE&T.COL"
                // gives "COL=" followed by the aliased column.
                if (0 < z_n.index(ai, '&')) {
                    de = "";
                    ar = -5;
                    if (i >= z_n.length(ai)) {
                        return set_data_err_b(s2_si);
                    }
                    if (z_n.equal_b(z_n.get_c(ai, i), 'L', 'I', 'E')) {
                        @as = "?";
                        au = " LIKE ";
                        at = "" + z_n.get_c(ai, i);
                    } else if (z_n.get_c(ai, i) == 'N') {
                        ar = 0;
                    } else if (z_n.get_c(ai, i) == 'V') {
                        @as = "?";
                    } else {
                        return set_data_err_b(s2_si);
                    }
                    i = bf = i + 1;
                    if (bf >= z_n.length(ai)) {
                        return set_data_err_b(s2_si);
                    }
                    // R is allowed only when N did not already set a cut, and it then keeps the
                    // column without its table prefix.
                    if (z_n.get_c(ai, i) == 'R') {
                        if (ar == -5) {
                            ar = 0;
                            i++;
                        } else {
                            return set_data_err_b(s2_si);
                        }
                    }
                    if (z_n.get_c(ai, i) == 'C') {
                        ar = -9;
                        i++;
                    }
                    if (i > z_n.length(ai)) {
                        return set_data_err_b(s2_si);
                    }
                    if (z_n.equal_b(au, "")) {
                        if (z_n.get_c(ai, i) == 'E') {
                            au = "=";
                            i++;
                        } else if (z_n.get_c(ai, i) == 'G') {
                            au = ">";
                            i = bf = i + 1;
                            if (bf < z_n.length(ai) && z_n.get_c(ai, i) == 'E') {
                                av = "=";
                                i++;
                            }
                        } else if (z_n.get_c(ai, i) == 'L') {
                            au = "<";
                            i = bf = i + 1;
                            if (bf < z_n.length(ai)) {
                                if (z_n.get_c(ai, i) == 'E') {
                                    av = "=";
                                    i++;
                                } else if (z_n.get_c(ai, i) == 'G') {
                                    av = ">";
                                    i++;
                                }
                            }
                        }
                    }
                    if (i >= z_n.length(ai)) {
                        return set_data_err_b(s2_si);
                    }
                    if (z_n.get_c(ai, i) != '&') {
                        return set_data_err_b(s2_si);
                    }
                    i++;
                    df = z_n.substring_s(ai, i);
                    dg = z_n.substring_s(ai, i);
                    // For N and R, the cut moves to the last dot. With no dot the position is -1,
                    // and the +1 below makes it 0, which keeps the whole name.
                    if (ar == 0) {
                        ar = z_n.last_index(df, '.');
                    }
                    dh = 0;
                    // A resolved value is searched for in this order: old "$" data, the data, set
                    // and work lists, and then old data by plain name. The first hit wins.
                    if (z_n.equal_b(@as, "?")) {
                        if (z_n.starts_with_b(df, "$") && set_old_data_data_b(z_n.substring_s(df, 1))) {
                            dh = 1;
                        }
                        if (dh == 0) {
                            if (set_data_data_b(df, data_a)) {
                                dh = 1;
                            } else if (set_data_data_b(df, set_a)) {
                                dh = 1;
                            } else if (set_data_data_b(df, work_a)) {
                                dh = 1;
                            } else if (set_old_data_data_b(df)) {
                                dh = 1;
                            } else {
                                return set_data_err_b(s2_si);
                            }
                        }
                    } else {
                        dg = z_mt_n.set_alias_column_name_s(dg);
                    }
                    if (dh == 1) {
                        c = set_data_data_n;
                        dg = set_data_data_s;
                        type_c_ni.c = set_data_type_c;
                        // The value is rendered as SQL for its type. at carries the LIKE flag
                        // letter so the value can be formatted for LIKE.
                        dg = z_mt_n.sql_data_s(c, at);
                    }
                    if (ar == -5) {
                        df = z_mt_n.set_alias_column_name_s(df);
                    }
                    string[] gn = new string[5];
                    gn[0] = de;
                    string[] go = gn;
                    int gp = 1;
                    string gt;
                    if (ar == -9) {
                        gt = "";
                    } else {
                        ii_z_l gq = z_n;
                        string gr = df;
                        int gs;
                        if (-1 > ar) {
                            gs = 0;
                        } else {
                            gs = ar + 1;
                            ar = gs;
                        }
                        gt = gq.substring_s(gr, gs);
                    }
                    go[gp] = gt;
                    gn[2] = au;
                    gn[3] = av;
                    gn[4] = dg;
                    x = string.Concat(gn);
                    be = bc;
                    break;
                }
                if (z_n.starts_with_b(ai, "_A_")) {
                    x = "";
                    // _A_X turns letter X into its position, so _A_C gives 3.
                    if (z_n.length(ai) == 4 && 'A' <= z_n.get_c(ai, 3) && 'Z' >= z_n.get_c(ai, 3)) {
                        x = z_n.to_string_s(z_n.get_c(ai, 3) - 65 + 1);
                        be = ba;
                        break;
                    }
                    return set_data_err_b(s2_si);
                }
                if (z_n.starts_with_b(ai, "_A") && 2 < z_n.length(ai)) {
                    x = "";
                    // _An turns a position into a letter, so _A3 gives "C". Only 1 to 26 are
                    // accepted.
                    i = z_n.to_int(z_n.substring_s(ai, 2), '-', 0, 1);
                    if (z_n.length(ai) > 2 && z_n.return_b && 0 < i && 27 > i) {
                        x = "" + (char)(65 + i - 1);
                        be = bb;
                        break;
                    }
                    return set_data_err_b(s2_si);
                }
                if (z_n.starts_with_b(ai, "_NAME")) {
                    // The forms ending in ## and $$ are the empty start and end markers of a
                    // repeated list.
                    if (z_n.equal_b(ai, "_NAME##", "_NAME$$")) {
                        x = "";
                        be = bb;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(ai, 5), '-', 0, 1);
                    if (z_n.length(ai) > 5 && z_n.return_b) {
                        // Columns are numbered from 1, so n must be at least 1 and below the count
                        // of data_a.
                        if (1 > i || z_n.count(data_a) <= i) {
                            z_n.err_s = "bad number count[" + i + "]";
                            return false;
                        }
                    } else {
                        return set_data_err_b(s2_si);
                    }
                    x = ((ii_data_l)z_n.get_n(data_a, i)).name_s;
                    be = bb;
                    break;
                }
                if (z_n.starts_with_b(ai, "_SELECT")) {
                    if (z_n.equal_b(ai, "_SELECT##", "_SELECT$$")) {
                        x = "SELECT ' '";
                        be = bb;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(ai, 7), '-', 0, 1);
                    if (z_n.length(ai) > 7 && z_n.return_b) {
                        if (1 > i || z_n.count(data_a) <= i) {
                            z_n.err_s = "bad number count[" + i + "]";
                            return false;
                        }
                    } else {
                        return set_data_err_b(s2_si);
                    }
                    // _SELECT1 opens the select list and adds any configured select prefix. Later
                    // numbers are appended with a leading comma.
                    x = (!z_n.equal_b(ai, "_SELECT1") ? "," : "SELECT " + (!z_n.equal_b(sql_select_s, "") ? z_mt_n.edit_s(sql_select_s) + " " : "")) + select_s((ii_data_l)z_n.get_n(data_a, i));
                    be = bb;
                    break;
                }
                if (z_n.starts_with_b(ai, "_O_TABLE")) {
                    i = z_n.to_int(z_n.substring_s(ai, 8), '-', 0, 1) - 1;
                    if (0 > i || z_n.count(o_table_sx) <= i) {
                        // An out-of-range _O_TABLE number gives a visible "?????" marker instead
                        // of failing.
                        x = "?????";
                    } else {
                        x = o_table_sx[i];
                    }
                    be = bb;
                    break;
                }
                di = new ii_zz_l();
                if (z_n.starts_with_b(ai, "_EXE_PARAMETER")) {
                    x = "";
                    i = z_n.to_int(z_n.substring_s(ai, 14), '-', 0, 1);
                    if (z_n.return_b && 0 < i && z_n.parameter_sx != null && i - 1 < z_n.count(z_n.parameter_sx)) {
                        x = z_n.parameter_sx[i - 1];
                    }
                    be = bb;
                    break;
                }
                if (z_n.starts_with_b(ai, "_ORDER_BY")) {
                    // _ORDER_BY1 opens the clause, the ## and $$ markers give a blank, and any
                    // other form appends the text after _ORDER_BY with a comma.
                    x = !z_n.equal_b(ai, "_ORDER_BY1") ? !z_n.equal_b(ai, "_ORDER_BY##", "_ORDER_BY$$") ? "," + z_n.substring_s(ai, 9) : " " : "ORDER BY 1";
                    be = bb;
                    break;
                }
                if (z_n.starts_with_b(ai, "_ORDER")) {
                    if (z_n.equal_b(ai, "_ORDER##", "_ORDER$$")) {
                        x = " ";
                        order_by_s = "ORDER BY ";
                        be = bb;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(ai, 6), '-', 0, 1);
                    if (z_n.length(ai) > 6 && z_n.return_b) {
                        // When a CUBE or ROLLUP group is active, ordering is replaced. _ORDER1
                        // closes the group and the others are empty.
                        if (z_n.equal_b(cube_rollup_s, "")) {
                            if (i == 1) {
                                order_by_s = "ORDER BY ";
                            }
                            dj = "";
                            if (z_n.count(data_a) > i) {
                                // Mark C leaves the column out of the ordering. Mark D makes it
                                // descending.
                                if (z_n.equal_b(((ii_data_l)z_n.get_n(data_a, i)).mark3_s, "C")) {
                                    x = "";
                                    be = bb;
                                    break;
                                }
                                if (z_n.equal_b(((ii_data_l)z_n.get_n(data_a, i)).mark3_s, "D")) {
                                    dj = " DESC";
                                }
                            }
                            x = order_by_s + z_n.substring_s(ai, 6) + dj;
                            order_by_s = ",";
                        } else {
                            x = i != 1 ? "" : cube_rollup_s;
                        }
                        be = bb;
                        break;
                    }
                }
                if (z_n.starts_with_b(ai, "_GROUP")) {
                    if (z_n.equal_b(ai, "_GROUP##", "_GROUP$$")) {
                        x = " ";
                        group_by_s = "GROUP BY ";
                        be = bb;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(ai, 6), '-', 0, 1);
                    if (z_n.length(ai) > 6 && z_n.return_b) {
                        // _GROUP1 resets the clause and opens a CUBE or ROLLUP wrapper when that
                        // control is on. The closing text is kept in cube_rollup_s for _ORDER1.
                        if (i == 1) {
                            cube_rollup_s = "";
                            group_by_s = "GROUP BY ";
                            if (CONTROL_IX[C_CUBE] == 1) {
                                group_by_s += !z_n.equal_b(z_mt_n.db_n.cube1_s, "") ? z_mt_n.db_n.cube1_s + "(" : "";
                                cube_rollup_s = !z_n.equal_b(z_mt_n.db_n.cube2_s, "") ? z_mt_n.db_n.cube2_s + " " : ")";
                            } else if (CONTROL_IX[C_ROLLUP] == 1) {
                                group_by_s += !z_n.equal_b(z_mt_n.db_n.rollup1_s, "") ? z_mt_n.db_n.rollup1_s + "(" : "";
                                cube_rollup_s = !z_n.equal_b(z_mt_n.db_n.rollup2_s, "") ? z_mt_n.db_n.rollup2_s + " " : ")";
                            }
                        }
                        // Only columns marked G are grouped. An n beyond the column count gives
                        // empty.
                        if (!(z_n.count(data_a) > i) || !z_n.equal_b(((ii_data_l)z_n.get_n(data_a, i)).mark4_s, "G")) {
                            x = "";
                            be = bb;
                            break;
                        }
                        x = group_by_s + select_s((ii_data_l)z_n.get_n(data_a, i));
                        group_by_s = ",";
                        be = bb;
                        break;
                    }
                }
                if (z_n.starts_with_b(ai, "_SQL_VALUE_")) {
                    i = z_n.to_int(z_n.substring_s(ai, 11), '-', 0, 1);
                    if (z_n.length(ai) > 11 && z_n.return_b) {
                        if (1 > i) {
                            z_n.err_s = "bad _SQL_VALUE_[" + i + "]";
                            return false;
                        }
                    } else {
                        return set_data_err_b(s2_si);
                    }
                    // The values are a flat row-major list, 1-based. A number past the end gives
                    // empty. The type comes from column (n-1) mod the column count + 1, so with 3
                    // columns _SQL_VALUE_5 takes column 2. A column count of 0 gives no type.
                    if (z_n.count(sql0_a) < i) {
                        x = "";
                    } else {
                        ii_z_l hj = z_n;
                        System.Collections.ArrayList hk = sql0_a;
                        i = bf = i - 1;
                        x = (string)hj.get_n(hk, bf);
                    }
                    i = (0 == sql_column_cnt_ix[0] ? z_n.count(data_a) : 1 + i % sql_column_cnt_ix[0]);
                    if (z_n.count(data_a) > i) {
                        type_c_ni.c = z_n.get_c(((ii_data_l)z_n.get_n(data_a, i)).type1_s, 0);
                    }
                    be = bb;
                    break;
                }
                if (z_n.starts_with_b(ai, "_MP_") || z_n.starts_with_b(ai, "_MX_") || z_n.starts_with_b(ai, "_WP_") || z_n.starts_with_b(ai, "_WX_")) {
                    // The permission forms are told apart by length and "_" positions. For
                    // example, length 8 is _MP_ followed by 4 permission characters.
                    if (z_n.length(ai) == 8) {
                        x = _pmx_s(ai, z_n.real_test_s, z_n.inp_out_s, z_n.substring_s(ai, 4, 4), job_part_s);
                        be = bb;
                        break;
                    }
                    if (z_n.length(ai) == 13 && z_n.get_c(ai, 8) == '_') {
                        x = _pmx_s(ai, z_n.substring_s(ai, 4, 4), z_n.inp_out_s, z_n.substring_s(ai, 9, 4), job_part_s);
                        be = bb;
                        break;
                    }
                    // Only the W families accept the inp/out forms below, so an M name of any
                    // other shape is an error.
                    if (z_n.get_c(ai, 1) == 'M') {
                        return set_data_err_b(s2_si);
                    }
                    if (z_n.length(ai) == 10 && z_n.get_c(ai, 5) == '_') {
                        x = _pmx_s(ai, z_n.real_test_s, z_n.substring_s(ai, 4, 1), z_n.substring_s(ai, 6, 4), job_part_s);
                        be = bb;
                        break;
                    }
                    if (z_n.length(ai) == 12 && z_n.get_c(ai, 7) == '_') {
                        x = _pmx_s(ai, z_n.real_test_s, z_n.substring_s(ai, 4, 3), z_n.substring_s(ai, 8, 4), job_part_s);
                        be = bb;
                        break;
                    }
                    if (z_n.length(ai) == 15 && z_n.get_c(ai, 8) == '_' && z_n.get_c(ai, 10) == '_') {
                        x = _pmx_s(ai, z_n.substring_s(ai, 4, 4), z_n.substring_s(ai, 9, 1), z_n.substring_s(ai, 11, 4), job_part_s);
                        be = bb;
                        break;
                    }
                    if (z_n.length(ai) == 17 && z_n.get_c(ai, 8) == '_' && z_n.get_c(ai, 12) == '_') {
                        x = _pmx_s(ai, z_n.substring_s(ai, 4, 4), z_n.substring_s(ai, 9, 3), z_n.substring_s(ai, 13, 4), job_part_s);
                        be = bb;
                        break;
                    }
                    return set_data_err_b(s2_si);
                }
                if (z_n.starts_with_b(ai, "_MA_")) {
                    // _MA_ reads a stored permission row for the current menu and part. The first
                    // 4 characters select the permission and the next 2 are appended to the
                    // result.
                    rc = z_mt_n.sql_n.sql_dbo_zzzz("SELECT SYSTEM_ETC FROM " + z_mt_n.sql_n.m_real_dbo_zzzzzz_s() + "_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_PART2:" + z_mt_n.sql_string_s(z_n.menu_permission_s + z_n.part_s) + "' AND SYSTEM_KEY2='" + z_mt_n.sql_string_s(z_n.substring_s(ai, 4)) + "' AND Z_CANCEL=' '");
                    if (rc != 0 || z_n.count(z_mt_n.sql_n.sql_a) == 0) {
                        z_n.err_s = "(" + ai + ") not found ZZZZZZ_ETC_TABLE/ZZZZZZ_PART2:" + z_n.menu_permission_s + z_n.part_s + "/" + z_n.substring_s(ai, 4);
                        return false;
                    }
                    dk = (string)z_n.get_n(z_mt_n.sql_n.sql_a, 0);
                    x = _pmx_s("_MP", z_n.real_test_s, "", z_n.substring_s(dk, 0, 4), job_part_s) + z_n.substring_s(dk, 4, 2);
                    be = bb;
                    break;
                }
                if (z_n.starts_with_b(ai, "_UNION_ALL")) {
                    // UNION items are numbered. The first item and the markers output nothing, so
                    // UNION appears only between items.
                    if (z_n.equal_b(ai, "_UNION_ALL1", "_UNION_ALL##", "_UNION_ALL$$")) {
                        x = "";
                    } else {
                        x = "UNION ALL";
                    }
                    be = bb;
                    break;
                }
                if (z_n.starts_with_b(ai, "_UNION")) {
                    if (z_n.equal_b(ai, "_UNION1", "_UNION##", "_UNION$$")) {
                        x = "";
                    } else {
                        x = "UNION";
                    }
                    be = bb;
                    break;
                }
                if (z_n.starts_with_b(ai, "_FROM")) {
                    if (z_n.equal_b(ai, "_FROM##", "_FROM$$")) {
                        x = " ";
                        be = bb;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(ai, 5), '-', 0, 1);
                    if (z_n.length(ai) > 5 && z_n.return_b) {
                        if (1 > i || z_n.count(join_a) < i) {
                            z_n.err_s = "over (_FROM" + i + " > _FROM_COUNT(" + z_n.count(join_a) + "))";
                            return false;
                        }
                        // This sets the alias in z_n.x_s before edit_b expands the join text,
                        // because the text refers to it.
                        z_n.x_s = z_mt_n.alias_s((string)z_n.get_n(join_alias_my_a, i - 1));
                        x = (string)z_n.get_n(join_a, i - 1);
                        z_mt_n.edit_b(di, x);
                        x = di.s;
                        be = bb;
                        break;
                    }
                }
                if (z_n.starts_with_b(ai, "_WHERE")) {
                    if (z_n.equal_b(ai, "_WHERE##", "_WHERE$$")) {
                        x = " ";
                        where_and_s = "WHERE";
                        be = bb;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(ai, 6), '-', 0, 1);
                    if (z_n.length(ai) > 6 && z_n.return_b) {
                        // _WHERE1 always restarts with WHERE. Empty conditions output nothing and
                        // do not use up the WHERE, so the next non-empty one still opens the
                        // clause.
                        if (1 > i || z_n.count(set_a) <= i) {
                            z_n.err_s = "over (_WHERE" + i + " > _SET_COUNT(" + (z_n.count(set_a) - 1) + "))";
                            return false;
                        }
                        if (i == 1) {
                            where_and_s = "WHERE";
                        }
                        if (z_n.equal_b(z_n.trim_s(((ii_data_l)z_n.get_n(set_a, i)).where_s), "")) {
                            x = "";
                        } else {
                            x = " " + where_and_s + (!z_n.equal_b(where_and_s, "AND") ? "" : "  ") + "(" + z_n.trim_s(((ii_data_l)z_n.get_n(set_a, i)).where_s) + ")";
                            where_and_s = "AND";
                        }
                        be = bb;
                        break;
                    }
                }
                if (z_n.starts_with_b(ai, "_LEFT")) {
                    if (z_n.equal_b(ai, "_LEFT##", "_LEFT$$")) {
                        x = " ";
                        be = bb;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(ai, 5), '-', 0, 1);
                    if (z_n.length(ai) > 5 && z_n.return_b) {
                        if (1 > i || z_n.count(data_a) <= i) {
                            z_n.err_s = "over (_LEFT" + i + " > _DATA_COUNT(" + (z_n.count(data_a) - 1) + "))";
                            return false;
                        }
                        dl = new ii_zz_l();
                        dm = new ii_zz_l();
                        dn = new ii_zz_l();
                        @do = new ii_zz_l();
                        z_n.x_s = z_mt_n.alias_s(dl, dm, dn, @do, (ii_data_l)z_n.get_n(data_a, i));
                        // The join is made only for a column whose alias lookup reports this one
                        // kind of reference, and whose dictionary check is SECTION2, SELECT2 or
                        // LISTBOX2. Otherwise the output is empty.
                        if (dn.i != 0 || @do.i == 0 || dm.i != 0 || dl.i != 0) {
                            x = "";
                            be = bb;
                            break;
                        }
                        if (!z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a, i)).dictionary_check_s, "SECTION2") && !z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a, i)).dictionary_check_s, "SELECT2") && !z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a, i)).dictionary_check_s, "LISTBOX2")) {
                            x = "";
                            be = bb;
                            break;
                        }
                        x = "LEFT OUTER JOIN " + ((ii_data_l)z_n.get_n(data_a, i)).dictionary_table_s + " ?_X?" + z_n.new_line_s() + " ON  " + z_mt_n.set_alias_s(z_n.trim_s(((ii_data_l)z_n.get_n(data_a, i)).name_s)) + "." + z_n.dot_string_s(((ii_data_l)z_n.get_n(data_a, i)).name_s) + "=?_X?." + ((ii_data_l)z_n.get_n(data_a, i)).dictionary_left_s;
                        z_mt_n.edit_b(di, x);
                        x = di.s;
                        be = bb;
                        break;
                    }
                }
                // Plain _n gives the aliased column name of column n.
                i = z_n.to_int(z_n.substring_s(ai, 1), '-', 0, 1);
                if (z_n.length(ai) > 1 && z_n.return_b) {
                    if (1 > i || z_n.count(data_a) <= i) {
                        z_n.err_s = "bad (data count[" + i + "])";
                        return false;
                    }
                    x = z_mt_n.set_alias_column_name_s(((ii_data_l)z_n.get_n(data_a, i)).name_s);
                    be = bb;
                    break;
                }
            }
            i = 0;
            // A name shorter than 2 characters cannot take a prefix, so it is looked up directly
            // as a column.
            if (z_n.length(ai) < 2) {
                be = ax;
                break;
            }
            int dp = 0;
            // ^NAME_SUFFIX becomes a link lookup @ZZZZZZ_LINK_NAME_<first letter of
            // real_test_s>_SUFFIX. With no usable suffix, the job permission is used instead. On a
            // hit the result is the prefixed data value, not the field.
            if (z_n.starts_with_b(ai, "^")) {
                dp = 1;
                int dq = z_n.index(ai, '_');
                if (2 > dq || dq + 1 == z_n.length(ai)) {
                    ai = "@ZZZZZZ_LINK_" + z_n.substring_s(ai, 1) + "_" + z_n.substring_s(z_n.real_test_s, 0, 1) + '_' + job_permission_s;
                } else {
                    ai = "@ZZZZZZ_LINK_" + z_n.substring_s(ai, 1, dq - 1) + "_" + z_n.substring_s(z_n.real_test_s, 0, 1) + '_' + z_n.substring_s(ai, dq + 1);
                }
            }
            if (z_n.starts_with_b(ai, "@")) {
                // "@" names are fixed values, and file jobs (program_c 'F') may not use them.
                if (z_mt_n.program_c == 'F') {
                    z_n.err_s = "bad (data name file-job @..) (" + s2_si + ")";
                    return false;
                }
                find_name_i = i;
                bool dr = find_name_b(z_n.substring_s(ai, 1), z_n.fix_a);
                i = find_name_i;
                c = find_name_data_n;
                if (dr) {
                    if (dp == 1) {
                        x = "I_" + z_n.system_s + "_" + c.data_s;
                        be = bb;
                        break;
                    }
                    be = az;
                    break;
                }
                // With the error control set, an unknown "@" name gives empty instead of failing.
                if (CONTROL_IX[C_ERROR] != 0) {
                    x = "";
                    be = bb;
                    break;
                }
                return set_data_err_b(s2_si);
            }
            if (z_n.starts_with_b(ai, "&")) {
                find_name_i = i;
                // "&." is short for the current table alias.
                bool ds = find_name_b(!z_n.starts_with_b(ai, "&.") ? ai : "&" + table_alias_s + z_n.substring_s(ai, 1), table_a);
                i = find_name_i;
                c = find_name_data_n;
                if (ds) {
                    be = az;
                    break;
                }
                return set_data_err_b(s2_si);
            }
            if (z_n.starts_with_b(ai, "$")) {
                if (z_mt_n.program_c == 'T') {
                    z_n.err_s = "bad (data name time-job $..) (" + s2_si + ")";
                    return false;
                }
                bool dt = set_old_data_data_b(z_n.substring_s(ai, 1));
                x = set_data_data_s;
                type_c_ni.c = set_data_type_c;
                if (dt) {
                    be = bb;
                    break;
                }
                // When there is no old data, $_SQL_COUNT, $_SQL_COLUMN and $_SQL_VALUE_n read the
                // nearest earlier program in the list. Entries named NOT are skipped, and the last
                // entry, the current program, is not read.
                if (z_n.equal_b(ai, "$_SQL_COUNT", "$_SQL_COLUMN") || z_n.starts_with_b(ai, "$_SQL_VALUE_")) {
                    if (z_n.equal_b(ai, "$_SQL_COUNT", "$_SQL_COLUMN")) {
                        x = "0";
                        be = ba;
                    } else {
                        x = "";
                        be = bb;
                    }
                    for (int du = z_n.count(z_mt_n.program_list_n.a) - 2; 0 <= du; du--) {
                        if (z_n.equal_b(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, du)).program_s, "NOT")) {
                            continue;
                        }
                        if (z_n.starts_with_b(ai, "$_SQL_VALUE_")) {
                            i = z_n.to_int(z_n.substring_s(ai, 12), '-', 0, 1);
                            if (z_n.length(ai) > 12 && z_n.return_b) {
                                if (1 > i) {
                                    return set_data_err_b(s2_si);
                                }
                            } else {
                                return set_data_err_b(s2_si);
                            }
                            if (z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, du)).sql0_a) >= i) {
                                ii_z_l ht = z_n;
                                System.Collections.ArrayList hu = ((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, du)).sql0_a;
                                i = bf = i - 1;
                                x = (string)ht.get_n(hu, bf);
                            }
                            i = (0 == ((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, du)).sql_column_cnt_ix[0] ? z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, du)).data_a) : 1 + i % ((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, du)).sql_column_cnt_ix[0]);
                            if (z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, du)).data_a) > i) {
                                type_c_ni.c = z_n.get_c(((ii_data_l)z_n.get_n(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, du)).data_a, i)).type1_s, 0);
                            }
                            break;
                        }
                        if (z_n.equal_b(ai, "$_SQL_COUNT")) {
                            x = "" + ((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, du)).sql_record_cnt_ix[0];
                            be = ba;
                            break;
                        }
                        if (z_n.equal_b(ai, "$_SQL_COLUMN")) {
                            x = "" + ((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, du)).sql_column_cnt_ix[0];
                            be = ba;
                            break;
                        }
                    }
                    break;
                }
                return set_data_err_b(s2_si);
            }
            if (z_n.starts_with_b(ai, "#")) {
                // "#" names are form fields. Time jobs may only use them in CGI mode.
                if (z_mt_n.program_c == 'T' && z_n.sw_cgi == 0) {
                    z_n.err_s = "bad (data name time-job #..) (" + s2_si + ")";
                    return false;
                }
                find_name_i = i;
                bool dv = find_name_b(ai, z_n.common_a);
                i = find_name_i;
                c = find_name_data_n;
                if (dv) {
                    be = az;
                    break;
                }
                if (sw_ii == 1) {
                    z_n.err_s = "not found (data name) (#" + s2_si + ")";
                    return false;
                }
                x = "";
                be = bb;
                break;
            }
            if (z_n.starts_with_b(ai, "!")) {
                if (z_mt_n.program_c == 'T') {
                    z_n.err_s = "bad (data name time-job !..) (" + s2_si + ")";
                    return false;
                }
                // A "!" value comes from get_keep. It is used only when the result is exactly one
                // value followed by an empty entry. Anything else gives empty.
                if (z_n.starts_with_b(now_kind_s, "STOP")) {
                    z_n.err_s = "bad (data name STOP.. !..) (" + s2_si + ")";
                    return false;
                }
                get_keep(z_n.substring_s(ai, 1));
                if (z_n.count(z_mt_n.sql_n.sql_a) == 2 && z_n.equal_b((string)z_n.get_n(z_mt_n.sql_n.sql_a, 1), "")) {
                    x = (string)z_n.get_n(z_mt_n.sql_n.sql_a, 0);
                } else {
                    x = "";
                }
                be = bb;
                break;
            }
            break;
        }
        // Ordinary names are searched in data, then set, then work. The first list that has the
        // name wins.
        if (ax >= be) {
            if (set_data_data_b(ai, data_a)) {
                be = ay;
            } else if (set_data_data_b(ai, set_a)) {
                be = ay;
            } else if (set_data_data_b(ai, work_a)) {
                be = ay;
            } else {
                return set_data_err_b(s2_si);
            }
        }
        if (ay >= be) {
            c = set_data_data_n;
            x = set_data_data_s;
            type_c_ni.c = set_data_type_c;
            be = bc;
        }
        if (az >= be) {
            x = c.data_s;
            // An empty type1_s gives type ' ' instead of reading past the end.
            type_c_ni.c = 1 <= z_n.length(c.type1_s) ? z_n.get_c(c.type1_s, 0) : ' ';
            be = bc;
        }
        if (ba >= be) {
            type_c_ni.c = '+';
        }
        if (bb >= be) {
            // Fixed values carry no field, so the field-only suffixes after this point report an
            // error for them.
            c = null;
        }
        if (bc >= be) {
            // -1 means no position suffix. Otherwise the start and length are applied to the
            // resolved text before any "@" suffix.
            if (d.i == -1) {
                s_ni.s = x;
            } else {
                s_ni.s = z_n.set_unicode_s(x, d.i, f.i, s);
            }
            if (!z_n.equal_b(y, "")) {
                if (z_n.equal_b(y, "@COUNT")) {
                    s_ni.s = z_n.to_string_s(z_n.unicode_length(s_ni.s));
                    type_c_ni.c = '+';
                } else if (z_n.equal_b(y, "@FORM_LENGTH")) {
                    s_ni.s = z_n.to_string_s(z_n.form_length(s_ni.s));
                    type_c_ni.c = '+';
                } else if (z_n.equal_b(y, "@LENGTH")) {
                    s_ni.s = z_n.to_string_s(z_n.length(s_ni.s));
                    type_c_ni.c = '+';
                } else if (z_n.equal_b(y, "@LOWER")) {
                    s_ni.s = z_n.lower_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@UPPER")) {
                    s_ni.s = z_n.upper_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@ARG")) {
                    s_ni.s = z_n.arg_set_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@CODE")) {
                    // @CODE of an empty value is "1".
                    s_ni.s = !z_n.equal_b(s_ni.s, "") ? "" + z_n.kind_code(z_n.get_c(s_ni.s, 0)) : "1";
                    type_c_ni.c = '+';
                } else if (z_n.equal_b(y, "@CODE39")) {
                    s_ni.s = z_n.code39_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@DATE_GOOD")) {
                    s_ni.s = z_n.date_good_s(s_ni.s, 0);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@DATETIME")) {
                    s_ni.s = z_n.date_time_edit_s(s_ni.s, 2);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@DATETIME_GOOD")) {
                    s_ni.s = z_n.date_time_good_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@DIGIT11")) {
                    s_ni.s = z_n.digit11_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@EDIT_ERROR")) {
                    z_mt_n.edit_b(s_ni, s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@FULL_SIZE")) {
                    s_ni.s = z_n.full_size_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@JAN")) {
                    s_ni.s = z_n.jan_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@NEXT")) {
                    s_ni.s = z_n.next_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@SPACE")) {
                    string space_from_s = s_ni.s;
                    s_ni.s = "";
                    i = 0;
                    while (i < z_n.length(space_from_s)) {
                        // Control characters become spaces and the length is kept. The type is
                        // left unchanged.
                        s_ni.s = s_ni.s + (' ' <= z_n.get_c(space_from_s, i) ? z_n.get_c(space_from_s, i) : ' ');
                        i++;
                    }
                } else if (z_n.equal_b(y, "@SPACE_ERASE")) {
                    s_ni.s = z_n.replace_s(s_ni.s, " ", "");
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@TRIM")) {
                    s_ni.s = z_n.trim_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@URL_DECODE")) {
                    s_ni.s = z_n.url_decode_s(s_ni.s, url_encode_decode_s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(y, "@URL_ENCODE")) {
                    s_ni.s = z_n.url_encode_s(s_ni.s, url_encode_decode_s);
                    type_c_ni.c = ' ';
                } else {
                    // The suffixes from here on read field properties, so they need a field
                    // object.
                    if (c == null) {
                        return set_data_err2_b(y);
                    }
                    if (z_n.equal_b(y, "@LENGTH0")) {
                        s_ni.s = z_n.to_string_s(c.length0);
                        type_c_ni.c = '+';
                    } else if (z_n.equal_b(y, "@LENGTH1")) {
                        s_ni.s = z_n.to_string_s(c.length1);
                        type_c_ni.c = '+';
                    } else if (z_n.equal_b(y, "@LENGTH2")) {
                        s_ni.s = z_n.to_string_s(c.length2);
                        type_c_ni.c = '+';
                    } else if (z_n.equal_b(y, "@MARK1")) {
                        s_ni.s = z_n.to_string_s(c.mark1_c);
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(y, "@MARK2")) {
                        s_ni.s = z_n.to_string_s(c.mark2_c);
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(y, "@MARK3")) {
                        s_ni.s = c.mark3_s;
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(y, "@MARK4")) {
                        s_ni.s = c.mark4_s;
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(y, "@OLD")) {
                        s_ni.s = c.data_save_s;
                        type_c_ni.c = 1 <= z_n.length(c.type1_s) ? z_n.get_c(c.type1_s, 0) : ' ';
                    } else if (z_n.equal_b(y, "@SELECT")) {
                        s_ni.s = c.select_s;
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(y, "@TITLE")) {
                        s_ni.s = c.title_s;
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(y, "@TYPE1")) {
                        s_ni.s = c.type1_s;
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(y, "@TYPE2")) {
                        s_ni.s = z_n.to_string_s(c.type2_c);
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(y, "@WHERE")) {
                        s_ni.s = c.where_s;
                        type_c_ni.c = ' ';
                    } else {
                        return set_data_err2_b(y);
                    }
                }
            }
        }
        return true;
    }
}
