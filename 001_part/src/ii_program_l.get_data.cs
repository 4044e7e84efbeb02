/*
 * Turns one data reference, given as text, into a value string and a one-character type code,
 * written into s_ni and type_c_ni. It returns false on failure. The text may be a quoted literal,
 * a number or hex code, an underscore keyword, a function or condition, a name with a ^, @, &, $,
 * # or ! prefix, or a plain field name, and any of these may carry a [start;length] cut and an @
 * option. Each branch sets step to the stage it reached, and the chain of stage blocks at the end
 * finishes the value: list lookup, copying the found field, marking numbers, cutting, then
 * applying the option. Arguments in parentheses are resolved by calling get_data_b recursively.
 * Several keywords read and change instance state (where_and_s, order_by_s, group_by_s,
 * cube_rollup_s, continue_s, o_sql_s, o_into_s), so the order in which references are resolved
 * changes what they return.
 */
using System;

public partial class ii_program_l
{
	/// <summary>
	/// s1_si and s2_si are joined before parsing, but only s2_si is quoted in error messages. An
	/// sw_ii of 1 makes a missing # common name an error; any other value lets it resolve to an
	/// empty string.
	/// </summary>
	private bool get_data_b(ii_zz_l s_ni, ii_zz_l type_c_ni, string s1_si, string s2_si, int sw_ii)
	{
		// The st_ constants are the stages of resolution, in order. step holds the stage reached.
		// The tail of the method runs every stage from step up to st_value, so a lower stage also
		// does the work of the stages after it.
		const int st_position = 1;
		const int st_name = 2;
		const int st_set_data = 3;
		const int st_data = 4;
		const int st_number = 5;
		const int st_string = 6;
		const int st_value = 7;
		// st_done lies above st_value, so a value settled by the number or hex check skips every
		// stage block, including the cut and the option.
		const int st_done = 8;
		string
			text_s;
		// text_s keeps the original case for the literal, number and position checks; key_s below
		// is the trimmed upper-case form that all keyword matching uses.
		text_s = s1_si + s2_si;
		s_ni.s = "";
		// Both outputs are reset first, so each early return true leaves a defined string and the
		// blank type code.
		type_c_ni.c = ' ';
		ii_data_l
			data_n;
		ii_zz_l
			from_ni,
			count_ni,
			word_at_ni,
			word_n,
			sep_n,
			sub_ni,
			sub_type_ni,
			edit_n,
			alias1_ni,
			alias2_ni,
			alias3_ni,
			alias4_ni;
		int
			idx,
			unicode_sw,
			step,
			hex_i,
			dot_i,
			found_i,
			func_index,
			name_i,
			paren_i,
			xml_json_i,
			raw_i,
			case_i,
			arg_i,
			date_i,
			param_cnt,
			call_i,
			insert_i,
			from_i,
			cut_i,
			j,
			end_i,
			arg_cnt,
			link_i;
		bool
			found_b;
		string
			result_s,
			option_s,
			key_s,
			value_kind_s,
			like_s,
			op_s,
			op2_s,
			col_s,
			value_s,
			left_s,
			right_s,
			last_s,
			out_s,
			prefix_s,
			sep_s,
			open_s,
			close_s,
			quote_s,
			tag_s,
			work_s;
		string[]
			arg_sx,
			val_sx;
		ii_program_l
			program_n;
		// data_n starts as an empty record. It is replaced when a field is found and set to null
		// for plain strings, and the field options at the end depend on which of these holds.
		data_n = new ii_data_l();
		from_ni = new ii_zz_l();
		count_ni = new ii_zz_l();
		// from_ni.i = -1 means no [start;length] cut was given, and the value is returned whole. count_ni.i =
		// -1 is the length used when only a start is given.
		from_ni.i = count_ni.i = -1;
		// unicode_sw is passed to set_unicode_s. It becomes 0 when the position is written with a double
		// semicolon, as in "[3;;5]".
		unicode_sw = 1;
		// A step of 0 means nothing is settled yet. The stage tail treats it like st_position, so
		// an unmatched key ends in the plain field lookup.
		step = 0;
		result_s = "";
		option_s = "";
		word_at_ni = new ii_zz_l();
		word_n = new ii_zz_l();
		sep_n = new ii_zz_l();
		edit_n = new ii_zz_l();
		value_kind_s = "";
		like_s = "";
		op_s = "";
		op2_s = "";
		// Empty text is an empty value with type ' '; no lookup is done.
		if (z_n.equal_b(text_s, ""))
		{
			s_ni.s = "";
			return true;
		}
		else if (1 < z_n.length(text_s)
			&& '\'' == z_n.get_c(text_s, 0)
			&& '\'' == z_n.get_c(text_s, z_n.length(text_s) - 1))
		{
			// Text wrapped in single quotes is a literal: the outer quotes are dropped and each
			// doubled quote becomes one, so 'it''s' gives it's. A lone quote of length 1 does not
			// qualify, and no cut or option is applied to a literal.
			s_ni.s = z_n.replace_s(z_n.substring_s(text_s, 1, z_n.length(text_s) - 2), "''", "'");
			return true;
		}
		// Default key when there is no position; the position block below rebuilds it from the
		// text before '['.
		key_s = z_n.trim_s(z_n.upper_s(text_s));
		//
		// position [start;length]
		//
		word_at_ni.i = z_n.index(text_s, '[');
		// Only a '[' after the first character starts a position. A leading '[' at index 0, or
		// none at all, leaves the text whole.
		if (0 < word_at_ni.i)
		{
			while (true)
			{
				// The key becomes the text before '[', so "NAME[2;3]" is looked up as NAME.
				key_s = z_n.upper_s(z_n.trim_s(z_n.substring_s(text_s, 0, word_at_ni.i)));
				word_at_ni.i++;
				// When only blanks precede the '[', the bracket is kept as part of the name: key_s
				// is rebuilt from the whole text and step stays 0.
				if (z_n.equal_b(key_s, ""))
				{
					key_s = z_n.trim_s(z_n.upper_s(text_s));
					word_at_ni.i = 0;
					break;
				}
				// word_b reads from word_at_ni up to ';' or ']', leaving the word in word_n.s and
				// the separator met in sep_n.c. If it returns false, the method fails.
				if (!z_n.word_b(word_n, word_at_ni, sep_n, text_s, ";]", 1))
					return false;
				if (';' == sep_n.c)
				{
					while (true)
					{
						// Skips control characters after the ';'. A second ';' after them sets unicode_sw
						// to 0.
						if (z_n.length(text_s) > word_at_ni.i
							&& ' ' > z_n.get_c(text_s, word_at_ni.i))
							word_at_ni.i++;
						else
							break;
					}
					if (z_n.length(text_s) > word_at_ni.i
						&& ';' == z_n.get_c(text_s, word_at_ni.i))
					{
						unicode_sw = 0;
						word_at_ni.i++;
					}
				}
				// The start text goes through compute_b into from_ni.i. A start of 0 is rejected,
				// so "NAME[0]" fails with "bad (position)".
				if (!compute_b(from_ni, word_n.s))
					return false;
				if (0 == from_ni.i)
				{
					z_n.err_s = "bad (position) (" + word_n.s + ") ";
					return false;
				}
				// With a ';' the length is read up to ']', so "NAME[3;5]" gives start 3 and count
				// 5, while "NAME[3]" keeps count -1.
				if (';' == sep_n.c)
				{
					if (!z_n.word_b(word_n, word_at_ni, sep_n, text_s, "]", 1))
						return false;
					if (!compute_b(count_ni, word_n.s))
						return false;
				}
				// st_position marks a cut to apply at the end, and it keeps the number and hex
				// checks from running on the bracketed text.
				step = st_position;
				break;
			}
		}
		//
		// number, hex
		//
		if (0 == step)
		{
			hex_i = 0;
			while (true)
			{
				// z_n.return_b is read after each parse as its success flag. Text that parses as a
				// decimal, or else as a double, is returned as written with type '-' and skips
				// every later stage.
				z_n.to_decimal_d(text_s, '-', z_n.decimal_d(0), 0);
				if (z_n.return_b)
				{
					s_ni.s = text_s;
					type_c_ni.c = '-';
					step = st_done;
					break;
				}
				z_n.to_double_o(text_s, 0d, 0);
				if (z_n.return_b)
				{
					s_ni.s = text_s;
					type_c_ni.c = '-';
					step = st_done;
					break;
				}
				result_s = z_n.upper_s(text_s);
				// A "0X" prefix with one to four more characters is read as hex digits up to the
				// first non-hex one and returned as the single character with that code. "0x4A"
				// gives hex_i 4*16+10 = 74; "0XZ" stops at once and gives code 0. The type stays '
				// '.
				if (z_n.starts_with_b(result_s, "0X") && 3 <= z_n.length(result_s) && 6 >= z_n.length(result_s))
				{
					for (i = 2; z_n.length(result_s) > i; i++)
					{
						if (-1 == z_n.hex(z_n.get_c(result_s, i)))
							break;
						hex_i = hex_i * 16 + z_n.hex(z_n.get_c(result_s, i));
					}
					s_ni.s = z_n.to_string_s((char)hex_i);
					step = st_done;
					break;
				}
				// Anything else leaves step at 0 and goes on to name resolution.
				break;
			}
		}
		// This loop also runs only once, as a block to break out of. Each branch sets step and
		// breaks, and the stage tail then finishes the value.
		while (st_position >= step)
		{
			//
			// separate
			//
			if (z_n.length(key_s) > 2)
			{
				// An '@' found from index 1 on splits off the option, so "NAME@LENGTH" gives key
				// NAME and option @LENGTH. A leading '@' stays part of a fix name, and keys of two
				// characters or fewer are never split.
				i = z_n.index(key_s, '@', 1);
				if (-1 != i)
				{
					option_s = z_n.upper_s(z_n.substring_s(key_s, i));
					key_s = z_n.upper_s(z_n.substring_s(key_s, 0, i));
				}
			}
			if (z_n.starts_with_b(key_s, "_"))
			{
				// Keys starting with '_' are system keywords. Each case sets result_s and step:
				// st_string for text, or st_number so that the tail sets the type to '+'. A key
				// matching no case leaves step at 0 or st_position and is tried against the
				// patterns after the switch.
				switch (key_s)
				{
					case "_":
						result_s = " ";
						step = st_string;
						break;
					case "_$":
						result_s = "$";
						step = st_string;
						break;
					case "_#":
						result_s = "#";
						step = st_string;
						break;
					case "_A":
						result_s = "@";
						step = st_string;
						break;
					case "_AND_SPACE":
						result_s = (z_n.equal_b(and_space_s, "") ? "" : " AND(" + and_space_s + ")");
						step = st_string;
						break;
					case "_ARG":
						result_s = arg_s;
						step = st_string;
						break;
					case "_C":
						result_s = z_mt_n.db_n.c_s;
						step = st_string;
						break;
					case "_CGI_INFO":
						result_s = z_n.cgi_info_s;
						step = st_string;
						break;
					case "_CGI_INFO_BEGIN":
						result_s = z_n.cgi_info_begin_s;
						step = st_string;
						break;
					case "_CGI_INFO_JOB":
						result_s = z_n.cgi_info_job_s;
						step = st_string;
						break;
					case "_CGI_INFO_END":
						result_s = z_n.cgi_info_end_s;
						step = st_string;
						break;
					case "_CHECK_TYPE":
						result_s = z_mt_n.db_n.CHECK_TYPE_S;
						step = st_string;
						break;
					case "_CHECK1_TYPE":
						result_s = z_mt_n.db_n.CHECK_TYPE_S;
						step = st_string;
						break;
					case "_CHECK2_TYPE1":
						result_s = z_n.CHECK2_TYPE1_CHAR_S + "," + z_n.CHECK2_TYPE1_NCHAR_S + "," + z_n.CHECK2_TYPE1_DECIMAL_S + "," + z_n.CHECK2_TYPE1_DATETIME_S + "," + z_n.CHECK2_TYPE1_FLOAT_S;
						step = st_string;
						break;
					case "_CHECK2_TYPE1_CHAR":
						result_s = z_n.CHECK2_TYPE1_CHAR_S;
						step = st_string;
						break;
					case "_CHECK2_TYPE1_NCHAR":
						result_s = z_n.CHECK2_TYPE1_NCHAR_S;
						step = st_string;
						break;
					case "_CHECK2_TYPE1_DECIMAL":
						result_s = z_n.CHECK2_TYPE1_DECIMAL_S;
						step = st_string;
						break;
					case "_CHECK2_TYPE1_FLOAT":
						result_s = z_n.CHECK2_TYPE1_FLOAT_S;
						step = st_string;
						break;
					case "_CHECK2_TYPE1_DATETIME":
						result_s = z_n.CHECK2_TYPE1_DATETIME_S;
						step = st_string;
						break;
					case "_CHECK2_TYPE1_INT":
						result_s = z_n.CHECK2_TYPE1_INT_S;
						step = st_string;
						break;
					case "_CHECK2_TYPE2_CHAR":
						result_s = z_n.CHECK2_TYPE2_CHAR_S;
						step = st_string;
						break;
					case "_CHECK2_TYPE2_NCHAR":
						result_s = z_n.CHECK2_TYPE2_NCHAR_S;
						step = st_string;
						break;
					case "_CHECK2_TYPE2_DECIMAL":
						result_s = z_n.CHECK2_TYPE2_DECIMAL_S;
						step = st_string;
						break;
					case "_(C":
					case "_C(":
					case "_CL":
						result_s = z_mt_n.db_n.cl_s;
						step = st_string;
						break;
					case "_CODE":
						result_s = code_s;
						step = st_string;
						break;
					case "_CODE39":
						result_s = code39_s;
						step = st_string;
						break;
					case "_COMPUTER":
						// The machine name is upper-cased and its '-' characters become '_';
						// _COMPUTER_NAME below returns it without that replacement.
						result_s = z_n.replace_s(z_n.upper_s(z_n.machine_name_s()), '-', '_');
						step = st_string;
						break;
					case "_COMPUTER_NAME":
						result_s = z_n.upper_s(z_n.machine_name_s());
						step = st_string;
						break;
					case "_COUNTER":
						// Entry 0 of common_a supplies both the counter value and, from the first
						// character of its type1_s, the type code.
						result_s = ((ii_data_l)z_n.get_n(z_n.common_a, 0)).data_s;
						type_c_ni.c = z_n.get_c(((ii_data_l)z_n.get_n(z_n.common_a, 0)).type1_s, 0);
						step = st_string;
						break;
					case "_)C":
					case "_C)":
					case "_CR":
						result_s = z_mt_n.db_n.cr_s;
						step = st_string;
						break;
					case "_DATE":
						result_s = date_s;
						step = st_string;
						break;
					case "_DATE_GOOD":
						result_s = date_good_s;
						step = st_string;
						break;
					case "_DATETIME":
						result_s = date_time_s;
						step = st_string;
						break;
					case "_DATETIME_GOOD":
						result_s = date_time_good_s;
						step = st_string;
						break;
					case "_DIGIT11":
						result_s = digit11_s;
						step = st_string;
						break;
					case "_DB":
						result_s = "" + z_n.db_c;
						step = st_string;
						break;
					case "_DB_ERROR":
						result_s = z_n.db_error_s;
						step = st_string;
						break;
					case "_DB_HEADER":
						// For db_c 'D' only the first character of real_test_s is returned. For
						// 'I' the parts are joined with "_", so system_s "ABC" and real_test_s
						// "REAL" give "I_ABC_R"; other codes join with user_sep_s, and 'P'
						// lower-cases the whole.
						result_s = ('D' == z_n.db_c ? "" : ("I" + ('I' == z_n.db_c ? "_" : z_mt_n.db_n.user_sep_s) + z_n.system_s + ('I' == z_n.db_c ? "_" : z_mt_n.db_n.user_sep_s))) + z_n.substring_s(z_n.real_test_s, 0, 1);
						if ('P' == z_n.db_c)
							result_s = z_n.lower_s(result_s);
						step = st_string;
						break;
					case "_DB_I_ERROR":
						result_s = z_n.db_i_error_s;
						step = st_string;
						break;
					case "_DB_SOFT":
						result_s = z_n.db_soft_s;
						step = st_string;
						break;
					case "_DRIVES":
						result_s = z_n.drives_s();
						step = st_string;
						break;
					case "_E":
						result_s = z_mt_n.db_n.e_s;
						step = st_string;
						break;
					case "_EC":
						result_s = z_mt_n.db_n.ec_s;
						step = st_string;
						break;
					case "_EDIT":
						result_s = edit_s;
						step = st_string;
						break;
					case "_EDIT_ERROR":
						result_s = edit_error_s;
						step = st_string;
						break;
					case "_ENVIRONMENT":
						result_s = environment_s;
						step = st_string;
						break;
					case "_ERROR":
						result_s = z_n.err_s;
						step = st_string;
						break;
					case "_EXE_NAME":
						result_s = z_n.exe_name_s;
						step = st_string;
						break;
					case "_EXE_OPTION":
						result_s = z_n.exe_option_s;
						step = st_string;
						break;
					case "_EXE_PARAM":
						result_s = z_n.exe_param_s;
						step = st_string;
						break;
					case "_EXE_PATH":
						result_s = z_n.exe_path_s;
						step = st_string;
						break;
					case "_FIND_CHAR":
						result_s = find_char_s;
						step = st_number;
						break;
					case "_FIND_CHAR_NOT":
						result_s = find_char_not_s;
						step = st_number;
						break;
					case "_FIND_CHAR_LAST":
						result_s = find_char_last_s;
						step = st_number;
						break;
					case "_FIND_CHAR_LAST_NOT":
						result_s = find_char_last_not_s;
						step = st_number;
						break;
					case "_FIND_COUNT":
						result_s = find_count_s;
						step = st_number;
						break;
					case "_FIND_REPEAT":
						result_s = find_repeat_s;
						step = st_number;
						break;
					case "_FIND_STRING":
						result_s = find_string_s;
						step = st_number;
						break;
					case "_FIND_STRING_NOT":
						result_s = find_string_not_s;
						step = st_number;
						break;
					case "_FIND_STRING_LAST":
						result_s = find_string_last_s;
						step = st_number;
						break;
					case "_FIND_STRING_LAST_NOT":
						result_s = find_string_last_not_s;
						step = st_number;
						break;
					case "_FOR":
						result_s = z_mt_n.db_n.for_s;
						step = st_number;
						break;
					case "_FROM":
						result_s = z_mt_n.db_n.from_s;
						step = st_number;
						break;
					case "_PART":
						result_s = z_n.part_s;
						step = st_string;
						break;
					case "_PI":
						result_s = "3.14159265358979";
						step = st_number;
						break;
					case "_SETUP":
						result_s = z_n.setup_s;
						step = st_string;
						break;
					case "_SPACE":
						result_s = space_s;
						step = st_string;
						break;
					case "_SPACE_ERASE":
						result_s = space_erase_s;
						step = st_string;
						break;
					case "_SQL":
						result_s = z_n.sql_s;
						step = st_string;
						break;
					case "_SQL_FILE":
						result_s = z_n.job_s + z_n.hh_s + z_n.mm_s;
						step = st_string;
						break;
					case "_SQL_FILE_COUNT":
						result_s = "" + file_record_cnt;
						step = st_number;
						break;
					case "_SQL_FILE_COLUMN":
						result_s = "" + file_column_cnt;
						step = st_number;
						break;
					case "_SQL_OLD":
						result_s = z_n.sql_old_s;
						step = st_string;
						break;
					case "_FRAMEWORK":
						result_s = "" + z_n.FRAMEWORK_C;
						step = st_string;
						break;
					case "_FROM_WORK":
						result_s = "";
						step = st_number;
						break;
					case "_FROM_COUNT":
						result_s = "" + z_n.count(join_a);
						step = st_number;
						break;
					case "_FROM_DUAL":
						// Each '*' in from_dual_s is replaced by system_s followed by the first
						// character of real_test_s.
						result_s = z_n.replace_s(z_mt_n.db_n.from_dual_s, "*", z_n.system_s + z_n.substring_s(z_n.real_test_s, 0, 1));
						step = st_string;
						break;
					case "_FULL_SIZE":
						result_s = full_size_s;
						step = st_string;
						break;
					case "_FUNC_BEGIN":
						result_s = z_mt_n.db_n.func_begin_s;
						step = st_string;
						break;
					case "_FUNC_END":
						result_s = z_mt_n.db_n.func_end_s;
						step = st_string;
						break;
					case "_FUNC_RETURNS":
						result_s = z_mt_n.db_n.func_returns_s;
						step = st_string;
						break;
					case "_HAVING":
						result_s = having_s;
						step = st_string;
						break;
					case "_HHMM":
						result_s = z_n.hh_s + z_n.mm_s;
						step = st_string;
						break;
					case "_ICHART":
					case "_IPRINT":
						// The executable name is built from key_s without its leading "_", so
						// "_IPRINT" gives "IPRINT" plus the os and framework characters plus
						// ".EXE".
						result_s = z_n.get_bin_path_s() + z_n.substring_s(key_s, 1) + z_n.os_c + z_n.FRAMEWORK_C + ".EXE";
						step = st_string;
						break;
					case "_ICHART2":
					case "_IPRINT2":
						result_s = "";
						step = st_string;
						break;
					case "_INP_OUT":
						result_s = z_n.inp_out_s;
						step = st_string;
						break;
					case "_INSTANCE":
						result_s = z_n.instance_s;
						step = st_string;
						break;
					case "_I":
						result_s = z_n.get_bin_path_s();
						step = st_string;
						break;
					case "_IDB_L":
						result_s = z_n.lower_s("I_" + z_n.system_s + "_" + z_n.real_test_s);
						step = st_string;
						break;
					case "_IV":
						result_s = z_n.iv_s;
						step = st_string;
						break;
					case "_JAN":
						result_s = jan_s;
						step = st_string;
						break;
					case "_JOB":
						result_s = z_n.job_s;
						step = st_string;
						break;
					case "_JOB_CGI":
						result_s = z_n.job_cgi_s;
						step = st_string;
						break;
					case "_JOB_NAME":
						result_s = z_n.job_name_s;
						step = st_string;
						break;
					case "_JOB_PART":
						result_s = job_part_s;
						step = st_string;
						break;
					case "_JOB_PERMISSION":
						result_s = job_permission_s;
						step = st_string;
						break;
					case "_JSON":
						// The xml_json of the last json_a entry, or "0" when the list is empty;
						// _XML below does the same with xml_a.
						result_s = (0 == z_n.count(json_a) ? "0" : "" + ((ii_xml_json_l)z_n.get_n(json_a, z_n.count(json_a) - 1)).xml_json);
						step = st_number;
						break;
					case "_SQL_PERMISSION":
						result_s = sql_permission_s;
						step = st_string;
						break;
					case "_L":
						result_s = "{";
						step = st_string;
						break;
					case "_LANG":
						result_s = z_n.lang_s;
						step = st_string;
						break;
					case "_LANG_SYSTEM":
						result_s = z_n.lang_system_s;
						step = st_string;
						break;
					case "_LOCK1":
						result_s = z_mt_n.db_n.lock1_s;
						step = st_string;
						break;
					case "_LOCK2":
						result_s = z_mt_n.db_n.lock2_s;
						step = st_string;
						break;
					case "_LOGIN_ID":
						result_s = login_id_s;
						step = st_string;
						break;
					case "_LOGIN_ID_ADMIN":
						result_s = z_mt_n.db_n.admin_s;
						step = st_string;
						break;
					case "_LOWER":
						result_s = lower_s;
						step = st_string;
						break;
					case "_M":
					case "_MM":
					case "_MX":
						result_s = _pmx_s(key_s, z_n.real_test_s, "", job_permission_s, job_part_s);
						step = st_string;
						break;
					case "_M_REAL":
					case "_M_TEST":
						// Characters 3 to 6 of the key ("REAL" or "TEST") take the place of
						// real_test_s.
						result_s = _pmx_s(key_s, z_n.substring_s(key_s, 3, 4), "", job_permission_s, job_part_s);
						step = st_string;
						break;
					case "_MM_REAL":
					case "_MM_TEST":
						// One more 'M' shifts the name, so characters 4 to 7 are taken instead.
						result_s = _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), "", job_permission_s, job_part_s);
						step = st_string;
						break;
					case "_MENU_KIND":
						result_s = z_n.menu_kind_s;
						step = st_string;
						break;
					case "_MENU_PERMISSION":
						result_s = z_n.menu_permission_s;
						step = st_string;
						break;
					case "_MENU_SECURITY":
						result_s = z_n.menu_security_s;
						step = st_string;
						break;
					case "_N":
						result_s = z_mt_n.db_n.n_s;
						step = st_string;
						break;
					case "_NEXT":
						result_s = next_s;
						step = st_string;
						break;
					case "_NEW_LINE":
						result_s = z_n.new_line_s();
						step = st_string;
						break;
					case "_NOW_DATE":
						result_s = z_mt_n.db_n.now_date_s;
						step = st_string;
						break;
					case "_NOW0":
						result_s = z_mt_n.db_n.now0_s;
						step = st_string;
						break;
					case "_NOW8":
						result_s = z_mt_n.db_n.now8_s;
						step = st_string;
						break;
					case "_NOW17":
						result_s = z_mt_n.db_n.now17_s;
						step = st_string;
						break;
					case "_O":
						result_s = o_o_s;
						step = st_string;
						break;
					case "_O_INSERT":
					case "_O_INSERT2":
					case "_O_UPDATE_ADD":
					case "_O_UPDATE_ADD2":
					case "_O_UPDATE_CHANGE":
					case "_O_UPD_CHA":
					case "_O_UPDATE_CHANGE2":
					case "_O_UPD_CHA2":
						result_s = o_insert_update_s(key_s);
						step = st_string;
						break;
					case "_O_DATA":
						result_s = z_mt_n.db_n.o_data_s;
						step = st_string;
						break;
					case "_O_DATA_SQL":
						result_s = z_mt_n.db_n.o_data_sql_s;
						step = st_string;
						break;
					case "_O_DEFAULT":
						result_s = z_mt_n.db_n.o_default_s;
						step = st_string;
						break;
					case "_O_ELSE":
						result_s = z_mt_n.db_n.o_end_s + "  ELSE BEGIN ";
						step = st_string;
						break;
					case "_O_END":
						result_s = z_mt_n.db_n.o_end_s;
						step = st_string;
						break;
					case "_O_END_IF":
						result_s = z_mt_n.db_n.o_end_if_s;
						step = st_string;
						break;
					case "_O_EQUAL":
						result_s = z_mt_n.db_n.o_equal_s;
						step = st_string;
						break;
					case "_O_FD":
						result_s = z_mt_n.db_n.o_fd_s;
						step = st_string;
						break;
					case "_O_FROM":
						result_s = z_mt_n.db_n.o_from_s;
						step = st_string;
						break;
					case "_O_FS":
						result_s = z_mt_n.db_n.o_fs_s;
						step = st_string;
						break;
					case "_O_IF":
						result_s = z_mt_n.db_n.o_if_s;
						step = st_string;
						break;
					case "_O_IF_END":
						result_s = z_mt_n.db_n.o_end_s + " " + z_mt_n.db_n.o_end_if_s;
						step = st_string;
						break;
					case "_O_IN1":
						result_s = z_mt_n.db_n.o_in1_s;
						step = st_string;
						break;
					case "_O_IN2":
						result_s = z_mt_n.db_n.o_in2_s;
						step = st_string;
						break;
					case "_O_INTO":
						result_s = o_into_s;
						step = st_string;
						break;
					case "_O_NEW":
						result_s = z_mt_n.db_n.o_new_s;
						step = st_string;
						break;
					case "_O_OLD":
						result_s = z_mt_n.db_n.o_old_s;
						step = st_string;
						break;
					case "_O_DECLARE":
						result_s = z_mt_n.db_n.o_declare_s;
						step = st_string;
						break;
					case "_O_SET":
						result_s = z_mt_n.db_n.o_set_s;
						step = st_string;
						break;
					case "_O_SQL":
						result_s = o_sql_s;
						step = st_string;
						break;
					case "_O_THEN":
						result_s = z_mt_n.db_n.o_then_s;
						step = st_string;
						break;
					case "_O_WD":
						result_s = z_mt_n.db_n.o_wd_s;
						step = st_string;
						break;
					case "_O_WHERE":
						result_s = o_where_s + " AND Z_CANCEL=' '";
						step = st_string;
						break;
					case "_O_WHERE2":
						result_s = o_where_s;
						step = st_string;
						break;
					case "_O_WS":
						result_s = z_mt_n.db_n.o_ws_s;
						step = st_string;
						break;
					case "_OBJECT_AS":
						result_s = z_mt_n.db_n.object_as_s;
						step = st_string;
						break;
					case "_OBJECT_BEGIN":
						result_s = z_mt_n.db_n.object_begin_s;
						step = st_string;
						break;
					case "_OBJECT_END":
						result_s = z_mt_n.db_n.object_end_s;
						step = st_string;
						break;
					case "_OBJECT_MAIN":
						result_s = z_mt_n.db_n.object_main_s;
						step = st_string;
						break;
					case "_ORDER_COUNT":
						// A zero order_count falls back to the entry count of data_a less one,
						// since numbered columns use entries 1 and up (see _NAMEnnn).
						result_s = "" + ((0 == order_count) ? z_n.count(data_a) - 1 : order_count);
						step = st_number;
						break;
					case "_OS":
						result_s = "" + z_n.os_c;
						step = st_string;
						break;
					case "_OS_DRIVE":
						result_s = z_n.os_drive_s;
						step = st_string;
						break;
					case "_OS_VERSION":
						result_s = z_n.os_ver_s;
						step = st_string;
						break;
					case "_P":
						result_s = z_n.dir_s;
						step = st_string;
						break;
					case "_PASS_DAY":
						// Characters 6 and 7 of pass_date_s, or empty when it is not set.
						result_s = z_n.equal_b(z_mt_n.pass_date_s, "") ? "" : z_n.substring_s(z_mt_n.pass_date_s, 6, 2);
						step = st_string;
						break;
					case "_PASSWORD":
						result_s = z_n.password_s;
						step = st_string;
						break;
					case "_PASSWORD64_CHECK":
						result_s = z_n.password64_check_s;
						step = st_string;
						break;
					case "_PASSWORD_LINK":
						result_s = z_n.password_s;
						step = st_string;
						break;
					case "_PAGE_SW":
						result_s = z_n.page_sw_s;
						step = st_string;
						break;
					case "_PATH":
						result_s = z_n.get_tmp_path_s("");
						step = st_string;
						break;
					case "_PERMISSION":
						// These person keys fail with "not ready" until sw_security_b is set.
						if (false == sw_security_b)
						{
							z_n.err_s = "not ready (" + key_s + ")";
							return false;
						}
						result_s = z_n.person_permission_s;
						step = st_string;
						break;
					case "_PERSON":
						if (false == sw_security_b)
						{
							z_n.err_s = "not ready (" + key_s + ")";
							return false;
						}
						result_s = z_n.person_s;
						step = st_string;
						break;
					case "_SECURITY":
						if (false == sw_security_b)
						{
							z_n.err_s = "not ready (" + key_s + ")";
							return false;
						}
						result_s = z_n.person_security_s;
						step = st_string;
						break;
					case "_PERSON_NAME":
						if (false == sw_security_b)
						{
							z_n.err_s = "not ready (" + key_s + ")";
							return false;
						}
						result_s = z_n.person_name_s;
						step = st_string;
						break;
					case "_PP":
						result_s = z_n.menu_permission_s + z_n.part_s;
						step = st_string;
						break;
					case "_PP1":
						result_s = z_n.menu_permission_s;
						step = st_string;
						break;
					case "_PP2":
						result_s = z_n.part_s;
						step = st_string;
						break;
					case "_PROC":
						result_s = z_mt_n.db_n.proc_s;
						step = st_string;
						break;
					case "_PROC_L":
						result_s = z_mt_n.db_n.proc_l_s;
						step = st_string;
						break;
					case "_PROC_R":
						result_s = z_mt_n.db_n.proc_r_s;
						step = st_string;
						break;
					case "_PROGRAM_COUNT":
						result_s = "" + sql_record_cnt_ix[3];
						step = st_number;
						break;
					case "_PROGRAM_NO":
						result_s = "" + z_n.count(z_mt_n.program_list_n.a);
						step = st_number;
						break;
					case "_Q":
						result_s = "?";
						step = st_string;
						break;
					case "_R":
						result_s = "}";
						step = st_string;
						break;
					case "_RAND()":
						result_s = z_mt_n.db_n.cast_oracle1_s + z_mt_n.db_n.rand_s + z_mt_n.db_n.cast_oracle2_s;
						step = st_string;
						break;
					case "_RANDOM":
						result_s = z_mt_n.random_s(random_i);
						step = st_number;
						break;
					case "_READ_DATA":
						result_s = program_read_data_s;
						step = st_string;
						break;
					case "_READ1_DATA":
						result_s = read_nx[0].read_data_s;
						step = st_string;
						break;
					case "_READ2_DATA":
						result_s = read_nx[1].read_data_s;
						step = st_string;
						break;
					case "_REAL_TEST":
						result_s = z_n.real_test_s;
						step = st_string;
						break;
					case "_REAL_TEST_L":
						result_s = z_n.lower_s(z_n.real_test_s);
						step = st_string;
						break;
					case "_RECEIVE_LANG":
						result_s = z_n.receive_lang_s;
						step = st_string;
						break;
					case "_RECEIVE_SYSTEM":
						result_s = z_n.receive_system_s;
						step = st_string;
						break;
					case "_RECEIVE_JOB":
						result_s = z_n.receive_job_s;
						step = st_string;
						break;
					case "_RECEIVE_PERSON":
						result_s = z_n.receive_person_s;
						step = st_string;
						break;
					case "_RECEIVE_COMPUTER_NAME":
						result_s = z_n.receive_computer_name_s;
						step = st_string;
						break;
					case "_RECEIVE":
						result_s = z_n.receive_s;
						step = st_string;
						break;
					case "_RECEIVE_SW":
						result_s = z_n.receive_sw_s;
						step = st_string;
						break;
					case "_REGISTRY":
						result_s = z_n.registry_s;
						step = st_string;
						break;
					case "_REPEAT":
						result_s = z_mt_n.db_n.repeat_s;
						step = st_string;
						break;
					case "_S":
						result_s = "#";
						step = st_string;
						break;
					case "_PERSON_ADMIN":
						if (false == sw_security_b)
						{
							z_n.err_s = "not ready (" + key_s + ")";
							return false;
						}
						result_s = "";
						// Returns person_security_s when it is PERSON or ADMIN and
						// menu_permission_s is ZZZZ or equals person_permission_s, or when it is
						// GUEST. && binds tighter than ||, so GUEST needs no permission match;
						// every other case gives an empty string.
						if (z_n.equal_b(z_n.person_security_s, "PERSON", "ADMIN") && z_n.equal_b(z_n.menu_permission_s, "ZZZZ", z_n.person_permission_s)
							|| z_n.equal_b(z_n.person_security_s, "GUEST"))
							result_s = z_n.person_security_s;
						step = st_string;
						break;
					case "_SERVER":
						result_s = z_n.replace_s(z_n.server_name_s, '-', '_');
						step = st_string;
						break;
					case "_SERVER_NAME":
						result_s = z_n.server_name_s;
						step = st_string;
						break;
					case "_SET":
						result_s = z_n.set_s;
						step = st_string;
						break;
					case "_SET1":
						result_s = z_mt_n.db_n.set1_s ?? "";
						step = st_string;
						break;
					case "_SET2":
						result_s = z_mt_n.db_n.set2_s ?? "";
						step = st_string;
						break;
					case "_SPLIT_COUNT":
						result_s = "" + z_n.split_count;
						step = st_number;
						break;
					case "_SPLIT_CHAR_COUNT":
						result_s = "" + split_char_count;
						step = st_number;
						break;
					case "_SPLIT_FORM_COUNT":
						result_s = "" + split_form_count;
						step = st_number;
						break;
					case "_SQL_1_UPDATE":
						result_s = "" + z_n.db_record_cnt;
						step = st_number;
						break;
					case "_SQL_CHAR":
						result_s = "CHAR";
						step = st_string;
						break;
					case "_SQL_CHAR_SET":
						result_s = z_mt_n.db_n.sql_char_set_s;
						step = st_string;
						break;
					case "_SQL_COUNT":
						result_s = "" + sql_record_cnt_ix[0];
						step = st_number;
						break;
					case "_SQL_COUNT_123":
						result_s = "" + z_n.sql_count_123;
						step = st_number;
						break;
					case "_SQL_COLUMN":
						result_s = "" + sql_column_cnt_ix[0];
						step = st_number;
						break;
					case "_SQL_DECIMAL":
						result_s = "DECIMAL";
						step = st_string;
						break;
					case "_SQL_DATE":
						result_s = "DATE";
						step = st_string;
						break;
					case "_SQL_DATETIME":
						result_s = z_mt_n.db_n.sql_date_time_s;
						step = st_string;
						break;
					case "_SQL_FLOAT":
						result_s = "FLOAT";
						step = st_string;
						break;
					case "_SQL_INT":
						result_s = "INT";
						step = st_string;
						break;
					case "_SQL_LENGTH":
						result_s = z_mt_n.db_n.sql_length_s;
						step = st_number;
						break;
					case "_SQL_NCHAR":
						result_s = z_mt_n.db_n.sql_nchar_s;
						step = st_string;
						break;
					case "_SQL_NULL":
						result_s = z_mt_n.db_n.sql_null_s;
						step = st_string;
						break;
					case "_SQL_NVARCHAR":
						result_s = z_mt_n.db_n.sql_nvarchar_s;
						step = st_string;
						break;
					case "_SQL_REPEAT_COUNT":
						result_s = "" + sql_record_cnt_ix[5];
						step = st_number;
						break;
					case "_SQL_REPEAT_COLUMN":
						result_s = "" + sql_column_cnt_ix[5];
						step = st_number;
						break;
					case "_SQL_SET_COUNT":
						result_s = "" + sql_record_cnt_ix[4];
						step = st_number;
						break;
					case "_SQL_SET_COLUMN":
						result_s = "" + sql_column_cnt_ix[4];
						step = st_number;
						break;
					case "_SQL_VARCHAR":
						result_s = z_mt_n.db_n.sql_varchar_s;
						step = st_string;
						break;
					case "_SQL1_COUNT":
						result_s = "" + sql_record_cnt_ix[1];
						step = st_number;
						break;
					case "_SQL1_COLUMN":
						result_s = "" + sql_column_cnt_ix[1];
						step = st_number;
						break;
					case "_SQL2_COUNT":
						result_s = "" + sql_record_cnt_ix[2];
						step = st_number;
						break;
					case "_SQL2_COLUMN":
						result_s = "" + sql_column_cnt_ix[2];
						step = st_number;
						break;
					case "_START":
						result_s = ((ii_data_l)z_n.get_n(data_a, 0)).data_s;
						step = st_string;
						break;
					case "_STRING_0_9":
						result_s = "0123456789";
						step = st_string;
						break;
					case "_STRING_A_Z":
						result_s = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
						step = st_string;
						break;
					case "_SUBSTR":
						result_s = z_mt_n.db_n.substr_s;
						step = st_string;
						break;
					case "_SYSTEM":
						result_s = z_n.system_s;
						step = st_string;
						break;
					case "_SYSTEM_L":
						result_s = z_n.lower_s(z_n.system_s);
						step = st_string;
						break;
					case "_SYSTEM_NAME":
						result_s = z_n.system_name_s;
						step = st_string;
						break;
					case "_T":
						result_s = table_alias_s;
						step = st_string;
						break;
					case "_TABLE":
						// An empty table_s fails through set_data_err_b. Otherwise table_s goes
						// through edit_b, and its output in word_n.s is the result.
						if (z_n.equal_b(table_s, ""))
							return set_data_err_b(s2_si);
						z_mt_n.edit_b(word_n, table_s);
						result_s = word_n.s;
						step = st_string;
						break;
					case "_TIMEOUT_CONNECT":
						result_s = "" + z_n.timeout_connect;
						step = st_number;
						break;
					case "_TIMEOUT_SQL":
						result_s = "" + z_n.timeout_sql;
						step = st_number;
						break;
					case "_TMP":
						result_s = z_n.get_tmp_path_s(z_n.dir_s) ?? "";
						step = st_string;
						break;
					case "_TODAY":
						result_s = z_mt_n.sql_n.sql_date_s();
						step = st_string;
						break;
					case "_TODAY_CLIENT":
						// The first 8 characters of the client's current date and time;
						// _TODAY_TIME_CLIENT below takes 17.
						result_s = z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(), 0), 0, 8);
						step = st_string;
						break;
					case "_TODAY_TIME":
						result_s = z_mt_n.sql_n.sql_time_s();
						step = st_string;
						break;
					case "_TODAY_TIME_CLIENT":
						result_s = z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(), 0), 0, 17);
						step = st_string;
						break;
					case "_TRIM":
						result_s = z_n.trim_trim_s;
						step = st_string;
						break;
					case "_UPPER":
						result_s = upper_s;
						step = st_string;
						break;
					case "_URL":
						result_s = url_s;
						step = st_string;
						break;
					case "_URL_DECODE":
						result_s = url_decode_s;
						step = st_string;
						break;
					case "_URL_ENCODE":
						result_s = url_encode_s;
						step = st_string;
						break;
					case "_USER":
						result_s = z_n.user_name_s();
						step = st_string;
						break;
					case "_USER_DOMAIN":
						result_s = System.Environment.UserDomainName;
						step = st_string;
						break;
					case "_UTF8_GET":
						result_s = z_n.to_string_s(z_mt_n.db_n.utf8_get);
						step = st_number;
						break;
					case "_UTF8_SET":
						result_s = z_n.to_string_s(z_mt_n.db_n.utf8_set);
						step = st_number;
						break;
					case "_VARIABLE":
						result_s = variable_s;
						step = st_string;
						break;
					case "_VERSION1":
						result_s = "" + ii_version_l.VERSION1;
						step = st_number;
						break;
					case "_VERSION2":
						result_s = "" + ii_version_l.VERSION2;
						step = st_number;
						break;
					case "_W":
					case "_WW":
					case "_WX":
						result_s = _pmx_s(key_s, z_n.real_test_s, z_n.inp_out_s, job_permission_s, job_part_s);
						step = st_string;
						break;
					case "_W_I":
					case "_W_INP":
					case "_W_O":
					case "_W_OUT":
						// Character 3 ('I' or 'O') is taken as the input or output kind.
						result_s = _pmx_s(key_s, z_n.real_test_s, z_n.substring_s(key_s, 3, 1), job_permission_s, job_part_s);
						step = st_string;
						break;
					case "_W_REAL":
					case "_W_TEST":
						result_s = _pmx_s(key_s, z_n.substring_s(key_s, 3, 4), z_n.inp_out_s, job_permission_s, job_part_s);
						step = st_string;
						break;
					case "_W_REAL_I":
					case "_W_REAL_INP":
					case "_W_REAL_O":
					case "_W_REAL_OUT":
					case "_W_TEST_I":
					case "_W_TEST_INP":
					case "_W_TEST_O":
					case "_W_TEST_OUT":
						// Characters 3 to 6 give REAL or TEST and character 8 the I/O letter, so
						// "_W_REAL_INP" passes "REAL" and "I".
						result_s = _pmx_s(key_s, z_n.substring_s(key_s, 3, 4), z_n.substring_s(key_s, 8, 1), job_permission_s, job_part_s);
						step = st_string;
						break;
					case "_WW_I":
					case "_WW_INP":
					case "_WW_O":
					case "_WW_OUT":
						result_s = _pmx_s(key_s, z_n.real_test_s, z_n.substring_s(key_s, 4, 1), job_permission_s, job_part_s);
						step = st_string;
						break;
					case "_WW_REAL":
					case "_WW_TEST":
						result_s = _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), z_n.inp_out_s, job_permission_s, job_part_s);
						step = st_string;
						break;
					case "_WW_REAL_I":
					case "_WW_REAL_INP":
					case "_WW_REAL_O":
					case "_WW_REAL_OUT":
					case "_WW_TEST_I":
					case "_WW_TEST_INP":
					case "_WW_TEST_O":
					case "_WW_TEST_OUT":
						// The extra 'W' shifts both parts by one: characters 4 to 7 and character
						// 9.
						result_s = _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), z_n.substring_s(key_s, 9, 1), job_permission_s, job_part_s);
						step = st_string;
						break;
					case "_WHERE_AND":
						// Returns the current where_and_s and then sets it to "AND", so every
						// later use yields AND until a _WHERE key sets it back to WHERE.
						result_s = where_and_s;
						where_and_s = "AND";
						step = st_string;
						break;
					case "_WINDOW":
						result_s = z_mt_n.window_s;
						step = st_string;
						break;
					case "_WMI":
						result_s = wmi_s;
						step = st_string;
						break;
					case "_WORK":
						result_s = z_mt_n.work_s();
						step = st_string;
						break;
					case "_WORK_TABLE":
						result_s = z_mt_n.work_table_s();
						step = st_string;
						break;
					case "_X":
						result_s = z_n.x_s;
						step = st_string;
						break;
					case "_XML":
						result_s = (0 == z_n.count(xml_a) ? "0" : "" + ((ii_xml_json_l)z_n.get_n(xml_a, z_n.count(xml_a) - 1)).xml_json);
						step = st_number;
						break;
					case "_YEN":
						result_s = "\\";
						step = st_string;
						break;
					case "_Z_ALL_NAME":
						result_s = z_mt_n.z_all_name_s("");
						step = st_string;
						break;
					case "_Z_ALL_NAME_VALUE":
						result_s = z_mt_n.z_all_name_s("'");
						step = st_string;
						break;
					case "_Z_CREATE":
						result_s = z_mt_n.z_create_s();
						step = st_string;
						break;
					case "_Z_INSERT_NAME":
						result_s = z_mt_n.z_insert_name_s();
						step = st_string;
						break;
					case "_Z_INSERT_VALUE":
						result_s = z_mt_n.z_insert_value_s();
						step = st_string;
						break;
					case "_Z_UPDATE_ADD":
						result_s = z_mt_n.z_update_s("ADD", "", "");
						step = st_string;
						break;
					case "_Z_UPDATE_CANCEL":
						result_s = z_mt_n.z_update_s("CANCEL", "", "");
						step = st_string;
						break;
					case "_Z_UPDATE_CHANGE":
						result_s = z_mt_n.z_update_s("CHANGE", "", "");
						step = st_string;
						break;
					case "_(SUBSTR":
						result_s = z_mt_n.db_n.substr_s + "(";
						step = st_string;
						break;
					case "_)SUBSTR":
						result_s = ")";
						step = st_string;
						break;
				}
				// A switch hit has set step above st_position and leaves the block; 0 or
				// st_position means no keyword matched.
				if (st_position < step)
					break;
				//
				// database function
				//
				left_s = "";
				right_s = "";
				func_index = -1;
				name_i = 1;
				xml_json_i = 0;
				raw_i = 0;
				case_i = 0;
				// The database-function name lies between the '_' and a '(' found from index 2 and
				// is looked up in db_n.k_a. A "_(name" or "_)name" key with no later '(' takes its
				// name from index 2 to the end instead.
				paren_i = z_n.index(key_s, '(', 2);
				if (-1 == paren_i)
					if (z_n.starts_with_b(key_s, "_(") || z_n.starts_with_b(key_s, "_)"))
					{
						name_i = 2;
						paren_i = z_n.length(key_s);
					}
				if (-1 != paren_i)
					func_index = z_n.index(z_mt_n.db_n.k_a, z_n.substring_s(key_s, name_i, paren_i - name_i));
				if (-1 != func_index)
				{
					// s1_a and s2_a hold the left and right text for the function. When both are
					// empty the function name opens the call. When the right part is empty, "("
					// and ")" are added, so a function ABS with empty parts gives "ABS(" and ")".
					left_s = (string)z_n.get_n(z_mt_n.db_n.s1_a, func_index);
					right_s = (string)z_n.get_n(z_mt_n.db_n.s2_a, func_index);
					if (z_n.equal_b(left_s + right_s, ""))
						left_s = (string)z_n.get_n(z_mt_n.db_n.k_a, func_index);
					if (z_n.equal_b(right_s, ""))
					{
						left_s += "(";
						right_s = ")";
					}
					// An oracle_a flag of 1 wraps the whole call in cast_oracle1_s and
					// cast_oracle2_s.
					if (1 == (int)z_n.get_n(z_mt_n.db_n.oracle_a, func_index))
					{
						left_s = z_mt_n.db_n.cast_oracle1_s + left_s;
						right_s += z_mt_n.db_n.cast_oracle2_s;
					}
					if (2 == name_i)
					{
						// The bare "_(" and "_)" forms return only the opening or the closing
						// part.
						result_s = z_n.starts_with_b(key_s, "_(") ? left_s : right_s;
						step = st_string;
						break;
					}
				}
				//
				// function
				//
				if (z_n.ends_with_b(key_s, ")"))
				{
					// A key ending in ')' is a call. arg_i is where the arguments start in key_s,
					// which is the length of the prefix including its '('. param_cnt is the least
					// argument count accepted, and date_i, insert_i, xml_json_i, raw_i, case_i and
					// call_i choose the builder used below. A negative param_cnt marks the _O_IF,
					// _O_SET and _O_SQL rewriters.
					arg_i = 0;
					date_i = 0;
					param_cnt = 1;
					call_i = 0;
					insert_i = 0;
					if (-1 != func_index)
					{
						arg_i = paren_i + 1;
						param_cnt = (int)z_n.get_n(z_mt_n.db_n.cnt_a, func_index);
					}
					else if (z_n.starts_with_b(key_s, "_CONCAT("))
					{
						arg_i = 8;
						param_cnt = 2;
					}
					else if (z_n.starts_with_b(key_s, "_CONTINUE("))
					{
						arg_i = 10;
						date_i = -1;
					}
					else if (z_n.starts_with_b(key_s, "_DATE("))
					{
						arg_i = 6;
						date_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_DAY_CHAR("))
					{
						arg_i = 10;
						param_cnt = 2;
					}
					else if (z_n.starts_with_b(key_s, "_DAY_DATE("))
					{
						arg_i = 10;
						param_cnt = 2;
						date_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_DIV("))
					{
						arg_i = 5;
						param_cnt = 2;
					}
					else if (z_n.starts_with_b(key_s, "_FIND("))
					{
						arg_i = 6;
						param_cnt = 2;
					}
					else if (z_n.starts_with_b(key_s, "_FUNC("))
					{
						arg_i = 6;
					}
					else if (z_n.starts_with_b(key_s, "_JSON("))
					{
						arg_i = 6;
						xml_json_i = 2;
					}
					else if (z_n.starts_with_b(key_s, "_JSON_L("))
					{
						arg_i = 8;
						xml_json_i = 2;
						case_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_JSON_P("))
					{
						arg_i = 8;
						xml_json_i = 2;
						case_i = 2;
					}
					else if (z_n.starts_with_b(key_s, "_JSON2("))
					{
						arg_i = 7;
						xml_json_i = 2;
						raw_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_JSON2_L("))
					{
						arg_i = 9;
						xml_json_i = 2;
						raw_i = 1;
						case_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_JSON2_P("))
					{
						arg_i = 9;
						xml_json_i = 2;
						raw_i = 1;
						case_i = 2;
					}
					else if (z_n.starts_with_b(key_s, "_INPUT("))
					{
						arg_i = 7;
						param_cnt = 3;
					}
					else if (z_n.starts_with_b(key_s, "_L("))
					{
						arg_i = 3;
					}
					else if (z_n.starts_with_b(key_s, "_MOD("))
					{
						arg_i = 5;
						param_cnt = 2;
					}
					else if (z_n.starts_with_b(key_s, "_O_IF("))
					{
						arg_i = 6;
						param_cnt = -1;
					}
					else if (z_n.starts_with_b(key_s, "_O_INSERT("))
					{
						arg_i = 10;
						param_cnt = 1;
						insert_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_O_INSERT2("))
					{
						arg_i = 11;
						param_cnt = 1;
						insert_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_O_INTO("))
					{
						arg_i = 8;
						param_cnt = 2;
					}
					else if (z_n.starts_with_b(key_s, "_O_SET("))
					{
						arg_i = 7;
						param_cnt = -2;
					}
					else if (z_n.starts_with_b(key_s, "_O_SQL("))
					{
						arg_i = 7;
						param_cnt = -5;
					}
					else if (z_n.starts_with_b(key_s, "_O_UPDATE_ADD("))
					{
						arg_i = 14;
						param_cnt = 1;
						insert_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_O_UPDATE_ADD2("))
					{
						arg_i = 15;
						param_cnt = 1;
						insert_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_O_UPDATE_CHANGE("))
					{
						arg_i = 17;
						param_cnt = 1;
						insert_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_O_UPD_CHA("))
					{
						arg_i = 11;
						param_cnt = 1;
						insert_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_O_UPDATE_CHANGE2("))
					{
						arg_i = 18;
						param_cnt = 1;
						insert_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_O_UPD_CHA2("))
					{
						arg_i = 12;
						param_cnt = 1;
						insert_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_P("))
					{
						arg_i = 3;
					}
					else if (z_n.starts_with_b(key_s, "_R("))
					{
						arg_i = 3;
						param_cnt = 3;
					}
					else if (z_n.starts_with_b(key_s, "_REPEAT("))
					{
						arg_i = 8;
						param_cnt = 2;
					}
					else if (z_n.starts_with_b(key_s, "_ROUNDUP("))
					{
						arg_i = 9;
						param_cnt = 2;
					}
					else if (z_n.starts_with_b(key_s, "_SUBSTR("))
					{
						arg_i = 8;
						param_cnt = 3;
					}
					else if (z_n.starts_with_b(key_s, "_WEEK_CHAR("))
					{
						arg_i = 11;
					}
					else if (z_n.starts_with_b(key_s, "_WEEK_DATE("))
					{
						arg_i = 11;
						date_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_XML("))
					{
						arg_i = 5;
						xml_json_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_XML_L("))
					{
						arg_i = 7;
						xml_json_i = 1;
						case_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_XML_P("))
					{
						arg_i = 7;
						xml_json_i = 1;
						case_i = 2;
					}
					else if (z_n.starts_with_b(key_s, "_XML2("))
					{
						arg_i = 6;
						xml_json_i = 1;
						raw_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_XML2_L("))
					{
						arg_i = 8;
						xml_json_i = 1;
						raw_i = 1;
						case_i = 1;
					}
					else if (z_n.starts_with_b(key_s, "_XML2_P("))
					{
						arg_i = 8;
						xml_json_i = 1;
						raw_i = 1;
						case_i = 2;
					}
					else
					{
						// Any other name followed by '(' is passed through as a plain call: call_i
						// 1 rebuilds the name with its resolved arguments.
						arg_i = z_n.index(key_s, '(') + 1;
						call_i = 1;
					}
					// work_s is the text between the prefix and the closing ')'. "_MOD(A;3)" gives
					// arg_i 5 and substring(5, 9-5-1), which is "A;3".
					work_s = z_n.substring_s(key_s, arg_i, z_n.length(key_s) - arg_i - 1);
					// An arg_i of 3 without call_i means _L(, _P( or _R(. Because key_s is
					// upper-case, _L(NAME) gives "name" and _P(NAME) gives "Name", both at once;
					// _R( goes on to the argument path.
					if (0 == call_i && 3 == arg_i)
					{
						if (z_n.starts_with_b(key_s, "_L("))
						{
							result_s = z_n.lower_s(work_s);
							step = st_string;
							break;
						}
						if (z_n.starts_with_b(key_s, "_P("))
						{
							result_s = z_n.upper_s(z_n.substring_s(work_s, 0, 1)) + z_n.lower_s(z_n.substring_s(work_s, 1));
							step = st_string;
							break;
						}
					}
					// An argument list wrapped in one pair of parentheses, with no ';' or space,
					// is itself a reference and is resolved recursively. An empty result becomes
					// "0" for types '+' or '-', and " " otherwise.
					if (z_n.starts_with_b(work_s, "(")
						&& z_n.ends_with_b(work_s, ")")
						&& -1 == z_n.index(work_s, ';')
						&& -1 == z_n.index(work_s, ' '))
					{
						sub_ni = new ii_zz_l();
						sub_type_ni = new ii_zz_l();
						if (get_data_b(sub_ni, sub_type_ni, z_n.substring_s(work_s, 1, z_n.length(work_s) - 2)))
						{
							work_s = sub_ni.s;
							if (z_n.equal_b(work_s, ""))
								if (z_n.equal_b(sub_type_ni.c, '+', '-'))
									work_s = "0";
								else
									work_s = " ";
						}
						else
						{
							z_n.err_s = "not found (data name) " + work_s + " (" + key_s + ")";
							return false;
						}
					}
					//
					// continue
					//
					if (-1 == date_i)
					{
						// _CONTINUE( only appends its text to continue_s and yields an empty
						// string. The next other call puts that text in front of its own arguments
						// and clears it, so argument text can be gathered over several references.
						continue_s += work_s;
						result_s = "";
						step = st_string;
					}
					else
					{
						work_s = continue_s + work_s;
						continue_s = "";
						if (param_cnt < 0)
						{
							//
							// _O_IF() / _O_SET() / _O_SQL()
							//
							last_s = "";
							// Rewriter for _O_IF, _O_SET and _O_SQL. Each C., F. or W. that starts
							// a token (at index 1, or after a character from sep_s) is cut out. C.
							// leaves nothing, F. is replaced by o_fd_s and W. by o_wd_s, or by
							// o_fs_s and o_ws_s for _O_SQL. last_s keeps the last column named
							// after such a prefix.
							out_s = "";
							prefix_s = "";
							sep_s = " ()+-*/%=<>!,;:";
							from_i = 0;
							cut_i = 0;
							// o_sql_s is cleared first, so after this call it holds a space
							// followed by this call's output only.
							if (-5 == param_cnt)
								o_sql_s = "";
							// For _O_SET, each "(=)" is first replaced by o_from_s.
							if (-2 == param_cnt)
								work_s = z_n.replace_s(work_s, "(=)", z_mt_n.db_n.o_from_s);
							// The scan starts at index 1, because a '.' needs its prefix letter
							// just before it.
							for (j = 1; j < z_n.length(work_s); j++)
							{
								if ('.' == z_n.get_c(work_s, j))
								{
									cut_i = 0;
									prefix_s = "";
									if (z_n.equal_b(z_n.to_upper_c(z_n.get_c(work_s, j - 1)), 'C', 'F', 'W')
										&& (1 == j || -1 != z_n.index(sep_s, z_n.get_c(work_s, j - 2))))
									{
										cut_i = 1;
										if ('F' == z_n.to_upper_c(z_n.get_c(work_s, j - 1)))
											prefix_s = -5 < param_cnt ? z_mt_n.db_n.o_fd_s : z_mt_n.db_n.o_fs_s;
										else if ('W' == z_n.to_upper_c(z_n.get_c(work_s, j - 1)))
											prefix_s = -5 < param_cnt ? z_mt_n.db_n.o_wd_s : z_mt_n.db_n.o_ws_s;
										// The text since the last cut, up to and not including the
										// prefix letter, is kept, followed by the replacement
										// prefix.
										out_s = out_s + z_n.substring_s(work_s, from_i, j - cut_i - from_i) + prefix_s;
										from_i = j + 1;
										// A prefix with no column after it repeats the last column
										// read. "W.A=F." gives o_wd_s + "A=" + o_fd_s + "A".
										if (j + 1 == z_n.length(work_s) || -1 != z_n.index(sep_s, z_n.get_c(work_s, j + 1)))
											out_s += last_s;
										else
										{
											for (end_i = from_i; end_i < z_n.length(work_s); end_i++)
												if (-1 != z_n.index(sep_s, z_n.get_c(work_s, end_i)))
													break;
											last_s = z_n.substring_s(work_s, from_i, end_i - from_i);
										}
									}
								}
							}
							out_s += z_n.substring_s(work_s, from_i);
							// _O_IF wraps the output in o_if_s, o_then_s and " BEGIN", _O_SET in
							// o_set_s and ";", and _O_SQL returns it bare.
							if (-1 == param_cnt)
								result_s = z_mt_n.db_n.o_if_s + out_s + z_mt_n.db_n.o_then_s + " BEGIN";
							else if (-2 == param_cnt)
								result_s = z_mt_n.db_n.o_set_s + out_s + ";";
							else
							{
								result_s = out_s;
								o_sql_s = o_sql_s + " " + out_s;
							}
							step = st_string;
						}
						else
						{
							// All other calls split the arguments on ';'.
							arg_sx = z_n.split_sx(work_s, ';');
							arg_cnt = z_n.count(arg_sx);
							if (0 != xml_json_i)
							{
								//
								// xml (1) / json (2)
								//
								result_s = "";
								sub_ni = new ii_zz_l();
								sub_type_ni = new ii_zz_l();
								open_s = "";
								close_s = "";
								quote_s = "";
								if (2 == xml_json_i)
								{
									open_s = "{";
									close_s = "}";
								}
								// XML (1) and JSON (2) builders. Each argument names a field whose
								// value comes from a recursive get_data_b call with 0 as its last
								// argument.
								for (j = 0; j < arg_cnt; j++)
								{
									if (!get_data_b(sub_ni, sub_type_ni, arg_sx[j], 0))
									{
										z_n.err_s = "not found (data name) " + arg_sx[j] + " (" + key_s + ")";
										return false;
									}
									// The tag is the text after the first '.', or the whole
									// argument when it has none. Names come from the upper-case
									// key, so tags stay upper-case unless the _L form (all lower)
									// or the _P form (first character kept, rest lower) is used.
									tag_s = z_n.substring_s(arg_sx[j], z_n.index(arg_sx[j], '.') + 1);
									if (1 == case_i)
										tag_s = z_n.lower_s(tag_s);
									else if (2 == case_i)
										tag_s = z_n.substring_s(tag_s, 0, 1) + z_n.lower_s(z_n.substring_s(tag_s, 1));
									// Except in the raw XML2 and JSON2 forms, JSON values escape
									// backslash, double quote and slash, and XML values escape &,
									// < and >. Double quotes are also escaped for every argument
									// after the first, which becomes an attribute.
									if (0 == raw_i)
									{
										if (2 == xml_json_i)
											sub_ni.s
												= z_n.replace_s(z_n.replace_s(z_n.replace_s(sub_ni.s, "\\", "\\\\"), "\"", "\\\""), "/", "\\/");
										else
										{
											sub_ni.s
												= z_n.replace_s(z_n.replace_s(z_n.replace_s(sub_ni.s, "&", "&amp;"), "<", "&lt;"), ">", "&gt;");
											if (0 != j)
												sub_ni.s = z_n.replace_s(sub_ni.s, "\"", "&quot;");
										}
									}
									quote_s = "";
									// JSON numbers (types +, - and E) are not quoted unless
									// empty. A raw JSON value that is wrapped in { } is also left
									// unquoted, so objects can be nested.
									if (1 == xml_json_i
										|| 2 == xml_json_i && (!z_n.equal_b(sub_type_ni.c, '+', '-', 'E') || 0 == z_n.length(sub_ni.s)))
									{
										if (0 == raw_i
											|| 1 == xml_json_i
											|| 0 == z_n.length(sub_ni.s)
											|| !z_n.equal_b(z_n.substring_s(sub_ni.s, 0, 1), "{")
											|| !z_n.equal_b(z_n.substring_s(sub_ni.s, z_n.length(sub_ni.s) - 1, 1), "}"))
											quote_s = "\"";
									}
									// In XML the first argument is the element: it opens the tag,
									// and its value becomes the content held in close_s.
									// _XML(T.ROW;T.ID) gives <ROW ID="v2">v1</ROW>, where v1 and
									// v2 are the two values.
									if (0 == j && 1 == xml_json_i)
									{
										result_s = result_s + "<" + tag_s;
										close_s = ">" + sub_ni.s + "</" + tag_s + ">";
									}
									else
									{
										result_s
											= result_s
												+ open_s
												+ (1 == xml_json_i ? " " : "\"")
												+ tag_s
												+ (1 == xml_json_i ? "=" : "\":")
												+ quote_s
												+ sub_ni.s
												+ quote_s;
									}
									// JSON opens with "{" and puts "," before each later pair, so
									// _JSON(T.A;T.B) gives {"A":"x","B":1} when B has a numeric
									// type.
									if (2 == xml_json_i)
										open_s = ",";
								}
								result_s += close_s;
								step = st_string;
							}
							else
							{
								//
								// count
								//
								if (arg_cnt < param_cnt)
								{
									// Only too few arguments fail; extra ones are accepted.
									// _MOD(A) gives "under (parameter count) (1<2)".
									z_n.err_s = "under (parameter count) (" + arg_cnt + "<" + param_cnt + ")(" + key_s + ")";
									return false;
								}
								// val_sx holds the final text of each argument: trimmed, resolved
								// when wrapped, and, except in _R(, prefixed with table_alias_s
								// when it starts with '.', so ".COL" becomes the alias followed by
								// ".COL".
								val_sx = new string[arg_cnt];
								for (j = 0; j < arg_cnt; j++)
								{
									arg_sx[j] = z_n.trim_s(arg_sx[j]);
									if (z_n.starts_with_b(arg_sx[j], "(") && z_n.ends_with_b(arg_sx[j], ")")
										|| z_n.starts_with_b(arg_sx[j], "\"") && z_n.ends_with_b(arg_sx[j], "\""))
									{
										// An argument in parentheses or double quotes is resolved
										// recursively. A double-quoted one is then turned into an
										// SQL literal in single quotes through sql_string_s.
										sub_ni = new ii_zz_l();
										sub_type_ni = new ii_zz_l();
										if (get_data_b(sub_ni, sub_type_ni, z_n.substring_s(arg_sx[j], 1, z_n.length(arg_sx[j]) - 2)))
											val_sx[j] = sub_ni.s;
										else
										{
											z_n.err_s = "not found (data name) " + arg_sx[j] + " (" + key_s + ")";
											return false;
										}
										if (z_n.starts_with_b(arg_sx[j], "\"") && z_n.ends_with_b(arg_sx[j], "\""))
											val_sx[j] = "'" + z_mt_n.sql_string_s(val_sx[j]) + "'";
										// An empty literal '' becomes ' ', for the parenthesised
										// form as well.
										if (z_n.equal_b(val_sx[j], "''"))
											val_sx[j] = "' '";
									}
									else
									{
										val_sx[j] = arg_sx[j];
									}
									// add_alias
									if (!z_n.starts_with_b(key_s, "_R("))
										if (z_n.starts_with_b(val_sx[j], "."))
											val_sx[j] = table_alias_s + val_sx[j];
								}
								// _O_INSERT and the update forms pass the values in
								// o_insert_update_sx and call o_insert_update_s with the key up to
								// its '(', so "_O_INSERT(..)" uses "_O_INSERT".
								if (0 != insert_i)
								{
									o_insert_update_sx = val_sx;
									result_s = o_insert_update_s(z_n.substring_s(key_s, 0, arg_i - 1));
									step = st_string;
								}
								else if (1 == call_i)
								{
									// The call is rebuilt from the key without its '_', so
									// "_FOO(X;Y)" gives "FOO(" + "X" + ",Y" + ")", which is
									// "FOO(X,Y)".
									result_s = z_n.substring_s(key_s, 1, arg_i - 1) + val_sx[0];
									for (idx = 1; idx < z_n.count(val_sx); idx++)
										result_s = result_s + "," + val_sx[idx];
									result_s = result_s + ")";
									step = st_string;
								}
								else
								{
									if (-1 != func_index)
									{
										if (z_n.starts_with_b(key_s, "_ATAN2"))
										{
											// For 'I', ATAN2 takes its two arguments in the
											// opposite order. The ATAN2 path does not set step and
											// so falls to the end of the function branch.
											result_s =
												left_s
													+ val_sx[('I' == z_n.db_c) ? 1 : 0]
													+ ","
													+ val_sx[('I' == z_n.db_c) ? 0 : 1]
													+ right_s;
										}
										else
										{
											// Arguments are joined with commas between the
											// function's left and right parts. The break leaves
											// the outer block at once with st_string.
											result_s = left_s + val_sx[0];
											for (idx = 1; idx < z_n.count(val_sx); idx++)
												result_s = result_s + "," + val_sx[idx];
											result_s = result_s + right_s;
											step = st_string;
											break;
										}
									}
									// replace
									else if (3 == arg_i)
										result_s = z_n.replace_s(val_sx[0], val_sx[1], val_sx[2]);
									// div / mod
									else if (5 == arg_i)
									{
										if (z_n.starts_with_b(key_s, "_DIV("))
											result_s = z_mt_n.db_n.div1_s + val_sx[0] + "/" + val_sx[1] + z_mt_n.db_n.div2_s;
										else
											result_s = z_mt_n.db_n.mod1_s + val_sx[0] + z_mt_n.db_n.mod2_s + val_sx[1] + z_mt_n.db_n.mod3_s;
									}
									// func / find / date
									else if (6 == arg_i)
									{
										// An arg_i of 6 is shared by _FUNC(, _FIND( and _DATE(.
										// _DATE( has date_i 1 and goes to func_date_s. _FUNC(
										// keeps param_cnt 1 and makes the first argument a
										// function name, so _FUNC(F;A;B) gives "F(A,B)". _FIND(
										// places two arguments between find1_s, find2_s and
										// find3_s, taking them in the reverse order for db_c D, M
										// and P.
										if (0 == date_i)
										{
											if (1 == param_cnt)
											{
												result_s = val_sx[0] + "(";
												for (j = 1; j < arg_cnt; j++)
													result_s = result_s + ((1 == j) ? "" : ",") + val_sx[j];
												result_s = result_s + ")";
											}
											else
												result_s = z_mt_n.db_n.find1_s + (!z_n.equal_b(z_n.db_c, 'D', 'M', 'P') ? val_sx[0] : val_sx[1]) + z_mt_n.db_n.find2_s + (z_n.equal_b(z_n.db_c, 'D', 'M', 'P') ? val_sx[0] : val_sx[1]) + z_mt_n.db_n.find3_s;
										}
										else
											result_s = func_date_s(val_sx[0], 0);
									}
									else if (7 == arg_i)
									{
										// input
										result_s =
											val_sx[2]
												+ " <input type=\"text\" name=\""
												+ z_n.lower_s(val_sx[0])
												+ "\" value=\""
												+ System.Web.HttpUtility.HtmlAttributeEncode(get_data_s("#" + val_sx[0]))
												+ "\" size=\""
												+ val_sx[1]
												+ "\" maxlength=\""
												+ val_sx[1]
												+ "\">"
												;
									}
									else if (8 == arg_i)
									{
										if (z_n.starts_with_b(key_s, "_REPEAT("))
										{
											// The repeat text depends on db_c: 'M' gives
											// REPLICATE(a,n), 'O' gives RPAD(a,LENGTH(a)*n,a), and
											// the others give REPEAT(a,n).
											string repeat_s = 'O' != z_n.db_c ? ('M' == z_n.db_c ? "REPLICATE" : "REPEAT") + "(" : "RPAD(" + val_sx[0] + ",LENGTH(" + val_sx[0] + ")*" + val_sx[1] + ",";
											result_s =
												repeat_s
													+ val_sx[0]
													+ (('O' == z_n.db_c) ? "" : ("," + val_sx[1]))
													+ ")"
													;
										}
										else if (3 == param_cnt)
										{
											// substr
											result_s =
												z_mt_n.db_n.substr_s
													+ "("
													+ val_sx[0]
													+ z_mt_n.db_n.from_s + val_sx[1]
													+ z_mt_n.db_n.for_s + val_sx[2]
													+ ")"
													;
										}
										else if (z_n.starts_with_b(key_s, "_CONCAT("))
										{
											// The arguments are joined by c_s between cl_s and
											// cr_s.
											result_s = z_mt_n.db_n.cl_s + val_sx[0];
											for (j = 1; j < arg_cnt; j++)
												result_s = result_s + z_mt_n.db_n.c_s + val_sx[j];
											result_s = result_s + z_mt_n.db_n.cr_s;
										}
										else
										{
											// into
											o_into_s = "";
											// _O_INTO( takes pairs of target and value. A W.
											// prefix (the default) or an F. prefix is stripped and
											// picks o_ws_s or o_fs_s; a missing or empty value
											// uses the target name. For 'M' each item becomes
											// prefix+target=value; for other db_c the values are
											// listed and the targets are gathered in o_into_s as
											// an INTO clause.
											result_s = "";
											for (j = 0; j < arg_cnt; j += 2)
											{
												prefix_s = z_mt_n.db_n.o_ws_s;
												if (z_n.starts_with_b(z_n.upper_s(val_sx[j]), "W."))
													val_sx[j] = z_n.substring_s(val_sx[j], 2);
												else if (z_n.starts_with_b(z_n.upper_s(val_sx[j]), "F."))
												{
													val_sx[j] = z_n.substring_s(val_sx[j], 2);
													prefix_s = z_mt_n.db_n.o_fs_s;
												}
												result_s = result_s + (z_n.equal_b(result_s, "") ? "" : ",")
													+ (('M' == z_n.db_c) ? prefix_s + val_sx[j] + "=" : "")
													+ ((j + 1 < arg_cnt && !z_n.equal_b(val_sx[j + 1], "")) ? val_sx[j + 1] : val_sx[j]);
												if (!('M' == z_n.db_c))
													o_into_s = o_into_s
														+ (z_n.equal_b(o_into_s, "") ? "INTO " : ",")
														+ prefix_s + val_sx[j];
											}
											// Except for 'D' and 'M', the INTO clause is appended
											// at once. For 'D' it stays in o_into_s for the
											// _O_INTO keyword. With db_c 'O', _O_INTO(W.A;X) gives
											// "X INTO " followed by o_ws_s and "A".
											if ('D' != z_n.db_c && 'M' != z_n.db_c)
											{
												result_s = result_s + " " + o_into_s;
												o_into_s = "";
											}
										}
									}
									else if (9 == arg_i)
									{
										// round up
										result_s =
											"CASE WHEN "
											+ val_sx[1]
											+ "<0 THEN "
											+ z_mt_n.db_n.ceil_s + "((" + val_sx[0] + ")/POWER(10,0-(" + val_sx[1] + ")))*POWER(10,0-(" + val_sx[1] + ")) "
											+ "ELSE "
											+ z_mt_n.db_n.ceil_s + "((" + val_sx[0] + ")*POWER(10," + val_sx[1] + "))/POWER(10," + val_sx[1] + ") END";
									}
									else if (10 == arg_i)
									{
										// day
										result_s
											= z_mt_n.db_n.day1_s
												+ (!z_n.equal_b(z_n.db_c, 'D', 'M') ? func_date_s(val_sx[0], date_i) : val_sx[1])
												+ z_mt_n.db_n.day2_s
												+ (z_n.equal_b(z_n.db_c, 'D', 'M') ? func_date_s(val_sx[0], date_i) : val_sx[1])
												+ z_mt_n.db_n.day3_s
												;
									}
									else
										// week
										result_s
											= z_mt_n.db_n.week1_s
												+ func_date_s(val_sx[0], date_i)
												+ z_mt_n.db_n.week2_s
												;
									// Every arg_i branch above reaches this line, including ATAN2;
									// only the other database functions break out earlier. For
									// _ROUNDUP(x;n) a negative n divides by POWER(10,-n) before
									// the ceiling and multiplies back afterwards, and any other n
									// multiplies first and divides afterwards.
									step = st_string;
								}
							}
						}
					}
				}
				if (st_position < step)
					break;
				// From here key_s is matched against patterns with a column or number suffix; i
				// starts at 1 to skip the '_'.
				i = 1;
				//
				// condition _<kind>[R][C][op]&column
				//
				if (0 < z_n.index(key_s, '&'))
				{
					dot_i = -5;
					if (i >= z_n.length(key_s))
						return set_data_err_b(s2_si);
					if (z_n.equal_b(z_n.get_c(key_s, i), 'L', 'I', 'E'))
					{
						value_kind_s = "?";
						op_s = " LIKE ";
						like_s = "" + z_n.get_c(key_s, i);
					}
					else if ('N' == z_n.get_c(key_s, i))
						dot_i = 0;
					else if ('V' == z_n.get_c(key_s, i))
						value_kind_s = "?";
					else
						return set_data_err_b(s2_si);
					if (++i >= z_n.length(key_s))
						return set_data_err_b(s2_si);
					// R is allowed only when dot_i is still -5, that is after L, I, E or V; after
					// N it is an error.
					if ('R' == z_n.get_c(key_s, i))
					{
						if (-5 == dot_i)
						{
							dot_i = 0;
							i++;
						}
						else
							return set_data_err_b(s2_si);
					}
					// C drops the column, leaving only the operator and the value.
					if ('C' == z_n.get_c(key_s, i))
					{
						dot_i = -9;
						i++;
					}
					if (i > z_n.length(key_s))
						return set_data_err_b(s2_si);
					// With no LIKE, the operator letters give E "=", G ">", GE ">=", L "<", LE
					// "<=" and LG "<>". They must be followed by '&'.
					if (z_n.equal_b(op_s, ""))
					{
						if ('E' == z_n.get_c(key_s, i))
						{
							op_s = "=";
							i++;
						}
						else if ('G' == z_n.get_c(key_s, i))
						{
							op_s = ">";
							if (++i < z_n.length(key_s))
								if ('E' == z_n.get_c(key_s, i))
								{
									op2_s = "=";
									i++;
								}
						}
						else if ('L' == z_n.get_c(key_s, i))
						{
							op_s = "<";
							if (++i < z_n.length(key_s))
								if ('E' == z_n.get_c(key_s, i))
								{
									op2_s = "=";
									i++;
								}
								else if ('G' == z_n.get_c(key_s, i))
								{
									op2_s = ">";
									i++;
								}
						}
					}
					if (i >= z_n.length(key_s))
						return set_data_err_b(s2_si);
					if ('&' != z_n.get_c(key_s, i))
						return set_data_err_b(s2_si);
					i++;
					col_s = z_n.substring_s(key_s, i);
					value_s = z_n.substring_s(key_s, i);
					// For R and N, dot_i becomes the last '.' in the column, so "T.AMOUNT" is cut
					// to "AMOUNT"; with no '.' it is -1 and the whole name stays.
					if (0 == dot_i)
						dot_i = z_n.last_index(col_s, '.');
					found_i = 0;
					// A value kind looks the column up in the old data when it starts with '$',
					// then in data_a, set_a and work_a, then in the old data again; no match is an
					// error. Kind N instead compares against another aliased column name.
					if (z_n.equal_b(value_kind_s, "?"))
					{
						if (z_n.starts_with_b(col_s, "$"))
							if (set_old_data_data_b(z_n.substring_s(col_s, 1)))
								found_i = 1;
						if (0 == found_i)
						{
							if (set_data_data_b(col_s, data_a))
								found_i = 1;
							else if (set_data_data_b(col_s, set_a))
								found_i = 1;
							else if (set_data_data_b(col_s, work_a))
								found_i = 1;
							else if (set_old_data_data_b(col_s))
								found_i = 1;
							else
								return set_data_err_b(s2_si);
						}
					}
					else
						value_s = z_mt_n.set_alias_column_name_s(value_s);
					if (1 == found_i)
					{
						data_n = set_data_data_n;
						type_c_ni.c = set_data_type_c;
						value_s = z_mt_n.sql_data_s(data_n, like_s);
					}
					// Example: "_VE&T.AMOUNT" gives the aliased T.AMOUNT + "=" + the SQL value,
					// "_VRE&T.AMOUNT" gives "AMOUNT=" + the value, and "_VCE&T.AMOUNT" gives "=" +
					// the value.
					if (-5 == dot_i)
						col_s = z_mt_n.set_alias_column_name_s(col_s);
					result_s
						= ((-9 != dot_i)
							? z_n.substring_s(col_s, ((-1 <= dot_i) ? (dot_i + 1) : 0))
							: "") + op_s + op2_s + value_s;
					// st_value skips the lookup and string stages, so a found field stays in
					// data_n for the field options, and the cut and option still apply.
					step = st_value;
					break;
				}
				if (z_n.starts_with_b(key_s, "_A_"))
				{
					result_s = "";
					// "_A_" plus one letter gives that letter's position as a number: _A_C gives
					// 3. Anything else starting with _A_ is an error.
					if (4 == z_n.length(key_s))
						if ('A' <= z_n.get_c(key_s, 3) && 'Z' >= z_n.get_c(key_s, 3))
						{
							result_s = z_n.to_string_s(z_n.get_c(key_s, 3) - 'A' + 1);
							step = st_number;
							break;
						}
					return set_data_err_b(s2_si);
				}
				if (z_n.starts_with_b(key_s, "_A") && 2 < z_n.length(key_s))
				{
					//
					// _Annn
					//
					result_s = "";
					// _Annn gives the nnn-th letter, so _A3 gives C. A suffix that is not a number
					// from 1 to 26 fails, so no later pattern ever sees another key starting with
					// _A.
					i = z_n.to_int(z_n.substring_s(key_s, 2), '-', 0, 1);
					if (2 < z_n.length(key_s) && z_n.return_b)
					{
						if (1 <= i && 26 >= i)
						{
							result_s = "" + (char)('A' + i - 1);
							step = st_string;
							break;
						}
					}
					return set_data_err_b(s2_si);
				}
				if (z_n.starts_with_b(key_s, "_NAME"))
				{
					//
					// _NAMEnnn
					//
					if (z_n.equal_b(key_s, "_NAME##", "_NAME$$"))
					{
						result_s = "";
						step = st_string;
						break;
					}
					// _NAMEnnn gives name_s of data_a entry nnn, valid from 1 to the entry count
					// less one. A non-numeric suffix fails here, so no later pattern sees other
					// _NAME keys.
					i = z_n.to_int(z_n.substring_s(key_s, 5), '-', 0, 1);
					if (5 < z_n.length(key_s) && z_n.return_b)
					{
						if (1 > i || z_n.count(data_a) <= i)
						{
							z_n.err_s = "bad number count[" + i + "]";
							return false;
						}
					}
					else
						return set_data_err_b(s2_si);
					result_s = ((ii_data_l)z_n.get_n(data_a, i)).name_s;
					step = st_string;
					break;
				}
				if (z_n.starts_with_b(key_s, "_SELECT"))
				{
					//
					// _SELECTnnn
					//
					if (z_n.equal_b(key_s, "_SELECT##", "_SELECT$$"))
					{
						result_s = "SELECT ' '";
						step = st_string;
						break;
					}
					i = z_n.to_int(z_n.substring_s(key_s, 7), '-', 0, 1);
					if (7 < z_n.length(key_s) && z_n.return_b)
					{
						if (1 > i || z_n.count(data_a) <= i)
						{
							z_n.err_s = "bad number count[" + i + "]";
							return false;
						}
					}
					else
						return set_data_err_b(s2_si);
					// _SELECT1 starts "SELECT " plus the edited sql_select_s, if there is one;
					// every other number starts with ",". select_s of that entry follows.
					result_s
						= (z_n.equal_b(key_s, "_SELECT1")
							? "SELECT " + (z_n.equal_b(sql_select_s, "") ? "" : (z_mt_n.edit_s(sql_select_s) + " ")) : ",")
							+ select_s((ii_data_l)z_n.get_n(data_a, i));
					step = st_string;
					break;
				}
				if (z_n.starts_with_b(key_s, "_O_TABLE"))
				{
					//
					// _O_TABLEnnn
					//
					i = z_n.to_int(z_n.substring_s(key_s, 8), '-', 0, 1) - 1;
					// A 1-based index into o_table_sx; a number outside the array gives "?????".
					if (0 > i || z_n.count(o_table_sx) <= i)
						result_s = "?????";
					else
						result_s = o_table_sx[i];
					step = st_string;
					break;
				}
				edit_n = new ii_zz_l();
				if (z_n.starts_with_b(key_s, "_EXE_PARAMETER"))
				{
					//
					// _EXE_PARAMETERnnn
					//
					result_s = "";
					// A 1-based index into parameter_sx. Out of range, or a null array, gives an
					// empty string rather than an error.
					i = z_n.to_int(z_n.substring_s(key_s, 14), '-', 0, 1);
					if (z_n.return_b)
						if (0 < i && null != z_n.parameter_sx && i - 1 < z_n.count(z_n.parameter_sx))
							result_s = z_n.parameter_sx[i - 1];
					step = st_string;
					break;
				}
				if (z_n.starts_with_b(key_s, "_ORDER_BY"))
				{
					// This is checked before _ORDERnnn because both share the prefix. _ORDER_BY1
					// gives "ORDER BY 1", the ## and $$ forms give a space, and anything else
					// gives a comma plus the rest of the key, so _ORDER_BY2 gives ",2".
					result_s
						= z_n.equal_b(key_s, "_ORDER_BY1")
							? "ORDER BY 1"
							: z_n.equal_b(key_s, "_ORDER_BY##", "_ORDER_BY$$")
								? " "
								: "," + z_n.substring_s(key_s, 9);
					step = st_string;
					break;
				}
				if (z_n.starts_with_b(key_s, "_ORDER"))
				{
					//
					// _ORDERnnn
					//
					if (z_n.equal_b(key_s, "_ORDER##", "_ORDER$$"))
					{
						result_s = " ";
						order_by_s = "ORDER BY ";
						step = st_string;
						break;
					}
					// With a non-numeric suffix nothing is set, and the key falls through to the
					// later checks instead of failing; _GROUP, _FROM, _WHERE and _LEFT behave the
					// same.
					i = z_n.to_int(z_n.substring_s(key_s, 6), '-', 0, 1);
					if (6 < z_n.length(key_s) && z_n.return_b)
					{
						if (z_n.equal_b(cube_rollup_s, ""))
						{
							if (1 == i)
								order_by_s = "ORDER BY ";
							// _ORDER1 resets order_by_s, each result is order_by_s + the number (+
							// " DESC" for mark3 D), and order_by_s then becomes ",". So _ORDER1
							// and _ORDER3 give "ORDER BY 1" and ",3". Columns marked C give
							// nothing and leave order_by_s unchanged.
							work_s = "";
							if (z_n.count(data_a) > i)
							{
								if (z_n.equal_b(((ii_data_l)z_n.get_n(data_a, i)).mark3_s, "C")) // C(CUBE,ROLLUP)
								{
									result_s = "";
									step = st_string;
									break;
								}
								if (z_n.equal_b(((ii_data_l)z_n.get_n(data_a, i)).mark3_s, "D")) // D(DESC)
									work_s = " DESC";
							}
							result_s = order_by_s + z_n.substring_s(key_s, 6) + work_s;
							order_by_s = ",";
						}
						else
						{
							// cube, rollup
							if (1 == i)
								result_s = cube_rollup_s;
							else
								result_s = "";
						}
						step = st_string;
						break;
					}
				}
				if (z_n.starts_with_b(key_s, "_GROUP"))
				{
					//
					// _GROUPnnn
					//
					if (z_n.equal_b(key_s, "_GROUP##", "_GROUP$$"))
					{
						result_s = " ";
						group_by_s = "GROUP BY ";
						step = st_string;
						break;
					}
					i = z_n.to_int(z_n.substring_s(key_s, 6), '-', 0, 1);
					if (6 < z_n.length(key_s) && z_n.return_b)
					{
						if (1 == i)
						{
							// _GROUP1 resets both strings. When C_CUBE or C_ROLLUP is 1, it opens
							// cube1_s( or rollup1_s( and keeps the closing text in cube_rollup_s,
							// ")" when the db text is empty. _ORDER1 then emits that closer, so
							// _GROUP1 must be resolved before the _ORDER keys.
							cube_rollup_s = "";
							group_by_s = "GROUP BY ";
							if (1 == CONTROL_IX[C_CUBE])
							{
								group_by_s +=
									(z_n.equal_b(z_mt_n.db_n.cube1_s, "") ? "" : (z_mt_n.db_n.cube1_s + "("));
								cube_rollup_s =
									(z_n.equal_b(z_mt_n.db_n.cube2_s, "") ? ")" : (z_mt_n.db_n.cube2_s + " "));
							}
							else if (1 == CONTROL_IX[C_ROLLUP])
							{
								group_by_s +=
									(z_n.equal_b(z_mt_n.db_n.rollup1_s, "") ?
										"" : (z_mt_n.db_n.rollup1_s + "("));
								cube_rollup_s =
									(z_n.equal_b(z_mt_n.db_n.rollup2_s, "") ?
										")" : (z_mt_n.db_n.rollup2_s + " "));
							}
						}
						// Only columns with 'G' in mark4 are grouped. Others, and numbers beyond the
						// columns, give an empty string.
						if (!(z_n.count(data_a) > i)
							|| !z_n.equal_b(((ii_data_l)z_n.get_n(data_a, i)).mark4_s, "G")) // G(GROUP)
							{
								result_s = "";
								step = st_string;
								break;
							}
						// Only the first grouped column carries "GROUP BY " and any opener;
						// group_by_s then becomes ",".
						result_s = group_by_s + select_s((ii_data_l)z_n.get_n(data_a, i));
						group_by_s = ",";
						step = st_string;
						break;
					}
				}
				if (z_n.starts_with_b(key_s, "_SQL_VALUE_"))
				{
					//
					// _SQL_VALUE_nnn
					//
					i = z_n.to_int(z_n.substring_s(key_s, 11), '-', 0, 1);
					if (11 < z_n.length(key_s) && z_n.return_b)
					{
						if (1 > i)
						{
							z_n.err_s = "bad _SQL_VALUE_[" + i + "]";
							return false;
						}
					}
					else
						return set_data_err_b(s2_si);
					// A number past the end of sql0_a gives an empty string rather than an error.
					if (z_n.count(sql0_a) < i)
						result_s = "";
					else
						result_s = (string)z_n.get_n(sql0_a, (i = i - 1));
					// Maps a flat value index to its column. With 3 columns, index 4 (0-based 3)
					// gives column 1. A zero column count skips the type lookup.
					i = (0 == sql_column_cnt_ix[0] ? z_n.count(data_a) : 1 + i % sql_column_cnt_ix[0]);
					if (z_n.count(data_a) > i)
						type_c_ni.c = z_n.get_c(((ii_data_l)z_n.get_n(data_a, i)).type1_s, 0);
					step = st_string;
					break;
				}
				if (z_n.starts_with_b(key_s, "_MP_")
					|| z_n.starts_with_b(key_s, "_MX_")
					|| z_n.starts_with_b(key_s, "_WP_")
					|| z_n.starts_with_b(key_s, "_WX_"))
				{
					//
					// _MP_xxxx
					//
					if (8 == z_n.length(key_s))
					{
						// _MP_xxxx (8 characters) passes the last four as the permission, and
						// _MP_yyyy_xxxx (13 characters) also replaces real_test_s with yyyy.
						result_s = _pmx_s(key_s, z_n.real_test_s, z_n.inp_out_s, z_n.substring_s(key_s, 4, 4), job_part_s);
						step = st_string;
						break;
					}
					if (13 == z_n.length(key_s) && '_' == z_n.get_c(key_s, 8))
					{
						result_s = _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), z_n.inp_out_s, z_n.substring_s(key_s, 9, 4), job_part_s);
						step = st_string;
						break;
					}
					// The M forms allow only the two lengths above. The W forms also take an I/O
					// part, given as a letter or a three-letter word.
					if ('M' == z_n.get_c(key_s, 1))
						return set_data_err_b(s2_si);
					// Length 10 is _WP_I_xxxx and length 12 is _WP_INP_xxxx; lengths 15 and 17 add
					// a REAL or TEST part, as in _WP_REAL_I_xxxx and _WP_REAL_INP_xxxx. Other
					// lengths fail.
					if (10 == z_n.length(key_s) && '_' == z_n.get_c(key_s, 5))
					{
						result_s = _pmx_s(key_s, z_n.real_test_s, z_n.substring_s(key_s, 4, 1), z_n.substring_s(key_s, 6, 4), job_part_s);
						step = st_string;
						break;
					}
					if (12 == z_n.length(key_s) && '_' == z_n.get_c(key_s, 7))
					{
						result_s = _pmx_s(key_s, z_n.real_test_s, z_n.substring_s(key_s, 4, 3), z_n.substring_s(key_s, 8, 4), job_part_s);
						step = st_string;
						break;
					}
					if (15 == z_n.length(key_s) && '_' == z_n.get_c(key_s, 8) && '_' == z_n.get_c(key_s, 10))
					{
						result_s
							= _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), z_n.substring_s(key_s, 9, 1), z_n.substring_s(key_s, 11, 4),
								job_part_s);
						step = st_string;
						break;
					}
					if (17 == z_n.length(key_s) && '_' == z_n.get_c(key_s, 8) && '_' == z_n.get_c(key_s, 12))
					{
						result_s
							= _pmx_s(key_s, z_n.substring_s(key_s, 4, 4), z_n.substring_s(key_s, 9, 3), z_n.substring_s(key_s, 13, 4),
								job_part_s);
						step = st_string;
						break;
					}
					return set_data_err_b(s2_si);
				}
				// _MA_ reads SYSTEM_ETC from an _ETC_TABLE row keyed by menu_permission_s + part_s
				// and the key suffix, with both quoted through sql_string_s. A nonzero rc or no
				// rows fails.
				if (z_n.starts_with_b(key_s, "_MA_"))
				{
					//
					// _MA_****
					//
					rc
						= z_mt_n.sql_n.sql_dbo_zzzz
							(
								"SELECT SYSTEM_ETC FROM "
									+ z_mt_n.sql_n.m_real_dbo_zzzzzz_s() + "_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_PART2:"
									+ z_mt_n.sql_string_s(z_n.menu_permission_s + z_n.part_s)
									+ "' AND SYSTEM_KEY2='" + z_mt_n.sql_string_s(z_n.substring_s(key_s, 4)) + "' AND Z_CANCEL=' '"
							);
					if (0 != rc || 0 == z_n.count(z_mt_n.sql_n.sql_a))
					{
						z_n.err_s
							= "(" + key_s + ") not found ZZZZZZ_ETC_TABLE/ZZZZZZ_PART2:" + z_n.menu_permission_s + z_n.part_s
								+ "/" + z_n.substring_s(key_s, 4);
						return false;
					}
					// The first four characters of the row become the permission for _pmx_s, and
					// characters 4 and 5 are appended after its result.
					work_s = (string)z_n.get_n(z_mt_n.sql_n.sql_a, 0);
					result_s
						= _pmx_s("_MP", z_n.real_test_s, "", z_n.substring_s(work_s, 0, 4), job_part_s)
							+ z_n.substring_s(work_s, 4, 2);
					step = st_string;
					break;
				}
				// This is checked before _UNION because both share the prefix. The first branch
				// (1) and the ## and $$ forms give nothing, and every other number gives UNION
				// ALL, so it appears only between branches.
				if (z_n.starts_with_b(key_s, "_UNION_ALL"))
				{
					if (z_n.equal_b(key_s, "_UNION_ALL1", "_UNION_ALL##", "_UNION_ALL$$"))
						result_s = "";
					else
						result_s = "UNION ALL";
					step = st_string;
					break;
				}
				if (z_n.starts_with_b(key_s, "_UNION"))
				{
					if (z_n.equal_b(key_s, "_UNION1", "_UNION##", "_UNION$$"))
						result_s = "";
					else
						result_s = "UNION";
					step = st_string;
					break;
				}
				if (z_n.starts_with_b(key_s, "_FROM"))
				{
					//
					// _FROM<nn>
					//
					if (z_n.equal_b(key_s, "_FROM##", "_FROM$$"))
					{
						result_s = " ";
						step = st_string;
						break;
					}
					// A 1-based index into join_a, checked against its count.
					i = z_n.to_int(z_n.substring_s(key_s, 5), '-', 0, 1);
					if (5 < z_n.length(key_s) && z_n.return_b)
					{
						if (1 > i || z_n.count(join_a) < i)
						{
							z_n.err_s = "over (_FROM" + i + " > _FROM_COUNT(" + z_n.count(join_a) + "))";
							return false;
						}
						// z_n.x_s is set to this join's alias before edit_b runs, and it keeps
						// that value afterwards for _X.
						z_n.x_s = z_mt_n.alias_s((string)z_n.get_n(join_alias_my_a, i - 1));
						result_s = (string)z_n.get_n(join_a, i - 1);
						z_mt_n.edit_b(edit_n, result_s);
						result_s = edit_n.s;
						step = st_string;
						break;
					}
				}
				if (z_n.starts_with_b(key_s, "_WHERE"))
				{
					//
					// _WHEREnnn
					//
					if (z_n.equal_b(key_s, "_WHERE##", "_WHERE$$"))
					{
						result_s = " ";
						where_and_s = "WHERE";
						step = st_string;
						break;
					}
					i = z_n.to_int(z_n.substring_s(key_s, 6), '-', 0, 1);
					if (6 < z_n.length(key_s) && z_n.return_b)
					{
						if (1 > i || z_n.count(set_a) <= i)
						{
							z_n.err_s = "over (_WHERE" + i + " > _SET_COUNT(" + (z_n.count(set_a) - 1) + "))";
							return false;
						}
						// _WHERE1 resets where_and_s to WHERE. Each non-blank where_s of set_a
						// entry nnn (1 to count-1) is emitted once as " WHERE(cond)" and after
						// that as " AND  (cond)".
						if (1 == i)
							where_and_s = "WHERE";
						if (z_n.equal_b(z_n.trim_s(((ii_data_l)z_n.get_n(set_a, i)).where_s), ""))
							result_s = "";
						else
						{
							// A blank condition gives nothing and leaves where_and_s unchanged, so
							// the next non-blank one still opens with WHERE.
							result_s
								= " "
									+ where_and_s
									+ (z_n.equal_b(where_and_s, "AND") ? "  " : "")
									+ "("
									+ z_n.trim_s(((ii_data_l)z_n.get_n(set_a, i)).where_s)
									+ ")"
									;
							where_and_s = "AND";
						}
						step = st_string;
						break;
					}
				}
				if (z_n.starts_with_b(key_s, "_LEFT"))
				{
					//
					// _LEFTnnn
					//
					if (z_n.equal_b(key_s, "_LEFT##", "_LEFT$$"))
					{
						result_s = " ";
						step = st_string;
						break;
					}
					i = z_n.to_int(z_n.substring_s(key_s, 5), '-', 0, 1);
					if (5 < z_n.length(key_s) && z_n.return_b)
					{
						if (1 > i || z_n.count(data_a) <= i)
						{
							z_n.err_s = "over (_LEFT" + i + " > _DATA_COUNT(" + (z_n.count(data_a) - 1) + "))";
							return false;
						}
						alias1_ni = new ii_zz_l();
						alias2_ni = new ii_zz_l();
						alias3_ni = new ii_zz_l();
						alias4_ni = new ii_zz_l();
						z_n.x_s = z_mt_n.alias_s(alias1_ni, alias2_ni, alias3_ni, alias4_ni, (ii_data_l)z_n.get_n(data_a, i));
						// A LEFT JOIN is made only when alias_s reports alias4_ni set and the other
						// alias flags clear, and the dictionary check is SECTION2, SELECT2 or
						// LISTBOX2. Anything else gives an empty string.
						if (0 != alias3_ni.i || 0 == alias4_ni.i || 0 != alias2_ni.i || 0 != alias1_ni.i)
						{
							result_s = "";
							step = st_string;
							break;
						}
						if (!z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a, i)).dictionary_check_s, "SECTION2")
							&& !z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a, i)).dictionary_check_s, "SELECT2")
							&& !z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a, i)).dictionary_check_s, "LISTBOX2"))
						{
							result_s = "";
							step = st_string;
							break;
						}
						// The join text is passed through edit_b after z_n.x_s has been set by the
						// alias_s call above.
						result_s
							= "LEFT OUTER JOIN "
								+ ((ii_data_l)z_n.get_n(data_a, i)).dictionary_table_s
								+ " ?_X?"
								+ z_n.new_line_s()
								+ " ON  "
								+ z_mt_n.set_alias_s(z_n.trim_s(((ii_data_l)z_n.get_n(data_a, i)).name_s))
								+ "."
								+ z_n.dot_string_s(((ii_data_l)z_n.get_n(data_a, i)).name_s)
								+ "=?_X?."
								+ ((ii_data_l)z_n.get_n(data_a, i)).dictionary_left_s;
						z_mt_n.edit_b(edit_n, result_s);
						result_s = edit_n.s;
						step = st_string;
						break;
					}
				}
				//
				// data_count
				//
				i = z_n.to_int(z_n.substring_s(key_s, 1), '-', 0, 1);
				// _nnn, a bare number after '_', gives the aliased name of data_a entry nnn, valid
				// from 1 to count-1, so _2 names the second column.
				if (1 < z_n.length(key_s) && z_n.return_b)
				{
					if (1 > i || z_n.count(data_a) <= i)
					{
						z_n.err_s = "bad (data count[" + i + "])";
						return false;
					}
					result_s = z_mt_n.set_alias_column_name_s(((ii_data_l)z_n.get_n(data_a, i)).name_s);
					step = st_string;
					break;
				}
			}
			// i is handed to find_name_b through find_name_i as 0 and read back from it
			// afterwards.
			i = 0;
			//
			// check
			//
			if (z_n.length(key_s) < 2)
			{
				// Keys shorter than two characters skip the prefix handling and go straight to the
				// plain field lookup.
				step = st_name;
				break;
			}
			//
			// link
			//
			link_i = 0;
			// A '^' key is rewritten into an '@' link name built from the name, the first
			// character of real_test_s, and a last part. That part is the text after the first '_'
			// when that '_' is at index 2 or later and is not last, so ^AB_X uses X; otherwise it
			// is job_permission_s.
			if (z_n.starts_with_b(key_s, "^"))
			{
				link_i = 1;
				idx = z_n.index(key_s, '_');
				if (2 > idx || idx + 1 == z_n.length(key_s))
				{
					key_s
						= "@ZZZZZZ_LINK_"
							+ z_n.substring_s(key_s, 1) + '_' + z_n.substring_s(z_n.real_test_s, 0, 1) + '_' + job_permission_s;
				}
				else
				{
					//
					// ^<ll>_<l>
					//
					key_s
						= "@ZZZZZZ_LINK_"
							+ z_n.substring_s(key_s, 1, idx - 1) + '_' + z_n.substring_s(z_n.real_test_s, 0, 1) + '_'
							+ z_n.substring_s(key_s, idx + 1);
				}
			}
			//
			// fix
			//
			if (z_n.starts_with_b(key_s, "@"))
			{
				// '@' names are looked up in z_n.fix_a and are refused when program_c is 'F'.
				if ('F' == z_mt_n.program_c)
				{
					z_n.err_s = "bad (data name file-job @..) (" + s2_si + ")";
					return false;
				}
				find_name_i = i;
				found_b = find_name_b(z_n.substring_s(key_s, 1), z_n.fix_a);
				i = find_name_i;
				data_n = find_name_data_n;
				if (found_b)
				{
					// A found link returns "I_" + system_s + "_" + its data_s instead of the
					// field's value.
					if (1 == link_i)
					{
						result_s = "I_" + z_n.system_s + "_" + data_n.data_s;
						step = st_string;
						break;
					}
					step = st_data;
					break;
				}
				// A missing fix name gives empty text when the C_ERROR control is set, and an
				// error otherwise.
				if (0 != CONTROL_IX[C_ERROR])
				{
					result_s = "";
					step = st_string;
					break;
				}
				return set_data_err_b(s2_si);
			}
			//
			// table
			//
			if (z_n.starts_with_b(key_s, "&"))
			{
				find_name_i = i;
				// "&." is expanded with table_alias_s, so "&.COL" looks up "&" + alias + ".COL" in
				// table_a.
				found_b = find_name_b(z_n.starts_with_b(key_s, "&.") ? "&" + table_alias_s + z_n.substring_s(key_s, 1) : key_s, table_a);
				i = find_name_i;
				data_n = find_name_data_n;
				if (found_b)
				{
					step = st_data;
					break;
				}
				return set_data_err_b(s2_si);
			}
			//
			// old
			//
			if (z_n.starts_with_b(key_s, "$"))
			{
				// '$' reads the saved value through set_old_data_data_b and is refused when
				// program_c is 'T'. The type is taken from set_data_type_c even when the name is
				// not found.
				if ('T' == z_mt_n.program_c)
				{
					z_n.err_s = "bad (data name time-job $..) (" + s2_si + ")";
					return false;
				}
				found_b = set_old_data_data_b(z_n.substring_s(key_s, 1));
				result_s = set_data_data_s;
				type_c_ni.c = set_data_type_c;
				if (found_b)
				{
					step = st_string;
					break;
				}
				if (z_n.equal_b(key_s, "$_SQL_COUNT", "$_SQL_COLUMN")
					|| z_n.starts_with_b(key_s, "$_SQL_VALUE_"))
				{
					if (z_n.equal_b(key_s, "$_SQL_COUNT", "$_SQL_COLUMN"))
					{
						result_s = "0";
						step = st_number;
					}
					else
					{
						result_s = "";
						step = st_string;
					}
					// A missing $_SQL_COUNT, $_SQL_COLUMN or $_SQL_VALUE_nnn comes from the
					// nearest earlier program in the list. The search starts at count-2, just
					// before the last entry, and skips entries whose program_s is NOT. With no
					// match the value stays "0" or empty.
					for (idx = z_n.count(z_mt_n.program_list_n.a) - 2; 0 <= idx; idx--)
					{
						program_n = (ii_program_l)z_n.get_n(z_mt_n.program_list_n.a, idx);
						if (z_n.equal_b(program_n.program_s, "NOT"))
							continue;
						if (z_n.starts_with_b(key_s, "$_SQL_VALUE_"))
						{
							i = z_n.to_int(z_n.substring_s(key_s, 12), '-', 0, 1);
							if (12 < z_n.length(key_s) && z_n.return_b)
							{
								if (1 > i)
									return set_data_err_b(s2_si);
							}
							else
								return set_data_err_b(s2_si);
							if (z_n.count(program_n.sql0_a) >= i)
								result_s = (string)z_n.get_n(program_n.sql0_a, (i = i - 1));
							i = (0 == program_n.sql_column_cnt_ix[0] ? program_n.z_n.count(program_n.data_a) : 1 + i % program_n.sql_column_cnt_ix[0]);
							if (program_n.z_n.count(program_n.data_a) > i)
								type_c_ni.c =
									z_n.get_c(((ii_data_l)z_n.get_n(program_n.data_a, i)).type1_s, 0);
							break;
						}
						if (z_n.equal_b(key_s, "$_SQL_COUNT"))
						{
							result_s = "" + program_n.sql_record_cnt_ix[0];
							step = st_number;
							break;
						}
						if (z_n.equal_b(key_s, "$_SQL_COLUMN"))
						{
							result_s = "" + program_n.sql_column_cnt_ix[0];
							step = st_number;
							break;
						}
					}
					break;
				}
				return set_data_err_b(s2_si);
			}
			//
			// common
			//
			if (z_n.starts_with_b(key_s, "#"))
			{
				// '#' names are looked up in z_n.common_a. When program_c is 'T' they are allowed
				// only if z_n.sw_cgi is nonzero.
				if ('T' == z_mt_n.program_c && 0 == z_n.sw_cgi)
				{
					z_n.err_s = "bad (data name time-job #..) (" + s2_si + ")";
					return false;
				}
				find_name_i = i;
				found_b = find_name_b(key_s, z_n.common_a);
				i = find_name_i;
				data_n = find_name_data_n;
				if (found_b)
				{
					step = st_data;
					break;
				}
				// A missing common name is an error only when sw_ii is 1; otherwise it resolves to
				// empty text.
				if (1 == sw_ii)
				{
					z_n.err_s = "not found (data name) (#" + s2_si + ")";
					return false;
				}
				result_s = "";
				step = st_string;
				break;
			}
			//
			// work
			//
			if (z_n.starts_with_b(key_s, "!"))
			{
				// '!' names give empty text here. They are refused when program_c is 'T' or
				// now_kind_s starts with STOP.
				if ('T' == z_mt_n.program_c)
				{
					z_n.err_s = "bad (data name time-job !..) (" + s2_si + ")";
					return false;
				}
				if (z_n.starts_with_b(now_kind_s, "STOP"))
				{
					z_n.err_s = "bad (data name STOP.. !..) (" + s2_si + ")";
					return false;
				}
				result_s = "";
				step = st_string;
				break;
			}
			//
			// end
			//
			break;
		}
		if (st_name >= step)
		{
			// Keys not settled above are looked up as plain field names in data_a, then set_a,
			// then work_a. The first match wins, and no match ends with set_data_err_b.
			if (set_data_data_b(key_s, data_a))
				step = st_set_data;
			else if (set_data_data_b(key_s, set_a))
				step = st_set_data;
			else if (set_data_data_b(key_s, work_a))
				step = st_set_data;
			else
				return set_data_err_b(s2_si);
		}
		if (st_set_data >= step)
		{
			// set_data_data_b leaves what it found in set_data_data_n, set_data_data_s and
			// set_data_type_c, which are copied here.
			data_n = set_data_data_n;
			result_s = set_data_data_s;
			type_c_ni.c = set_data_type_c;
			step = st_value;
		}
		if (st_data >= step)
		{
			result_s = data_n.data_s;
			type_c_ni.c = 1 > z_n.length(data_n.type1_s) ? ' ' : z_n.get_c(data_n.type1_s, 0);
			// Setting st_value here skips the number and string blocks, so a found field keeps its
			// own type and stays in data_n for the field options.
			step = st_value;
		}
		// Values marked st_number get the numeric type '+'.
		if (st_number >= step)
			type_c_ni.c = '+';
		// A data_n of null marks a plain string. Options that need field details (@LENGTH0, @MARK1 and
		// the like) then fail.
		if (st_string >= step)
			data_n = null;
		if (st_value >= step)
		{
			// With no position the value is used whole; otherwise set_unicode_s cuts it using
			// from_ni.i, count_ni.i and unicode_sw.
			if (-1 == from_ni.i)
			{
				s_ni.s = result_s;
			}
			else
			{
				s_ni.s = z_n.set_unicode_s(result_s, from_ni.i, count_ni.i, unicode_sw);
			}
			if (!z_n.equal_b(option_s, ""))
			{
				// Options apply after the cut, so "NAME[1;3]@LENGTH" measures the cut text. Text
				// options come first: counts set the type to '+' and text results set it to ' '.
				if (z_n.equal_b(option_s, "@COUNT"))
				{
					s_ni.s = z_n.to_string_s(z_n.unicode_length(s_ni.s));
					type_c_ni.c = '+';
				}
				else if (z_n.equal_b(option_s, "@FORM_LENGTH"))
				{
					s_ni.s = z_n.to_string_s(z_n.form_length(s_ni.s));
					type_c_ni.c = '+';
				}
				else if (z_n.equal_b(option_s, "@LENGTH"))
				{
					s_ni.s = z_n.to_string_s(z_n.length(s_ni.s));
					type_c_ni.c = '+';
				}
				else if (z_n.equal_b(option_s, "@LOWER"))
				{
					s_ni.s = z_n.lower_s(s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@UPPER"))
				{
					s_ni.s = z_n.upper_s(s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@ARG"))
				{
					s_ni.s = z_n.arg_set_s(s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@CODE"))
				{
					// An empty value gives "1"; otherwise the result is kind_code of the first
					// character.
					s_ni.s = z_n.equal_b(s_ni.s, "") ? "1" : ("" + z_n.kind_code(z_n.get_c(s_ni.s, 0)));
					type_c_ni.c = '+';
				}
				else if (z_n.equal_b(option_s, "@CODE39"))
				{
					s_ni.s = z_n.code39_s(s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@DATE_GOOD"))
				{
					s_ni.s = z_n.date_good_s(s_ni.s, 0);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@DATETIME"))
				{
					s_ni.s = z_n.date_time_edit_s(s_ni.s, 2);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@DATETIME_GOOD"))
				{
					s_ni.s = z_n.date_time_good_s(s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@DIGIT11"))
				{
					s_ni.s = z_n.digit11_s(s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@EDIT_ERROR"))
				{
					// edit_b writes its output straight into s_ni.
					z_mt_n.edit_b(s_ni, s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@FULL_SIZE"))
				{
					s_ni.s = z_n.full_size_s(s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@JAN"))
				{
					s_ni.s = z_n.jan_s(s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@NEXT"))
				{
					s_ni.s = z_n.next_s(s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@SPACE"))
				{
					// Characters below a space are each replaced by a space. The type is left as
					// it was.
					work_s = s_ni.s;
					s_ni.s = "";
					for (i = 0; i < z_n.length(work_s); i++)
						s_ni.s = s_ni.s + ((' ' > z_n.get_c(work_s, i)) ? ' ' : z_n.get_c(work_s, i));
				}
				else if (z_n.equal_b(option_s, "@SPACE_ERASE"))
				{
					s_ni.s = z_n.replace_s(s_ni.s, " ", "");
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@TRIM"))
				{
					s_ni.s = z_n.trim_s(s_ni.s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@URL_DECODE"))
				{
					s_ni.s = z_n.url_decode_s(s_ni.s, url_encode_decode_s);
					type_c_ni.c = ' ';
				}
				else if (z_n.equal_b(option_s, "@URL_ENCODE"))
				{
					s_ni.s = z_n.url_encode_s(s_ni.s, url_encode_decode_s);
					type_c_ni.c = ' ';
				}
				else
				{
					if (null == data_n)
						return set_data_err2_b(option_s);
					// These options read the field record itself.
					if (z_n.equal_b(option_s, "@LENGTH0"))
					{
						s_ni.s = z_n.to_string_s(data_n.length0);
						type_c_ni.c = '+';
					}
					else if (z_n.equal_b(option_s, "@LENGTH1"))
					{
						s_ni.s = z_n.to_string_s(data_n.length1);
						type_c_ni.c = '+';
					}
					else if (z_n.equal_b(option_s, "@LENGTH2"))
					{
						s_ni.s = z_n.to_string_s(data_n.length2);
						type_c_ni.c = '+';
					}
					else if (z_n.equal_b(option_s, "@MARK1"))
					{
						s_ni.s = z_n.to_string_s(data_n.mark1_c);
						type_c_ni.c = ' ';
					}
					else if (z_n.equal_b(option_s, "@MARK2"))
					{
						s_ni.s = z_n.to_string_s(data_n.mark2_c);
						type_c_ni.c = ' ';
					}
					else if (z_n.equal_b(option_s, "@MARK3"))
					{
						s_ni.s = data_n.mark3_s;
						type_c_ni.c = ' ';
					}
					else if (z_n.equal_b(option_s, "@MARK4"))
					{
						s_ni.s = data_n.mark4_s;
						type_c_ni.c = ' ';
					}
					else if (z_n.equal_b(option_s, "@OLD"))
					{
						// The saved value keeps the field's type, or ' ' when type1_s is empty.
						s_ni.s = data_n.data_save_s;
						type_c_ni.c = 1 > z_n.length(data_n.type1_s) ? ' ' : z_n.get_c(data_n.type1_s, 0);
					}
					else if (z_n.equal_b(option_s, "@SELECT"))
					{
						s_ni.s = data_n.select_s;
						type_c_ni.c = ' ';
					}
					else if (z_n.equal_b(option_s, "@TITLE"))
					{
						s_ni.s = data_n.title_s;
						type_c_ni.c = ' ';
					}
					else if (z_n.equal_b(option_s, "@TYPE1"))
					{
						s_ni.s = data_n.type1_s;
						type_c_ni.c = ' ';
					}
					else if (z_n.equal_b(option_s, "@TYPE2"))
					{
						s_ni.s = z_n.to_string_s(data_n.type2_c);
						type_c_ni.c = ' ';
					}
					else if (z_n.equal_b(option_s, "@WHERE"))
					{
						s_ni.s = data_n.where_s;
						type_c_ni.c = ' ';
					}
					else
						return set_data_err2_b(option_s);
				}
			}
		}
		// Every path that reaches here has written s_ni.s and type_c_ni.c.
		return true;
	}
}
