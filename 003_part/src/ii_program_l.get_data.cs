/// <summary>
/// Turns a data reference string into a value: a quoted literal, a number, a hex character code,
/// one of many underscore built-ins and SQL-building forms, a prefixed name (@, ^, &amp;, $, # or
/// !) or a plain column name. get_data_b parses in a fixed order: quoted literal, bracketed
/// position suffix, number forms, trailing @ option, then the name forms inside a loop that runs
/// once. It records how far parsing got in a stage number, and a cascade of stage tests at the end
/// finishes the work: column lookup, taking the field object, typing, cutting the substring and
/// applying the @ option. Several forms read and update state kept on the instance between calls,
/// such as the WHERE, ORDER BY and GROUP BY joiners, continue_s, o_into_s and o_sql_s, so the order
/// in which names are resolved matters.
/// </summary>
public class ii_program_l {
    /// <summary>
    /// The result goes into s_ni.s and a one-letter type into type_c_ni.c. The type is '-' for a
    /// number written in the text, '+' for a numeric built-in or a measuring option, ' ' for plain
    /// text, or the first letter of the field's type1_s. s2_si is the part quoted in error
    /// messages. sw_ii equal to 1 makes an unknown # name an error instead of empty text, and that
    /// is its only use here. Failure returns false, with a message in err_s or through
    /// set_data_err_b or set_data_err2_b.
    /// </summary>
    private bool get_data_b(ii_zz_l s_ni, ii_zz_l type_c_ni, string s1_si, string s2_si, int sw_ii) {
        // The two parts are joined before any parsing, so a reference may be split across them,
        // while the error paths below quote only s2_si.
        string text_s = s1_si + s2_si;
        // Both outputs are reset first, so every early return, including the failing ones, leaves
        // empty text and a blank type rather than a value from an earlier call.
        s_ni.s = "";
        type_c_ni.c = ' ';
        // data_n starts as an empty field object rather than null. A path that never replaces it,
        // such as the & condition form without a value lookup, still reaches the @ field options
        // with this empty object, while the text and number stages set it to null.
        ii_data_l data_n = new ii_data_l();
        ii_zz_l from_ni = new ii_zz_l();
        ii_zz_l count_ni = new ii_zz_l();
        // from_ni at -1 means no position suffix was given, and the output stage tests exactly
        // this value. count_ni stays -1 when the suffix has a start but no length, and is passed
        // to set_unicode_s as it is.
        from_ni.i = -1;
        count_ni.i = -1;
        int unicode_sw = 1;
        string value_s = "";
        // option_s receives a trailing @ option such as @LENGTH. It is cut from the key before the
        // name is resolved and applied to the finished text at the very end.
        string option_s = "";
        string key_s;
        // After each word_b call, word_ni holds the word read, word_at_ni the scan position and
        // word_stop_ni the character that ended the word, and the suffix parser reads them in that
        // way.
        ii_zz_l word_at_ni = new ii_zz_l();
        ii_zz_l word_ni = new ii_zz_l();
        ii_zz_l word_stop_ni = new ii_zz_l();
        data_n = new ii_data_l();
        // dot_at steers the "&" condition form: -5 keeps the whole name and aliases it, 0 cuts at the
        // last dot, -9 drops the column part, and any other value is the cut position.
        int dot_at = -5;
        // These four strings serve only the & condition form: value_kind_s set to "?" means the
        // right-hand side is looked up as a value, like_kind_s carries the LIKE letter, and
        // operator2_s adds the second character of >=, <= or <>.
        string value_kind_s = "";
        string like_kind_s = "";
        string operator_s = "";
        string operator2_s = "";
        // An empty reference succeeds with empty text and a blank type; nothing is looked up.
        if (z_n.equal_b(text_s, "")) {
            s_ni.s = "";
            return true;
        }
        // A reference wrapped in single quotes is a literal: the outer quotes are removed and each
        // doubled quote inside becomes one, so 'it''s' gives it's. The length test keeps a lone
        // quote from matching as both ends.
        if (z_n.length(text_s) > 1 && z_n.get_c(text_s, 0) == '\'' && z_n.get_c(text_s, z_n.length(text_s) - 1) == '\'') {
            s_ni.s = z_n.replace_s(z_n.substring_s(text_s, 1, z_n.length(text_s) - 2), "''", "'");
            return true;
        }
        // key_s is the upper-cased, trimmed form used for every name match below, while text_s
        // keeps the original case for the number checks and the position suffix. As a result,
        // arguments of the function forms, such as _P(...), also arrive upper-cased.
        key_s = z_n.trim_s(z_n.upper_s(text_s));
        // Stage levels for the cascade at the end of the method. The smaller step is, the more of
        // the trailing "if (level >= step)" steps run. 1 means a position suffix was parsed and
        // lookup is still needed, 2 means look in data/set/work, 3 means take the set_data result,
        // 4 means take the field object data_n, 5 means numeric, 6 means plain text, 7 means output is
        // ready, and 8 means s_ni was already written and everything after is skipped.
        int step_position = 1;
        int step_lookup = 2;
        int step_found = 3;
        int step_data = 4;
        int step_number = 5;
        int step_text = 6;
        int step_compare = 7;
        int step_done = 8;
        // step 0 means no form has matched yet. The parsers below raise it, and the cascade at the
        // end finishes the work from that stage on.
        int step = 0;
        int no_position = 0;
        int at_i;
        // A "[" after some text starts a position suffix such as NAME[3;5], which takes a Unicode
        // substring from 3 for 5. no_position is 0, so a "[" in the very first character is not a suffix.
        word_at_ni.i = at_i = z_n.index(text_s, '[');
        // Only a '[' after position 0 starts a suffix; with no '[' the index is -1 and the block
        // is skipped. The for(;;) runs once and uses break as an early exit.
        if (no_position < at_i) {
            for (; ; ) {
                // The key becomes the trimmed, upper-cased text before '[', so NAME[3;5] looks up
                // NAME. word_at_ni.i then moves past the '[' itself so the next read starts at the
                // start expression.
                key_s = z_n.upper_s(z_n.trim_s(z_n.substring_s(text_s, 0, word_at_ni.i)));
                word_at_ni.i++;
                // Blank text before the '[' means there is no name: the whole text becomes the key
                // again and the suffix is ignored, with step still 0.
                if (z_n.equal_b(key_s, "")) {
                    key_s = z_n.trim_s(z_n.upper_s(text_s));
                    word_at_ni.i = 0;
                    break;
                }
                // Reads the start expression up to the next ';' or ']'; a failed read makes the
                // whole call return false.
                if (!z_n.word_b(word_ni, word_at_ni, word_stop_ni, text_s, ";]", 1)) {
                    return false;
                }
                // A second ";" straight after the first, with only control characters or spaces
                // between, clears unicode_sw. That switches the mode set_unicode_s uses for the start and
                // length.
                if (word_stop_ni.c == ';') {
                    for (; ; ) {
                        // Only characters whose code is below that of a space are skipped here
                        // before the test for a second ';'.
                        if (z_n.length(text_s) > word_at_ni.i && ' ' > z_n.get_c(text_s, word_at_ni.i)) {
                            word_at_ni.i++;
                        } else {
                            break;
                        }
                    }
                    if (z_n.length(text_s) > word_at_ni.i && z_n.get_c(text_s, word_at_ni.i) == ';') {
                        unicode_sw = 0;
                        word_at_ni.i++;
                    }
                }
                // The start is evaluated by compute_b, so it may be an expression and not only a
                // literal number. A start that comes out as 0 is rejected with a message that
                // quotes the word.
                if (!compute_b(from_ni, word_ni.s)) {
                    return false;
                }
                if (from_ni.i == 0) {
                    z_n.err_s = "bad (position) (" + word_ni.s + ") ";
                    return false;
                }
                // The length part is read only when a ';' ended the start. NAME[3] therefore
                // leaves count_ni at -1. After a doubled ';' the stop character is still ';', so
                // the length is read from after the second one.
                if (word_stop_ni.c == ';') {
                    if (!z_n.word_b(word_ni, word_at_ni, word_stop_ni, text_s, "]", 1)) {
                        return false;
                    }
                    if (!compute_b(count_ni, word_ni.s)) {
                        return false;
                    }
                }
                // Marking step_position sends the name on to resolution; the substring itself is
                // cut only at the output stage, after the name and any other form have produced
                // the full value.
                step = step_position;
                break;
            }
        }
        // The number checks run only when no position suffix was found, and they test the original
        // text rather than the upper-cased key.
        if (step == 0) {
            int hex_i = 0;
            for (; ; ) {
                // A text that to_decimal_d accepts, as return_b reports, is returned verbatim with
                // type '-' and step_done, so neither a lookup nor an @ option is applied to it.
                z_n.to_decimal_d(text_s, '-', z_n.decimal_d(0), 0);
                if (z_n.return_b) {
                    s_ni.s = text_s;
                    type_c_ni.c = '-';
                    step = step_done;
                    break;
                }
                // A text that to_decimal_d refused but to_double_o accepts takes the same verbatim
                // path with type '-'.
                z_n.to_double_o(text_s, 0d, 0);
                if (z_n.return_b) {
                    s_ni.s = text_s;
                    type_c_ni.c = '-';
                    step = step_done;
                    break;
                }
                value_s = z_n.upper_s(text_s);
                // 0X followed by one to four hex digits, checked as a total length of 3 to 6,
                // gives the single character with that code. Conversion stops at the first non-hex
                // digit: 0X2F gives 2*16+15 = 47, and 0X2G gives 2. The type stays blank and
                // step_done skips everything after.
                if (z_n.starts_with_b(value_s, "0X") && 3 <= z_n.length(value_s) && 6 >= z_n.length(value_s)) {
                    i = 2;
                    while (z_n.length(value_s) > i) {
                        if (z_n.hex(z_n.get_c(value_s, i)) == -1) {
                            break;
                        }
                        hex_i = hex_i * 16 + z_n.hex(z_n.get_c(value_s, i));
                        i++;
                    }
                    s_ni.s = z_n.to_string_s((char)hex_i);
                    step = step_done;
                    break;
                }
                // Falling out here with step still 0 means the text is treated as a name.
                break;
            }
        }
        // This runs once as a single-pass block. break jumps straight to the stage cascade once step
        // is set, and it also runs when only the position suffix was parsed.
        while (step_position >= step) {
            // An option is looked for only in keys longer than two characters, and the search
            // starts at index 1, so the leading '@' of a fix name is kept. NAME@LENGTH becomes key
            // NAME with option @LENGTH, and @X@UPPER becomes key @X.
            if (z_n.length(key_s) > 2) {
                i = at_i = z_n.index(key_s, '@', 1);
                if (at_i != -1) {
                    option_s = z_n.upper_s(z_n.substring_s(key_s, i));
                    key_s = z_n.upper_s(z_n.substring_s(key_s, 0, i));
                }
            }
            System.Collections.Generic.Dictionary<string, int> name_table_n;
            string func_left_s, func_right_s;
            int func_index, func_from, markup_kind, markup_raw, name_case, paren_at, args_at, date_kind, args_min, plain_call, insert_update;
            string args_s;
            ii_zz_l sub_ni, sub_type_ni;
            string word_s, built_s, prefix_s, stop_s;
            int copy_at, prefix_len, k, word_end;
            string[] parts_sx;
            int part_count, markup_xml, markup_json, case_lower, case_proper;
            ii_zz_l part_ni, part_type_ni;
            string open_s, close_s, quote_s;
            int part_i;
            string tag_s;
            string[] params_sx;
            int param_i;
            ii_zz_l param_ni, param_type_ni;
            int m, call_arg_i, func_arg_i, concat_i, pair_i;
            string into_prefix_s, compare_left_s, column_s, compare_s;
            int compare_found;
            ii_zz_l edit_ni;
            string desc_s, etc_s;
            ii_zz_l alias1_ni, alias2_ni, alias3_ni, alias4_ni;
            // Every built-in name starts with '_'. Inside this block names are tried in order: the
            // fixed name table, engine functions and argument forms, the & condition form, then
            // the numbered and prefixed families. A name none of them claims leaves the block and
            // is resolved as an ordinary column.
            if (z_n.starts_with_b(key_s, "_")) {
                if (key_s != null) {
                    // The name table is built on the first call and kept in n, so later calls
                    // reuse it. Several names share one case number and so give the same value;
                    // for example _(C, _C( and _CL all map to 23.
                    if (n == null) {
                        name_table_n = new System.Collections.Generic.Dictionary<string, int>(339);
                        name_table_n.Add("_", 0);
                        name_table_n.Add("_$", 1);
                        name_table_n.Add("_#", 2);
                        name_table_n.Add("_A", 3);
                        name_table_n.Add("_AND_SPACE", 4);
                        name_table_n.Add("_ARG", 5);
                        name_table_n.Add("_C", 6);
                        name_table_n.Add("_CGI_INFO", 7);
                        name_table_n.Add("_CGI_INFO_BEGIN", 8);
                        name_table_n.Add("_CGI_INFO_JOB", 9);
                        name_table_n.Add("_CGI_INFO_END", 10);
                        name_table_n.Add("_CHECK_TYPE", 11);
                        name_table_n.Add("_CHECK1_TYPE", 12);
                        name_table_n.Add("_CHECK2_TYPE1", 13);
                        name_table_n.Add("_CHECK2_TYPE1_CHAR", 14);
                        name_table_n.Add("_CHECK2_TYPE1_NCHAR", 15);
                        name_table_n.Add("_CHECK2_TYPE1_DECIMAL", 16);
                        name_table_n.Add("_CHECK2_TYPE1_FLOAT", 17);
                        name_table_n.Add("_CHECK2_TYPE1_DATETIME", 18);
                        name_table_n.Add("_CHECK2_TYPE1_INT", 19);
                        name_table_n.Add("_CHECK2_TYPE2_CHAR", 20);
                        name_table_n.Add("_CHECK2_TYPE2_NCHAR", 21);
                        name_table_n.Add("_CHECK2_TYPE2_DECIMAL", 22);
                        name_table_n.Add("_(C", 23);
                        name_table_n.Add("_C(", 23);
                        name_table_n.Add("_CL", 23);
                        name_table_n.Add("_CODE", 24);
                        name_table_n.Add("_CODE39", 25);
                        name_table_n.Add("_COMPUTER", 26);
                        name_table_n.Add("_COMPUTER_NAME", 27);
                        name_table_n.Add("_COUNTER", 28);
                        name_table_n.Add("_)C", 29);
                        name_table_n.Add("_C)", 29);
                        name_table_n.Add("_CR", 29);
                        name_table_n.Add("_D", 30);
                        name_table_n.Add("_DATA", 31);
                        name_table_n.Add("_GROUP_COUNT", 32);
                        name_table_n.Add("_LEFT_COUNT", 32);
                        name_table_n.Add("_SELECT_COUNT", 32);
                        name_table_n.Add("_DATA_COUNT", 32);
                        name_table_n.Add("_DATA_ALL", 33);
                        name_table_n.Add("_DATA_ALL_SQL", 34);
                        name_table_n.Add("_DATE", 35);
                        name_table_n.Add("_DATE_GOOD", 36);
                        name_table_n.Add("_DATETIME", 37);
                        name_table_n.Add("_DATETIME_GOOD", 38);
                        name_table_n.Add("_DIGIT11", 39);
                        name_table_n.Add("_DB", 40);
                        name_table_n.Add("_DB_ERROR", 41);
                        name_table_n.Add("_DB_HEADER", 42);
                        name_table_n.Add("_DB_I_ERROR", 43);
                        name_table_n.Add("_DB_SOFT", 44);
                        name_table_n.Add("_DRIVES", 45);
                        name_table_n.Add("_E", 46);
                        name_table_n.Add("_EC", 47);
                        name_table_n.Add("_EDIT", 48);
                        name_table_n.Add("_EDIT_ERROR", 49);
                        name_table_n.Add("_ENVIRONMENT", 50);
                        name_table_n.Add("_ERROR", 51);
                        name_table_n.Add("_EXE_NAME", 52);
                        name_table_n.Add("_EXE_OPTION", 53);
                        name_table_n.Add("_EXE_PARAM", 54);
                        name_table_n.Add("_EXE_PATH", 55);
                        name_table_n.Add("_FIND_CHAR", 56);
                        name_table_n.Add("_FIND_CHAR_NOT", 57);
                        name_table_n.Add("_FIND_CHAR_LAST", 58);
                        name_table_n.Add("_FIND_CHAR_LAST_NOT", 59);
                        name_table_n.Add("_FIND_COUNT", 60);
                        name_table_n.Add("_FIND_REPEAT", 61);
                        name_table_n.Add("_FIND_STRING", 62);
                        name_table_n.Add("_FIND_STRING_NOT", 63);
                        name_table_n.Add("_FIND_STRING_LAST", 64);
                        name_table_n.Add("_FIND_STRING_LAST_NOT", 65);
                        name_table_n.Add("_FOR", 66);
                        name_table_n.Add("_FROM", 67);
                        name_table_n.Add("_PART", 68);
                        name_table_n.Add("_PI", 69);
                        name_table_n.Add("_SETUP", 70);
                        name_table_n.Add("_SPACE", 71);
                        name_table_n.Add("_SPACE_ERASE", 72);
                        name_table_n.Add("_SQL", 73);
                        name_table_n.Add("_SQL_FILE", 74);
                        name_table_n.Add("_SQL_FILE_COUNT", 75);
                        name_table_n.Add("_SQL_FILE_COLUMN", 76);
                        name_table_n.Add("_SQL_OLD", 77);
                        name_table_n.Add("_FONT", 78);
                        name_table_n.Add("_FONT_SIZE", 79);
                        name_table_n.Add("_FRAMEWORK", 80);
                        name_table_n.Add("_FROM_WORK", 81);
                        name_table_n.Add("_FROM_COUNT", 82);
                        name_table_n.Add("_FROM_DUAL", 83);
                        name_table_n.Add("_FULL_SIZE", 84);
                        name_table_n.Add("_FUNC_BEGIN", 85);
                        name_table_n.Add("_FUNC_END", 86);
                        name_table_n.Add("_FUNC_RETURNS", 87);
                        name_table_n.Add("_HAVING", 88);
                        name_table_n.Add("_HHMM", 89);
                        name_table_n.Add("_ICHART", 90);
                        name_table_n.Add("_IPRINT", 90);
                        name_table_n.Add("_ICHART2", 91);
                        name_table_n.Add("_IPRINT2", 91);
                        name_table_n.Add("_INP_OUT", 92);
                        name_table_n.Add("_INPUT", 93);
                        name_table_n.Add("_INPUT_POSITION", 94);
                        name_table_n.Add("_INSTANCE", 95);
                        name_table_n.Add("_I", 96);
                        name_table_n.Add("_IDB_L", 97);
                        name_table_n.Add("_IV", 98);
                        name_table_n.Add("_JAN", 99);
                        name_table_n.Add("_JOB", 100);
                        name_table_n.Add("_JOB_CGI", 101);
                        name_table_n.Add("_JOB_NAME", 102);
                        name_table_n.Add("_JOB_PART", 103);
                        name_table_n.Add("_JOB_PERMISSION", 104);
                        name_table_n.Add("_JSON", 105);
                        name_table_n.Add("_SQL_PERMISSION", 106);
                        name_table_n.Add("_L", 107);
                        name_table_n.Add("_LANG", 108);
                        name_table_n.Add("_LANG_SYSTEM", 109);
                        name_table_n.Add("_CHECK2", 110);
                        name_table_n.Add("_LIST_BOX_COMMENT", 110);
                        name_table_n.Add("_LOCK1", 111);
                        name_table_n.Add("_LOCK2", 112);
                        name_table_n.Add("_LOGIN_ID", 113);
                        name_table_n.Add("_LOGIN_ID_ADMIN", 114);
                        name_table_n.Add("_LOWER", 115);
                        name_table_n.Add("_M", 116);
                        name_table_n.Add("_MM", 116);
                        name_table_n.Add("_MX", 116);
                        name_table_n.Add("_M_REAL", 117);
                        name_table_n.Add("_M_TEST", 117);
                        name_table_n.Add("_MM_REAL", 118);
                        name_table_n.Add("_MM_TEST", 118);
                        name_table_n.Add("_MENU_KIND", 119);
                        name_table_n.Add("_MENU_PERMISSION", 120);
                        name_table_n.Add("_MENU_SECURITY", 121);
                        name_table_n.Add("_N", 122);
                        name_table_n.Add("_NAME", 123);
                        name_table_n.Add("_NAME_SQL", 124);
                        name_table_n.Add("_NEXT", 125);
                        name_table_n.Add("_NEW_LINE", 126);
                        name_table_n.Add("_NOW_DATE", 127);
                        name_table_n.Add("_NOW0", 128);
                        name_table_n.Add("_NOW8", 129);
                        name_table_n.Add("_NOW17", 130);
                        name_table_n.Add("_O", 131);
                        name_table_n.Add("_O_INSERT", 132);
                        name_table_n.Add("_O_INSERT2", 132);
                        name_table_n.Add("_O_UPDATE_ADD", 132);
                        name_table_n.Add("_O_UPDATE_ADD2", 132);
                        name_table_n.Add("_O_UPDATE_CHANGE", 132);
                        name_table_n.Add("_O_UPD_CHA", 132);
                        name_table_n.Add("_O_UPDATE_CHANGE2", 132);
                        name_table_n.Add("_O_UPD_CHA2", 132);
                        name_table_n.Add("_O_DATA", 133);
                        name_table_n.Add("_O_DATA_SQL", 134);
                        name_table_n.Add("_O_DEFAULT", 135);
                        name_table_n.Add("_O_ELSE", 136);
                        name_table_n.Add("_O_END", 137);
                        name_table_n.Add("_O_END_IF", 138);
                        name_table_n.Add("_O_EQUAL", 139);
                        name_table_n.Add("_O_FD", 140);
                        name_table_n.Add("_O_FROM", 141);
                        name_table_n.Add("_O_FS", 142);
                        name_table_n.Add("_O_IF", 143);
                        name_table_n.Add("_O_IF_END", 144);
                        name_table_n.Add("_O_IN1", 145);
                        name_table_n.Add("_O_IN2", 146);
                        name_table_n.Add("_O_INTO", 147);
                        name_table_n.Add("_O_NEW", 148);
                        name_table_n.Add("_O_OLD", 149);
                        name_table_n.Add("_O_DECLARE", 150);
                        name_table_n.Add("_O_SET", 151);
                        name_table_n.Add("_O_SQL", 152);
                        name_table_n.Add("_O_THEN", 153);
                        name_table_n.Add("_O_WD", 154);
                        name_table_n.Add("_O_WHERE", 155);
                        name_table_n.Add("_O_WHERE2", 156);
                        name_table_n.Add("_O_WS", 157);
                        name_table_n.Add("_OBJECT_AS", 158);
                        name_table_n.Add("_OBJECT_BEGIN", 159);
                        name_table_n.Add("_OBJECT_END", 160);
                        name_table_n.Add("_OBJECT_MAIN", 161);
                        name_table_n.Add("_ORDER_COUNT", 162);
                        name_table_n.Add("_OS", 163);
                        name_table_n.Add("_OS_DRIVE", 164);
                        name_table_n.Add("_OS_VERSION", 165);
                        name_table_n.Add("_P", 166);
                        name_table_n.Add("_PASS_DAY", 167);
                        name_table_n.Add("_PASSWORD", 168);
                        name_table_n.Add("_PASSWORD64_CHECK", 169);
                        name_table_n.Add("_PASSWORD_LINK", 170);
                        name_table_n.Add("_PAGE_SW", 171);
                        name_table_n.Add("_PATH", 172);
                        name_table_n.Add("_PERMISSION", 173);
                        name_table_n.Add("_PERSON", 174);
                        name_table_n.Add("_SECURITY", 175);
                        name_table_n.Add("_PERSON_NAME", 176);
                        name_table_n.Add("_PP", 177);
                        name_table_n.Add("_PP1", 178);
                        name_table_n.Add("_PP2", 179);
                        name_table_n.Add("_PROC", 180);
                        name_table_n.Add("_PROC_L", 181);
                        name_table_n.Add("_PROC_R", 182);
                        name_table_n.Add("_PROGRAM_COUNT", 183);
                        name_table_n.Add("_PROGRAM_DATA", 184);
                        name_table_n.Add("_PROGRAM_KEY", 185);
                        name_table_n.Add("_PROGRAM_NO", 186);
                        name_table_n.Add("_Q", 187);
                        name_table_n.Add("_R", 188);
                        name_table_n.Add("_RAND()", 189);
                        name_table_n.Add("_RANDOM", 190);
                        name_table_n.Add("_READ_DATA", 191);
                        name_table_n.Add("_READ1_DATA", 192);
                        name_table_n.Add("_READ2_DATA", 193);
                        name_table_n.Add("_REAL_TEST", 194);
                        name_table_n.Add("_REAL_TEST_L", 195);
                        name_table_n.Add("_RECEIVE_LANG", 196);
                        name_table_n.Add("_RECEIVE_SYSTEM", 197);
                        name_table_n.Add("_RECEIVE_JOB", 198);
                        name_table_n.Add("_RECEIVE_PERSON", 199);
                        name_table_n.Add("_RECEIVE_COMPUTER_NAME", 200);
                        name_table_n.Add("_RECEIVE", 201);
                        name_table_n.Add("_RECEIVE_SW", 202);
                        name_table_n.Add("_REGISTRY", 203);
                        name_table_n.Add("_REPEAT", 204);
                        name_table_n.Add("_S", 205);
                        name_table_n.Add("_PERSON_ADMIN", 206);
                        name_table_n.Add("_SERVER", 207);
                        name_table_n.Add("_SERVER_NAME", 208);
                        name_table_n.Add("_SET", 209);
                        name_table_n.Add("_WHERE_COUNT", 210);
                        name_table_n.Add("_SET_COUNT", 210);
                        name_table_n.Add("_SET1", 211);
                        name_table_n.Add("_SET2", 212);
                        name_table_n.Add("_SPLIT_COUNT", 213);
                        name_table_n.Add("_SPLIT_CHAR_COUNT", 214);
                        name_table_n.Add("_SPLIT_FORM_COUNT", 215);
                        name_table_n.Add("_SQL_1_UPDATE", 216);
                        name_table_n.Add("_SQL_CHAR", 217);
                        name_table_n.Add("_SQL_CHAR_SET", 218);
                        name_table_n.Add("_SQL_COUNT", 219);
                        name_table_n.Add("_SQL_COUNT_123", 220);
                        name_table_n.Add("_SQL_COLUMN", 221);
                        name_table_n.Add("_SQL_DECIMAL", 222);
                        name_table_n.Add("_SQL_DATE", 223);
                        name_table_n.Add("_SQL_DATETIME", 224);
                        name_table_n.Add("_SQL_FLOAT", 225);
                        name_table_n.Add("_SQL_INT", 226);
                        name_table_n.Add("_SQL_LENGTH", 227);
                        name_table_n.Add("_SQL_NCHAR", 228);
                        name_table_n.Add("_SQL_NULL", 229);
                        name_table_n.Add("_SQL_NVARCHAR", 230);
                        name_table_n.Add("_SQL_REPEAT_COUNT", 231);
                        name_table_n.Add("_SQL_REPEAT_COLUMN", 232);
                        name_table_n.Add("_SQL_SET_COUNT", 233);
                        name_table_n.Add("_SQL_SET_COLUMN", 234);
                        name_table_n.Add("_SQL_VARCHAR", 235);
                        name_table_n.Add("_SQL1_COUNT", 236);
                        name_table_n.Add("_SQL1_COLUMN", 237);
                        name_table_n.Add("_SQL2_COUNT", 238);
                        name_table_n.Add("_SQL2_COLUMN", 239);
                        name_table_n.Add("_START", 240);
                        name_table_n.Add("_STRING_0_9", 241);
                        name_table_n.Add("_STRING_A_Z", 242);
                        name_table_n.Add("_SUBSTR", 243);
                        name_table_n.Add("_SYSTEM", 244);
                        name_table_n.Add("_SYSTEM_L", 245);
                        name_table_n.Add("_SYSTEM_NAME", 246);
                        name_table_n.Add("_T", 247);
                        name_table_n.Add("_TABLE", 248);
                        name_table_n.Add("_TIMEOUT_CONNECT", 249);
                        name_table_n.Add("_TIMEOUT_SQL", 250);
                        name_table_n.Add("_TMP", 251);
                        name_table_n.Add("_TODAY", 252);
                        name_table_n.Add("_TODAY_CLIENT", 253);
                        name_table_n.Add("_TODAY_TIME", 254);
                        name_table_n.Add("_TODAY_TIME_CLIENT", 255);
                        name_table_n.Add("_TRIM", 256);
                        name_table_n.Add("_UPPER", 257);
                        name_table_n.Add("_URL", 258);
                        name_table_n.Add("_URL_DECODE", 259);
                        name_table_n.Add("_URL_ENCODE", 260);
                        name_table_n.Add("_USER", 261);
                        name_table_n.Add("_USER_DOMAIN", 262);
                        name_table_n.Add("_UTF8_GET", 263);
                        name_table_n.Add("_UTF8_SET", 264);
                        name_table_n.Add("_VARIABLE", 265);
                        name_table_n.Add("_VERSION1", 266);
                        name_table_n.Add("_VERSION2", 267);
                        name_table_n.Add("_W", 268);
                        name_table_n.Add("_WW", 268);
                        name_table_n.Add("_WX", 268);
                        name_table_n.Add("_W_I", 269);
                        name_table_n.Add("_W_INP", 269);
                        name_table_n.Add("_W_O", 269);
                        name_table_n.Add("_W_OUT", 269);
                        name_table_n.Add("_W_REAL", 270);
                        name_table_n.Add("_W_TEST", 270);
                        name_table_n.Add("_W_REAL_I", 271);
                        name_table_n.Add("_W_REAL_INP", 271);
                        name_table_n.Add("_W_REAL_O", 271);
                        name_table_n.Add("_W_REAL_OUT", 271);
                        name_table_n.Add("_W_TEST_I", 271);
                        name_table_n.Add("_W_TEST_INP", 271);
                        name_table_n.Add("_W_TEST_O", 271);
                        name_table_n.Add("_W_TEST_OUT", 271);
                        name_table_n.Add("_WW_I", 272);
                        name_table_n.Add("_WW_INP", 272);
                        name_table_n.Add("_WW_O", 272);
                        name_table_n.Add("_WW_OUT", 272);
                        name_table_n.Add("_WW_REAL", 273);
                        name_table_n.Add("_WW_TEST", 273);
                        name_table_n.Add("_WW_REAL_I", 274);
                        name_table_n.Add("_WW_REAL_INP", 274);
                        name_table_n.Add("_WW_REAL_O", 274);
                        name_table_n.Add("_WW_REAL_OUT", 274);
                        name_table_n.Add("_WW_TEST_I", 274);
                        name_table_n.Add("_WW_TEST_INP", 274);
                        name_table_n.Add("_WW_TEST_O", 274);
                        name_table_n.Add("_WW_TEST_OUT", 274);
                        name_table_n.Add("_WHERE_AND", 275);
                        name_table_n.Add("_WINDOW", 276);
                        name_table_n.Add("_WMI", 277);
                        name_table_n.Add("_WORK", 278);
                        name_table_n.Add("_WORK_TABLE", 279);
                        name_table_n.Add("_X", 280);
                        name_table_n.Add("_XML", 281);
                        name_table_n.Add("_YEN", 282);
                        name_table_n.Add("_Z_ALL_NAME", 283);
                        name_table_n.Add("_Z_ALL_NAME_VALUE", 284);
                        name_table_n.Add("_Z_CREATE", 285);
                        name_table_n.Add("_Z_INSERT_NAME", 286);
                        name_table_n.Add("_Z_INSERT_VALUE", 287);
                        name_table_n.Add("_Z_UPDATE_ADD", 288);
                        name_table_n.Add("_Z_UPDATE_CANCEL", 289);
                        name_table_n.Add("_Z_UPDATE_CHANGE", 290);
                        name_table_n.Add("_(SUBSTR", 291);
                        name_table_n.Add("_)SUBSTR", 292);
                        n = name_table_n;
                    }
                    // Case numbers are indexes into this switch only. Each sets value_s and the stage:
                    // step_text means text, step_number means a number typed '+', step_data means the field object data_n is
                    // used.
                    if (n.TryGetValue(key_s, out at_i)) {
                        switch (at_i) {
                        case 0:
                            value_s = " ";
                            step = step_text;
                            goto after_function;
                        case 1:
                            value_s = "$";
                            step = step_text;
                            goto after_function;
                        case 2:
                            value_s = "#";
                            step = step_text;
                            goto after_function;
                        case 3:
                            value_s = "@";
                            step = step_text;
                            goto after_function;
                        case 4:
                            // _AND_SPACE gives and_space_s inside " AND(" and ")", or empty text
                            // when and_space_s is empty.
                            value_s = !z_n.equal_b(and_space_s, "") ? " AND(" + and_space_s + ")" : "";
                            step = step_text;
                            goto after_function;
                        case 5:
                            value_s = arg_s;
                            step = step_text;
                            goto after_function;
                        case 6:
                            value_s = z_mt_n.db_n.c_s;
                            step = step_text;
                            goto after_function;
                        case 7:
                            value_s = z_n.cgi_info_s;
                            step = step_text;
                            goto after_function;
                        case 8:
                            value_s = z_n.cgi_info_begin_s;
                            step = step_text;
                            goto after_function;
                        case 9:
                            value_s = z_n.cgi_info_job_s;
                            step = step_text;
                            goto after_function;
                        case 10:
                            value_s = z_n.cgi_info_end_s;
                            step = step_text;
                            goto after_function;
                        case 11:
                            value_s = z_mt_n.db_n.CHECK_TYPE_S;
                            step = step_text;
                            goto after_function;
                        case 12:
                            value_s = z_mt_n.db_n.CHECK_TYPE_S;
                            step = step_text;
                            goto after_function;
                        case 13:
                            // _CHECK2_TYPE1 joins the CHAR, NCHAR, DECIMAL, DATETIME and FLOAT
                            // values with commas, in that order.
                            value_s = z_n.CHECK2_TYPE1_CHAR_S + "," + z_n.CHECK2_TYPE1_NCHAR_S + "," + z_n.CHECK2_TYPE1_DECIMAL_S + "," + z_n.CHECK2_TYPE1_DATETIME_S + "," + z_n.CHECK2_TYPE1_FLOAT_S;
                            step = step_text;
                            goto after_function;
                        case 14:
                            value_s = z_n.CHECK2_TYPE1_CHAR_S;
                            step = step_text;
                            goto after_function;
                        case 15:
                            value_s = z_n.CHECK2_TYPE1_NCHAR_S;
                            step = step_text;
                            goto after_function;
                        case 16:
                            value_s = z_n.CHECK2_TYPE1_DECIMAL_S;
                            step = step_text;
                            goto after_function;
                        case 17:
                            value_s = z_n.CHECK2_TYPE1_FLOAT_S;
                            step = step_text;
                            goto after_function;
                        case 18:
                            value_s = z_n.CHECK2_TYPE1_DATETIME_S;
                            step = step_text;
                            goto after_function;
                        case 19:
                            value_s = z_n.CHECK2_TYPE1_INT_S;
                            step = step_text;
                            goto after_function;
                        case 20:
                            value_s = z_n.CHECK2_TYPE2_CHAR_S;
                            step = step_text;
                            goto after_function;
                        case 21:
                            value_s = z_n.CHECK2_TYPE2_NCHAR_S;
                            step = step_text;
                            goto after_function;
                        case 22:
                            value_s = z_n.CHECK2_TYPE2_DECIMAL_S;
                            step = step_text;
                            goto after_function;
                        case 23:
                            value_s = z_mt_n.db_n.cl_s;
                            step = step_text;
                            goto after_function;
                        case 24:
                            value_s = code_s;
                            step = step_text;
                            goto after_function;
                        case 25:
                            value_s = code39_s;
                            step = step_text;
                            goto after_function;
                        case 26:
                            // _COMPUTER upper-cases the machine name and replaces each '-' with
                            // '_'; _COMPUTER_NAME below keeps the '-'.
                            value_s = z_n.replace_s(z_n.upper_s(z_n.machine_name_s()), '-', '_');
                            step = step_text;
                            goto after_function;
                        case 27:
                            value_s = z_n.upper_s(z_n.machine_name_s());
                            step = step_text;
                            goto after_function;
                        case 28:
                            // _COUNTER reads the first entry of common_a and also takes the first
                            // letter of its type1_s as the type; step_text then leaves that type
                            // as it is, unlike the other table cases, which leave it blank.
                            value_s = ((ii_data_l)z_n.get_n(z_n.common_a, 0)).data_s;
                            type_c_ni.c = z_n.get_c(((ii_data_l)z_n.get_n(z_n.common_a, 0)).type1_s, 0);
                            step = step_text;
                            goto after_function;
                        case 29:
                            value_s = z_mt_n.db_n.cr_s;
                            step = step_text;
                            goto after_function;
                        case 30:
                            value_s = z_mt_n.db_n.d_s;
                            step = step_text;
                            goto after_function;
                        case 31:
                            // _DATA needs a current field from now_kind_b. It then hands on the
                            // field object through step_data, so the field's data and type letter
                            // become the result and the @ field options can read it. Without a
                            // current field it is an error.
                            if (now_kind_b()) {
                                data_n = now_n;
                                step = step_data;
                                goto after_function;
                            }
                            return set_data_err_b(s2_si);
                        case 32:
                            // Four names share this count, which is one less than data_a's size
                            // because data_a's entry 0 is not counted as a column.
                            value_s = "" + (z_n.count(data_a) - 1);
                            step = step_number;
                            goto after_function;
                        case 33:
                            value_s = data_all_s;
                            step = step_text;
                            goto after_function;
                        case 34:
                            value_s = data_all_sql_s;
                            step = step_text;
                            goto after_function;
                        case 35:
                            value_s = date_s;
                            step = step_text;
                            goto after_function;
                        case 36:
                            value_s = date_good_s;
                            step = step_text;
                            goto after_function;
                        case 37:
                            value_s = date_time_s;
                            step = step_text;
                            goto after_function;
                        case 38:
                            value_s = date_time_good_s;
                            step = step_text;
                            goto after_function;
                        case 39:
                            value_s = digit11_s;
                            step = step_text;
                            goto after_function;
                        case 40:
                            // _DB gives db_c, the letter that the SQL forms below test as 'D',
                            // 'I', 'M', 'O' and 'P'.
                            value_s = "" + z_n.db_c;
                            step = step_text;
                            goto after_function;
                        case 41:
                            value_s = z_n.db_error_s;
                            step = step_text;
                            goto after_function;
                        case 42:
                            // For db_c other than 'D' this builds "I", a separator, system_s and a
                            // separator, with "_" as the separator when db_c is 'I' and user_sep_s
                            // otherwise, then appends the first letter of real_test_s. For 'D'
                            // only that letter remains, and with db_c 'P' the result is
                            // lower-cased.
                            value_s = (z_n.db_c != 'D' ? "I" + (z_n.db_c != 'I' ? z_mt_n.db_n.user_sep_s : "_") + z_n.system_s + (z_n.db_c != 'I' ? z_mt_n.db_n.user_sep_s : "_") : "") + z_n.substring_s(z_n.real_test_s, 0, 1);
                            if (z_n.db_c == 'P') {
                                value_s = z_n.lower_s(value_s);
                            }
                            step = step_text;
                            goto after_function;
                        case 43:
                            value_s = z_n.db_i_error_s;
                            step = step_text;
                            goto after_function;
                        case 44:
                            value_s = z_n.db_soft_s;
                            step = step_text;
                            goto after_function;
                        case 45:
                            value_s = z_n.drives_s();
                            step = step_text;
                            goto after_function;
                        case 46:
                            value_s = z_mt_n.db_n.e_s;
                            step = step_text;
                            goto after_function;
                        case 47:
                            value_s = z_mt_n.db_n.ec_s;
                            step = step_text;
                            goto after_function;
                        case 48:
                            value_s = edit_s;
                            step = step_text;
                            goto after_function;
                        case 49:
                            value_s = edit_error_s;
                            step = step_text;
                            goto after_function;
                        case 50:
                            value_s = environment_s;
                            step = step_text;
                            goto after_function;
                        case 51:
                            value_s = z_n.err_s;
                            step = step_text;
                            goto after_function;
                        case 52:
                            value_s = z_n.exe_name_s;
                            step = step_text;
                            goto after_function;
                        case 53:
                            value_s = z_n.exe_option_s;
                            step = step_text;
                            goto after_function;
                        case 54:
                            value_s = z_n.exe_param_s;
                            step = step_text;
                            goto after_function;
                        case 55:
                            value_s = z_n.exe_path_s;
                            step = step_text;
                            goto after_function;
                        case 56:
                            value_s = find_char_s;
                            step = step_number;
                            goto after_function;
                        case 57:
                            value_s = find_char_not_s;
                            step = step_number;
                            goto after_function;
                        case 58:
                            value_s = find_char_last_s;
                            step = step_number;
                            goto after_function;
                        case 59:
                            value_s = find_char_last_not_s;
                            step = step_number;
                            goto after_function;
                        case 60:
                            value_s = find_count_s;
                            step = step_number;
                            goto after_function;
                        case 61:
                            value_s = find_repeat_s;
                            step = step_number;
                            goto after_function;
                        case 62:
                            value_s = find_string_s;
                            step = step_number;
                            goto after_function;
                        case 63:
                            value_s = find_string_not_s;
                            step = step_number;
                            goto after_function;
                        case 64:
                            value_s = find_string_last_s;
                            step = step_number;
                            goto after_function;
                        case 65:
                            value_s = find_string_last_not_s;
                            step = step_number;
                            goto after_function;
                        case 66:
                            value_s = z_mt_n.db_n.for_s;
                            step = step_number;
                            goto after_function;
                        case 67:
                            value_s = z_mt_n.db_n.from_s;
                            step = step_number;
                            goto after_function;
                        case 68:
                            value_s = z_n.part_s;
                            step = step_text;
                            goto after_function;
                        case 69:
                            value_s = "3.14159265358979";
                            step = step_number;
                            goto after_function;
                        case 70:
                            value_s = z_n.setup_s;
                            step = step_text;
                            goto after_function;
                        case 71:
                            value_s = space_s;
                            step = step_text;
                            goto after_function;
                        case 72:
                            value_s = space_erase_s;
                            step = step_text;
                            goto after_function;
                        case 73:
                            value_s = z_n.sql_s;
                            step = step_text;
                            goto after_function;
                        case 74:
                            value_s = z_n.job_s + z_n.hh_s + z_n.mm_s;
                            step = step_text;
                            goto after_function;
                        case 75:
                            value_s = "" + file_record_cnt;
                            step = step_number;
                            goto after_function;
                        case 76:
                            value_s = "" + file_column_cnt;
                            step = step_number;
                            goto after_function;
                        case 77:
                            value_s = z_n.sql_old_s;
                            step = step_text;
                            goto after_function;
                        case 78:
                            value_s = "" + z_n.font_org_s;
                            step = step_text;
                            goto after_function;
                        case 79:
                            value_s = "" + z_mt_n.lang_font_org;
                            step = step_number;
                            goto after_function;
                        case 80:
                            value_s = "" + z_n.FRAMEWORK_C;
                            step = step_text;
                            goto after_function;
                        case 81:
                            value_s = "";
                            step = step_number;
                            goto after_function;
                        case 82:
                            value_s = "" + z_n.count(join_a);
                            step = step_number;
                            goto after_function;
                        case 83:
                            // _FROM_DUAL replaces each '*' in from_dual_s with system_s followed
                            // by the first letter of real_test_s.
                            value_s = z_n.replace_s(z_mt_n.db_n.from_dual_s, "*", z_n.system_s + z_n.substring_s(z_n.real_test_s, 0, 1));
                            step = step_text;
                            goto after_function;
                        case 84:
                            value_s = full_size_s;
                            step = step_text;
                            goto after_function;
                        case 85:
                            value_s = z_mt_n.db_n.func_begin_s;
                            step = step_text;
                            goto after_function;
                        case 86:
                            value_s = z_mt_n.db_n.func_end_s;
                            step = step_text;
                            goto after_function;
                        case 87:
                            value_s = z_mt_n.db_n.func_returns_s;
                            step = step_text;
                            goto after_function;
                        case 88:
                            value_s = having_s;
                            step = step_text;
                            goto after_function;
                        case 89:
                            value_s = z_n.hh_s + z_n.mm_s;
                            step = step_text;
                            goto after_function;
                        case 90:
                            value_s = "mono";
                            step = step_text;
                            goto after_function;
                        case 91:
                            // _ICHART2 and _IPRINT2 take key characters 1 to 6, ICHART or IPRINT,
                            // and build a file name from the bin path, that word, "U", FRAMEWORK_C
                            // and ".EXE".
                            value_s = z_n.get_bin_path_s() + z_n.substring_s(key_s, 1, 6) + "U" + z_n.FRAMEWORK_C + ".EXE";
                            step = step_text;
                            goto after_function;
                        case 92:
                            value_s = z_n.inp_out_s;
                            step = step_text;
                            goto after_function;
                        case 93:
                            value_s = z_n.to_string_s(z_n.input_c);
                            step = step_text;
                            goto after_function;
                        case 94:
                            value_s = "" + (keyboard_n.get_unicode() + 1);
                            step = step_number;
                            goto after_function;
                        case 95:
                            value_s = z_n.instance_s;
                            step = step_text;
                            goto after_function;
                        case 96:
                            value_s = z_n.get_bin_path_s();
                            step = step_text;
                            goto after_function;
                        case 97:
                            value_s = z_n.lower_s("I_" + z_n.system_s + "_" + z_n.real_test_s);
                            step = step_text;
                            goto after_function;
                        case 98:
                            value_s = z_n.iv_s;
                            step = step_text;
                            goto after_function;
                        case 99:
                            value_s = jan_s;
                            step = step_text;
                            goto after_function;
                        case 100:
                            value_s = z_n.job_s;
                            step = step_text;
                            goto after_function;
                        case 101:
                            value_s = z_n.job_cgi_s;
                            step = step_text;
                            goto after_function;
                        case 102:
                            value_s = z_n.job_name_s;
                            step = step_text;
                            goto after_function;
                        case 103:
                            value_s = job_part_s;
                            step = step_text;
                            goto after_function;
                        case 104:
                            value_s = job_permission_s;
                            step = step_text;
                            goto after_function;
                        case 105:
                            // _JSON reports the xml_json value of the last entry of json_a, or "0"
                            // when the list is empty, typed as a number.
                            value_s = z_n.count(json_a) != 0 ? "" + ((ii_xml_json_l)z_n.get_n(json_a, z_n.count(json_a) - 1)).xml_json : "0";
                            step = step_number;
                            goto after_function;
                        case 106:
                            value_s = sql_permission_s;
                            step = step_text;
                            goto after_function;
                        case 107:
                            // _L and _R give { and }, and _Q gives ?. The argument forms _L(...)
                            // and _R(...) are different names, handled further down.
                            value_s = "{";
                            step = step_text;
                            goto after_function;
                        case 108:
                            value_s = z_n.lang_s;
                            step = step_text;
                            goto after_function;
                        case 109:
                            value_s = z_n.lang_system_s;
                            step = step_text;
                            goto after_function;
                        case 110:
                            value_s = z_mt_n.listbox_n.comment_s;
                            step = step_text;
                            goto after_function;
                        case 111:
                            value_s = z_mt_n.db_n.lock1_s;
                            step = step_text;
                            goto after_function;
                        case 112:
                            value_s = z_mt_n.db_n.lock2_s;
                            step = step_text;
                            goto after_function;
                        case 113:
                            value_s = login_id_s;
                            step = step_text;
                            goto after_function;
                        case 114:
                            value_s = z_mt_n.db_n.admin_s;
                            step = step_text;
                            goto after_function;
                        case 115:
                            value_s = lower_s;
                            step = step_text;
                            goto after_function;
                        case 116:
                            // _M, _MM and _MX pass the whole key to _pmx_s with real_test_s and an
                            // empty third argument, plus the job permission and part.
                            value_s = _pmx_s(key_s, z_n.real_test_s, "", job_permission_s, job_part_s);
                            step = step_text;
                            goto after_function;
                        case 117:
                            // _M_REAL and _M_TEST pass key characters 3 to 6, REAL or TEST, in
                            // place of real_test_s, so the name itself chooses that argument;
                            // _MM_REAL and _MM_TEST cut the same word from index 4.
                            value_s = _pmx_s(key_s, z_n.substring_s(key_s, 3, 4), "", job_permission_s, job_part_s);
                            step = step_text;
                            goto after_function;
                        case 118:
                            value_s = _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), "", job_permission_s, job_part_s);
                            step = step_text;
                            goto after_function;
                        case 119:
                            value_s = z_n.menu_kind_s;
                            step = step_text;
                            goto after_function;
                        case 120:
                            value_s = z_n.menu_permission_s;
                            step = step_text;
                            goto after_function;
                        case 121:
                            value_s = z_n.menu_security_s;
                            step = step_text;
                            goto after_function;
                        case 122:
                            value_s = z_mt_n.db_n.n_s;
                            step = step_text;
                            goto after_function;
                        case 123:
                            if (now_kind_b()) {
                                value_s = now_n.name_s;
                                step = step_text;
                                goto after_function;
                            }
                            // With no current field this leaves step at 0, so the name falls through
                            // and is looked up as a column.
                            goto after_function;
                        case 124:
                            // _NAME_SQL maps the current field's name through
                            // set_alias_column_name_s. Any exception, such as the one thrown when
                            // now_n is null, gives empty text instead of failing the call.
                            try {
                                value_s = z_mt_n.set_alias_column_name_s(now_n.name_s);
                            } catch (System.Exception) {
                                value_s = "";
                            }
                            step = step_text;
                            goto after_function;
                        case 125:
                            value_s = next_s;
                            step = step_text;
                            goto after_function;
                        case 126:
                            value_s = z_n.new_line_s();
                            step = step_text;
                            goto after_function;
                        case 127:
                            value_s = z_mt_n.db_n.now_date_s;
                            step = step_text;
                            goto after_function;
                        case 128:
                            value_s = z_mt_n.db_n.now0_s;
                            step = step_text;
                            goto after_function;
                        case 129:
                            value_s = z_mt_n.db_n.now8_s;
                            step = step_text;
                            goto after_function;
                        case 130:
                            value_s = z_mt_n.db_n.now17_s;
                            step = step_text;
                            goto after_function;
                        case 131:
                            value_s = o_o_s;
                            step = step_text;
                            goto after_function;
                        case 132:
                            // All _O_INSERT and _O_UPDATE name variants without arguments go to
                            // o_insert_update_s with the full key, which is what tells them apart;
                            // the argument forms reach the same method further down.
                            value_s = o_insert_update_s(key_s);
                            step = step_text;
                            goto after_function;
                        case 133:
                            value_s = z_mt_n.db_n.o_data_s;
                            step = step_text;
                            goto after_function;
                        case 134:
                            value_s = z_mt_n.db_n.o_data_sql_s;
                            step = step_text;
                            goto after_function;
                        case 135:
                            value_s = z_mt_n.db_n.o_default_s;
                            step = step_text;
                            goto after_function;
                        case 136:
                            // _O_ELSE closes the current block with o_end_s and then opens an else
                            // block.
                            value_s = z_mt_n.db_n.o_end_s + "  ELSE BEGIN ";
                            step = step_text;
                            goto after_function;
                        case 137:
                            value_s = z_mt_n.db_n.o_end_s;
                            step = step_text;
                            goto after_function;
                        case 138:
                            value_s = z_mt_n.db_n.o_end_if_s;
                            step = step_text;
                            goto after_function;
                        case 139:
                            value_s = z_mt_n.db_n.o_equal_s;
                            step = step_text;
                            goto after_function;
                        case 140:
                            value_s = z_mt_n.db_n.o_fd_s;
                            step = step_text;
                            goto after_function;
                        case 141:
                            value_s = z_mt_n.db_n.o_from_s;
                            step = step_text;
                            goto after_function;
                        case 142:
                            value_s = z_mt_n.db_n.o_fs_s;
                            step = step_text;
                            goto after_function;
                        case 143:
                            value_s = z_mt_n.db_n.o_if_s;
                            step = step_text;
                            goto after_function;
                        case 144:
                            value_s = z_mt_n.db_n.o_end_s + " " + z_mt_n.db_n.o_end_if_s;
                            step = step_text;
                            goto after_function;
                        case 145:
                            value_s = z_mt_n.db_n.o_in1_s;
                            step = step_text;
                            goto after_function;
                        case 146:
                            value_s = z_mt_n.db_n.o_in2_s;
                            step = step_text;
                            goto after_function;
                        case 147:
                            value_s = o_into_s;
                            step = step_text;
                            goto after_function;
                        case 148:
                            value_s = z_mt_n.db_n.o_new_s;
                            step = step_text;
                            goto after_function;
                        case 149:
                            value_s = z_mt_n.db_n.o_old_s;
                            step = step_text;
                            goto after_function;
                        case 150:
                            value_s = z_mt_n.db_n.o_declare_s;
                            step = step_text;
                            goto after_function;
                        case 151:
                            value_s = z_mt_n.db_n.o_set_s;
                            step = step_text;
                            goto after_function;
                        case 152:
                            value_s = o_sql_s;
                            step = step_text;
                            goto after_function;
                        case 153:
                            value_s = z_mt_n.db_n.o_then_s;
                            step = step_text;
                            goto after_function;
                        case 154:
                            value_s = z_mt_n.db_n.o_wd_s;
                            step = step_text;
                            goto after_function;
                        case 155:
                            // _O_WHERE adds the Z_CANCEL=' ' condition after o_where_s, while
                            // _O_WHERE2 gives o_where_s without it.
                            value_s = o_where_s + " AND Z_CANCEL=' '";
                            step = step_text;
                            goto after_function;
                        case 156:
                            value_s = o_where_s;
                            step = step_text;
                            goto after_function;
                        case 157:
                            value_s = z_mt_n.db_n.o_ws_s;
                            step = step_text;
                            goto after_function;
                        case 158:
                            value_s = z_mt_n.db_n.object_as_s;
                            step = step_text;
                            goto after_function;
                        case 159:
                            value_s = z_mt_n.db_n.object_begin_s;
                            step = step_text;
                            goto after_function;
                        case 160:
                            value_s = z_mt_n.db_n.object_end_s;
                            step = step_text;
                            goto after_function;
                        case 161:
                            value_s = z_mt_n.db_n.object_main_s;
                            step = step_text;
                            goto after_function;
                        case 162:
                            // _ORDER_COUNT uses order_count when it is non-zero and falls back to
                            // the column count otherwise.
                            value_s = "" + (order_count != 0 ? order_count : z_n.count(data_a) - 1);
                            step = step_number;
                            goto after_function;
                        case 163:
                            value_s = "" + z_n.os_c;
                            step = step_text;
                            goto after_function;
                        case 164:
                            value_s = z_n.os_drive_s;
                            step = step_text;
                            goto after_function;
                        case 165:
                            value_s = z_n.os_ver_s;
                            step = step_text;
                            goto after_function;
                        case 166:
                            value_s = z_n.dir_s;
                            step = step_text;
                            goto after_function;
                        case 167:
                            // _PASS_DAY takes the two characters at index 6 of pass_date_s, or
                            // empty text when pass_date_s is empty.
                            value_s = !z_n.equal_b(z_mt_n.pass_date_s, "") ? z_n.substring_s(z_mt_n.pass_date_s, 6, 2) : "";
                            step = step_text;
                            goto after_function;
                        case 168:
                            value_s = z_n.password_s;
                            step = step_text;
                            goto after_function;
                        case 169:
                            value_s = z_n.password64_check_s;
                            step = step_text;
                            goto after_function;
                        case 170:
                            value_s = z_n.password_s;
                            step = step_text;
                            goto after_function;
                        case 171:
                            value_s = z_n.page_sw_s;
                            step = step_text;
                            goto after_function;
                        case 172:
                            value_s = z_n.get_tmp_path_s("");
                            step = step_text;
                            goto after_function;
                        case 173:
                            // The person names need sw_security_b. While it is false they fail
                            // with a not ready message that quotes the key, instead of reading the
                            // values.
                            if (!sw_security_b) {
                                z_n.err_s = "not ready (" + key_s + ")";
                                return false;
                            }
                            value_s = z_n.person_permission_s;
                            step = step_text;
                            goto after_function;
                        case 174:
                            if (!sw_security_b) {
                                z_n.err_s = "not ready (" + key_s + ")";
                                return false;
                            }
                            value_s = z_n.person_s;
                            step = step_text;
                            goto after_function;
                        case 175:
                            if (!sw_security_b) {
                                z_n.err_s = "not ready (" + key_s + ")";
                                return false;
                            }
                            value_s = z_n.person_security_s;
                            step = step_text;
                            goto after_function;
                        case 176:
                            if (!sw_security_b) {
                                z_n.err_s = "not ready (" + key_s + ")";
                                return false;
                            }
                            value_s = z_n.person_name_s;
                            step = step_text;
                            goto after_function;
                        case 177:
                            value_s = z_n.menu_permission_s + z_n.part_s;
                            step = step_text;
                            goto after_function;
                        case 178:
                            value_s = z_n.menu_permission_s;
                            step = step_text;
                            goto after_function;
                        case 179:
                            value_s = z_n.part_s;
                            step = step_text;
                            goto after_function;
                        case 180:
                            value_s = z_mt_n.db_n.proc_s;
                            step = step_text;
                            goto after_function;
                        case 181:
                            value_s = z_mt_n.db_n.proc_l_s;
                            step = step_text;
                            goto after_function;
                        case 182:
                            value_s = z_mt_n.db_n.proc_r_s;
                            step = step_text;
                            goto after_function;
                        case 183:
                            // _PROGRAM_COUNT reads slot 3 of sql_record_cnt_ix. The _SQL counters
                            // below use slots 0, 1, 2, 4 and 5 under fixed names, and the column
                            // counters use the same slots of sql_column_cnt_ix.
                            value_s = "" + sql_record_cnt_ix[3];
                            step = step_number;
                            goto after_function;
                        case 184:
                            value_s = program_name_data_s;
                            step = step_text;
                            goto after_function;
                        case 185:
                            value_s = program_name_key_s;
                            step = step_text;
                            goto after_function;
                        case 186:
                            value_s = "" + z_n.count(z_mt_n.program_list_n.a);
                            step = step_number;
                            goto after_function;
                        case 187:
                            value_s = "?";
                            step = step_text;
                            goto after_function;
                        case 188:
                            value_s = "}";
                            step = step_text;
                            goto after_function;
                        case 189:
                            value_s = z_mt_n.db_n.cast_oracle1_s + z_mt_n.db_n.rand_s + z_mt_n.db_n.cast_oracle2_s;
                            step = step_text;
                            goto after_function;
                        case 190:
                            value_s = z_mt_n.random_s(random_i);
                            step = step_number;
                            goto after_function;
                        case 191:
                            value_s = program_read_data_s;
                            step = step_text;
                            goto after_function;
                        case 192:
                            value_s = read_nx[0].read_data_s;
                            step = step_text;
                            goto after_function;
                        case 193:
                            value_s = read_nx[1].read_data_s;
                            step = step_text;
                            goto after_function;
                        case 194:
                            value_s = z_n.real_test_s;
                            step = step_text;
                            goto after_function;
                        case 195:
                            value_s = z_n.lower_s(z_n.real_test_s);
                            step = step_text;
                            goto after_function;
                        case 196:
                            value_s = z_n.receive_lang_s;
                            step = step_text;
                            goto after_function;
                        case 197:
                            value_s = z_n.receive_system_s;
                            step = step_text;
                            goto after_function;
                        case 198:
                            value_s = z_n.receive_job_s;
                            step = step_text;
                            goto after_function;
                        case 199:
                            value_s = z_n.receive_person_s;
                            step = step_text;
                            goto after_function;
                        case 200:
                            value_s = z_n.receive_computer_name_s;
                            step = step_text;
                            goto after_function;
                        case 201:
                            value_s = z_n.receive_s;
                            step = step_text;
                            goto after_function;
                        case 202:
                            value_s = z_n.receive_sw_s;
                            step = step_text;
                            goto after_function;
                        case 203:
                            value_s = z_n.registry_s;
                            step = step_text;
                            goto after_function;
                        case 204:
                            value_s = z_mt_n.db_n.repeat_s;
                            step = step_text;
                            goto after_function;
                        case 205:
                            value_s = "#";
                            step = step_text;
                            goto after_function;
                        case 206:
                            if (!sw_security_b) {
                                z_n.err_s = "not ready (" + key_s + ")";
                                return false;
                            }
                            // && binds tighter than ||, so PERSON or ADMIN is shown only when
                            // menu_permission_s equals "ZZZZ" or person_permission_s, and GUEST is
                            // always shown; any other value gives empty text.
                            if (z_n.equal_b(z_n.person_security_s, "PERSON", "ADMIN") && z_n.equal_b(z_n.menu_permission_s, "ZZZZ", z_n.person_permission_s) || z_n.equal_b(z_n.person_security_s, "GUEST")) {
                                value_s = z_n.person_security_s;
                            } else {
                                value_s = "";
                            }
                            step = step_text;
                            goto after_function;
                        case 207:
                            value_s = z_n.replace_s(z_n.server_name_s, '-', '_');
                            step = step_text;
                            goto after_function;
                        case 208:
                            value_s = z_n.server_name_s;
                            step = step_text;
                            goto after_function;
                        case 209:
                            value_s = z_n.set_s;
                            step = step_text;
                            goto after_function;
                        case 210:
                            // _SET_COUNT and _WHERE_COUNT give set_a's size minus one, the highest
                            // number that _WHEREn accepts below.
                            value_s = "" + (z_n.count(set_a) - 1);
                            step = step_number;
                            goto after_function;
                        case 211:
                            value_s = "" + z_mt_n.db_n.set1_s;
                            step = step_text;
                            goto after_function;
                        case 212:
                            value_s = "" + z_mt_n.db_n.set2_s;
                            step = step_text;
                            goto after_function;
                        case 213:
                            value_s = "" + z_n.split_count;
                            step = step_number;
                            goto after_function;
                        case 214:
                            value_s = "" + split_char_count;
                            step = step_number;
                            goto after_function;
                        case 215:
                            value_s = "" + split_form_count;
                            step = step_number;
                            goto after_function;
                        case 216:
                            value_s = "" + z_n.db_record_cnt;
                            step = step_number;
                            goto after_function;
                        case 217:
                            value_s = "CHAR";
                            step = step_text;
                            goto after_function;
                        case 218:
                            value_s = z_mt_n.db_n.sql_char_set_s;
                            step = step_text;
                            goto after_function;
                        case 219:
                            value_s = "" + sql_record_cnt_ix[0];
                            step = step_number;
                            goto after_function;
                        case 220:
                            value_s = "" + z_n.sql_count_123;
                            step = step_number;
                            goto after_function;
                        case 221:
                            value_s = "" + sql_column_cnt_ix[0];
                            step = step_number;
                            goto after_function;
                        case 222:
                            value_s = "DECIMAL";
                            step = step_text;
                            goto after_function;
                        case 223:
                            value_s = "DATE";
                            step = step_text;
                            goto after_function;
                        case 224:
                            value_s = z_mt_n.db_n.sql_date_time_s;
                            step = step_text;
                            goto after_function;
                        case 225:
                            value_s = "FLOAT";
                            step = step_text;
                            goto after_function;
                        case 226:
                            value_s = "INT";
                            step = step_text;
                            goto after_function;
                        case 227:
                            value_s = z_mt_n.db_n.sql_length_s;
                            step = step_number;
                            goto after_function;
                        case 228:
                            value_s = z_mt_n.db_n.sql_nchar_s;
                            step = step_text;
                            goto after_function;
                        case 229:
                            value_s = z_mt_n.db_n.sql_null_s;
                            step = step_text;
                            goto after_function;
                        case 230:
                            value_s = z_mt_n.db_n.sql_nvarchar_s;
                            step = step_text;
                            goto after_function;
                        case 231:
                            value_s = "" + sql_record_cnt_ix[5];
                            step = step_number;
                            goto after_function;
                        case 232:
                            value_s = "" + sql_column_cnt_ix[5];
                            step = step_number;
                            goto after_function;
                        case 233:
                            value_s = "" + sql_record_cnt_ix[4];
                            step = step_number;
                            goto after_function;
                        case 234:
                            value_s = "" + sql_column_cnt_ix[4];
                            step = step_number;
                            goto after_function;
                        case 235:
                            value_s = z_mt_n.db_n.sql_varchar_s;
                            step = step_text;
                            goto after_function;
                        case 236:
                            value_s = "" + sql_record_cnt_ix[1];
                            step = step_number;
                            goto after_function;
                        case 237:
                            value_s = "" + sql_column_cnt_ix[1];
                            step = step_number;
                            goto after_function;
                        case 238:
                            value_s = "" + sql_record_cnt_ix[2];
                            step = step_number;
                            goto after_function;
                        case 239:
                            value_s = "" + sql_column_cnt_ix[2];
                            step = step_number;
                            goto after_function;
                        case 240:
                            // _START reads entry 0 of data_a, the entry that the column counts
                            // leave out.
                            value_s = ((ii_data_l)z_n.get_n(data_a, 0)).data_s;
                            step = step_text;
                            goto after_function;
                        case 241:
                            value_s = "0123456789";
                            step = step_text;
                            goto after_function;
                        case 242:
                            value_s = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                            step = step_text;
                            goto after_function;
                        case 243:
                            value_s = z_mt_n.db_n.substr_s;
                            step = step_text;
                            goto after_function;
                        case 244:
                            value_s = z_n.system_s;
                            step = step_text;
                            goto after_function;
                        case 245:
                            value_s = z_n.lower_s(z_n.system_s);
                            step = step_text;
                            goto after_function;
                        case 246:
                            value_s = z_n.system_name_s;
                            step = step_text;
                            goto after_function;
                        case 247:
                            value_s = table_alias_s;
                            step = step_text;
                            goto after_function;
                        case 248:
                            // _TABLE fails when table_s is empty. Otherwise table_s goes through
                            // edit_b and its output is the value; word_ni is reused for this,
                            // since suffix parsing is over.
                            if (z_n.equal_b(table_s, "")) {
                                return set_data_err_b(s2_si);
                            }
                            z_mt_n.edit_b(word_ni, table_s);
                            value_s = word_ni.s;
                            step = step_text;
                            goto after_function;
                        case 249:
                            value_s = "" + z_n.timeout_connect;
                            step = step_number;
                            goto after_function;
                        case 250:
                            value_s = "" + z_n.timeout_sql;
                            step = step_number;
                            goto after_function;
                        case 251:
                            value_s = "" + z_n.get_tmp_path_s(z_n.dir_s);
                            step = step_text;
                            goto after_function;
                        case 252:
                            value_s = z_mt_n.sql_n.sql_date_s();
                            step = step_text;
                            goto after_function;
                        case 253:
                            // _TODAY_CLIENT and _TODAY_TIME_CLIENT cut the first 8 or 17
                            // characters of date_time_s applied to the current time, while _TODAY
                            // and _TODAY_TIME come from sql_n.
                            value_s = z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(), 0), 0, 8);
                            step = step_text;
                            goto after_function;
                        case 254:
                            value_s = z_mt_n.sql_n.sql_time_s();
                            step = step_text;
                            goto after_function;
                        case 255:
                            value_s = z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(), 0), 0, 17);
                            step = step_text;
                            goto after_function;
                        case 256:
                            value_s = z_n.trim_trim_s;
                            step = step_text;
                            goto after_function;
                        case 257:
                            value_s = upper_s;
                            step = step_text;
                            goto after_function;
                        case 258:
                            value_s = url_s;
                            step = step_text;
                            goto after_function;
                        case 259:
                            value_s = url_decode_s;
                            step = step_text;
                            goto after_function;
                        case 260:
                            value_s = url_encode_s;
                            step = step_text;
                            goto after_function;
                        case 261:
                            value_s = z_n.user_name_s();
                            step = step_text;
                            goto after_function;
                        case 262:
                            value_s = System.Environment.UserDomainName;
                            step = step_text;
                            goto after_function;
                        case 263:
                            value_s = z_n.to_string_s(z_mt_n.db_n.utf8_get);
                            step = step_number;
                            goto after_function;
                        case 264:
                            value_s = z_n.to_string_s(z_mt_n.db_n.utf8_set);
                            step = step_number;
                            goto after_function;
                        case 265:
                            value_s = variable_s;
                            step = step_text;
                            goto after_function;
                        case 266:
                            value_s = "" + ii_version_l.VERSION1;
                            step = step_number;
                            goto after_function;
                        case 267:
                            value_s = "" + ii_version_l.VERSION2;
                            step = step_number;
                            goto after_function;
                        case 268:
                            // _W, _WW and _WX pass the current inp_out_s as the third argument.
                            // The longer names below cut that letter, and REAL or TEST, from fixed
                            // key positions: in _W_REAL_INP index 3 gives REAL and index 8 gives
                            // I.
                            value_s = _pmx_s(key_s, z_n.real_test_s, z_n.inp_out_s, job_permission_s, job_part_s);
                            step = step_text;
                            goto after_function;
                        case 269:
                            value_s = _pmx_s(key_s, z_n.real_test_s, z_n.substring_s(key_s, 3, 1), job_permission_s, job_part_s);
                            step = step_text;
                            goto after_function;
                        case 270:
                            value_s = _pmx_s(key_s, z_n.substring_s(key_s, 3, 4), z_n.inp_out_s, job_permission_s, job_part_s);
                            step = step_text;
                            goto after_function;
                        case 271:
                            value_s = _pmx_s(key_s, z_n.substring_s(key_s, 3, 4), z_n.substring_s(key_s, 8, 1), job_permission_s, job_part_s);
                            step = step_text;
                            goto after_function;
                        case 272:
                            value_s = _pmx_s(key_s, z_n.real_test_s, z_n.substring_s(key_s, 4, 1), job_permission_s, job_part_s);
                            step = step_text;
                            goto after_function;
                        case 273:
                            value_s = _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), z_n.inp_out_s, job_permission_s, job_part_s);
                            step = step_text;
                            goto after_function;
                        case 274:
                            value_s = _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), z_n.substring_s(key_s, 9, 1), job_permission_s, job_part_s);
                            step = step_text;
                            goto after_function;
                        case 275:
                            // _WHERE_AND returns the current joiner and switches it to AND, so
                            // after _WHERE## the first use gives WHERE and every later use gives
                            // AND.
                            value_s = where_and_s;
                            where_and_s = "AND";
                            step = step_text;
                            goto after_function;
                        case 276:
                            value_s = z_mt_n.window_s;
                            step = step_text;
                            goto after_function;
                        case 277:
                            value_s = wmi_s;
                            step = step_text;
                            goto after_function;
                        case 278:
                            value_s = z_mt_n.work_s();
                            step = step_text;
                            goto after_function;
                        case 279:
                            value_s = z_mt_n.work_table_s();
                            step = step_text;
                            goto after_function;
                        case 280:
                            value_s = z_n.x_s;
                            step = step_text;
                            goto after_function;
                        case 281:
                            // _XML reports the xml_json value of the last entry of xml_a, or "0"
                            // for an empty list, in the same way as _JSON.
                            value_s = z_n.count(xml_a) != 0 ? "" + ((ii_xml_json_l)z_n.get_n(xml_a, z_n.count(xml_a) - 1)).xml_json : "0";
                            step = step_number;
                            goto after_function;
                        case 282:
                            value_s = "\\";
                            step = step_text;
                            goto after_function;
                        case 283:
                            value_s = z_mt_n.z_all_name_s("");
                            step = step_text;
                            goto after_function;
                        case 284:
                            value_s = z_mt_n.z_all_name_s("'");
                            step = step_text;
                            goto after_function;
                        case 285:
                            value_s = z_mt_n.z_create_s();
                            step = step_text;
                            goto after_function;
                        case 286:
                            value_s = z_mt_n.z_insert_name_s();
                            step = step_text;
                            goto after_function;
                        case 287:
                            value_s = z_mt_n.z_insert_value_s();
                            step = step_text;
                            goto after_function;
                        case 288:
                            value_s = z_mt_n.z_update_s("ADD", "", "");
                            step = step_text;
                            goto after_function;
                        case 289:
                            value_s = z_mt_n.z_update_s("CANCEL", "", "");
                            step = step_text;
                            goto after_function;
                        case 290:
                            value_s = z_mt_n.z_update_s("CHANGE", "", "");
                            step = step_text;
                            goto after_function;
                        case 291:
                            // _(SUBSTR and _)SUBSTR give the two halves of substr_s( ... ), so an
                            // argument can be written between them.
                            value_s = z_mt_n.db_n.substr_s + "(";
                            step = step_text;
                            goto after_function;
                        case 292:
                            value_s = ")";
                            step = step_text;
                            goto after_function;
                        }
                    }
                }
                // A name not in the table is tried next as an engine function listed in db_n.k_a,
                // whose SQL text comes from db_n.s1_a and db_n.s2_a.
                func_left_s = "";
                func_right_s = "";
                func_index = -1;
                func_from = 1;
                markup_kind = 0;
                markup_raw = 0;
                name_case = 0;
                // The '(' is searched from index 2, past the '_' and at least one name character,
                // so in _UPPER(X) it is found at 6 and the function name is key characters 1 to 5,
                // UPPER.
                paren_at = z_n.index(key_s, '(', 2);
                if (paren_at == -1) {
                    // "_(NAME" and "_)NAME" with no argument list give just the opening or closing
                    // part of the engine function NAME. func_from skips the two-character marker.
                    if (z_n.starts_with_b(key_s, "_(") || z_n.starts_with_b(key_s, "_)")) {
                        func_from = 2;
                        paren_at = z_n.length(key_s);
                    }
                }
                if (paren_at != -1) {
                    // index gives the name's position in k_a or -1. The same position selects the
                    // matching entries in s1_a, s2_a, oracle_a and cnt_a.
                    func_index = z_n.index(z_mt_n.db_n.k_a, z_n.substring_s(key_s, func_from, paren_at - func_from));
                }
                if (func_index != -1) {
                    func_left_s = (string)z_n.get_n(z_mt_n.db_n.s1_a, func_index);
                    func_right_s = (string)z_n.get_n(z_mt_n.db_n.s2_a, func_index);
                    // With no SQL text on either side, the function's own name becomes the left
                    // part, and with no right part "(" and ")" are added; so UPPER with both
                    // entries empty gives UPPER( and ).
                    if (z_n.equal_b(func_left_s + func_right_s, "")) {
                        func_left_s = (string)z_n.get_n(z_mt_n.db_n.k_a, func_index);
                    }
                    if (z_n.equal_b(func_right_s, "")) {
                        func_left_s += "(";
                        func_right_s = ")";
                    }
                    // An oracle_a entry of 1 wraps the call in cast_oracle1_s and cast_oracle2_s.
                    if ((int)z_n.get_n(z_mt_n.db_n.oracle_a, func_index) == 1) {
                        func_left_s = z_mt_n.db_n.cast_oracle1_s + func_left_s;
                        func_right_s += z_mt_n.db_n.cast_oracle2_s;
                    }
                    // The bare _( and _) forms return only one half. An unknown name in these
                    // forms does not end with ')' and goes on to the other forms.
                    if (func_from == 2) {
                        if (z_n.starts_with_b(key_s, "_(")) {
                            value_s = func_left_s;
                            step = step_text;
                            goto after_function;
                        }
                        value_s = func_right_s;
                        step = step_text;
                        goto after_function;
                    }
                }
                // Only keys ending in ')' are argument calls; for any other key the empty branch
                // leads straight to the label.
                if (!z_n.ends_with_b(key_s, ")")) {
                } else {
                    // args_at is the argument start and also, for built-ins, selects the output branch
                    // by that length, so a new prefix of the same length lands in the same branch.
                    // date_kind marks date handling (1) or _CONTINUE (-1). args_min is the minimum argument
                    // count, and a negative args_min selects an _O_ statement form. plain_call marks an unknown
                    // function passed through. insert_update marks _O_INSERT/_O_UPDATE forms. markup_kind selects XML
                    // (1) or JSON (2). markup_raw skips escaping. name_case sets key case, 1 for lower and 2 for
                    // capitalised.
                    args_at = 0;
                    date_kind = 0;
                    args_min = 1;
                    plain_call = 0;
                    insert_update = 0;
                    // A known engine function reads its arguments after its own '(' and takes its
                    // minimum argument count from cnt_a.
                    if (func_index != -1) {
                        args_at = paren_at + 1;
                        args_min = (int)z_n.get_n(z_mt_n.db_n.cnt_a, func_index);
                    } else if (z_n.starts_with_b(key_s, "_CONCAT(")) {
                        // Each fixed prefix sets args_at to its own length, for example 8 for
                        // _CONCAT( and _SUBSTR(, together with the flags that the branches below
                        // test.
                        args_at = 8;
                        args_min = 2;
                    } else if (z_n.starts_with_b(key_s, "_CONTINUE(")) {
                        args_at = 10;
                        date_kind = -1;
                    } else if (z_n.starts_with_b(key_s, "_DATE(")) {
                        args_at = 6;
                        date_kind = 1;
                    } else if (z_n.starts_with_b(key_s, "_DAY_CHAR(")) {
                        args_at = 10;
                        args_min = 2;
                    } else if (z_n.starts_with_b(key_s, "_DAY_DATE(")) {
                        args_at = 10;
                        args_min = 2;
                        date_kind = 1;
                    } else if (z_n.starts_with_b(key_s, "_DIV(")) {
                        args_at = 5;
                        args_min = 2;
                    } else if (z_n.starts_with_b(key_s, "_FIND(")) {
                        args_at = 6;
                        args_min = 2;
                    } else if (z_n.starts_with_b(key_s, "_FUNC(")) {
                        // _FUNC keeps args_min 1, which is how the args_at 6 branch tells it from
                        // _FIND, which has 2; _DATE has the same length and is marked by date_kind
                        // 1.
                        args_at = 6;
                    } else if (z_n.starts_with_b(key_s, "_JSON(")) {
                        args_at = 6;
                        markup_kind = 2;
                    } else if (z_n.starts_with_b(key_s, "_JSON_L(")) {
                        args_at = 8;
                        markup_kind = 2;
                        name_case = 1;
                    } else if (z_n.starts_with_b(key_s, "_JSON_P(")) {
                        args_at = 8;
                        markup_kind = 2;
                        name_case = 2;
                    } else if (z_n.starts_with_b(key_s, "_JSON2(")) {
                        args_at = 7;
                        markup_kind = 2;
                        markup_raw = 1;
                    } else if (z_n.starts_with_b(key_s, "_JSON2_L(")) {
                        args_at = 9;
                        markup_kind = 2;
                        markup_raw = 1;
                        name_case = 1;
                    } else if (z_n.starts_with_b(key_s, "_JSON2_P(")) {
                        args_at = 9;
                        markup_kind = 2;
                        markup_raw = 1;
                        name_case = 2;
                    } else if (z_n.starts_with_b(key_s, "_INPUT(")) {
                        args_at = 7;
                        args_min = 3;
                    } else if (z_n.starts_with_b(key_s, "_L(")) {
                        args_at = 3;
                    } else if (z_n.starts_with_b(key_s, "_MOD(")) {
                        args_at = 5;
                        args_min = 2;
                    } else if (z_n.starts_with_b(key_s, "_O_IF(")) {
                        // _O_IF, _O_SET and _O_SQL are marked by args_min -1, -2 and -5 instead of
                        // a count.
                        args_at = 6;
                        args_min = -1;
                    } else if (z_n.starts_with_b(key_s, "_O_INSERT(")) {
                        // The insert and update forms need only one part; insert_update sends them
                        // to o_insert_update_s instead of the length branches.
                        args_at = 10;
                        args_min = 1;
                        insert_update = 1;
                    } else if (z_n.starts_with_b(key_s, "_O_INSERT2(")) {
                        args_at = 11;
                        args_min = 1;
                        insert_update = 1;
                    } else if (z_n.starts_with_b(key_s, "_O_INTO(")) {
                        args_at = 8;
                        args_min = 2;
                    } else if (z_n.starts_with_b(key_s, "_O_SET(")) {
                        args_at = 7;
                        args_min = -2;
                    } else if (z_n.starts_with_b(key_s, "_O_SQL(")) {
                        args_at = 7;
                        args_min = -5;
                    } else if (z_n.starts_with_b(key_s, "_O_UPDATE_ADD(")) {
                        args_at = 14;
                        args_min = 1;
                        insert_update = 1;
                    } else if (z_n.starts_with_b(key_s, "_O_UPDATE_ADD2(")) {
                        args_at = 15;
                        args_min = 1;
                        insert_update = 1;
                    } else if (z_n.starts_with_b(key_s, "_O_UPDATE_CHANGE(")) {
                        args_at = 17;
                        args_min = 1;
                        insert_update = 1;
                    } else if (z_n.starts_with_b(key_s, "_O_UPD_CHA(")) {
                        args_at = 11;
                        args_min = 1;
                        insert_update = 1;
                    } else if (z_n.starts_with_b(key_s, "_O_UPDATE_CHANGE2(")) {
                        args_at = 18;
                        args_min = 1;
                        insert_update = 1;
                    } else if (z_n.starts_with_b(key_s, "_O_UPD_CHA2(")) {
                        args_at = 12;
                        args_min = 1;
                        insert_update = 1;
                    } else if (z_n.starts_with_b(key_s, "_P(")) {
                        args_at = 3;
                    } else if (z_n.starts_with_b(key_s, "_R(")) {
                        // _R(TEXT;FROM;TO) needs three parts and is answered by replace_s in the
                        // args_at 3 branch.
                        args_at = 3;
                        args_min = 3;
                    } else if (z_n.starts_with_b(key_s, "_REPEAT(")) {
                        args_at = 8;
                        args_min = 2;
                    } else if (z_n.starts_with_b(key_s, "_ROUNDUP(")) {
                        // _ROUNDUP is the only form with args_at 9 that reaches the length
                        // branches; the _JSON2_L, _JSON2_P, _XML2_L and _XML2_P forms of the same
                        // length are handled as markup first.
                        args_at = 9;
                        args_min = 2;
                    } else if (z_n.starts_with_b(key_s, "_SUBSTR(")) {
                        args_at = 8;
                        args_min = 3;
                    } else if (z_n.starts_with_b(key_s, "_WEEK_CHAR(")) {
                        args_at = 11;
                    } else if (z_n.starts_with_b(key_s, "_WEEK_DATE(")) {
                        args_at = 11;
                        date_kind = 1;
                    } else if (z_n.starts_with_b(key_s, "_XML(")) {
                        args_at = 5;
                        markup_kind = 1;
                    } else if (z_n.starts_with_b(key_s, "_XML_L(")) {
                        args_at = 7;
                        markup_kind = 1;
                        name_case = 1;
                    } else if (z_n.starts_with_b(key_s, "_XML_P(")) {
                        args_at = 7;
                        markup_kind = 1;
                        name_case = 2;
                    } else if (z_n.starts_with_b(key_s, "_XML2(")) {
                        args_at = 6;
                        markup_kind = 1;
                        markup_raw = 1;
                    } else if (z_n.starts_with_b(key_s, "_XML2_L(")) {
                        args_at = 8;
                        markup_kind = 1;
                        markup_raw = 1;
                        name_case = 1;
                    } else if (z_n.starts_with_b(key_s, "_XML2_P(")) {
                        args_at = 8;
                        markup_kind = 1;
                        markup_raw = 1;
                        name_case = 2;
                    } else if ((args_at = z_n.index(key_s, '(') + 1) != 0) {
                        plain_call = 1;
                    } else {
                        goto after_function;
                    }
                    // args_s is the text between the prefix and the closing ')', so _SUBSTR(A;1;2)
                    // gives A;1;2.
                    args_s = z_n.substring_s(key_s, args_at, z_n.length(key_s) - args_at - 1);
                    // plain_call is tested because an unknown call such as _X(...) also has
                    // args_at 3.
                    if (plain_call == 0 && args_at == 3) {
                        if (z_n.starts_with_b(key_s, "_L(")) {
                            value_s = z_n.lower_s(args_s);
                            step = step_text;
                            goto after_function;
                        }
                        if (z_n.starts_with_b(key_s, "_P(")) {
                            // _P keeps the first character upper and lowers the rest, and since
                            // the key is already upper-cased, _P(NEW YORK) gives New york.
                            value_s = z_n.upper_s(z_n.substring_s(args_s, 0, 1)) + z_n.lower_s(z_n.substring_s(args_s, 1));
                            step = step_text;
                            goto after_function;
                        }
                    }
                    // An argument list that is just one parenthesised name with no ';' or space,
                    // as in _DATE((D1)), is first replaced by that name's value through
                    // get_data_b. An empty value becomes "0" for '+' and '-' types and a space
                    // otherwise.
                    if (z_n.starts_with_b(args_s, "(") && z_n.ends_with_b(args_s, ")") && z_n.index(args_s, ';') == -1 && z_n.index(args_s, ' ') == -1) {
                        sub_ni = new ii_zz_l();
                        sub_type_ni = new ii_zz_l();
                        if (get_data_b(sub_ni, sub_type_ni, z_n.substring_s(args_s, 1, z_n.length(args_s) - 2))) {
                            args_s = sub_ni.s;
                            if (z_n.equal_b(args_s, "")) {
                                if (z_n.equal_b(sub_type_ni.c, '+', '-')) {
                                    args_s = "0";
                                } else {
                                    args_s = " ";
                                }
                            }
                        } else {
                            z_n.err_s = "not found (data name) " + args_s + " (" + key_s + ")";
                            return false;
                        }
                    }
                    // _CONTINUE adds its arguments to continue_s and outputs nothing. The next
                    // argument call puts them in front of its own and clears continue_s, so
                    // _CONTINUE(A;B;) followed by _CONCAT(C) is handled as _CONCAT(A;B;C).
                    if (date_kind == -1) {
                        continue_s += args_s;
                        value_s = "";
                        step = step_text;
                    } else {
                        args_s = continue_s + args_s;
                        continue_s = "";
                        // A negative args_min selects the _O_ statement forms, which keep the
                        // argument as one text and rewrite C., F. and W. prefixes instead of
                        // splitting it at ';'.
                        if (args_min < 0) {
                            word_s = "";
                            built_s = "";
                            prefix_s = "";
                            // stop_s lists the characters that end a word; a prefix letter counts
                            // only at the start of the text or right after one of them.
                            stop_s = " ()+-*/%=<>!,;:";
                            copy_at = 0;
                            prefix_len = 0;
                            if (args_min == -5) {
                                o_sql_s = "";
                            }
                            if (args_min == -2) {
                                // _O_SET first replaces every (=) with o_from_s.
                                args_s = z_n.replace_s(args_s, "(=)", z_mt_n.db_n.o_from_s);
                            }
                            // The scan starts at 1 because a '.' needs a letter before it. C. is
                            // dropped, F. becomes o_fs_s for _O_SQL and o_fd_s otherwise, and W.
                            // becomes o_ws_s or o_wd_s. For W.QTY=F. the W. is replaced and QTY
                            // remembered; then F., with '=' before it and nothing after, repeats
                            // QTY, giving o_wd_s QTY= o_fd_s QTY.
                            for (k = 1; k < z_n.length(args_s); k++) {
                                if (z_n.get_c(args_s, k) == '.') {
                                    prefix_len = 0;
                                    prefix_s = "";
                                    if (z_n.equal_b(z_n.to_upper_c(z_n.get_c(args_s, k - 1)), 'C', 'F', 'W')) {
                                        if (k == 1 || z_n.index(stop_s, z_n.get_c(args_s, k - 2)) != -1) {
                                            prefix_len = 1;
                                            if (z_n.to_upper_c(z_n.get_c(args_s, k - 1)) == 'F') {
                                                prefix_s = -5 >= args_min ? z_mt_n.db_n.o_fs_s : z_mt_n.db_n.o_fd_s;
                                            } else if (z_n.to_upper_c(z_n.get_c(args_s, k - 1)) == 'W') {
                                                prefix_s = -5 >= args_min ? z_mt_n.db_n.o_ws_s : z_mt_n.db_n.o_wd_s;
                                            }
                                            goto prefix_found;
                                        }
                                    }
                                    // A '.' without a qualifying prefix letter stays part of the
                                    // copied text; the label below is reached only through the
                                    // goto.
                                    continue;
                                    prefix_found: ;
                                    // The text since the last prefix is copied without the prefix
                                    // letter, followed by its replacement, and copy_at moves past
                                    // the '.'.
                                    built_s = built_s + z_n.substring_s(args_s, copy_at, k - prefix_len - copy_at) + prefix_s;
                                    copy_at = k + 1;
                                    // A prefix with nothing after it, or with a stop character
                                    // next, repeats word_s, the word that followed an earlier
                                    // prefix; before any such word, word_s is empty.
                                    if (k + 1 == z_n.length(args_s) || z_n.index(stop_s, z_n.get_c(args_s, k + 1)) != -1) {
                                        built_s += word_s;
                                    } else {
                                        // Otherwise the word after the prefix is measured up to
                                        // the next stop character and kept in word_s. It is not
                                        // consumed, so it is still copied on a later step.
                                        word_end = copy_at;
                                        for (; word_end < z_n.length(args_s); word_end++) {
                                            if (z_n.index(stop_s, z_n.get_c(args_s, word_end)) != -1) {
                                                break;
                                            }
                                        }
                                        word_s = z_n.substring_s(args_s, copy_at, word_end - copy_at);
                                    }
                                }
                            }
                            // The tail after the last prefix is appended to finish the rewritten
                            // text.
                            built_s += z_n.substring_s(args_s, copy_at);
                            // _O_IF wraps the result in o_if_s, o_then_s and BEGIN, and _O_SET in
                            // o_set_s and ';'. _O_SQL is both returned and kept in o_sql_s, which
                            // was reset above, so the _O_SQL name case can return it later.
                            if (args_min == -1) {
                                value_s = z_mt_n.db_n.o_if_s + built_s + z_mt_n.db_n.o_then_s + " BEGIN";
                            } else if (args_min == -2) {
                                value_s = z_mt_n.db_n.o_set_s + built_s + ";";
                            } else {
                                value_s = built_s;
                                o_sql_s = o_sql_s + " " + built_s;
                            }
                            step = step_text;
                        } else {
                            // The remaining forms split the argument text at ';' into parts and
                            // count them.
                            parts_sx = z_n.split_sx(args_s, ';');
                            part_count = z_n.count(parts_sx);
                            // The XML and JSON forms resolve each part as a data name and take its
                            // tag from the text after the first '.'. _XML(T.NAME;T.CODE) gives
                            // <NAME CODE="v2">v1</NAME>, with the first part as element and the
                            // rest as attributes. _JSON(T.NAME;T.CODE) gives
                            // {"NAME":"v1","CODE":v2} when CODE has a numeric type.
                            if (markup_kind != 0) {
                                markup_xml = 1;
                                markup_json = 2;
                                case_lower = 1;
                                case_proper = 2;
                                value_s = "";
                                part_ni = new ii_zz_l();
                                part_type_ni = new ii_zz_l();
                                open_s = "";
                                close_s = "";
                                quote_s = "";
                                if (markup_json == markup_kind) {
                                    open_s = "{";
                                    close_s = "}";
                                }
                                for (part_i = 0; part_i < part_count; part_i++) {
                                    // Each part is resolved through get_data_b as it is written;
                                    // one that cannot be resolved stops the whole form with a
                                    // message naming the part and the key.
                                    if (!get_data_b(part_ni, part_type_ni, parts_sx[part_i], 0)) {
                                        z_n.err_s = "not found (data name) " + parts_sx[part_i] + " (" + key_s + ")";
                                        return false;
                                    }
                                    // With no '.' in the part, index gives -1, so the whole part
                                    // becomes the tag.
                                    tag_s = z_n.substring_s(parts_sx[part_i], z_n.index(parts_sx[part_i], '.') + 1);
                                    if (case_lower == name_case) {
                                        tag_s = z_n.lower_s(tag_s);
                                    } else if (case_proper == name_case) {
                                        // Proper case keeps the first character, already
                                        // upper-cased, and lowers the rest.
                                        tag_s = z_n.substring_s(tag_s, 0, 1) + z_n.lower_s(z_n.substring_s(tag_s, 1));
                                    }
                                    if (markup_raw == 0) {
                                        if (markup_json == markup_kind) {
                                            // Backslashes are doubled first, so the backslashes
                                            // added before quotes and slashes are not doubled
                                            // again.
                                            part_ni.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(part_ni.s, "\\", "\\\\"), "\"", "\\\""), "/", "\\/");
                                        } else {
                                            // '&' is escaped first for the same reason. Quotes are
                                            // escaped only in attribute parts, not in the first
                                            // part, which becomes element content.
                                            part_ni.s = z_n.replace_s(z_n.replace_s(z_n.replace_s(part_ni.s, "&", "&amp;"), "<", "&lt;"), ">", "&gt;");
                                            if (part_i != 0) {
                                                part_ni.s = z_n.replace_s(part_ni.s, "\"", "&quot;");
                                            }
                                        }
                                    }
                                    quote_s = "";
                                    // In JSON, numeric types '+', '-' and 'E' go unquoted unless
                                    // empty. In raw mode, a value that already looks like an
                                    // object "{...}" is embedded as it is.
                                    if (markup_xml == markup_kind || markup_json == markup_kind && (!z_n.equal_b(part_type_ni.c, '+', '-', 'E') || z_n.length(part_ni.s) == 0)) {
                                        if (markup_raw == 0 || markup_xml == markup_kind || z_n.length(part_ni.s) == 0 || !z_n.equal_b(z_n.substring_s(part_ni.s, 0, 1), "{") || !z_n.equal_b(z_n.substring_s(part_ni.s, z_n.length(part_ni.s) - 1, 1), "}")) {
                                            quote_s = "\"";
                                        }
                                    }
                                    // The first XML part opens the element and keeps its value in
                                    // close_s until all attributes are written.
                                    if (part_i == 0 && markup_xml == markup_kind) {
                                        value_s = value_s + "<" + tag_s;
                                        close_s = ">" + part_ni.s + "</" + tag_s + ">";
                                    } else {
                                        // JSON writes open_s before each pair, "{" for the first
                                        // and "," afterwards. XML writes each attribute after a
                                        // space as tag="value".
                                        value_s = value_s + open_s + (markup_xml != markup_kind ? "\"" : " ") + tag_s + (markup_xml != markup_kind ? "\":" : "=") + quote_s + part_ni.s + quote_s;
                                    }
                                    if (markup_json == markup_kind) {
                                        open_s = ",";
                                    }
                                }
                                // close_s ends the markup: "}" for JSON, or for XML the first
                                // part's value and the closing tag.
                                value_s += close_s;
                                step = step_text;
                            } else {
                                // Too few parts is an error, while extra parts are kept;
                                // _SUBSTR(A;1) fails with under (parameter count) (2<3).
                                if (part_count < args_min) {
                                    z_n.err_s = "under (parameter count) (" + part_count + "<" + args_min + ")(" + key_s + ")";
                                    return false;
                                }
                                // params_sx receives the resolved parts, while parts_sx keeps the
                                // trimmed originals that the quote test below still reads.
                                params_sx = new string[part_count];
                                for (param_i = 0; param_i < part_count; param_i++) {
                                    // Each part is trimmed. A part in parentheses or in double
                                    // quotes is replaced by the value of the name inside, through
                                    // get_data_b, and a name that cannot be resolved stops the
                                    // form.
                                    parts_sx[param_i] = z_n.trim_s(parts_sx[param_i]);
                                    if (z_n.starts_with_b(parts_sx[param_i], "(") && z_n.ends_with_b(parts_sx[param_i], ")") || z_n.starts_with_b(parts_sx[param_i], "\"") && z_n.ends_with_b(parts_sx[param_i], "\"")) {
                                        param_ni = new ii_zz_l();
                                        param_type_ni = new ii_zz_l();
                                        if (get_data_b(param_ni, param_type_ni, z_n.substring_s(parts_sx[param_i], 1, z_n.length(parts_sx[param_i]) - 2))) {
                                            params_sx[param_i] = param_ni.s;
                                        } else {
                                            z_n.err_s = "not found (data name) " + parts_sx[param_i] + " (" + key_s + ")";
                                            return false;
                                        }
                                        // Only the double-quoted form, tested on the original
                                        // part, is then written as a quoted SQL string through
                                        // sql_string_s. A result of exactly '' becomes ' '.
                                        if (z_n.starts_with_b(parts_sx[param_i], "\"") && z_n.ends_with_b(parts_sx[param_i], "\"")) {
                                            params_sx[param_i] = "'" + z_mt_n.sql_string_s(params_sx[param_i]) + "'";
                                        }
                                        if (z_n.equal_b(params_sx[param_i], "''")) {
                                            params_sx[param_i] = "' '";
                                        }
                                    } else {
                                        params_sx[param_i] = parts_sx[param_i];
                                    }
                                    // A part starting with '.' gets table_alias_s in front, so
                                    // .PRICE refers to the current table. _R is left out because
                                    // its parts are plain texts for replace_s.
                                    if (!z_n.starts_with_b(key_s, "_R(") && z_n.starts_with_b(params_sx[param_i], ".")) {
                                        params_sx[param_i] = table_alias_s + params_sx[param_i];
                                    }
                                }
                                // The insert and update forms store the parts in
                                // o_insert_update_sx and call o_insert_update_s with the key
                                // before '(', such as _O_INSERT, the same name that the table case
                                // uses.
                                if (insert_update != 0) {
                                    o_insert_update_sx = params_sx;
                                    value_s = o_insert_update_s(z_n.substring_s(key_s, 0, args_at - 1));
                                    step = step_text;
                                } else if (plain_call == 1) {
                                    // Plain calls drop the leading '_' and join the parts with
                                    // commas, so _FOO(A;B) gives FOO(A,B).
                                    value_s = z_n.substring_s(key_s, 1, args_at - 1) + params_sx[0];
                                    for (m = 1; m < z_n.count(params_sx); m++) {
                                        value_s = value_s + "," + params_sx[m];
                                    }
                                    value_s += ")";
                                    step = step_text;
                                } else {
                                    if (func_index != -1) {
                                        // _ATAN2 uses only the first two parts, swapped when db_c
                                        // is 'I' and in their written order otherwise, and then
                                        // reaches step_text below.
                                        if (z_n.starts_with_b(key_s, "_ATAN2")) {
                                            value_s = func_left_s + params_sx[z_n.db_c != 'I' ? 0 : 1] + "," + params_sx[z_n.db_c == 'I' ? 0 : 1] + func_right_s;
                                        } else {
                                            // Other engine functions join all parts with commas
                                            // between the left and right text; with left UPPER(
                                            // and right ) the part X gives UPPER(X).
                                            value_s = func_left_s + params_sx[0];
                                            for (call_arg_i = 1; call_arg_i < z_n.count(params_sx); call_arg_i++) {
                                                value_s = value_s + "," + params_sx[call_arg_i];
                                            }
                                            value_s += func_right_s;
                                            step = step_text;
                                            goto after_function;
                                        }
                                    } else if (args_at == 3) {
                                        // args_at 3 at this point can only be _R(text;from;to), since
                                        // _L and _P have already returned.
                                        value_s = z_n.replace_s(params_sx[0], params_sx[1], params_sx[2]);
                                    } else if (args_at == 5) {
                                        // _DIV and _MOD share args_at 5 and are told apart by
                                        // prefix. _DIV writes its two parts with '/' between
                                        // div1_s and div2_s, and _MOD places them among mod1_s,
                                        // mod2_s and mod3_s.
                                        if (z_n.starts_with_b(key_s, "_DIV(")) {
                                            value_s = z_mt_n.db_n.div1_s + params_sx[0] + "/" + params_sx[1] + z_mt_n.db_n.div2_s;
                                        } else {
                                            value_s = z_mt_n.db_n.mod1_s + params_sx[0] + z_mt_n.db_n.mod2_s + params_sx[1] + z_mt_n.db_n.mod3_s;
                                        }
                                    } else if (args_at == 6) {
                                        // args_at 6 covers _FUNC, _FIND and _DATE. _FUNC(NAME;A;B)
                                        // gives NAME(A,B). _FIND places its two parts among
                                        // find1_s, find2_s and find3_s, swapped for db_c D, M and
                                        // P. _DATE formats its first part with func_date_s in mode
                                        // 0.
                                        if (date_kind == 0) {
                                            if (args_min == 1) {
                                                value_s = params_sx[0] + "(";
                                                for (func_arg_i = 1; func_arg_i < part_count; func_arg_i++) {
                                                    value_s = value_s + (func_arg_i != 1 ? "," : "") + params_sx[func_arg_i];
                                                }
                                                value_s += ")";
                                            } else {
                                                value_s = z_mt_n.db_n.find1_s + (z_n.equal_b(z_n.db_c, 'D', 'M', 'P') ? params_sx[1] : params_sx[0]) + z_mt_n.db_n.find2_s + (!z_n.equal_b(z_n.db_c, 'D', 'M', 'P') ? params_sx[1] : params_sx[0]) + z_mt_n.db_n.find3_s;
                                            }
                                        } else {
                                            value_s = func_date_s(params_sx[0], 0);
                                        }
                                    } else if (args_at == 7) {
                                        // _INPUT(NAME;SIZE;LABEL) writes LABEL, then an HTML text
                                        // input whose name is the lower-cased NAME, whose value is
                                        // the #NAME value attribute-encoded, and whose size and
                                        // maxlength are both SIZE.
                                        value_s = params_sx[2] + " <input type=\"text\" name=\"" + z_n.lower_s(params_sx[0]) + "\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(get_data_s("#" + params_sx[0])) + "\" size=\"" + params_sx[1] + "\" maxlength=\"" + params_sx[1] + "\">";
                                    } else if (args_at == 8) {
                                        // args_at 8 covers _REPEAT, _SUBSTR, the only one with
                                        // args_min 3, _CONCAT and finally _O_INTO. _REPEAT(X;3)
                                        // gives REPEAT(X,3), REPLICATE(X,3) for db_c 'M', and
                                        // RPAD(X,LENGTH(X)*3,X) for 'O'.
                                        if (z_n.starts_with_b(key_s, "_REPEAT(")) {
                                            value_s = (z_n.db_c != 'O' ? (z_n.db_c != 'M' ? "REPEAT" : "REPLICATE") + "(" : "RPAD(" + params_sx[0] + ",LENGTH(" + params_sx[0] + ")*" + params_sx[1] + ",") + params_sx[0] + (z_n.db_c != 'O' ? "," + params_sx[1] : "") + ")";
                                        } else if (args_min == 3) {
                                            value_s = z_mt_n.db_n.substr_s + "(" + params_sx[0] + z_mt_n.db_n.from_s + params_sx[1] + z_mt_n.db_n.for_s + params_sx[2] + ")";
                                        } else if (z_n.starts_with_b(key_s, "_CONCAT(")) {
                                            // _CONCAT writes cl_s, then the parts joined by c_s,
                                            // then cr_s.
                                            value_s = z_mt_n.db_n.cl_s + params_sx[0];
                                            for (concat_i = 1; concat_i < part_count; concat_i++) {
                                                value_s = value_s + z_mt_n.db_n.c_s + params_sx[concat_i];
                                            }
                                            value_s += z_mt_n.db_n.cr_s;
                                        } else {
                                            // _O_INTO takes target;source pairs. A W. or F. prefix
                                            // on a target is removed and chooses o_ws_s or o_fs_s.
                                            // For db_c 'M' each pair becomes prefix, target, = and
                                            // source; otherwise only the sources are listed and
                                            // the targets collect in o_into_s after INTO. A
                                            // missing or empty source reuses the target name.
                                            o_into_s = "";
                                            value_s = "";
                                            for (pair_i = 0; pair_i < part_count; pair_i += 2) {
                                                into_prefix_s = z_mt_n.db_n.o_ws_s;
                                                if (z_n.starts_with_b(z_n.upper_s(params_sx[pair_i]), "W.")) {
                                                    params_sx[pair_i] = z_n.substring_s(params_sx[pair_i], 2);
                                                } else if (z_n.starts_with_b(z_n.upper_s(params_sx[pair_i]), "F.")) {
                                                    params_sx[pair_i] = z_n.substring_s(params_sx[pair_i], 2);
                                                    into_prefix_s = z_mt_n.db_n.o_fs_s;
                                                }
                                                value_s = value_s + (!z_n.equal_b(value_s, "") ? "," : "") + (z_n.db_c != 'M' ? "" : into_prefix_s + params_sx[pair_i] + "=") + (pair_i + 1 < part_count && !z_n.equal_b(params_sx[pair_i + 1], "") ? params_sx[pair_i + 1] : params_sx[pair_i]);
                                                if (z_n.db_c != 'M') {
                                                    o_into_s = o_into_s + (!z_n.equal_b(o_into_s, "") ? "," : "INTO ") + into_prefix_s + params_sx[pair_i];
                                                }
                                            }
                                            // For db_c other than 'D' and 'M' the INTO list is
                                            // appended at once and cleared; for 'D' it stays in
                                            // o_into_s for the _O_INTO name case. With db_c 'O',
                                            // _O_INTO(W.A;X;F.B) gives X,B then INTO, o_ws_s and
                                            // A, a comma, o_fs_s and B.
                                            if (z_n.db_c != 'D' && z_n.db_c != 'M') {
                                                value_s = value_s + " " + o_into_s;
                                                o_into_s = "";
                                            }
                                        }
                                    } else if (args_at == 9) {
                                        // This rounds up to params_sx[1] decimal places. With 2 it is
                                        // ceil(x*100)/100, so 1.231 gives 1.24. With -2 it is
                                        // ceil(x/100)*100, so 1231 gives 1300.
                                        value_s = "CASE WHEN " + params_sx[1] + "<0 THEN " + z_mt_n.db_n.ceil_s + "((" + params_sx[0] + ")/POWER(10,0-(" + params_sx[1] + ")))*POWER(10,0-(" + params_sx[1] + ")) ELSE " + z_mt_n.db_n.ceil_s + "((" + params_sx[0] + ")*POWER(10," + params_sx[1] + "))/POWER(10," + params_sx[1] + ") END";
                                    } else if (args_at == 10) {
                                        // _DAY_CHAR and _DAY_DATE place the date made from the
                                        // first part and the second part among day1_s, day2_s and
                                        // day3_s, date first except for db_c 'D' and 'M'.
                                        // date_kind, 1 only for _DAY_DATE, is passed on to
                                        // func_date_s.
                                        value_s = z_mt_n.db_n.day1_s + (z_n.equal_b(z_n.db_c, 'D', 'M') ? params_sx[1] : func_date_s(params_sx[0], date_kind)) + z_mt_n.db_n.day2_s + (!z_n.equal_b(z_n.db_c, 'D', 'M') ? params_sx[1] : func_date_s(params_sx[0], date_kind)) + z_mt_n.db_n.day3_s;
                                    } else {
                                        // Only _WEEK_CHAR and _WEEK_DATE, with args_at 11, reach
                                        // this branch, and date_kind tells func_date_s which one
                                        // it is.
                                        value_s = z_mt_n.db_n.week1_s + func_date_s(params_sx[0], date_kind) + z_mt_n.db_n.week2_s;
                                    }
                                    step = step_text;
                                }
                            }
                        }
                    }
                }
                after_function: ;
                // A form that set a stage leaves the loop for the cascade; otherwise the key is
                // tried against the remaining underscore families.
                if (step_position < step) {
                    break;
                }
                i = 1;
                if (0 < z_n.index(key_s, '&')) {
                    compare_left_s = "";
                    dot_at = -5;
                    // Every later character read is preceded by a length check, and a key that
                    // ends too early fails through set_data_err_b.
                    if (i >= z_n.length(key_s)) {
                        return set_data_err_b(s2_si);
                    }
                    if (z_n.equal_b(z_n.get_c(key_s, i), 'L', 'I', 'E')) {
                        value_kind_s = "?";
                        operator_s = " LIKE ";
                        like_kind_s = "" + z_n.get_c(key_s, i);
                    } else if (z_n.get_c(key_s, i) == 'N') {
                        dot_at = 0;
                    } else if (z_n.get_c(key_s, i) == 'V') {
                        value_kind_s = "?";
                    } else {
                        return set_data_err_b(s2_si);
                    }
                    i = at_i = i + 1;
                    if (at_i >= z_n.length(key_s)) {
                        return set_data_err_b(s2_si);
                    }
                    // R after the kind letter switches to cutting at the last dot, and it is
                    // refused when the N kind has already chosen that.
                    if (z_n.get_c(key_s, i) == 'R') {
                        if (dot_at == -5) {
                            dot_at = 0;
                            i++;
                        } else {
                            return set_data_err_b(s2_si);
                        }
                    }
                    // C drops the column part, so only the operators and the value remain.
                    if (z_n.get_c(key_s, i) == 'C') {
                        dot_at = -9;
                        i++;
                    }
                    if (i > z_n.length(key_s)) {
                        return set_data_err_b(s2_si);
                    }
                    // A LIKE kind already has its operator, so no operator letters are read;
                    // _L&NAME gives the column, LIKE and the value formatted for LIKE.
                    if (z_n.equal_b(operator_s, "")) {
                        if (z_n.get_c(key_s, i) == 'E') {
                            operator_s = "=";
                            i++;
                        } else if (z_n.get_c(key_s, i) == 'G') {
                            operator_s = ">";
                            i = at_i = i + 1;
                            if (at_i < z_n.length(key_s) && z_n.get_c(key_s, i) == 'E') {
                                operator2_s = "=";
                                i++;
                            }
                        } else if (z_n.get_c(key_s, i) == 'L') {
                            operator_s = "<";
                            i = at_i = i + 1;
                            if (at_i < z_n.length(key_s)) {
                                if (z_n.get_c(key_s, i) == 'E') {
                                    operator2_s = "=";
                                    i++;
                                } else if (z_n.get_c(key_s, i) == 'G') {
                                    operator2_s = ">";
                                    i++;
                                }
                            }
                        }
                    }
                    if (i >= z_n.length(key_s)) {
                        return set_data_err_b(s2_si);
                    }
                    // The operator letters must be followed directly by '&'; anything else fails.
                    if (z_n.get_c(key_s, i) != '&') {
                        return set_data_err_b(s2_si);
                    }
                    i++;
                    // column_s and compare_s both start as the text after '&'; below, a V or LIKE
                    // kind replaces compare_s with the looked-up value, and the N kind with the
                    // aliased column name.
                    column_s = z_n.substring_s(key_s, i);
                    compare_s = z_n.substring_s(key_s, i);
                    // dot_at 0 becomes the position of the last '.' in the column, or -1 if there
                    // is none. The cut below starts one past it, so T.AMOUNT keeps AMOUNT and a
                    // name without '.' is kept whole.
                    if (dot_at == 0) {
                        dot_at = z_n.last_index(column_s, '.');
                    }
                    compare_found = 0;
                    if (z_n.equal_b(value_kind_s, "?")) {
                        // A $ column is tried first among the old values, without its '$'. Then
                        // the name is searched in data_a, set_a, work_a and the old values, in
                        // that order, and the first hit wins.
                        if (z_n.starts_with_b(column_s, "$") && set_old_data_data_b(z_n.substring_s(column_s, 1))) {
                            compare_found = 1;
                        }
                        if (compare_found == 0) {
                            if (set_data_data_b(column_s, data_a)) {
                                compare_found = 1;
                            } else if (set_data_data_b(column_s, set_a)) {
                                compare_found = 1;
                            } else if (set_data_data_b(column_s, work_a)) {
                                compare_found = 1;
                            } else if (set_old_data_data_b(column_s)) {
                                compare_found = 1;
                            } else {
                                return set_data_err_b(s2_si);
                            }
                        }
                    } else {
                        // For the N kind the text after '&' is written on the right as well, as a
                        // column name through set_alias_column_name_s.
                        compare_s = z_mt_n.set_alias_column_name_s(compare_s);
                    }
                    if (compare_found == 1) {
                        // The hit's field object, value and type become the result too, so data_n
                        // stays set and the @ field options can read it.
                        data_n = set_data_data_n;
                        compare_s = set_data_data_s;
                        type_c_ni.c = set_data_type_c;
                        // The value is rendered as SQL for its type. like_kind_s carries the LIKE flag
                        // letter so the value can be formatted for LIKE.
                        compare_s = z_mt_n.sql_data_s(data_n, like_kind_s);
                    }
                    // Only the plain kind, with neither R nor C, aliases the column on the left.
                    if (dot_at == -5) {
                        column_s = z_mt_n.set_alias_column_name_s(column_s);
                    }
                    // -1 > dot_at holds here only for -5, which keeps the whole aliased column; -9
                    // writes no column, and any other value cuts one past the dot.
                    value_s = compare_left_s + (dot_at == -9 ? "" : z_n.substring_s(column_s, -1 > dot_at ? 0 : ++dot_at)) + operator_s + operator2_s + compare_s;
                    // step_compare skips the typing stages and the clearing of data_n, so the type
                    // and field set above stay.
                    step = step_compare;
                    break;
                }
                // _A_ followed by one capital letter gives that letter's place in the alphabet as
                // a number, so _A_C gives 3. It is tested before _An because both start with _A;
                // anything else after _A_ is an error.
                if (z_n.starts_with_b(key_s, "_A_")) {
                    value_s = "";
                    if (z_n.length(key_s) == 4 && 'A' <= z_n.get_c(key_s, 3) && 'Z' >= z_n.get_c(key_s, 3)) {
                        value_s = z_n.to_string_s(z_n.get_c(key_s, 3) - 65 + 1);
                        step = step_number;
                        break;
                    }
                    return set_data_err_b(s2_si);
                }
                // _An for n from 1 to 26 gives the nth capital letter, so _A3 gives C; any other
                // tail is an error.
                if (z_n.starts_with_b(key_s, "_A") && 2 < z_n.length(key_s)) {
                    value_s = "";
                    i = z_n.to_int(z_n.substring_s(key_s, 2), '-', 0, 1);
                    if (z_n.length(key_s) > 2 && z_n.return_b && 0 < i && 27 > i) {
                        value_s = "" + (char)(65 + i - 1);
                        step = step_text;
                        break;
                    }
                    return set_data_err_b(s2_si);
                }
                // _NAMEn gives the name of column n in data_a, with n from 1 to data_a's size
                // minus one. _NAME## and _NAME$$ give empty text, and a non-numeric tail is an
                // error.
                if (z_n.starts_with_b(key_s, "_NAME")) {
                    if (z_n.equal_b(key_s, "_NAME##", "_NAME$$")) {
                        value_s = "";
                        step = step_text;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(key_s, 5), '-', 0, 1);
                    if (z_n.length(key_s) > 5 && z_n.return_b) {
                        if (1 > i || z_n.count(data_a) <= i) {
                            z_n.err_s = "bad number count[" + i + "]";
                            return false;
                        }
                    } else {
                        return set_data_err_b(s2_si);
                    }
                    value_s = ((ii_data_l)z_n.get_n(data_a, i)).name_s;
                    step = step_text;
                    break;
                }
                // _SELECT1 opens the list with SELECT, the edited sql_select_s when it is not
                // empty, and column 1's select text; _SELECT2 and later add a comma and their own
                // column.
                if (z_n.starts_with_b(key_s, "_SELECT")) {
                    if (z_n.equal_b(key_s, "_SELECT##", "_SELECT$$")) {
                        value_s = "SELECT ' '";
                        step = step_text;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(key_s, 7), '-', 0, 1);
                    if (z_n.length(key_s) > 7 && z_n.return_b) {
                        if (1 > i || z_n.count(data_a) <= i) {
                            z_n.err_s = "bad number count[" + i + "]";
                            return false;
                        }
                    } else {
                        return set_data_err_b(s2_si);
                    }
                    value_s = (!z_n.equal_b(key_s, "_SELECT1") ? "," : "SELECT " + (!z_n.equal_b(sql_select_s, "") ? z_mt_n.edit_s(sql_select_s) + " " : "")) + select_s((ii_data_l)z_n.get_n(data_a, i));
                    step = step_text;
                    break;
                }
                // _O_TABLEn picks entry n-1 of o_table_sx; a number out of range gives ?????
                // rather than an error.
                if (z_n.starts_with_b(key_s, "_O_TABLE")) {
                    i = z_n.to_int(z_n.substring_s(key_s, 8), '-', 0, 1) - 1;
                    if (0 > i || z_n.count(o_table_sx) <= i) {
                        value_s = "?????";
                    } else {
                        value_s = o_table_sx[i];
                    }
                    step = step_text;
                    break;
                }
                edit_ni = new ii_zz_l();
                // _EXE_PARAMETERn gives parameter n, counting from 1, or empty text when it is
                // missing or the list is null.
                if (z_n.starts_with_b(key_s, "_EXE_PARAMETER")) {
                    value_s = "";
                    i = z_n.to_int(z_n.substring_s(key_s, 14), '-', 0, 1);
                    if (z_n.return_b && 0 < i && z_n.parameter_sx != null && i - 1 < z_n.count(z_n.parameter_sx)) {
                        value_s = z_n.parameter_sx[i - 1];
                    }
                    step = step_text;
                    break;
                }
                // Tested before _ORDER because of the shared prefix: _ORDER_BY1 gives ORDER BY 1,
                // _ORDER_BY2 gives ,2, and ## or $$ gives a space.
                if (z_n.starts_with_b(key_s, "_ORDER_BY")) {
                    value_s = !z_n.equal_b(key_s, "_ORDER_BY1") ? !z_n.equal_b(key_s, "_ORDER_BY##", "_ORDER_BY$$") ? "," + z_n.substring_s(key_s, 9) : " " : "ORDER BY 1";
                    step = step_text;
                    break;
                }
                // _ORDERn writes order_by_s before its number and then sets it to ','. With column
                // 2 marked D, _ORDER1 gives ORDER BY 1 and _ORDER2 gives ,2 DESC. A column marked
                // C gives empty text and does not advance the joiner; a number past the columns is
                // written without DESC.
                if (z_n.starts_with_b(key_s, "_ORDER")) {
                    if (z_n.equal_b(key_s, "_ORDER##", "_ORDER$$")) {
                        value_s = " ";
                        order_by_s = "ORDER BY ";
                        step = step_text;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(key_s, 6), '-', 0, 1);
                    if (z_n.length(key_s) > 6 && z_n.return_b) {
                        // Once _GROUP1 has set cube_rollup_s, ordering is replaced: _ORDER1 gives
                        // cube_rollup_s, such as the ')' that closes the group _GROUP1 opened, and
                        // later _ORDERn give nothing. So _GROUP1 has to be resolved before
                        // _ORDER1.
                        if (z_n.equal_b(cube_rollup_s, "")) {
                            if (i == 1) {
                                order_by_s = "ORDER BY ";
                            }
                            desc_s = "";
                            if (z_n.count(data_a) > i) {
                                if (z_n.equal_b(((ii_data_l)z_n.get_n(data_a, i)).mark3_s, "C")) {
                                    value_s = "";
                                    step = step_text;
                                    break;
                                }
                                if (z_n.equal_b(((ii_data_l)z_n.get_n(data_a, i)).mark3_s, "D")) {
                                    desc_s = " DESC";
                                }
                            }
                            value_s = order_by_s + z_n.substring_s(key_s, 6) + desc_s;
                            order_by_s = ",";
                        } else {
                            value_s = i != 1 ? "" : cube_rollup_s;
                        }
                        step = step_text;
                        break;
                    }
                }
                // _GROUPn works like _ORDERn with group_by_s as the joiner. _GROUP1 also resets
                // cube_rollup_s and, when CONTROL_IX marks cube or rollup, opens the group with
                // cube1_s( or rollup1_s( and keeps the matching close in cube_rollup_s.
                if (z_n.starts_with_b(key_s, "_GROUP")) {
                    if (z_n.equal_b(key_s, "_GROUP##", "_GROUP$$")) {
                        value_s = " ";
                        group_by_s = "GROUP BY ";
                        step = step_text;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(key_s, 6), '-', 0, 1);
                    if (z_n.length(key_s) > 6 && z_n.return_b) {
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
                            value_s = "";
                            step = step_text;
                            break;
                        }
                        value_s = group_by_s + select_s((ii_data_l)z_n.get_n(data_a, i));
                        group_by_s = ",";
                        step = step_text;
                        break;
                    }
                }
                if (z_n.starts_with_b(key_s, "_SQL_VALUE_")) {
                    // A non-numeric tail is an error, and a number below 1 gets its own message.
                    i = z_n.to_int(z_n.substring_s(key_s, 11), '-', 0, 1);
                    if (z_n.length(key_s) > 11 && z_n.return_b) {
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
                        value_s = "";
                    } else {
                        i = at_i = i - 1;
                        value_s = (string)z_n.get_n(sql0_a, at_i);
                    }
                    i = (0 == sql_column_cnt_ix[0] ? z_n.count(data_a) : 1 + i % sql_column_cnt_ix[0]);
                    if (z_n.count(data_a) > i) {
                        type_c_ni.c = z_n.get_c(((ii_data_l)z_n.get_n(data_a, i)).type1_s, 0);
                    }
                    step = step_text;
                    break;
                }
                if (z_n.starts_with_b(key_s, "_MP_") || z_n.starts_with_b(key_s, "_MX_") || z_n.starts_with_b(key_s, "_WP_") || z_n.starts_with_b(key_s, "_WX_")) {
                    if (z_n.length(key_s) == 8) {
                        value_s = _pmx_s(key_s, z_n.real_test_s, z_n.inp_out_s, z_n.substring_s(key_s, 4, 4), job_part_s);
                        step = step_text;
                        break;
                    }
                    if (z_n.length(key_s) == 13 && z_n.get_c(key_s, 8) == '_') {
                        value_s = _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), z_n.inp_out_s, z_n.substring_s(key_s, 9, 4), job_part_s);
                        step = step_text;
                        break;
                    }
                    if (z_n.get_c(key_s, 1) == 'M') {
                        return set_data_err_b(s2_si);
                    }
                    if (z_n.length(key_s) == 10 && z_n.get_c(key_s, 5) == '_') {
                        value_s = _pmx_s(key_s, z_n.real_test_s, z_n.substring_s(key_s, 4, 1), z_n.substring_s(key_s, 6, 4), job_part_s);
                        step = step_text;
                        break;
                    }
                    if (z_n.length(key_s) == 12 && z_n.get_c(key_s, 7) == '_') {
                        value_s = _pmx_s(key_s, z_n.real_test_s, z_n.substring_s(key_s, 4, 3), z_n.substring_s(key_s, 8, 4), job_part_s);
                        step = step_text;
                        break;
                    }
                    if (z_n.length(key_s) == 15 && z_n.get_c(key_s, 8) == '_' && z_n.get_c(key_s, 10) == '_') {
                        value_s = _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), z_n.substring_s(key_s, 9, 1), z_n.substring_s(key_s, 11, 4), job_part_s);
                        step = step_text;
                        break;
                    }
                    if (z_n.length(key_s) == 17 && z_n.get_c(key_s, 8) == '_' && z_n.get_c(key_s, 12) == '_') {
                        value_s = _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), z_n.substring_s(key_s, 9, 3), z_n.substring_s(key_s, 13, 4), job_part_s);
                        step = step_text;
                        break;
                    }
                    return set_data_err_b(s2_si);
                }
                if (z_n.starts_with_b(key_s, "_MA_")) {
                    // _MA_ selects a stored entry keyed by menu_permission_s plus part_s and by
                    // the rest of the key, both quoted through sql_string_s; a non-zero rc or no
                    // row is an error. The first four characters of the row's value are passed as
                    // the permission to _pmx_s, and the two characters at index 4 are appended.
                    rc = z_mt_n.sql_n.sql_dbo_zzzz("SELECT SYSTEM_ETC FROM " + z_mt_n.sql_n.m_real_dbo_zzzzzz_s() + "_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_PART2:" + z_mt_n.sql_string_s(z_n.menu_permission_s + z_n.part_s) + "' AND SYSTEM_KEY2='" + z_mt_n.sql_string_s(z_n.substring_s(key_s, 4)) + "' AND Z_CANCEL=' '");
                    if (rc != 0 || z_n.count(z_mt_n.sql_n.sql_a) == 0) {
                        z_n.err_s = "(" + key_s + ") not found ZZZZZZ_ETC_TABLE/ZZZZZZ_PART2:" + z_n.menu_permission_s + z_n.part_s + "/" + z_n.substring_s(key_s, 4);
                        return false;
                    }
                    etc_s = (string)z_n.get_n(z_mt_n.sql_n.sql_a, 0);
                    value_s = _pmx_s("_MP", z_n.real_test_s, "", z_n.substring_s(etc_s, 0, 4), job_part_s) + z_n.substring_s(etc_s, 4, 2);
                    step = step_text;
                    break;
                }
                // Tested before _UNION because of the shared prefix. _UNION_ALL1 and the ## and $$
                // forms give empty text and every other number gives UNION ALL, so the keyword
                // falls between the parts.
                if (z_n.starts_with_b(key_s, "_UNION_ALL")) {
                    if (z_n.equal_b(key_s, "_UNION_ALL1", "_UNION_ALL##", "_UNION_ALL$$")) {
                        value_s = "";
                    } else {
                        value_s = "UNION ALL";
                    }
                    step = step_text;
                    break;
                }
                if (z_n.starts_with_b(key_s, "_UNION")) {
                    if (z_n.equal_b(key_s, "_UNION1", "_UNION##", "_UNION$$")) {
                        value_s = "";
                    } else {
                        value_s = "UNION";
                    }
                    step = step_text;
                    break;
                }
                // _FROMn, with n from 1 to join_a's size, gives join entry n-1 after edit_b. x_s
                // is set first from the matching alias and stays set afterwards, where the _X name
                // case reads it.
                if (z_n.starts_with_b(key_s, "_FROM")) {
                    if (z_n.equal_b(key_s, "_FROM##", "_FROM$$")) {
                        value_s = " ";
                        step = step_text;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(key_s, 5), '-', 0, 1);
                    if (z_n.length(key_s) > 5 && z_n.return_b) {
                        if (1 > i || z_n.count(join_a) < i) {
                            z_n.err_s = "over (_FROM" + i + " > _FROM_COUNT(" + z_n.count(join_a) + "))";
                            return false;
                        }
                        z_n.x_s = z_mt_n.alias_s((string)z_n.get_n(join_alias_my_a, i - 1));
                        value_s = (string)z_n.get_n(join_a, i - 1);
                        z_mt_n.edit_b(edit_ni, value_s);
                        value_s = edit_ni.s;
                        step = step_text;
                        break;
                    }
                }
                // _WHEREn adds set entry n's condition, and _WHERE1 resets the joiner to WHERE.
                // With set 1 empty and sets 2 and 3 holding A=1 and B=2, _WHERE1 to _WHERE3 give
                // nothing, " WHERE(A=1)" and " AND  (B=2)".
                if (z_n.starts_with_b(key_s, "_WHERE")) {
                    if (z_n.equal_b(key_s, "_WHERE##", "_WHERE$$")) {
                        value_s = " ";
                        where_and_s = "WHERE";
                        step = step_text;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(key_s, 6), '-', 0, 1);
                    if (z_n.length(key_s) > 6 && z_n.return_b) {
                        if (1 > i || z_n.count(set_a) <= i) {
                            z_n.err_s = "over (_WHERE" + i + " > _SET_COUNT(" + (z_n.count(set_a) - 1) + "))";
                            return false;
                        }
                        if (i == 1) {
                            where_and_s = "WHERE";
                        }
                        if (z_n.equal_b(z_n.trim_s(((ii_data_l)z_n.get_n(set_a, i)).where_s), "")) {
                            value_s = "";
                        } else {
                            value_s = " " + where_and_s + (!z_n.equal_b(where_and_s, "AND") ? "" : "  ") + "(" + z_n.trim_s(((ii_data_l)z_n.get_n(set_a, i)).where_s) + ")";
                            where_and_s = "AND";
                        }
                        step = step_text;
                        break;
                    }
                }
                // _LEFTn writes a LEFT OUTER JOIN for column n only when alias_s reports its first
                // three flags as 0 and the fourth as non-zero, and the column's dictionary_check_s
                // starts with SECTION2, SELECT2 or LISTBOX2; otherwise the text is empty. The join
                // text, with its ?_X? markers, goes through edit_b after x_s is set.
                if (z_n.starts_with_b(key_s, "_LEFT")) {
                    if (z_n.equal_b(key_s, "_LEFT##", "_LEFT$$")) {
                        value_s = " ";
                        step = step_text;
                        break;
                    }
                    i = z_n.to_int(z_n.substring_s(key_s, 5), '-', 0, 1);
                    if (z_n.length(key_s) > 5 && z_n.return_b) {
                        if (1 > i || z_n.count(data_a) <= i) {
                            z_n.err_s = "over (_LEFT" + i + " > _DATA_COUNT(" + (z_n.count(data_a) - 1) + "))";
                            return false;
                        }
                        alias1_ni = new ii_zz_l();
                        alias2_ni = new ii_zz_l();
                        alias3_ni = new ii_zz_l();
                        alias4_ni = new ii_zz_l();
                        z_n.x_s = z_mt_n.alias_s(alias1_ni, alias2_ni, alias3_ni, alias4_ni, (ii_data_l)z_n.get_n(data_a, i));
                        if (alias3_ni.i != 0 || alias4_ni.i == 0 || alias2_ni.i != 0 || alias1_ni.i != 0) {
                            value_s = "";
                            step = step_text;
                            break;
                        }
                        if (!z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a, i)).dictionary_check_s, "SECTION2") && !z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a, i)).dictionary_check_s, "SELECT2") && !z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a, i)).dictionary_check_s, "LISTBOX2")) {
                            value_s = "";
                            step = step_text;
                            break;
                        }
                        value_s = "LEFT OUTER JOIN " + ((ii_data_l)z_n.get_n(data_a, i)).dictionary_table_s + " ?_X?" + z_n.new_line_s() + " ON  " + z_mt_n.set_alias_s(z_n.trim_s(((ii_data_l)z_n.get_n(data_a, i)).name_s)) + "." + z_n.dot_string_s(((ii_data_l)z_n.get_n(data_a, i)).name_s) + "=?_X?." + ((ii_data_l)z_n.get_n(data_a, i)).dictionary_left_s;
                        z_mt_n.edit_b(edit_ni, value_s);
                        value_s = edit_ni.s;
                        step = step_text;
                        break;
                    }
                }
                // A plain _n such as _3 gives column n's name through set_alias_column_name_s; n
                // must run from 1 to data_a's size minus one.
                i = z_n.to_int(z_n.substring_s(key_s, 1), '-', 0, 1);
                if (z_n.length(key_s) > 1 && z_n.return_b) {
                    if (1 > i || z_n.count(data_a) <= i) {
                        z_n.err_s = "bad (data count[" + i + "])";
                        return false;
                    }
                    value_s = z_mt_n.set_alias_column_name_s(((ii_data_l)z_n.get_n(data_a, i)).name_s);
                    step = step_text;
                    break;
                }
            }
            i = 0;
            // A key shorter than two characters skips the prefix forms and goes straight to the
            // column lookup.
            if (z_n.length(key_s) < 2) {
                step = step_lookup;
                break;
            }
            int link_sw = 0;
            // ^NAME is rewritten into an @ link name built from a fixed link prefix, NAME, the
            // first letter of real_test_s and job_permission_s. ^NAME_SUFFIX, with its '_' at
            // index 2 or later and not last, uses SUFFIX instead of job_permission_s. link_sw
            // makes a found link give I_, system_s, '_' and the data instead of the field.
            if (z_n.starts_with_b(key_s, "^")) {
                link_sw = 1;
                int under_at = z_n.index(key_s, '_');
                if (2 > under_at || under_at + 1 == z_n.length(key_s)) {
                    key_s = "@ZZZZZZ_LINK_" + z_n.substring_s(key_s, 1) + "_" + z_n.substring_s(z_n.real_test_s, 0, 1) + '_' + job_permission_s;
                } else {
                    key_s = "@ZZZZZZ_LINK_" + z_n.substring_s(key_s, 1, under_at - 1) + "_" + z_n.substring_s(z_n.real_test_s, 0, 1) + '_' + z_n.substring_s(key_s, under_at + 1);
                }
            }
            if (z_n.starts_with_b(key_s, "@")) {
                // @ names are searched in fix_a and refused when program_c is 'F'. A missing name
                // gives empty text only when CONTROL_IX[C_ERROR] is non-zero, and is an error
                // otherwise.
                if (z_mt_n.program_c == 'F') {
                    z_n.err_s = "bad (data name file-job @..) (" + s2_si + ")";
                    return false;
                }
                // find_name_i is set before the call and read back after it, and the found field
                // comes back in find_name_data_n.
                find_name_i = i;
                bool found_b = find_name_b(z_n.substring_s(key_s, 1), z_n.fix_a);
                i = find_name_i;
                data_n = find_name_data_n;
                if (found_b) {
                    if (link_sw == 1) {
                        value_s = "I_" + z_n.system_s + "_" + data_n.data_s;
                        step = step_text;
                        break;
                    }
                    step = step_data;
                    break;
                }
                if (CONTROL_IX[C_ERROR] != 0) {
                    value_s = "";
                    step = step_text;
                    break;
                }
                return set_data_err_b(s2_si);
            }
            // &NAME is searched in table_a; &.NAME is first expanded with table_alias_s, so
            // &.PRICE becomes &, the alias and .PRICE.
            if (z_n.starts_with_b(key_s, "&")) {
                find_name_i = i;
                bool found_b = find_name_b(!z_n.starts_with_b(key_s, "&.") ? key_s : "&" + table_alias_s + z_n.substring_s(key_s, 1), table_a);
                i = find_name_i;
                data_n = find_name_data_n;
                if (found_b) {
                    step = step_data;
                    break;
                }
                return set_data_err_b(s2_si);
            }
            // $NAME reads an old value through set_old_data_data_b and is refused when program_c
            // is 'T'. Value and type are copied before the found test, but only a hit returns
            // them.
            if (z_n.starts_with_b(key_s, "$")) {
                if (z_mt_n.program_c == 'T') {
                    z_n.err_s = "bad (data name time-job $..) (" + s2_si + ")";
                    return false;
                }
                bool found_b = set_old_data_data_b(z_n.substring_s(key_s, 1));
                value_s = set_data_data_s;
                type_c_ni.c = set_data_type_c;
                if (found_b) {
                    step = step_text;
                    break;
                }
                // For $_SQL_COUNT, $_SQL_COLUMN and $_SQL_VALUE_n without an old value, the result
                // comes from another entry of program_list_n. The search starts at the
                // second-to-last entry, goes backwards, skips entries whose program_s is NOT and
                // uses the first other one. With none, the defaults 0 or empty text stay.
                if (z_n.equal_b(key_s, "$_SQL_COUNT", "$_SQL_COLUMN") || z_n.starts_with_b(key_s, "$_SQL_VALUE_")) {
                    if (z_n.equal_b(key_s, "$_SQL_COUNT", "$_SQL_COLUMN")) {
                        value_s = "0";
                        step = step_number;
                    } else {
                        value_s = "";
                        step = step_text;
                    }
                    for (int j = z_n.count(z_mt_n.program_list_n.a) - 2; 0 <= j; j--) {
                        if (z_n.equal_b(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j)).program_s, "NOT")) {
                            continue;
                        }
                        if (z_n.starts_with_b(key_s, "$_SQL_VALUE_")) {
                            i = z_n.to_int(z_n.substring_s(key_s, 12), '-', 0, 1);
                            if (z_n.length(key_s) > 12 && z_n.return_b) {
                                if (1 > i) {
                                    return set_data_err_b(s2_si);
                                }
                            } else {
                                return set_data_err_b(s2_si);
                            }
                            // The value is taken only when that entry holds at least n values; the
                            // type uses the same column rule as _SQL_VALUE_n, applied to that
                            // entry's counts.
                            if (z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j)).sql0_a) >= i) {
                                i = at_i = i - 1;
                                value_s = (string)z_n.get_n(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j)).sql0_a, at_i);
                            }
                            i = (0 == ((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j)).sql_column_cnt_ix[0] ? z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j)).data_a) : 1 + i % ((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j)).sql_column_cnt_ix[0]);
                            if (z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j)).data_a) > i) {
                                type_c_ni.c = z_n.get_c(((ii_data_l)z_n.get_n(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j)).data_a, i)).type1_s, 0);
                            }
                            break;
                        }
                        if (z_n.equal_b(key_s, "$_SQL_COUNT")) {
                            value_s = "" + ((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j)).sql_record_cnt_ix[0];
                            step = step_number;
                            break;
                        }
                        if (z_n.equal_b(key_s, "$_SQL_COLUMN")) {
                            value_s = "" + ((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, j)).sql_column_cnt_ix[0];
                            step = step_number;
                            break;
                        }
                    }
                    break;
                }
                return set_data_err_b(s2_si);
            }
            // #NAME is searched in common_a, refused for program_c 'T' unless sw_cgi is set. A
            // missing name is an error only when sw_ii is 1; otherwise it gives empty text.
            if (z_n.starts_with_b(key_s, "#")) {
                if (z_mt_n.program_c == 'T' && z_n.sw_cgi == 0) {
                    z_n.err_s = "bad (data name time-job #..) (" + s2_si + ")";
                    return false;
                }
                find_name_i = i;
                bool found_b = find_name_b(key_s, z_n.common_a);
                i = find_name_i;
                data_n = find_name_data_n;
                if (found_b) {
                    step = step_data;
                    break;
                }
                if (sw_ii == 1) {
                    z_n.err_s = "not found (data name) (#" + s2_si + ")";
                    return false;
                }
                value_s = "";
                step = step_text;
                break;
            }
            // !NAME calls get_keep with the name and then reads sql_n.sql_a: exactly two entries
            // with an empty second one give the first as the value, and anything else gives empty
            // text. It is refused for program_c 'T' and while now_kind_s starts with STOP.
            if (z_n.starts_with_b(key_s, "!")) {
                if (z_mt_n.program_c == 'T') {
                    z_n.err_s = "bad (data name time-job !..) (" + s2_si + ")";
                    return false;
                }
                if (z_n.starts_with_b(now_kind_s, "STOP")) {
                    z_n.err_s = "bad (data name STOP.. !..) (" + s2_si + ")";
                    return false;
                }
                get_keep(z_n.substring_s(key_s, 1));
                if (z_n.count(z_mt_n.sql_n.sql_a) == 2 && z_n.equal_b((string)z_n.get_n(z_mt_n.sql_n.sql_a, 1), "")) {
                    value_s = (string)z_n.get_n(z_mt_n.sql_n.sql_a, 0);
                } else {
                    value_s = "";
                }
                step = step_text;
                break;
            }
            // Names without a prefix leave the loop with step 0 or 1 and are resolved as columns
            // below.
            break;
        }
        // A column is searched in data_a, then set_a, then work_a, and the first match wins, so a
        // name found in both data_a and set_a takes data_a's value. A name found nowhere is an
        // error.
        if (step_lookup >= step) {
            if (set_data_data_b(key_s, data_a)) {
                step = step_found;
            } else if (set_data_data_b(key_s, set_a)) {
                step = step_found;
            } else if (set_data_data_b(key_s, work_a)) {
                step = step_found;
            } else {
                return set_data_err_b(s2_si);
            }
        }
        // A found column supplies field, value and type together, and step_compare then skips the
        // field and number stages so that type stays.
        if (step_found >= step) {
            data_n = set_data_data_n;
            value_s = set_data_data_s;
            type_c_ni.c = set_data_type_c;
            step = step_compare;
        }
        // step_data takes the value and type from data_n; an empty type1_s gives a blank type.
        if (step_data >= step) {
            value_s = data_n.data_s;
            type_c_ni.c = 1 <= z_n.length(data_n.type1_s) ? z_n.get_c(data_n.type1_s, 0) : ' ';
            step = step_compare;
        }
        // Numeric results are typed '+' and then fall into the text stage, which also clears
        // data_n.
        if (step_number >= step) {
            type_c_ni.c = '+';
        }
        // With data_n cleared, the @ field options below fail for built-in and text results,
        // because these have no field.
        if (step_text >= step) {
            data_n = null;
        }
        if (step_compare >= step) {
            // With a position suffix, set_unicode_s cuts value_s using the start, the length or -1
            // and unicode_sw. The cut comes before the @ option, so NAME@LENGTH[1;3] measures the
            // cut text.
            if (from_ni.i == -1) {
                s_ni.s = value_s;
            } else {
                s_ni.s = z_n.set_unicode_s(value_s, from_ni.i, count_ni.i, unicode_sw);
            }
            // The option works on the final text. @COUNT, @FORM_LENGTH and @LENGTH measure it with
            // three different counters and type the result '+', and most of the others transform
            // the text and type it ' '.
            if (!z_n.equal_b(option_s, "")) {
                if (z_n.equal_b(option_s, "@COUNT")) {
                    s_ni.s = z_n.to_string_s(z_n.unicode_length(s_ni.s));
                    type_c_ni.c = '+';
                } else if (z_n.equal_b(option_s, "@FORM_LENGTH")) {
                    s_ni.s = z_n.to_string_s(z_n.form_length(s_ni.s));
                    type_c_ni.c = '+';
                } else if (z_n.equal_b(option_s, "@LENGTH")) {
                    s_ni.s = z_n.to_string_s(z_n.length(s_ni.s));
                    type_c_ni.c = '+';
                } else if (z_n.equal_b(option_s, "@LOWER")) {
                    s_ni.s = z_n.lower_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@UPPER")) {
                    s_ni.s = z_n.upper_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@ARG")) {
                    s_ni.s = z_n.arg_set_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@CODE")) {
                    // @CODE of empty text gives 1; otherwise it gives kind_code of the first
                    // character.
                    s_ni.s = !z_n.equal_b(s_ni.s, "") ? "" + z_n.kind_code(z_n.get_c(s_ni.s, 0)) : "1";
                    type_c_ni.c = '+';
                } else if (z_n.equal_b(option_s, "@CODE39")) {
                    s_ni.s = z_n.code39_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@DATE_GOOD")) {
                    s_ni.s = z_n.date_good_s(s_ni.s, 0);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@DATETIME")) {
                    s_ni.s = z_n.date_time_edit_s(s_ni.s, 2);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@DATETIME_GOOD")) {
                    s_ni.s = z_n.date_time_good_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@DIGIT11")) {
                    s_ni.s = z_n.digit11_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@EDIT_ERROR")) {
                    z_mt_n.edit_b(s_ni, s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@FULL_SIZE")) {
                    s_ni.s = z_n.full_size_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@JAN")) {
                    s_ni.s = z_n.jan_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@NEXT")) {
                    s_ni.s = z_n.next_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@SPACE")) {
                    // @SPACE turns each character below space into a space, keeping the length;
                    // unlike the others here it leaves the type unchanged.
                    string space_from_s = s_ni.s;
                    s_ni.s = "";
                    i = 0;
                    while (i < z_n.length(space_from_s)) {
                        s_ni.s = s_ni.s + (' ' <= z_n.get_c(space_from_s, i) ? z_n.get_c(space_from_s, i) : ' ');
                        i++;
                    }
                } else if (z_n.equal_b(option_s, "@SPACE_ERASE")) {
                    s_ni.s = z_n.replace_s(s_ni.s, " ", "");
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@TRIM")) {
                    s_ni.s = z_n.trim_s(s_ni.s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@URL_DECODE")) {
                    s_ni.s = z_n.url_decode_s(s_ni.s, url_encode_decode_s);
                    type_c_ni.c = ' ';
                } else if (z_n.equal_b(option_s, "@URL_ENCODE")) {
                    s_ni.s = z_n.url_encode_s(s_ni.s, url_encode_decode_s);
                    type_c_ni.c = ' ';
                } else {
                    // The options below read the field object itself, so they need data_n: they
                    // work for field results such as _DATA, @ names, &NAME, # names and columns,
                    // and fail through set_data_err2_b for text and number results.
                    if (data_n == null) {
                        return set_data_err2_b(option_s);
                    }
                    if (z_n.equal_b(option_s, "@LENGTH0")) {
                        s_ni.s = z_n.to_string_s(data_n.length0);
                        type_c_ni.c = '+';
                    } else if (z_n.equal_b(option_s, "@LENGTH1")) {
                        s_ni.s = z_n.to_string_s(data_n.length1);
                        type_c_ni.c = '+';
                    } else if (z_n.equal_b(option_s, "@LENGTH2")) {
                        s_ni.s = z_n.to_string_s(data_n.length2);
                        type_c_ni.c = '+';
                    } else if (z_n.equal_b(option_s, "@MARK1")) {
                        s_ni.s = z_n.to_string_s(data_n.mark1_c);
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(option_s, "@MARK2")) {
                        s_ni.s = z_n.to_string_s(data_n.mark2_c);
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(option_s, "@MARK3")) {
                        s_ni.s = data_n.mark3_s;
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(option_s, "@MARK4")) {
                        s_ni.s = data_n.mark4_s;
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(option_s, "@OLD")) {
                        // @OLD gives data_save_s with the field's own type letter, the only field
                        // option here that keeps a value type.
                        s_ni.s = data_n.data_save_s;
                        type_c_ni.c = 1 <= z_n.length(data_n.type1_s) ? z_n.get_c(data_n.type1_s, 0) : ' ';
                    } else if (z_n.equal_b(option_s, "@SELECT")) {
                        s_ni.s = data_n.select_s;
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(option_s, "@TITLE")) {
                        s_ni.s = data_n.title_s;
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(option_s, "@TYPE1")) {
                        s_ni.s = data_n.type1_s;
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(option_s, "@TYPE2")) {
                        s_ni.s = z_n.to_string_s(data_n.type2_c);
                        type_c_ni.c = ' ';
                    } else if (z_n.equal_b(option_s, "@WHERE")) {
                        s_ni.s = data_n.where_s;
                        type_c_ni.c = ' ';
                    } else {
                        return set_data_err2_b(option_s);
                    }
                }
            }
        }
        // Reaching the end means s_ni holds the result, written by the output stage or earlier for
        // the step_done forms.
        return true;
    }
}
