/*
 * Turns one reference expression, s1_si followed by s2_si, into a string in s_ni.s and a
 * one-character type in type_c_ni.c, or returns false with an error recorded. Apart from quoted
 * literals and numbers, the text splits into an optional [from;count] range, a key and an @
 * option. The key is tried as an underscore keyword, a call or compare form, a prefixed name, and
 * lastly a name in data_a, set_a or work_a. A local step value records how far matching got, and
 * closing stages fill value, type, range and option from it. Fields such as where_and_s,
 * order_by_s and group_by_s persist between calls, so numbered keys depend on call order.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Npgsql;
using System.Security.Cryptography;
using System.Management;
using MySql.Data.MySqlClient;
using IBM.Data.DB2;
using Oracle.DataAccess.Client;
using NpgsqlTypes;
using System.Web;
using pddndp;
using System.IO.Compression;

public partial class ii_program_l{
	/// <summary>
	/// s1_si and s2_si are only ever used joined, except that the error paths report s2_si alone.
	/// sw_ii matters only when a # name is not found: 1 turns that into an error, and any other
	/// value gives an empty text.
	/// </summary>
	private bool get_data_b(ii_zz_l s_ni,ii_zz_l type_c_ni,string s1_si,string s2_si,int sw_ii){
		string
			text_s=s1_si+s2_si;
		// Both outputs are cleared first, so an early return that sets nothing leaves an empty
		// string with type blank.
		s_ni.s="";
		type_c_ni.c=' ';
		ii_data_l
			data_n=new ii_data_l();
		ii_zz_l
			from_ni=new ii_zz_l(),
			count_ni=new ii_zz_l();
		// -1 in from_ni.i means no [from;count] range was given. The output stage tests exactly
		// this value to choose between a plain copy and z_n.set_unicode_s, so compute_b must never
		// leave it at -1 for a real range.
		from_ni.i=-1;
		count_ni.i=-1;
		// Stays 1 unless the range has a doubled semicolon, as in NAME[2;;3]. The value is passed
		// unchanged to z_n.set_unicode_s.
		int
			unicode_sw=1;
		string
			value_s="",
			option_s="";
		ii_zz_l
			word_at_ni=new ii_zz_l(),
			word_ni=new ii_zz_l(),
			word_stop_ni=new ii_zz_l();
		data_n=new ii_data_l();
		// Mode of a compare form. -5 means neither N nor R was given, so the column is aliased and
		// written whole. 0 asks for the column to be cut after its last dot. -9 leaves the column
		// out of the result.
		int
			dot_at=-5;
		string
			value_kind_s="",
			like_kind_s="",
			operator_s="",
			operator2_s="";
		// An empty reference is not an error: it yields an empty string with type blank.
		if(z_n.equal_b(text_s,"")){
			s_ni.s="";
			return(true);
		}
		// Text wrapped in single quotes is a literal, with doubled quotes undone: 'IT''S' gives
		// IT'S and '' gives an empty string. This check runs before any [ or @ parsing, so
		// brackets inside quotes stay plain text.
		if(1<z_n.length(text_s)&&'\''==z_n.get_c(text_s,0)&&'\''==z_n.get_c(text_s,z_n.length(text_s)-1)){
			s_ni.s=z_n.replace_s(z_n.substring_s(text_s,1,z_n.length(text_s)-2),"''","'");
			return(true);
		}
		// Keys are matched upper-case and trimmed. Every keyword and prefix test below relies on
		// this, so lower-case letters never reach them.
		string
			key_s=z_n.trim_s(z_n.upper_s(text_s));
		// Stages in the order they run. The closing blocks test !(stage<step), so a branch that
		// sets a low stage also passes through every later one. step_found copies a looked-up
		// field and step_data reads a data entry. step_number forces type '+', step_text drops
		// data_n, step_compare writes the output, and step_done skips all of these.
		int
			step_position=1,
			step_lookup=2,
			step_found=3,
			step_data=4,
			step_number=5,
			step_text=6,
			step_compare=7,
			step_done=8,
			step=0,
			no_position=0,
			at_i,
			i;
		// A [ at index 1 or later starts a range such as NAME[3] or NAME[3;2]. A [ in the first
		// position is not treated as a range.
		word_at_ni.i=at_i=z_n.index(text_s,'[');
		if(no_position<at_i){
			while(true){
				// The key is whatever comes before the [, so the range always follows the name and
				// any @ option is part of that left side.
				key_s=z_n.upper_s(z_n.trim_s(z_n.substring_s(text_s,0,word_at_ni.i)));
				word_at_ni.i++;
				// Only blanks before the [ means this is not a range after all. The whole text
				// becomes the key again and step stays 0, so number parsing still runs.
				if(z_n.equal_b(key_s,"")){
					key_s=z_n.trim_s(z_n.upper_s(text_s));
					word_at_ni.i=0;
					break;
				}
				// Reads the from part up to ; or ], and word_stop_ni.c tells which of the two
				// ended it.
				if(!z_n.word_b(word_ni,word_at_ni,word_stop_ni,text_s,";]",1))return(false);
				if(';'==word_stop_ni.c){
					while(true)if(z_n.length(text_s)>word_at_ni.i&&' '>z_n.get_c(text_s,word_at_ni.i))word_at_ni.i++;
					else break;
					if(z_n.length(text_s)>word_at_ni.i&&';'==z_n.get_c(text_s,word_at_ni.i)){
						unicode_sw=0;
						word_at_ni.i++;
					}
				}
				// The from part is evaluated by compute_b, so it may be an expression. A result of
				// 0 is rejected because the range counts from 1.
				if(!compute_b(from_ni,word_ni.s))return(false);
				if(0==from_ni.i){
					z_n.err_s=("bad (position) ("+word_ni.s+") ");
					return(false);
				}
				// The count part is read only when a semicolon was seen. Without one count_ni.i
				// stays -1 and is passed on as is.
				if(';'==word_stop_ni.c){
					if(!z_n.word_b(word_ni,word_at_ni,word_stop_ni,text_s,"]",1))return(false);
					if(!compute_b(count_ni,word_ni.s))return(false);
				}
				step=step_position;
				break;
			}
		}
		// Numbers are tried only when no range was found: first as a decimal, then as a double.
		// z_n.return_b reports whether the parse worked. A number returns its own text with type
		// '-' and skips every later stage.
		if(0==step){
			int
				hex_i=0;
			while(true){
				z_n.to_decimal_d(text_s,'-',z_n.decimal_d(0),0);
				if(z_n.return_b){
					s_ni.s=text_s;
					type_c_ni.c='-';
					step=step_done;
					break;
				}
				z_n.to_double_o(text_s,0.0,0);
				if(z_n.return_b){
					s_ni.s=text_s;
					type_c_ni.c='-';
					step=step_done;
					break;
				}
				value_s=z_n.upper_s(text_s);
				// A hex code of 1 to 4 digits becomes a single character. For example 0X41 gives
				// 4*16+1=65, the character with code 65. Parsing stops at the first character that
				// is not a hex digit, and the type stays blank.
				if(z_n.starts_with_b(value_s,"0X")&&3<=z_n.length(value_s)&&6>=z_n.length(value_s)){
					for(i=2;z_n.length(value_s)>i;i++){
						if(-1==z_n.hex(z_n.get_c(value_s,i)))break;
						hex_i=hex_i*16+z_n.hex(z_n.get_c(value_s,i));
					}
					s_ni.s=z_n.to_string_s((char)hex_i);
					step=step_done;
					break;
				}
				// Falling out here means the text is not a number, so key-based matching follows.
				break;
			}
		}
		// Runs only at step 0 or step_position. Every path inside ends with break or return, so
		// the body runs at most once.
		while(!(step_position<step)){
			// An @ option is split off the key: NAME@LENGTH gives key NAME and option @LENGTH. The
			// search starts at index 1, so a leading @ stays part of an @ name.
			if(2<z_n.length(key_s)&&-1!=(i=at_i=z_n.index(key_s,'@',1))){
				option_s=z_n.upper_s(z_n.substring_s(key_s,i));
				key_s=z_n.upper_s(z_n.substring_s(key_s,0,i));
			}
			// Underscore keys are matched in order: fixed names, call forms, compare forms, then
			// numbered and prefixed families, and last a bare number such as _3.
			if(z_n.starts_with_b(key_s,"_")){
				bool
					listed=true;
				// Fixed keywords. step_number makes the type '+'. step_text keeps the type from
				// before and drops data_n, so options such as @LENGTH0 that need a data entry fail
				// after these keys.
				switch(key_s){
					case "_":
						value_s=" ";
						step=step_text;
						break;
					case "_$":
						value_s="$";
						step=step_text;
						break;
					case "_#":
						value_s="#";
						step=step_text;
						break;
					case "_A":
						value_s="@";
						step=step_text;
						break;
					case "_AND_SPACE":
						// Gives nothing when and_space_s is empty; otherwise it wraps it as "
						// AND(...)" ready to append to a condition.
						value_s=(z_n.equal_b(and_space_s,"")?"":" AND("+and_space_s+")");
						step=step_text;
						break;
					case "_ARG":
						value_s=arg_s;
						step=step_text;
						break;
					case "_C":
						value_s=z_mt_n.db_n.c_s;
						step=step_text;
						break;
					case "_CGI_INFO":
						value_s=z_n.cgi_info_s;
						step=step_text;
						break;
					case "_CGI_INFO_BEGIN":
						value_s=z_n.cgi_info_begin_s;
						step=step_text;
						break;
					case "_CGI_INFO_JOB":
						value_s=z_n.cgi_info_job_s;
						step=step_text;
						break;
					case "_CGI_INFO_END":
						value_s=z_n.cgi_info_end_s;
						step=step_text;
						break;
					case "_CHECK_TYPE":
						value_s=z_mt_n.db_n.CHECK_TYPE_S;
						step=step_text;
						break;
					case "_CHECK1_TYPE":
						value_s=z_mt_n.db_n.CHECK_TYPE_S;
						step=step_text;
						break;
					case "_CHECK2_TYPE1":
						value_s=(z_n.CHECK2_TYPE1_CHAR_S+","+z_n.CHECK2_TYPE1_NCHAR_S+","+z_n.CHECK2_TYPE1_DECIMAL_S+","+z_n.CHECK2_TYPE1_DATETIME_S+","+z_n.CHECK2_TYPE1_FLOAT_S);
						step=step_text;
						break;
					case "_CHECK2_TYPE1_CHAR":
						value_s=z_n.CHECK2_TYPE1_CHAR_S;
						step=step_text;
						break;
					case "_CHECK2_TYPE1_NCHAR":
						value_s=z_n.CHECK2_TYPE1_NCHAR_S;
						step=step_text;
						break;
					case "_CHECK2_TYPE1_DECIMAL":
						value_s=z_n.CHECK2_TYPE1_DECIMAL_S;
						step=step_text;
						break;
					case "_CHECK2_TYPE1_FLOAT":
						value_s=z_n.CHECK2_TYPE1_FLOAT_S;
						step=step_text;
						break;
					case "_CHECK2_TYPE1_DATETIME":
						value_s=z_n.CHECK2_TYPE1_DATETIME_S;
						step=step_text;
						break;
					case "_CHECK2_TYPE1_INT":
						value_s=z_n.CHECK2_TYPE1_INT_S;
						step=step_text;
						break;
					case "_CHECK2_TYPE2_CHAR":
						value_s=z_n.CHECK2_TYPE2_CHAR_S;
						step=step_text;
						break;
					case "_CHECK2_TYPE2_NCHAR":
						value_s=z_n.CHECK2_TYPE2_NCHAR_S;
						step=step_text;
						break;
					case "_CHECK2_TYPE2_DECIMAL":
						value_s=z_n.CHECK2_TYPE2_DECIMAL_S;
						step=step_text;
						break;
					case "_(C":
					case "_C(":
					case "_CL":
						value_s=z_mt_n.db_n.cl_s;
						step=step_text;
						break;
					case "_CODE":
						value_s=code_s;
						step=step_text;
						break;
					case "_CODE39":
						value_s=code39_s;
						step=step_text;
						break;
					case "_COMPUTER":
						// Upper-cases the machine name and turns '-' into '_'; _COMPUTER_NAME
						// below keeps the dashes.
						value_s=z_n.replace_s(z_n.upper_s(z_n.machine_name_s()),'-','_');
						step=step_text;
						break;
					case "_COMPUTER_NAME":
						value_s=z_n.upper_s(z_n.machine_name_s());
						step=step_text;
						break;
					case "_COUNTER":
						// Both value and type come from entry 0 of z_n.common_a. Because this is
						// step_text, the type taken here survives, unlike number keys that force
						// '+'.
						value_s=((ii_data_l)z_n.get_n(z_n.common_a,0)).data_s;
						type_c_ni.c=z_n.get_c(((ii_data_l)z_n.get_n(z_n.common_a,0)).type1_s,0);
						step=step_text;
						break;
					case "_)C":
					case "_C)":
					case "_CR":
						value_s=z_mt_n.db_n.cr_s;
						step=step_text;
						break;
					case "_D":
						value_s=z_mt_n.db_n.d_s;
						step=step_text;
						break;
					case "_DATA":
						// Takes its value and type from now_n through the step_data stage, so data
						// options still apply. When now_kind_b() is false the key is reported as
						// an error.
						if(now_kind_b()){
							data_n=now_n;
							step=step_data;
							break;
						}
						return(set_data_err_b(s2_si));
					case "_GROUP_COUNT":
					case "_LEFT_COUNT":
					case "_SELECT_COUNT":
					case "_DATA_COUNT":
						// These counts are one less than the list size. The numbered keys (_NAME1,
						// _SELECT1, _LEFT1...) index data_a from 1, so entry 0 is never counted.
						value_s=(z_n.count(data_a)-1).ToString();
						step=step_number;
						break;
					case "_DATA_ALL":
						value_s=data_all_s;
						step=step_text;
						break;
					case "_DATA_ALL_SQL":
						value_s=data_all_sql_s;
						step=step_text;
						break;
					case "_DATE":
						value_s=date_s;
						step=step_text;
						break;
					case "_DATE_GOOD":
						value_s=date_good_s;
						step=step_text;
						break;
					case "_DATETIME":
						value_s=date_time_s;
						step=step_text;
						break;
					case "_DATETIME_GOOD":
						value_s=date_time_good_s;
						step=step_text;
						break;
					case "_DIGIT11":
						value_s=digit11_s;
						step=step_text;
						break;
					case "_DB":
						value_s=z_n.db_c.ToString();
						step=step_text;
						break;
					case "_DB_ERROR":
						value_s=z_n.db_error_s;
						step=step_text;
						break;
					case "_DB_HEADER":
						// For db_c 'D' the result is only the first letter of real_test_s.
						// Otherwise it is "I", a separator, system_s, a separator and that letter,
						// where the separator is "_" for db_c 'I' and user_sep_s for any other
						// kind. It is lower-cased for 'P'.
						value_s=('D'==z_n.db_c?"":"I"+('I'==z_n.db_c?"_":z_mt_n.db_n.user_sep_s)+z_n.system_s+('I'==z_n.db_c?"_":z_mt_n.db_n.user_sep_s))+z_n.substring_s(z_n.real_test_s,0,1);
						if('P'==z_n.db_c)value_s=z_n.lower_s(value_s);
						step=step_text;
						break;
					case "_DB_I_ERROR":
						value_s=z_n.db_i_error_s;
						step=step_text;
						break;
					case "_DB_SOFT":
						value_s=z_n.db_soft_s;
						step=step_text;
						break;
					case "_DRIVES":
						value_s=z_n.drives_s();
						step=step_text;
						break;
					case "_E":
						value_s=z_mt_n.db_n.e_s;
						step=step_text;
						break;
					case "_EC":
						value_s=z_mt_n.db_n.ec_s;
						step=step_text;
						break;
					case "_EDIT":
						value_s=edit_s;
						step=step_text;
						break;
					case "_EDIT_ERROR":
						value_s=edit_error_s;
						step=step_text;
						break;
					case "_ENVIRONMENT":
						value_s=environment_s;
						step=step_text;
						break;
					case "_ERROR":
						value_s=z_n.err_s;
						step=step_text;
						break;
					case "_EXE_NAME":
						value_s=z_n.exe_name_s;
						step=step_text;
						break;
					case "_EXE_OPTION":
						value_s=z_n.exe_option_s;
						step=step_text;
						break;
					case "_EXE_PARAM":
						value_s=z_n.exe_param_s;
						step=step_text;
						break;
					case "_EXE_PATH":
						value_s=z_n.exe_path_s;
						step=step_text;
						break;
					case "_FIND_CHAR":
						value_s=find_char_s;
						step=step_number;
						break;
					case "_FIND_CHAR_NOT":
						value_s=find_char_not_s;
						step=step_number;
						break;
					case "_FIND_CHAR_LAST":
						value_s=find_char_last_s;
						step=step_number;
						break;
					case "_FIND_CHAR_LAST_NOT":
						value_s=find_char_last_not_s;
						step=step_number;
						break;
					case "_FIND_COUNT":
						value_s=find_count_s;
						step=step_number;
						break;
					case "_FIND_REPEAT":
						value_s=find_repeat_s;
						step=step_number;
						break;
					case "_FIND_STRING":
						value_s=find_string_s;
						step=step_number;
						break;
					case "_FIND_STRING_NOT":
						value_s=find_string_not_s;
						step=step_number;
						break;
					case "_FIND_STRING_LAST":
						value_s=find_string_last_s;
						step=step_number;
						break;
					case "_FIND_STRING_LAST_NOT":
						value_s=find_string_last_not_s;
						step=step_number;
						break;
					case "_FOR":
						value_s=z_mt_n.db_n.for_s;
						step=step_number;
						break;
					case "_FROM":
						value_s=z_mt_n.db_n.from_s;
						step=step_number;
						break;
					case "_PART":
						value_s=z_n.part_s;
						step=step_text;
						break;
					case "_PI":
						value_s="3.14159265358979";
						step=step_number;
						break;
					case "_SETUP":
						value_s=z_n.setup_s;
						step=step_text;
						break;
					case "_SPACE":
						value_s=space_s;
						step=step_text;
						break;
					case "_SPACE_ERASE":
						value_s=space_erase_s;
						step=step_text;
						break;
					case "_SQL":
						value_s=z_n.sql_s;
						step=step_text;
						break;
					case "_SQL_FILE":
						value_s=z_n.job_s+z_n.hh_s+z_n.mm_s;
						step=step_text;
						break;
					case "_SQL_FILE_COUNT":
						value_s=file_record_cnt.ToString();
						step=step_number;
						break;
					case "_SQL_FILE_COLUMN":
						value_s=file_column_cnt.ToString();
						step=step_number;
						break;
					case "_SQL_OLD":
						value_s=z_n.sql_old_s;
						step=step_text;
						break;
					case "_FONT":
						value_s=(z_n.font_org_s==null?"":z_n.font_org_s);
						step=step_text;
						break;
					case "_FONT_SIZE":
						value_s=z_mt_n.lang_font_org.ToString();
						step=step_number;
						break;
					case "_FRAMEWORK":
						value_s=z_n.FRAMEWORK_C.ToString();
						step=step_text;
						break;
					case "_FROM_WORK":
						value_s=("");
						step=step_number;
						break;
					case "_FROM_COUNT":
						value_s=z_n.count(join_a).ToString();
						step=step_number;
						break;
					case "_FROM_DUAL":
						// Each '*' in from_dual_s is replaced by system_s followed by the first
						// letter of real_test_s.
						value_s=z_n.replace_s(z_mt_n.db_n.from_dual_s,"*",z_n.system_s+z_n.substring_s(z_n.real_test_s,0,1));
						step=step_text;
						break;
					case "_FULL_SIZE":
						value_s=full_size_s;
						step=step_text;
						break;
					case "_FUNC_BEGIN":
						value_s=z_mt_n.db_n.func_begin_s;
						step=step_text;
						break;
					case "_FUNC_END":
						value_s=z_mt_n.db_n.func_end_s;
						step=step_text;
						break;
					case "_FUNC_RETURNS":
						value_s=z_mt_n.db_n.func_returns_s;
						step=step_text;
						break;
					case "_HAVING":
						value_s=having_s;
						step=step_text;
						break;
					case "_HHMM":
						value_s=z_n.hh_s+z_n.mm_s;
						step=step_text;
						break;
					case "_ICHART":
					case "_IPRINT":
						// The key without its leading underscore, for example ICHART, sits between
						// the bin path and os_c, FRAMEWORK_C and ".EXE".
						value_s=z_n.get_bin_path_s()+z_n.substring_s(key_s,1)+z_n.os_c+z_n.FRAMEWORK_C+".EXE";
						step=step_text;
						break;
					case "_ICHART2":
					case "_IPRINT2":
						value_s=("");
						step=step_text;
						break;
					case "_INP_OUT":
						value_s=z_n.inp_out_s;
						step=step_text;
						break;
					case "_INPUT":
						value_s=z_n.to_string_s(z_n.input_c);
						step=step_text;
						break;
					case "_INPUT_POSITION":
						// Adds 1 to keyboard_n.get_unicode(), so the position is reported counting
						// from 1.
						value_s=(1+keyboard_n.get_unicode()).ToString();
						step=step_number;
						break;
					case "_INSTANCE":
						value_s=z_n.instance_s;
						step=step_text;
						break;
					case "_I":
						value_s=z_n.get_bin_path_s();
						step=step_text;
						break;
					case "_IDB_L":
						value_s=z_n.lower_s("I_"+z_n.system_s+"_"+z_n.real_test_s);
						step=step_text;
						break;
					case "_IV":
						value_s=z_n.iv_s;
						step=step_text;
						break;
					case "_JAN":
						value_s=jan_s;
						step=step_text;
						break;
					case "_JOB":
						value_s=z_n.job_s;
						step=step_text;
						break;
					case "_JOB_CGI":
						value_s=z_n.job_cgi_s;
						step=step_text;
						break;
					case "_JOB_NAME":
						value_s=z_n.job_name_s;
						step=step_text;
						break;
					case "_JOB_PART":
						value_s=job_part_s;
						step=step_text;
						break;
					case "_JOB_PERMISSION":
						value_s=job_permission_s;
						step=step_text;
						break;
					case "_JSON":
						// Reads xml_json of the last entry in json_a, or "0" when the list is
						// empty. _XML below does the same over xml_a.
						value_s=(z_n.count(json_a)==0?"0":((ii_xml_json_l)z_n.get_n(json_a,z_n.count(json_a)-1)).xml_json.ToString());
						step=step_number;
						break;
					case "_SQL_PERMISSION":
						value_s=sql_permission_s;
						step=step_text;
						break;
					case "_L":
						value_s="{";
						step=step_text;
						break;
					case "_LANG":
						value_s=z_n.lang_s;
						step=step_text;
						break;
					case "_LANG_SYSTEM":
						value_s=z_n.lang_system_s;
						step=step_text;
						break;
					case "_CHECK2":
					case "_LIST_BOX_COMMENT":
						value_s=z_mt_n.listbox_n.comment_s;
						step=step_text;
						break;
					case "_LOCK1":
						value_s=z_mt_n.db_n.lock1_s;
						step=step_text;
						break;
					case "_LOCK2":
						value_s=z_mt_n.db_n.lock2_s;
						step=step_text;
						break;
					case "_LOGIN_ID":
						value_s=login_id_s;
						step=step_text;
						break;
					case "_LOGIN_ID_ADMIN":
						value_s=z_mt_n.db_n.admin_s;
						step=step_text;
						break;
					case "_LOWER":
						value_s=lower_s;
						step=step_text;
						break;
					case "_M":
					case "_MM":
					case "_MX":
						// The bare forms pass the current real_test_s. The _REAL/_TEST forms below
						// cut that word out of the key itself, at index 3 for _M_ and at index 4
						// for _MM_.
						value_s=_pmx_s(key_s,z_n.real_test_s,"",job_permission_s,job_part_s);
						step=step_text;
						break;
					case "_M_REAL":
					case "_M_TEST":
						value_s=_pmx_s(key_s,z_n.substring_s(key_s,3,4),"",job_permission_s,job_part_s);
						step=step_text;
						break;
					case "_MM_REAL":
					case "_MM_TEST":
						value_s=_pmx_s(key_s,z_n.substring_s(key_s,4,4),"",job_permission_s,job_part_s);
						step=step_text;
						break;
					case "_MENU_KIND":
						value_s=z_n.menu_kind_s;
						step=step_text;
						break;
					case "_MENU_PERMISSION":
						value_s=z_n.menu_permission_s;
						step=step_text;
						break;
					case "_MENU_SECURITY":
						value_s=z_n.menu_security_s;
						step=step_text;
						break;
					case "_N":
						value_s=z_mt_n.db_n.n_s;
						step=step_text;
						break;
					case "_NAME":
						// When now_kind_b() is false no stage is set and matching goes on. The
						// later _NAME family then sees "_NAME" with no number and reports an
						// error.
						if(now_kind_b()){
							value_s=now_n.name_s;
							step=step_text;
							break;
						}
						break;
					case "_NAME_SQL":
						// Any exception from set_alias_column_name_s, for example when now_n has
						// no usable name, yields an empty text instead of failing.
						try{
							value_s=z_mt_n.set_alias_column_name_s(now_n.name_s);
						}
						catch(Exception){
							value_s="";
						}
						step=step_text;
						break;
					case "_NEXT":
						value_s=next_s;
						step=step_text;
						break;
					case "_NEW_LINE":
						value_s=z_n.new_line_s();
						step=step_text;
						break;
					case "_NOW_DATE":
						value_s=z_mt_n.db_n.now_date_s;
						step=step_text;
						break;
					case "_NOW0":
						value_s=z_mt_n.db_n.now0_s;
						step=step_text;
						break;
					case "_NOW8":
						value_s=z_mt_n.db_n.now8_s;
						step=step_text;
						break;
					case "_NOW17":
						value_s=z_mt_n.db_n.now17_s;
						step=step_text;
						break;
					case "_O":
						value_s=o_o_s;
						step=step_text;
						break;
					case "_O_INSERT":
					case "_O_INSERT2":
					case "_O_UPDATE_ADD":
					case "_O_UPDATE_ADD2":
					case "_O_UPDATE_CHANGE":
					case "_O_UPD_CHA":
					case "_O_UPDATE_CHANGE2":
					case "_O_UPD_CHA2":
						value_s=o_insert_update_s(key_s);
						step=step_text;
						break;
					case "_O_DATA":
						value_s=z_mt_n.db_n.o_data_s;
						step=step_text;
						break;
					case "_O_DATA_SQL":
						value_s=z_mt_n.db_n.o_data_sql_s;
						step=step_text;
						break;
					case "_O_DEFAULT":
						value_s=z_mt_n.db_n.o_default_s;
						step=step_text;
						break;
					case "_O_ELSE":
						value_s=z_mt_n.db_n.o_end_s+"  ELSE BEGIN ";
						step=step_text;
						break;
					case "_O_END":
						value_s=z_mt_n.db_n.o_end_s;
						step=step_text;
						break;
					case "_O_END_IF":
						value_s=z_mt_n.db_n.o_end_if_s;
						step=step_text;
						break;
					case "_O_EQUAL":
						value_s=z_mt_n.db_n.o_equal_s;
						step=step_text;
						break;
					case "_O_FD":
						value_s=z_mt_n.db_n.o_fd_s;
						step=step_text;
						break;
					case "_O_FROM":
						value_s=z_mt_n.db_n.o_from_s;
						step=step_text;
						break;
					case "_O_FS":
						value_s=z_mt_n.db_n.o_fs_s;
						step=step_text;
						break;
					case "_O_IF":
						value_s=z_mt_n.db_n.o_if_s;
						step=step_text;
						break;
					case "_O_IF_END":
						value_s=z_mt_n.db_n.o_end_s+" "+z_mt_n.db_n.o_end_if_s;
						step=step_text;
						break;
					case "_O_IN1":
						value_s=z_mt_n.db_n.o_in1_s;
						step=step_text;
						break;
					case "_O_IN2":
						value_s=z_mt_n.db_n.o_in2_s;
						step=step_text;
						break;
					case "_O_INTO":
						value_s=o_into_s;
						step=step_text;
						break;
					case "_O_NEW":
						value_s=z_mt_n.db_n.o_new_s;
						step=step_text;
						break;
					case "_O_OLD":
						value_s=z_mt_n.db_n.o_old_s;
						step=step_text;
						break;
					case "_O_DECLARE":
						value_s=z_mt_n.db_n.o_declare_s;
						step=step_text;
						break;
					case "_O_SET":
						value_s=z_mt_n.db_n.o_set_s;
						step=step_text;
						break;
					case "_O_SQL":
						value_s=o_sql_s;
						step=step_text;
						break;
					case "_O_THEN":
						value_s=z_mt_n.db_n.o_then_s;
						step=step_text;
						break;
					case "_O_WD":
						value_s=z_mt_n.db_n.o_wd_s;
						step=step_text;
						break;
					case "_O_WHERE":
						// The same clause as _O_WHERE2, with the Z_CANCEL=' ' condition added.
						value_s=o_where_s+" AND Z_CANCEL=' '";
						step=step_text;
						break;
					case "_O_WHERE2":
						value_s=o_where_s;
						step=step_text;
						break;
					case "_O_WS":
						value_s=z_mt_n.db_n.o_ws_s;
						step=step_text;
						break;
					case "_OBJECT_AS":
						value_s=z_mt_n.db_n.object_as_s;
						step=step_text;
						break;
					case "_OBJECT_BEGIN":
						value_s=z_mt_n.db_n.object_begin_s;
						step=step_text;
						break;
					case "_OBJECT_END":
						value_s=z_mt_n.db_n.object_end_s;
						step=step_text;
						break;
					case "_OBJECT_MAIN":
						value_s=z_mt_n.db_n.object_main_s;
						step=step_text;
						break;
					case "_ORDER_COUNT":
						// An order_count of 0 falls back to the data count, which excludes entry
						// 0.
						value_s=(order_count==0?z_n.count(data_a)-1:order_count).ToString();
						step=step_number;
						break;
					case "_OS":
						value_s=z_n.os_c.ToString();
						step=step_text;
						break;
					case "_OS_DRIVE":
						value_s=z_n.os_drive_s;
						step=step_text;
						break;
					case "_OS_VERSION":
						value_s=z_n.os_ver_s;
						step=step_text;
						break;
					case "_P":
						value_s=z_n.dir_s;
						step=step_text;
						break;
					case "_PASS_DAY":
						// Takes the two characters from index 6 of pass_date_s, or nothing when it
						// is empty.
						value_s=(z_n.equal_b(z_mt_n.pass_date_s,"")?"":z_n.substring_s(z_mt_n.pass_date_s,6,2));
						step=step_text;
						break;
					case "_PASSWORD":
						value_s=z_n.password_s;
						step=step_text;
						break;
					case "_PASSWORD64_CHECK":
						value_s=z_n.password64_check_s;
						step=step_text;
						break;
					case "_PASSWORD_LINK":
						value_s=z_n.password_s;
						step=step_text;
						break;
					case "_PAGE_SW":
						value_s=z_n.page_sw_s;
						step=step_text;
						break;
					case "_PATH":
						value_s=z_n.get_tmp_path_s("");
						step=step_text;
						break;
					case "_PERMISSION":
						// The person-related keys need sw_security_b set and fail with "not ready"
						// before that point.
						if(!sw_security_b){
							z_n.err_s=("not ready ("+key_s+")");
							return(false);
						}
						value_s=z_n.person_permission_s;
						step=step_text;
						break;
					case "_PERSON":
						if(!sw_security_b){
							z_n.err_s=("not ready ("+key_s+")");
							return(false);
						}
						value_s=z_n.person_s;
						step=step_text;
						break;
					case "_SECURITY":
						if(!sw_security_b){
							z_n.err_s=("not ready ("+key_s+")");
							return(false);
						}
						value_s=z_n.person_security_s;
						step=step_text;
						break;
					case "_PERSON_NAME":
						if(!sw_security_b){
							z_n.err_s=("not ready ("+key_s+")");
							return(false);
						}
						value_s=z_n.person_name_s;
						step=step_text;
						break;
					case "_PP":
						value_s=(z_n.menu_permission_s+z_n.part_s);
						step=step_text;
						break;
					case "_PP1":
						value_s=z_n.menu_permission_s;
						step=step_text;
						break;
					case "_PP2":
						value_s=z_n.part_s;
						step=step_text;
						break;
					case "_PROC":
						value_s=z_mt_n.db_n.proc_s;
						step=step_text;
						break;
					case "_PROC_L":
						value_s=z_mt_n.db_n.proc_l_s;
						step=step_text;
						break;
					case "_PROC_R":
						value_s=z_mt_n.db_n.proc_r_s;
						step=step_text;
						break;
					case "_PROGRAM_COUNT":
						// sql_record_cnt_ix and sql_column_cnt_ix share slot numbers. Slot 0 is
						// read by _SQL_COUNT, 1 by _SQL1, 2 by _SQL2, 3 by _PROGRAM_COUNT, 4 by
						// _SQL_SET and 5 by _SQL_REPEAT.
						value_s=sql_record_cnt_ix[3].ToString();
						step=step_number;
						break;
					case "_PROGRAM_DATA":
						value_s=program_name_data_s;
						step=step_text;
						break;
					case "_PROGRAM_KEY":
						value_s=program_name_key_s;
						step=step_text;
						break;
					case "_PROGRAM_NO":
						value_s=z_n.count(z_mt_n.program_list_n.a).ToString();
						step=step_number;
						break;
					case "_Q":
						value_s="?";
						step=step_text;
						break;
					case "_R":
						value_s="}";
						step=step_text;
						break;
					case "_RAND()":
						// rand_s is placed between the cast_oracle1_s and cast_oracle2_s texts of
						// the current database kind.
						value_s=z_mt_n.db_n.cast_oracle1_s+z_mt_n.db_n.rand_s+z_mt_n.db_n.cast_oracle2_s;
						step=step_text;
						break;
					case "_RANDOM":
						value_s=z_mt_n.random_s(random_i);
						step=step_number;
						break;
					case "_READ_DATA":
						value_s=program_read_data_s;
						step=step_text;
						break;
					case "_READ1_DATA":
						value_s=read_nx[0].read_data_s;
						step=step_text;
						break;
					case "_READ2_DATA":
						value_s=read_nx[1].read_data_s;
						step=step_text;
						break;
					case "_REAL_TEST":
						value_s=z_n.real_test_s;
						step=step_text;
						break;
					case "_REAL_TEST_L":
						value_s=z_n.lower_s(z_n.real_test_s);
						step=step_text;
						break;
					case "_RECEIVE_LANG":
						value_s=z_n.receive_lang_s;
						step=step_text;
						break;
					case "_RECEIVE_SYSTEM":
						value_s=z_n.receive_system_s;
						step=step_text;
						break;
					case "_RECEIVE_JOB":
						value_s=z_n.receive_job_s;
						step=step_text;
						break;
					case "_RECEIVE_PERSON":
						value_s=z_n.receive_person_s;
						step=step_text;
						break;
					case "_RECEIVE_COMPUTER_NAME":
						value_s=z_n.receive_computer_name_s;
						step=step_text;
						break;
					case "_RECEIVE":
						value_s=z_n.receive_s;
						step=step_text;
						break;
					case "_RECEIVE_SW":
						value_s=z_n.receive_sw_s;
						step=step_text;
						break;
					case "_REGISTRY":
						value_s=z_n.registry_s;
						step=step_text;
						break;
					case "_REPEAT":
						value_s=z_mt_n.db_n.repeat_s;
						step=step_text;
						break;
					case "_S":
						value_s="#";
						step=step_text;
						break;
					case "_PERSON_ADMIN":
						if(!sw_security_b){
							z_n.err_s=("not ready ("+key_s+")");
							return(false);
						}
						// Gives person_security_s when it is PERSON or ADMIN and menu_permission_s
						// is ZZZZ or equals person_permission_s, or when it is GUEST. In every
						// other case the result is empty.
						if((z_n.equal_b((z_n.person_security_s),"PERSON","ADMIN")&&z_n.equal_b((z_n.menu_permission_s),"ZZZZ",z_n.person_permission_s))||z_n.equal_b((z_n.person_security_s),"GUEST"))value_s=z_n.person_security_s;
						else value_s="";
						step=step_text;
						break;
					case "_SERVER":
						value_s=z_n.replace_s(z_n.server_name_s,'-','_');
						step=step_text;
						break;
					case "_SERVER_NAME":
						value_s=z_n.server_name_s;
						step=step_text;
						break;
					case "_SET":
						value_s=z_n.set_s;
						step=step_text;
						break;
					case "_WHERE_COUNT":
					case "_SET_COUNT":
						value_s=(z_n.count(set_a)-1).ToString();
						step=step_number;
						break;
					case "_SET1":
						value_s=z_mt_n.db_n.set1_s==null?"":z_mt_n.db_n.set1_s;
						step=step_text;
						break;
					case "_SET2":
						value_s=z_mt_n.db_n.set2_s==null?"":z_mt_n.db_n.set2_s;
						step=step_text;
						break;
					case "_SPLIT_COUNT":
						value_s=z_n.split_count.ToString();
						step=step_number;
						break;
					case "_SPLIT_CHAR_COUNT":
						value_s=split_char_count.ToString();
						step=step_number;
						break;
					case "_SPLIT_FORM_COUNT":
						value_s=split_form_count.ToString();
						step=step_number;
						break;
					case "_SQL_1_UPDATE":
						value_s=z_n.db_record_cnt.ToString();
						step=step_number;
						break;
					case "_SQL_CHAR":
						value_s=("CHAR");
						step=step_text;
						break;
					case "_SQL_CHAR_SET":
						value_s=z_mt_n.db_n.sql_char_set_s;
						step=step_text;
						break;
					case "_SQL_COUNT":
						value_s=sql_record_cnt_ix[0].ToString();
						step=step_number;
						break;
					case "_SQL_COUNT_123":
						value_s=z_n.sql_count_123.ToString();
						step=step_number;
						break;
					case "_SQL_COLUMN":
						value_s=sql_column_cnt_ix[0].ToString();
						step=step_number;
						break;
					case "_SQL_DECIMAL":
						value_s=("DECIMAL");
						step=step_text;
						break;
					case "_SQL_DATE":
						value_s=("DATE");
						step=step_text;
						break;
					case "_SQL_DATETIME":
						value_s=z_mt_n.db_n.sql_date_time_s;
						step=step_text;
						break;
					case "_SQL_FLOAT":
						value_s=("FLOAT");
						step=step_text;
						break;
					case "_SQL_INT":
						value_s=("INT");
						step=step_text;
						break;
					case "_SQL_LENGTH":
						value_s=z_mt_n.db_n.sql_length_s;
						step=step_number;
						break;
					case "_SQL_NCHAR":
						value_s=z_mt_n.db_n.sql_nchar_s;
						step=step_text;
						break;
					case "_SQL_NULL":
						value_s=z_mt_n.db_n.sql_null_s;
						step=step_text;
						break;
					case "_SQL_NVARCHAR":
						value_s=z_mt_n.db_n.sql_nvarchar_s;
						step=step_text;
						break;
					case "_SQL_REPEAT_COUNT":
						value_s=sql_record_cnt_ix[5].ToString();
						step=step_number;
						break;
					case "_SQL_REPEAT_COLUMN":
						value_s=sql_column_cnt_ix[5].ToString();
						step=step_number;
						break;
					case "_SQL_SET_COUNT":
						value_s=sql_record_cnt_ix[4].ToString();
						step=step_number;
						break;
					case "_SQL_SET_COLUMN":
						value_s=sql_column_cnt_ix[4].ToString();
						step=step_number;
						break;
					case "_SQL_VARCHAR":
						value_s=z_mt_n.db_n.sql_varchar_s;
						step=step_text;
						break;
					case "_SQL1_COUNT":
						value_s=sql_record_cnt_ix[1].ToString();
						step=step_number;
						break;
					case "_SQL1_COLUMN":
						value_s=sql_column_cnt_ix[1].ToString();
						step=step_number;
						break;
					case "_SQL2_COUNT":
						value_s=sql_record_cnt_ix[2].ToString();
						step=step_number;
						break;
					case "_SQL2_COLUMN":
						value_s=sql_column_cnt_ix[2].ToString();
						step=step_number;
						break;
					case "_START":
						// Reads data_a at the START index, not at a number from the key.
						value_s=((ii_data_l)z_n.get_n(data_a,START)).data_s;
						step=step_text;
						break;
					case "_STRING_0_9":
						value_s=("0123456789");
						step=step_text;
						break;
					case "_STRING_A_Z":
						value_s=("ABCDEFGHIJKLMNOPQRSTUVWXYZ");
						step=step_text;
						break;
					case "_SUBSTR":
						value_s=z_mt_n.db_n.substr_s;
						step=step_text;
						break;
					case "_SYSTEM":
						value_s=z_n.system_s;
						step=step_text;
						break;
					case "_SYSTEM_L":
						value_s=z_n.lower_s(z_n.system_s);
						step=step_text;
						break;
					case "_SYSTEM_NAME":
						value_s=z_n.system_name_s;
						step=step_text;
						break;
					case "_T":
						value_s=table_alias_s;
						step=step_text;
						break;
					case "_TABLE":
						// Fails when no table is set; otherwise table_s goes through
						// z_mt_n.edit_b, and the edited text in word_ni is the value.
						if(z_n.equal_b(table_s,""))return(set_data_err_b(s2_si));
						z_mt_n.edit_b(word_ni,table_s);
						value_s=word_ni.s;
						step=step_text;
						break;
					case "_TIMEOUT_CONNECT":
						value_s=z_n.timeout_connect.ToString();
						step=step_number;
						break;
					case "_TIMEOUT_SQL":
						value_s=z_n.timeout_sql.ToString();
						step=step_number;
						break;
					case "_TMP":
						// A null from get_tmp_path_s becomes an empty string, so later
						// concatenation never sees null.
						value_s=z_n.get_tmp_path_s(z_n.dir_s)==null?"":z_n.get_tmp_path_s(z_n.dir_s);
						step=step_text;
						break;
					case "_TODAY":
						value_s=z_mt_n.sql_n.sql_date_s();
						step=step_text;
						break;
					case "_TODAY_CLIENT":
						// Uses the first 8 characters of the client clock text, and
						// _TODAY_TIME_CLIENT uses the first 17. _TODAY and _TODAY_TIME ask the SQL
						// layer instead.
						value_s=z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(),0),0,8);
						step=step_text;
						break;
					case "_TODAY_TIME":
						value_s=z_mt_n.sql_n.sql_time_s();
						step=step_text;
						break;
					case "_TODAY_TIME_CLIENT":
						value_s=z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(),0),0,17);
						step=step_text;
						break;
					case "_TRIM":
						value_s=z_n.trim_trim_s;
						step=step_text;
						break;
					case "_UPPER":
						value_s=upper_s;
						step=step_text;
						break;
					case "_URL":
						value_s=url_s;
						step=step_text;
						break;
					case "_URL_DECODE":
						value_s=url_decode_s;
						step=step_text;
						break;
					case "_URL_ENCODE":
						value_s=url_encode_s;
						step=step_text;
						break;
					case "_USER":
						value_s=z_n.user_name_s();
						step=step_text;
						break;
					case "_USER_DOMAIN":
						value_s=System.Environment.UserDomainName;
						step=step_text;
						break;
					case "_UTF8_GET":
						value_s=z_n.to_string_s(z_mt_n.db_n.utf8_get);
						step=step_number;
						break;
					case "_UTF8_SET":
						value_s=z_n.to_string_s(z_mt_n.db_n.utf8_set);
						step=step_number;
						break;
					case "_VARIABLE":
						value_s=variable_s;
						step=step_text;
						break;
					case "_VERSION1":
						value_s=ii_version_l.VERSION1.ToString();
						step=step_number;
						break;
					case "_VERSION2":
						value_s=ii_version_l.VERSION2.ToString();
						step=step_number;
						break;
					case "_W":
					case "_WW":
					case "_WX":
						value_s=_pmx_s(key_s,z_n.real_test_s,z_n.inp_out_s,job_permission_s,job_part_s);
						step=step_text;
						break;
					case "_W_I":
					case "_W_INP":
					case "_W_O":
					case "_W_OUT":
						value_s=_pmx_s(key_s,z_n.real_test_s,z_n.substring_s(key_s,3,1),job_permission_s,job_part_s);
						step=step_text;
						break;
					case "_W_REAL":
					case "_W_TEST":
						value_s=_pmx_s(key_s,z_n.substring_s(key_s,3,4),z_n.inp_out_s,job_permission_s,job_part_s);
						step=step_text;
						break;
					case "_W_REAL_I":
					case "_W_REAL_INP":
					case "_W_REAL_O":
					case "_W_REAL_OUT":
					case "_W_TEST_I":
					case "_W_TEST_INP":
					case "_W_TEST_O":
					case "_W_TEST_OUT":
						// Index 3 holds REAL or TEST and index 8 the I/O letter. In _WW_ keys both
						// sit one place later, at 4 and 9.
						value_s=_pmx_s(key_s,z_n.substring_s(key_s,3,4),z_n.substring_s(key_s,8,1),job_permission_s,job_part_s);
						step=step_text;
						break;
					case "_WW_I":
					case "_WW_INP":
					case "_WW_O":
					case "_WW_OUT":
						value_s=_pmx_s(key_s,z_n.real_test_s,z_n.substring_s(key_s,4,1),job_permission_s,job_part_s);
						step=step_text;
						break;
					case "_WW_REAL":
					case "_WW_TEST":
						value_s=_pmx_s(key_s,z_n.substring_s(key_s,4,4),z_n.inp_out_s,job_permission_s,job_part_s);
						step=step_text;
						break;
					case "_WW_REAL_I":
					case "_WW_REAL_INP":
					case "_WW_REAL_O":
					case "_WW_REAL_OUT":
					case "_WW_TEST_I":
					case "_WW_TEST_INP":
					case "_WW_TEST_O":
					case "_WW_TEST_OUT":
						value_s=_pmx_s(key_s,z_n.substring_s(key_s,4,4),z_n.substring_s(key_s,9,1),job_permission_s,job_part_s);
						step=step_text;
						break;
					case "_WHERE_AND":
						value_s=where_and_s;
						// Gives the pending word and then switches it to AND. After _WHERE## the
						// first call yields WHERE and every later call yields AND.
						where_and_s="AND";
						step=step_text;
						break;
					case "_WINDOW":
						value_s=z_mt_n.window_s;
						step=step_text;
						break;
					case "_WMI":
						value_s=wmi_s;
						step=step_text;
						break;
					case "_WORK":
						value_s=z_mt_n.work_s();
						step=step_text;
						break;
					case "_WORK_TABLE":
						value_s=z_mt_n.work_table_s();
						step=step_text;
						break;
					case "_X":
						value_s=z_n.x_s;
						step=step_text;
						break;
					case "_XML":
						value_s=(z_n.count(xml_a)==0?"0":((ii_xml_json_l)z_n.get_n(xml_a,z_n.count(xml_a)-1)).xml_json.ToString());
						step=step_number;
						break;
					case "_YEN":
						value_s="\\";
						step=step_text;
						break;
					case "_Z_ALL_NAME":
						value_s=z_mt_n.z_all_name_s("");
						step=step_text;
						break;
					case "_Z_ALL_NAME_VALUE":
						value_s=z_mt_n.z_all_name_s("'");
						step=step_text;
						break;
					case "_Z_CREATE":
						value_s=z_mt_n.z_create_s();
						step=step_text;
						break;
					case "_Z_INSERT_NAME":
						value_s=z_mt_n.z_insert_name_s();
						step=step_text;
						break;
					case "_Z_INSERT_VALUE":
						value_s=z_mt_n.z_insert_value_s();
						step=step_text;
						break;
					case "_Z_UPDATE_ADD":
						value_s=z_mt_n.z_update_s("ADD","","");
						step=step_text;
						break;
					case "_Z_UPDATE_CANCEL":
						value_s=z_mt_n.z_update_s("CANCEL","","");
						step=step_text;
						break;
					case "_Z_UPDATE_CHANGE":
						value_s=z_mt_n.z_update_s("CHANGE","","");
						step=step_text;
						break;
					case "_(SUBSTR":
						// _(SUBSTR opens the substring function and _)SUBSTR closes it, so text
						// can be placed between the two.
						value_s=(z_mt_n.db_n.substr_s+"(");
						step=step_text;
						break;
					case "_)SUBSTR":
						value_s=(")");
						step=step_text;
						break;
					default:
						// An unlisted underscore key goes on to the call, compare and numbered
						// forms below.
						listed=false;
						break;
				}
				// Call forms. A name found in z_mt_n.db_n.k_a is translated for the current
				// database; fixed names such as _CONCAT( have their own builders; any other
				// NAME(...) is passed through as a plain call.
				if(!listed)while(true){
					string
						func_left_s="",
						func_right_s="";
					// paren_at searches from index 2, so the ( of the _( and _) half forms is not
					// taken as a call.
					int
						func_index=-1,
						func_from=1,
						markup_kind=0,
						markup_raw=0,
						name_case=0,
						paren_at=z_n.index(key_s,'(',2);
					// _(NAME and _)NAME have no call parentheses; the name runs from index 2 to
					// the end and only one half of the function text is returned.
					if(-1==paren_at)if(z_n.starts_with_b(key_s,"_(")||z_n.starts_with_b(key_s,"_)")){
						func_from=2;
						paren_at=z_n.length(key_s);
					}
					// For _UPPER(X) paren_at is 6 and the looked-up name is UPPER. func_index
					// stays -1 when the name is not in k_a.
					if(-1!=paren_at)func_index=z_n.index(z_mt_n.db_n.k_a,z_n.substring_s(key_s,func_from,paren_at-func_from));
					if(-1!=func_index){
						func_left_s=((string)z_n.get_n(z_mt_n.db_n.s1_a,func_index));
						func_right_s=((string)z_n.get_n(z_mt_n.db_n.s2_a,func_index));
						// With no left or right text stored, the function is written by its own
						// name, and an empty right text means a plain "name(" ... ")" pair.
						if(z_n.equal_b(func_left_s+func_right_s,""))func_left_s=((string)z_n.get_n(z_mt_n.db_n.k_a,func_index));
						if(z_n.equal_b(func_right_s,"")){
							func_left_s+="(";
							func_right_s=")";
						}
						// An oracle_a flag of 1 wraps the call in the cast_oracle1_s and
						// cast_oracle2_s texts.
						if(1==(int)z_n.get_n(z_mt_n.db_n.oracle_a,func_index)){
							func_left_s=(z_mt_n.db_n.cast_oracle1_s+func_left_s);
							func_right_s+=z_mt_n.db_n.cast_oracle2_s;
						}
						// The half forms return only the opening or the closing text, whatever the
						// arguments would have been.
						if(2==func_from){
							if(z_n.starts_with_b(key_s,"_(")){
								value_s=func_left_s;
								step=step_text;
								break;
							}
							value_s=func_right_s;
							step=step_text;
							break;
						}
					}
					// Only keys ending in ")" take arguments. args_at is the offset just after
					// "(", and it also serves below as a tag choosing the builder, so two prefixes
					// of the same length share a branch.
					if(z_n.ends_with_b(key_s,")")){
						int
							args_at=0,
							date_kind=0,
							args_min=1,
							plain_call=0,
							insert_update=0;
						// Table functions read their minimum argument count from db_n.cnt_a at the
						// same index.
						if(-1!=func_index){
							args_at=(paren_at+1);
							args_min=((int)z_n.get_n(z_mt_n.db_n.cnt_a,func_index));
						}
						else if(z_n.starts_with_b(key_s,"_CONCAT(")){
							args_at=8;
							args_min=2;
						}
						else if(z_n.starts_with_b(key_s,"_CONTINUE(")){
							args_at=10;
							// _CONTINUE( is marked by date_kind -1: its text is saved for the next
							// call instead of producing output.
							date_kind=(-1);
						}
						else if(z_n.starts_with_b(key_s,"_DATE(")){
							args_at=6;
							date_kind=1;
						}
						else if(z_n.starts_with_b(key_s,"_DAY_CHAR(")){
							args_at=10;
							args_min=2;
						}
						else if(z_n.starts_with_b(key_s,"_DAY_DATE(")){
							args_at=10;
							args_min=2;
							date_kind=1;
						}
						else if(z_n.starts_with_b(key_s,"_DIV(")){
							args_at=5;
							args_min=2;
						}
						else if(z_n.starts_with_b(key_s,"_FIND(")){
							args_at=6;
							args_min=2;
						}
						else if(z_n.starts_with_b(key_s,"_FUNC(")){
							args_at=6;
						}
						else if(z_n.starts_with_b(key_s,"_JSON(")){
							args_at=6;
							markup_kind=2;
						}
						else if(z_n.starts_with_b(key_s,"_JSON_L(")){
							args_at=8;
							markup_kind=2;
							name_case=1;
						}
						else if(z_n.starts_with_b(key_s,"_JSON_P(")){
							args_at=8;
							markup_kind=2;
							name_case=2;
						}
						else if(z_n.starts_with_b(key_s,"_JSON2(")){
							args_at=7;
							markup_kind=2;
							markup_raw=1;
						}
						else if(z_n.starts_with_b(key_s,"_JSON2_L(")){
							args_at=9;
							markup_kind=2;
							markup_raw=1;
							name_case=1;
						}
						else if(z_n.starts_with_b(key_s,"_JSON2_P(")){
							args_at=9;
							markup_kind=2;
							markup_raw=1;
							name_case=2;
						}
						else if(z_n.starts_with_b(key_s,"_INPUT(")){
							args_at=7;
							args_min=3;
						}
						else if(z_n.starts_with_b(key_s,"_L(")){
							args_at=3;
						}
						else if(z_n.starts_with_b(key_s,"_MOD(")){
							args_at=5;
							args_min=2;
						}
						else if(z_n.starts_with_b(key_s,"_O_IF(")){
							args_at=6;
							// Negative args_min values mark the dotted-column forms instead of a
							// count: -1 for _O_IF, -2 for _O_SET and -5 for _O_SQL.
							args_min=(-1);
						}
						else if(z_n.starts_with_b(key_s,"_O_INSERT(")){
							args_at=10;
							args_min=1;
							// insert_update hands the arguments to o_insert_update_s instead of
							// building text here.
							insert_update=1;
						}
						else if(z_n.starts_with_b(key_s,"_O_INSERT2(")){
							args_at=11;
							args_min=1;
							insert_update=1;
						}
						else if(z_n.starts_with_b(key_s,"_O_INTO(")){
							args_at=8;
							args_min=2;
						}
						else if(z_n.starts_with_b(key_s,"_O_SET(")){
							args_at=7;
							args_min=(-2);
						}
						else if(z_n.starts_with_b(key_s,"_O_SQL(")){
							args_at=7;
							args_min=(-5);
						}
						else if(z_n.starts_with_b(key_s,"_O_UPDATE_ADD(")){
							args_at=14;
							args_min=1;
							insert_update=1;
						}
						else if(z_n.starts_with_b(key_s,"_O_UPDATE_ADD2(")){
							args_at=15;
							args_min=1;
							insert_update=1;
						}
						else if(z_n.starts_with_b(key_s,"_O_UPDATE_CHANGE(")){
							args_at=17;
							args_min=1;
							insert_update=1;
						}
						else if(z_n.starts_with_b(key_s,"_O_UPD_CHA(")){
							args_at=11;
							args_min=1;
							insert_update=1;
						}
						else if(z_n.starts_with_b(key_s,"_O_UPDATE_CHANGE2(")){
							args_at=18;
							args_min=1;
							insert_update=1;
						}
						else if(z_n.starts_with_b(key_s,"_O_UPD_CHA2(")){
							args_at=12;
							args_min=1;
							insert_update=1;
						}
						else if(z_n.starts_with_b(key_s,"_P(")){
							args_at=3;
						}
						else if(z_n.starts_with_b(key_s,"_R(")){
							args_at=3;
							args_min=3;
						}
						else if(z_n.starts_with_b(key_s,"_REPEAT(")){
							args_at=8;
							args_min=2;
						}
						else if(z_n.starts_with_b(key_s,"_ROUNDUP(")){
							args_at=9;
							args_min=2;
						}
						else if(z_n.starts_with_b(key_s,"_SUBSTR(")){
							args_at=8;
							args_min=3;
						}
						else if(z_n.starts_with_b(key_s,"_WEEK_CHAR(")){
							args_at=11;
						}
						else if(z_n.starts_with_b(key_s,"_WEEK_DATE(")){
							args_at=11;
							date_kind=1;
						}
						else if(z_n.starts_with_b(key_s,"_XML(")){
							args_at=5;
							markup_kind=1;
						}
						else if(z_n.starts_with_b(key_s,"_XML_L(")){
							args_at=7;
							markup_kind=1;
							name_case=1;
						}
						else if(z_n.starts_with_b(key_s,"_XML_P(")){
							args_at=7;
							markup_kind=1;
							name_case=2;
						}
						else if(z_n.starts_with_b(key_s,"_XML2(")){
							args_at=6;
							markup_kind=1;
							markup_raw=1;
						}
						else if(z_n.starts_with_b(key_s,"_XML2_L(")){
							args_at=8;
							markup_kind=1;
							markup_raw=1;
							name_case=1;
						}
						else if(z_n.starts_with_b(key_s,"_XML2_P(")){
							args_at=8;
							markup_kind=1;
							markup_raw=1;
							name_case=2;
						}
						else if(0!=(args_at=(z_n.index(key_s,'(')+1)))plain_call=1;
						else break;
						string
							args_s=z_n.substring_s(key_s,args_at,z_n.length(key_s)-args_at-1);
						// _L( and _P( work on the raw text. _R(, which also has args_at 3, is
						// handled later as a replace.
						if(0==plain_call&&3==args_at){
							if(z_n.starts_with_b(key_s,"_L(")){
								value_s=z_n.lower_s(args_s);
								step=step_text;
								break;
							}
							if(z_n.starts_with_b(key_s,"_P(")){
								// Since keys are upper-cased, _P(ABC DEF) gives "Abc def": only
								// the very first letter stays upper.
								value_s=z_n.upper_s(z_n.substring_s(args_s,0,1))+z_n.lower_s(z_n.substring_s(args_s,1));
								step=step_text;
								break;
							}
						}
						// An argument wrapped in one set of parentheses with no ; or space is
						// itself a reference and is resolved through get_data_b, so _L((NAME))
						// lower-cases NAME's value.
						if(z_n.starts_with_b(args_s,"(")&&z_n.ends_with_b(args_s,")")&&-1==z_n.index(args_s,';')&&-1==z_n.index(args_s,' ')){
							ii_zz_l
								sub_ni=new ii_zz_l(),
								sub_type_ni=new ii_zz_l();
							if(get_data_b(sub_ni,sub_type_ni,z_n.substring_s(args_s,1,z_n.length(args_s)-2))){
								args_s=sub_ni.s;
								// An empty result becomes "0" for types '+' and '-' and a single
								// space otherwise, so the built text never has an empty slot.
								if(z_n.equal_b(args_s,""))if(z_n.equal_b(sub_type_ni.c,'+','-'))args_s="0";
									else args_s=" ";
							}
							else{
								z_n.err_s=("not found (data name) "+args_s+" ("+key_s+")");
								return(false);
							}
						}
						// _CONTINUE( pieces collect in continue_s and produce no text. The next
						// call that takes arguments puts them in front of its own arguments and
						// clears the store.
						if(-1==date_kind){
							continue_s+=args_s;
							value_s="";
							step=step_text;
						}
						else{
							args_s=(continue_s+args_s);
							continue_s="";
							string
								word_s="",
								built_s="",
								prefix_s="",
								stop_s=" ()+-*/%=<>!,;:";
							int
								copy_at=0,
								prefix_len=0;
							// The dotted-column forms rewrite every "C.", "F." or "W." that starts
							// a word. The letter is dropped and replaced by the matching db_n
							// prefix: o_fd_s or o_wd_s for _O_IF and _O_SET, o_fs_s or o_ws_s for
							// _O_SQL, and nothing for C.
							if(args_min<0){
								// _O_SQL starts a fresh o_sql_s, which then keeps each part built
								// by this call.
								if(-5==args_min)o_sql_s="";
								// In _O_SET, "(=)" turns into the o_from_s text before the dots
								// are scanned.
								if(-2==args_min)args_s=z_n.replace_s(args_s,"(=)",z_mt_n.db_n.o_from_s);
								for(int k=1;k<z_n.length(args_s);k++){
									if('.'==z_n.get_c(args_s,k)){
										prefix_len=0;
										prefix_s="";
										// A dot counts only when the letter before it is C, F or W
										// and that letter starts the text or follows a character
										// from stop_s. Any other dot, as in A.B, is copied as
										// written.
										if(z_n.equal_b(z_n.to_upper_c(z_n.get_c(args_s,k-1)),'C','F','W')&&(1==k||-1!=z_n.index(stop_s,z_n.get_c(args_s,k-2)))){
											prefix_len=1;
											if('F'==z_n.to_upper_c(z_n.get_c(args_s,k-1)))prefix_s=(-5<args_min)?z_mt_n.db_n.o_fd_s:z_mt_n.db_n.o_fs_s;
											else if('W'==z_n.to_upper_c(z_n.get_c(args_s,k-1)))prefix_s=(-5<args_min)?z_mt_n.db_n.o_wd_s:z_mt_n.db_n.o_ws_s;
										}
										else continue;
										// Copies the text up to the letter, without the letter
										// itself, and then adds the prefix.
										built_s=(built_s+z_n.substring_s(args_s,copy_at,k-prefix_len-copy_at)+prefix_s);
										copy_at=(k+1);
										// A bare prefix such as "W." at the end or before a stop
										// character repeats the word that followed the previous
										// prefix. Otherwise that word is noted for later reuse and
										// copied as ordinary text.
										if((k+1)==z_n.length(args_s)||-1!=z_n.index(stop_s,z_n.get_c(args_s,k+1)))built_s+=word_s;
										else{
											int
												word_end=copy_at;
											for(;word_end<z_n.length(args_s);word_end++)if(!(-1==z_n.index(stop_s,z_n.get_c(args_s,word_end))))break;
											word_s=z_n.substring_s(args_s,copy_at,word_end-copy_at);
										}
									}
								}
								built_s+=z_n.substring_s(args_s,copy_at);
								// For _O_IF(F.A=W.) the scan gives o_fd_s+"A="+o_wd_s+"A", and the
								// result wraps this in o_if_s, o_then_s and " BEGIN". _O_SET adds
								// o_set_s and ";". _O_SQL returns the text and also appends it to
								// o_sql_s.
								if(-1==args_min)value_s=(z_mt_n.db_n.o_if_s+built_s+z_mt_n.db_n.o_then_s+" BEGIN");
								else if(-2==args_min)value_s=(z_mt_n.db_n.o_set_s+built_s+";");
								else{
									value_s=built_s;
									o_sql_s=(o_sql_s+" "+built_s);
								}
								step=step_text;
								break;
							}
							string[]
								parts_sx=z_n.split_sx(args_s,';');
							int
								part_count=z_n.count(parts_sx);
							// XML and JSON forms build markup from data values. The first argument
							// of an XML form is the element and the others are attributes; in JSON
							// each argument becomes a member.
							if(0!=markup_kind){
								int
									markup_xml=1,
									markup_json=2,
									case_lower=1,
									case_proper=2;
								value_s="";
								ii_zz_l
									sub_ni=new ii_zz_l(),
									sub_type_ni=new ii_zz_l();
								string
									open_s="",
									close_s="",
									quote_s="";
								if(markup_json==markup_kind){
									open_s="{";
									close_s="}";
								}
								for(int k=0;k<part_count;k++){
									// Each argument is resolved as a reference; one that fails
									// aborts the whole call with a "not found" error.
									if(!get_data_b(sub_ni,sub_type_ni,parts_sx[k],0)){
										z_n.err_s=("not found (data name) "+parts_sx[k]+" ("+key_s+")");
										return(false);
									}
									// The tag name is the part after the first dot, or the whole
									// argument when there is no dot.
									string
										tag_s=z_n.substring_s(parts_sx[k],z_n.index(parts_sx[k],'.')+1);
									// _L variants lower-case the tag. _P variants keep its first
									// letter, which is upper-case from key_s, and lower-case the
									// rest.
									if(case_lower==name_case)tag_s=z_n.lower_s(tag_s);
									else if(case_proper==name_case)
										tag_s=z_n.substring_s(tag_s,0,1)+z_n.lower_s(z_n.substring_s(tag_s,1));
									// Non-raw JSON escapes backslash, double quote and slash.
									// Non-raw XML escapes &, < and >, plus double quotes in
									// attribute values, which are every argument after the first.
									if(0==markup_raw)if(markup_json==markup_kind)sub_ni.s=z_n.replace_s(z_n.replace_s(z_n.replace_s(sub_ni.s,"\\","\\\\"),"\"","\\\""),"/","\\/");
										else{
											sub_ni.s=z_n.replace_s(z_n.replace_s(z_n.replace_s(sub_ni.s,"&","&amp;"),"<","&lt;"),">","&gt;");
											if(!(0==k))sub_ni.s=z_n.replace_s(sub_ni.s,"\"","&quot;");
										}
									quote_s="";
									// XML values are always quoted. JSON values with a number type
									// ('+', '-', 'E') stay bare unless empty. In the raw JSON
									// variants a value that already starts with '{' and ends with
									// '}' is also left bare, so nested objects pass through.
									if(markup_xml==markup_kind||(markup_json==markup_kind&&(!z_n.equal_b(sub_type_ni.c,'+','-','E')||0==z_n.length(sub_ni.s))))
										if(markup_raw==0||markup_xml==markup_kind||z_n.length(sub_ni.s)==0||(!(z_n.equal_b(z_n.substring_s(sub_ni.s,0,1),"{")))||(!(z_n.equal_b(z_n.substring_s(sub_ni.s,z_n.length(sub_ni.s)-1,1),"}"))))quote_s="\"";
									// _XML(T.ROW;T.ID) with values R and 5 gives <ROW
									// ID="5">R</ROW>. The element's value goes into close_s, so
									// the attributes land before it.
									if(k==0&&markup_xml==markup_kind){
										value_s+="<"+tag_s;
										close_s=">"+sub_ni.s+"</"+tag_s+">";
									}
									else
										value_s+=open_s+(markup_xml==markup_kind?" ":"\"")+tag_s+(markup_xml==markup_kind?"=":"\":")+quote_s+sub_ni.s+quote_s;
									// JSON opens with "{" and joins later members with ",", so
									// _JSON(T.ID;T.NAME) gives {"ID":5,"NAME":"x"} when ID has a
									// number type.
									if(markup_json==markup_kind)open_s=",";
								}
								// close_s is "}" for JSON or the element content and end tag for
								// XML, so the result is complete in one call.
								value_s+=close_s;
								step=step_text;
								break;
							}
							// A call with fewer ;-separated parts than args_min fails with an
							// "under (parameter count)" error.
							if(part_count<args_min){
								z_n.err_s=("under (parameter count) ("+part_count+"<"+args_min+")("+key_s+")");
								return(false);
							}
							string[]
								params_sx=new string[part_count];
							for(int k=0;k<part_count;k++){
								// Each argument is trimmed. One wrapped in ( ) or " " is resolved
								// as a reference; any other argument is used as written.
								parts_sx[k]=z_n.trim_s(parts_sx[k]);
								if((z_n.starts_with_b(parts_sx[k],"(")&&z_n.ends_with_b(parts_sx[k],")"))||(z_n.starts_with_b(parts_sx[k],"\"")&&z_n.ends_with_b(parts_sx[k],"\""))){
									ii_zz_l
										param_ni=new ii_zz_l(),
										param_type_ni=new ii_zz_l();
									if(get_data_b(param_ni,param_type_ni,z_n.substring_s(parts_sx[k],1,z_n.length(parts_sx[k])-2)))params_sx[k]=param_ni.s;
									else{
										z_n.err_s=("not found (data name) "+parts_sx[k]+" ("+key_s+")");
										return(false);
									}
									// The double-quoted form becomes an SQL string literal through
									// z_mt_n.sql_string_s, wrapped in single quotes.
									if(z_n.starts_with_b(parts_sx[k],"\"")&&z_n.ends_with_b(parts_sx[k],"\""))params_sx[k]=("'"+z_mt_n.sql_string_s(params_sx[k])+"'");
									// An empty literal '' is written as ' ', a single space in
									// quotes.
									if(z_n.equal_b(params_sx[k],"''"))params_sx[k]="' '";
								}
								else
									params_sx[k]=parts_sx[k];
								// Except in _R(, an argument starting with "." gets table_alias_s
								// in front, so ".COL" refers to the current table.
								if(!z_n.starts_with_b(key_s,"_R("))if(z_n.starts_with_b(params_sx[k],"."))params_sx[k]=(table_alias_s+params_sx[k]);
							}
							// The arguments are stored in o_insert_update_sx before
							// o_insert_update_s is called with the key up to its "(", for example
							// "_O_INSERT".
							if(!(0==insert_update)){
								o_insert_update_sx=params_sx;
								value_s=o_insert_update_s(z_n.substring_s(key_s,0,args_at-1));
								step=step_text;
							}
							else if(1==plain_call){
								// The underscore is dropped and the key through "(" is kept:
								// _COALESCE(A;B) gives COALESCE(A,B).
								value_s=z_n.substring_s(key_s,1,args_at-1)+params_sx[0];
								for(int m=1;m<z_n.count(params_sx);m++)value_s+=","+params_sx[m];
								value_s+=")";
								step=step_text;
							}
							else{
								// Table functions join their arguments between the stored left and
								// right texts. _ATAN2 swaps its first two arguments when db_c is
								// 'I'. The other builders are picked by args_at.
								if(!(-1==func_index))if(z_n.starts_with_b(key_s,"_ATAN2"))value_s=func_left_s+params_sx[('I'==z_n.db_c)?1:0]+","+params_sx[('I'==z_n.db_c)?0:1]+func_right_s;
								else{
									value_s=func_left_s+params_sx[0];
									for(int m=1;m<z_n.count(params_sx);m++)value_s+=","+params_sx[m];
									value_s+=func_right_s;
									step=step_text;
									break;
								}
								else if(3==args_at)
									value_s=z_n.replace_s(params_sx[0],params_sx[1],params_sx[2]);
								else if(5==args_at)
									if(z_n.starts_with_b(key_s,"_DIV("))value_s=(z_mt_n.db_n.div1_s+params_sx[0]+"/"+params_sx[1]+z_mt_n.db_n.div2_s);
									else value_s=(z_mt_n.db_n.mod1_s+params_sx[0]+z_mt_n.db_n.mod2_s+params_sx[1]+z_mt_n.db_n.mod3_s);
								else if(6==args_at){
									// With args_at 6, _FUNC( writes its first argument as a
									// function name over the rest, so _FUNC(F;A;B) gives F(A,B).
									// _FIND( swaps its first two arguments outside D, M and P.
									// _DATE( goes through func_date_s.
									if(0==date_kind)if(1==args_min){
											value_s=params_sx[0]+"(";
											for(int k=1;k<part_count;k++)value_s+=(1==k?"":",")+params_sx[k];
											value_s+=")";
										}else value_s=(z_mt_n.db_n.find1_s+(!z_n.equal_b(z_n.db_c,'D','M','P')?params_sx[0]:params_sx[1])+z_mt_n.db_n.find2_s+(z_n.equal_b(z_n.db_c,'D','M','P')?params_sx[0]:params_sx[1])+z_mt_n.db_n.find3_s);
										else value_s=func_date_s(params_sx[0],0);
								}
								else if(7==args_at)
									value_s=(params_sx[2]+" <input type=\"text\" name=\""+z_n.lower_s(params_sx[0])+"\" value=\""+System.Web.HttpUtility.HtmlAttributeEncode(get_data_s("#"+params_sx[0]))+"\" size=\""+params_sx[1]+"\" maxlength=\""+params_sx[1]+"\">");
								else if(8==args_at)
									if(z_n.starts_with_b(key_s,"_REPEAT(")){
										string
											repeat_s;
										// Database kind M uses REPLICATE and the others REPEAT,
										// except 'O'. For 'O', _REPEAT(X;3) becomes
										// RPAD(X,LENGTH(X)*3,X).
										if('O'!=z_n.db_c)repeat_s=(('M'==z_n.db_c)?"REPLICATE":"REPEAT")+"(";
										else repeat_s="RPAD("+params_sx[0]+",LENGTH("+params_sx[0]+")*"+params_sx[1]+",";
										value_s=(repeat_s+params_sx[0]+('O'==z_n.db_c?(""):(","+params_sx[1]))+")");
									}
									else if(3==args_min)value_s=(z_mt_n.db_n.substr_s+"("+params_sx[0]+z_mt_n.db_n.from_s+params_sx[1]+z_mt_n.db_n.for_s+params_sx[2]+")");
									else if(z_n.starts_with_b(key_s,"_CONCAT(")){
										// The arguments go between db_n's cl_s and cr_s, separated
										// by c_s.
										value_s=(z_mt_n.db_n.cl_s+params_sx[0]);
										for(int k=1;k<part_count;k++)value_s+=(z_mt_n.db_n.c_s+params_sx[k]);
										value_s+=z_mt_n.db_n.cr_s;
									}
									else{
										// _O_INTO( takes name and value pairs. A W. or F. prefix
										// on the name picks o_ws_s or o_fs_s, and an empty value
										// reuses the name. For M each pair is written as
										// prefix+name=value. Every other kind collects an "INTO
										// ..." list.
										o_into_s="";
										value_s="";
										for(int k=0;k<part_count;k+=2){
											prefix_s=z_mt_n.db_n.o_ws_s;
											if(z_n.starts_with_b(z_n.upper_s(params_sx[k]),"W."))params_sx[k]=z_n.substring_s(params_sx[k],2);
											else if(z_n.starts_with_b(z_n.upper_s(params_sx[k]),"F.")){
												params_sx[k]=z_n.substring_s(params_sx[k],2);
												prefix_s=z_mt_n.db_n.o_fs_s;
											}
											value_s=(value_s+(z_n.equal_b(value_s,"")?"":",")+('M'==z_n.db_c?(prefix_s+params_sx[k]+"="):"")+((k+1)<part_count&&!z_n.equal_b(params_sx[k+1],"")?params_sx[k+1]:params_sx[k]));
											if(!('M'==z_n.db_c))o_into_s=(o_into_s+(z_n.equal_b(o_into_s,"")?"INTO ":",")+prefix_s+params_sx[k]);
										}
										// Apart from D and M, the INTO list follows the values
										// directly. For D it stays in o_into_s, where a later
										// _O_INTO key reads it.
										if(!('D'==z_n.db_c||'M'==z_n.db_c))
										{
											value_s=(value_s+" "+o_into_s);
											o_into_s="";
										}
									}
								else if(9==args_at)
									value_s=("CASE WHEN "+params_sx[1]+"<0 THEN "+z_mt_n.db_n.ceil_s+"(("+params_sx[0]+")/POWER(10,0-("+params_sx[1]+")))*POWER(10,0-("+params_sx[1]+")) ELSE "+z_mt_n.db_n.ceil_s+"(("+params_sx[0]+")*POWER(10,"+params_sx[1]+"))/POWER(10,"+params_sx[1]+") END");
								else if(10==args_at)
									value_s=(z_mt_n.db_n.day1_s+(!z_n.equal_b(z_n.db_c,'D','M')?func_date_s(params_sx[0],date_kind):params_sx[1])+z_mt_n.db_n.day2_s+(z_n.equal_b(z_n.db_c,'D','M')?func_date_s(params_sx[0],date_kind):params_sx[1])+z_mt_n.db_n.day3_s);
								else
									value_s=(z_mt_n.db_n.week1_s+func_date_s(params_sx[0],date_kind)+z_mt_n.db_n.week2_s);
								// The shared end of every builder that does not break out itself.
								// For _ROUNDUP(X;2) the text is CASE WHEN 2<0 ... ELSE
								// ceil((X)*POWER(10,2))/POWER(10,2) END. _DAY_ and _WEEK_ forms
								// wrap func_date_s with db_n texts, and _DAY_ swaps its arguments
								// for D and M.
								step=step_text;
							}
						}
					}
					break;
				}
				// Any stage set by the keyword or call forms ends the matching here.
				if(step_position<step)break;
				i=1;
				if(0<z_n.index(key_s,'&')){
					string
						compare_left_s="";
					dot_at=(-5);
					if(!(i<z_n.length(key_s)))return(set_data_err_b(s2_si));
					// LIKE forms take no operator letter, so the & must follow directly, as in
					// _L&COL. like_kind_s passes the letter on to sql_data_s.
					if(z_n.equal_b(z_n.get_c(key_s,i),'L','I','E')){
						value_kind_s="?";
						operator_s=" LIKE ";
						like_kind_s=((z_n.get_c(key_s,i)+""));
					}
					else if('N'==z_n.get_c(key_s,i))dot_at=0;
					else if('V'==z_n.get_c(key_s,i))value_kind_s="?";
					else return(set_data_err_b(s2_si));
					if(!((++i)<z_n.length(key_s)))return(set_data_err_b(s2_si));
					// R cuts the qualifier like N does, but only after V or a LIKE letter; after N
					// it is an error.
					if('R'==z_n.get_c(key_s,i))
						if((-5)==dot_at){
							dot_at=0;
							i++;
						}
						else return(set_data_err_b(s2_si));
					// C leaves the column out, so only the operator and the compared value remain.
					if('C'==z_n.get_c(key_s,i)){
						dot_at=(-9);
						i++;
					}
					if(i>z_n.length(key_s))return(set_data_err_b(s2_si));
					// E gives =, G gives > or >= with a following E, and L gives <, <= or <> with
					// a following E or G. With none of these letters the operator is empty.
					if(z_n.equal_b(operator_s,""))
						if('E'==z_n.get_c(key_s,i)){
							operator_s="=";
							i++;
						}
						else if('G'==z_n.get_c(key_s,i)){
							operator_s=">";
							if((++i)<z_n.length(key_s))if('E'==z_n.get_c(key_s,i)){
								operator2_s="=";
								i++;
							}
						}
						else if('L'==z_n.get_c(key_s,i)){
							operator_s="<";
							if((++i)<z_n.length(key_s))
								if('E'==z_n.get_c(key_s,i)){
									operator2_s="=";
									i++;
								}
								else if('G'==z_n.get_c(key_s,i)){
									operator2_s=">";
									i++;
								}
						}
					if(!(i<z_n.length(key_s)))return(set_data_err_b(s2_si));
					// A missing & at this point is reported through set_data_err_b.
					if(!('&'==z_n.get_c(key_s,i)))return(set_data_err_b(s2_si));
					i++;
					string
						column_s=z_n.substring_s(key_s,i),
						compare_s=z_n.substring_s(key_s,i);
					if(0==dot_at)dot_at=z_n.last_index(column_s,'.');
					int
						compare_found=0;
					// V and LIKE forms compare against the column's current value. It is looked up
					// in old data when written with $, otherwise in data_a, set_a, work_a and then
					// old data. N forms compare against the aliased column name instead.
					if(z_n.equal_b(value_kind_s,"?")){
						if(z_n.starts_with_b(column_s,"$"))if(set_old_data_data_b(z_n.substring_s(column_s,1)))compare_found=1;
						if(0==compare_found)
							if(set_data_data_b(column_s,data_a))compare_found=1;
							else if(set_data_data_b(column_s,set_a))compare_found=1;
							else if(set_data_data_b(column_s,work_a))compare_found=1;
							else if(set_old_data_data_b(column_s))compare_found=1;
							else return(set_data_err_b(s2_si));
					}
					else
						compare_s=z_mt_n.set_alias_column_name_s(compare_s);
					// When a value was found, its entry and type are kept, so entry-based options
					// still apply to the compare form.
					if(1==compare_found){
						data_n=set_data_data_n;
						compare_s=set_data_data_s;
						type_c_ni.c=set_data_type_c;
						compare_s=z_mt_n.sql_data_s(data_n,like_kind_s);
					}
					if((-5)==dot_at)column_s=z_mt_n.set_alias_column_name_s(column_s);
					// For _VE&T.A the result is the aliased T.A, then =, then the SQL value text.
					// With R or N the column prints only from after its last dot, so _VRE&T.A
					// begins with A=.
					value_s=compare_left_s+(-9!=dot_at?z_n.substring_s(column_s,((-1)<=dot_at?++dot_at:0)):"")+operator_s+operator2_s+compare_s;
					step=step_compare;
					break;
				}
				// _A_C gives 3: a single letter from A to Z becomes its place in the alphabet. Any
				// other length or character is an error.
				if(z_n.starts_with_b(key_s,"_A_")){
					value_s="";
					if(z_n.length(key_s)==4)if('A'<=z_n.get_c(key_s,3)&&'Z'>=z_n.get_c(key_s,3)){
							value_s=z_n.to_string_s(z_n.get_c(key_s,3)-65+1);
							step=step_number;
							break;
						}
					return(set_data_err_b(s2_si));
				}
				// The reverse of _A_: _A3 gives C. Only 1 to 26 are accepted.
				if(z_n.starts_with_b(key_s,"_A")&&2<z_n.length(key_s)){
					value_s="";
					i=z_n.to_int(z_n.substring_s(key_s,2),'-',0,1);
					if(z_n.length(key_s)>2&&z_n.return_b)if(0<i&&27>i){
							value_s=(((char)(65+i-1))+"");
							step=step_text;
							break;
						}
					return(set_data_err_b(s2_si));
				}
				// _NAMEn gives the name of data_a entry n, which must lie between 1 and the count
				// minus 1. _NAME## and _NAME$$ give an empty string.
				if(z_n.starts_with_b(key_s,"_NAME")){
					if(z_n.equal_b(key_s,"_NAME##","_NAME$$")){
						value_s="";
						step=step_text;
						break;
					}
					i=z_n.to_int(z_n.substring_s(key_s,5),'-',0,1);
					if(z_n.length(key_s)>5&&z_n.return_b){
						if(1>i||z_n.count(data_a)<=i){
							z_n.err_s=("bad number count["+i+"]");
							return(false);
						}
					}
					else return(set_data_err_b(s2_si));
					value_s=((ii_data_l)z_n.get_n(data_a,i)).name_s;
					step=step_text;
					break;
				}
				// _SELECT1 opens a SELECT, with the edited sql_select_s when set. Later numbers
				// add "," and the column text from select_s. _SELECT## gives a one-column SELECT
				// of a blank.
				if(z_n.starts_with_b(key_s,"_SELECT")){
					if(z_n.equal_b(key_s,"_SELECT##","_SELECT$$")){
						value_s="SELECT \' \'";
						step=step_text;
						break;
					}
					i=z_n.to_int(z_n.substring_s(key_s,7),'-',0,1);
					if(z_n.length(key_s)>7&&z_n.return_b){
						if(1>i||z_n.count(data_a)<=i){
							z_n.err_s=("bad number count["+i+"]");
							return(false);
						}
					}
					else return(set_data_err_b(s2_si));
					value_s=(z_n.equal_b(key_s,"_SELECT1")?("SELECT "+(z_n.equal_b(sql_select_s,"")?"":z_mt_n.edit_s(sql_select_s)+" ")):",")+select_s(((ii_data_l)z_n.get_n(data_a,i)));
					step=step_text;
					break;
				}
				// The number counts from 1 into o_table_sx, and any index out of range gives the
				// placeholder text "?????" instead of an error.
				if(z_n.starts_with_b(key_s,"_O_TABLE")){
					i=z_n.to_int(z_n.substring_s(key_s,8),'-',0,1)-1;
					if(0>i||z_n.count(o_table_sx)<=i)value_s="?????";
					else value_s=o_table_sx[i];
					step=step_text;
					break;
				}
				ii_zz_l
					edit_ni=new ii_zz_l();
				// The number counts from 1 into z_n.parameter_sx. A missing list or an index out
				// of range gives an empty string.
				if(z_n.starts_with_b(key_s,"_EXE_PARAMETER")){
					value_s="";
					i=z_n.to_int(z_n.substring_s(key_s,14),'-',0,1);
					if(z_n.return_b)if(0<i&&z_n.parameter_sx!=null&&i-1<z_n.count(z_n.parameter_sx))value_s=z_n.parameter_sx[i-1];
					step=step_text;
					break;
				}
				// This check must come before _ORDER, which also matches these keys. _ORDER_BY1
				// gives ORDER BY 1 and _ORDER_BY2 gives ",2".
				if(z_n.starts_with_b(key_s,"_ORDER_BY")){
					value_s=z_n.equal_b(key_s,"_ORDER_BY1")?"ORDER BY 1":z_n.equal_b(key_s,"_ORDER_BY##","_ORDER_BY$$")?" ":(","+z_n.substring_s(key_s,9));
					step=step_text;
					break;
				}
				// _ORDER## resets order_by_s. Each numbered key then adds its number, with DESC
				// when its data entry's mark3_s is D, and switches order_by_s to "," for the next
				// key.
				if(z_n.starts_with_b(key_s,"_ORDER")){
					if(z_n.equal_b(key_s,"_ORDER##","_ORDER$$")){
						value_s=" ";
						order_by_s="ORDER BY ";
						step=step_text;
						break;
					}
					i=z_n.to_int(z_n.substring_s(key_s,6),'-',0,1);
					if(z_n.length(key_s)>6&&z_n.return_b){
						// While a cube or rollup is open, _ORDER1 emits its closing text and the
						// other numbers give nothing.
						if(z_n.equal_b(cube_rollup_s,"")){
							if(1==i)order_by_s="ORDER BY ";
							string
								desc_s="";
							if(z_n.count(data_a)>i){
								// An entry marked C is skipped. This happens before order_by_s
								// changes, so the next key still opens the clause.
								if(z_n.equal_b(((ii_data_l)z_n.get_n(data_a,i)).mark3_s,"C")){
									value_s="";
									step=step_text;
									break;
								}
								if(z_n.equal_b(((ii_data_l)z_n.get_n(data_a,i)).mark3_s,"D"))desc_s=" DESC";
							}
							value_s=(order_by_s+z_n.substring_s(key_s,6)+desc_s);
							order_by_s=",";
						}
						else value_s=(1==i?cube_rollup_s:"");
						step=step_text;
						break;
					}
				}
				// _GROUP1 resets the clause and, when CONTROL_IX enables cube or rollup, opens it
				// and stores the closing text in cube_rollup_s for _ORDER1.
				if(z_n.starts_with_b(key_s,"_GROUP")){
					if(z_n.equal_b(key_s,"_GROUP##","_GROUP$$")){
						value_s=" ";
						group_by_s="GROUP BY ";
						step=step_text;
						break;
					}
					i=z_n.to_int(z_n.substring_s(key_s,6),'-',0,1);
					if(z_n.length(key_s)>6&&z_n.return_b){
						if(1==i){
							cube_rollup_s="";
							group_by_s="GROUP BY ";
							if(1==CONTROL_IX[C_CUBE]){
								group_by_s+=(z_n.equal_b(z_mt_n.db_n.cube1_s,"")?"":(z_mt_n.db_n.cube1_s+"("));
								cube_rollup_s=(z_n.equal_b(z_mt_n.db_n.cube2_s,"")?")":(z_mt_n.db_n.cube2_s+" "));
							}
							else if(1==CONTROL_IX[C_ROLLUP]){
								group_by_s+=(z_n.equal_b(z_mt_n.db_n.rollup1_s,"")?"":(z_mt_n.db_n.rollup1_s+"("));
								cube_rollup_s=(z_n.equal_b(z_mt_n.db_n.rollup2_s,"")?")":(z_mt_n.db_n.rollup2_s+" "));
							}
						}
						// Only entries whose mark4_s is G add a column. The first of them gets
						// "GROUP BY " and later ones ",", so _GROUP1 must be resolved first.
						if(!(z_n.count(data_a)>i)||!z_n.equal_b(((ii_data_l)z_n.get_n(data_a,i)).mark4_s,"G")){
								value_s="";
								step=step_text;
								break;
							}
						value_s=(group_by_s+select_s(((ii_data_l)z_n.get_n(data_a,i))));
						group_by_s=",";
						step=step_text;
						break;
					}
				}
				// _SQL_VALUE_n reads the n-th value, counting from 1, out of sql0_a. A number past
				// the end gives an empty string rather than an error.
				if(z_n.starts_with_b(key_s,"_SQL_VALUE_")){
					i=z_n.to_int(z_n.substring_s(key_s,11),'-',0,1);
					if(z_n.length(key_s)>11&&z_n.return_b){
						if(1>i){
							z_n.err_s=("bad _SQL_VALUE_["+i+"]");
							return(false);
						}
					}
					else return(set_data_err_b(s2_si));
					if(z_n.count(sql0_a)<i)value_s="";
					else value_s=((string)z_n.get_n(sql0_a,--i));
					// After the decrement i counts from 0, so the modulo gives the column counting
					// from 1. With no columns (no query yet) the value stays empty and takes no
					// type.
					i=(0==sql_column_cnt_ix[0]?z_n.count(data_a):1+i%sql_column_cnt_ix[0]);
					// With 3 columns, _SQL_VALUE_5 reads sql0_a[4] and computes 1+4%3=2, so the
					// type comes from data_a[2].
					if(z_n.count(data_a)>i)type_c_ni.c=z_n.get_c(((ii_data_l)z_n.get_n(data_a,i)).type1_s,0);
					step=step_text;
					break;
				}
				// Fixed lengths choose which parts of the key become arguments. Length 8 is a
				// four-character code after the prefix; 13 puts REAL or TEST before it; 10, 12, 15
				// and 17 add an I/O word. The M prefixes accept only lengths 8 and 13.
				if(z_n.starts_with_b(key_s,"_MP_")||z_n.starts_with_b(key_s,"_MX_")||z_n.starts_with_b(key_s,"_WP_")||z_n.starts_with_b(key_s,"_WX_")){
					if(8==z_n.length(key_s)){
						value_s=_pmx_s(key_s,z_n.real_test_s,z_n.inp_out_s,z_n.substring_s(key_s,4,4),job_part_s);
						step=step_text;
						break;
					}
					if(13==z_n.length(key_s)&&'_'==z_n.get_c(key_s,8)){
						value_s=_pmx_s(key_s,z_n.substring_s(key_s,4,4),z_n.inp_out_s,z_n.substring_s(key_s,9,4),job_part_s);
						step=step_text;
						break;
					}
					if('M'==z_n.get_c(key_s,1))return(set_data_err_b(s2_si));
					if(10==z_n.length(key_s)&&'_'==z_n.get_c(key_s,5)){
						value_s=_pmx_s(key_s,z_n.real_test_s,z_n.substring_s(key_s,4,1),z_n.substring_s(key_s,6,4),job_part_s);
						step=step_text;
						break;
					}
					if(12==z_n.length(key_s)&&'_'==z_n.get_c(key_s,7)){
						value_s=_pmx_s(key_s,z_n.real_test_s,z_n.substring_s(key_s,4,3),z_n.substring_s(key_s,8,4),job_part_s);
						step=step_text;
						break;
					}
					if(15==z_n.length(key_s)&&'_'==z_n.get_c(key_s,8)&&'_'==z_n.get_c(key_s,10)){
						value_s=_pmx_s(key_s,z_n.substring_s(key_s,4,4),z_n.substring_s(key_s,9,1),z_n.substring_s(key_s,11,4),job_part_s);
						step=step_text;
						break;
					}
					if(17==z_n.length(key_s)&&'_'==z_n.get_c(key_s,8)&&'_'==z_n.get_c(key_s,12)){
						value_s=_pmx_s(key_s,z_n.substring_s(key_s,4,4),z_n.substring_s(key_s,9,3),z_n.substring_s(key_s,13,4),job_part_s);
						step=step_text;
						break;
					}
					return(set_data_err_b(s2_si));
				}
				// The text after _MA_ is looked up in the ETC table under the current menu
				// permission and part. The first four characters found become the permission for
				// an _MP value, and the next two characters are appended to it.
				if(z_n.starts_with_b(key_s,"_MA_")){
					rc=z_mt_n.sql_n.sql_dbo_zzzz("SELECT SYSTEM_ETC FROM "+z_mt_n.sql_n.m_real_dbo_zzzzzz_s()+"_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_PART2:"+z_mt_n.sql_string_s(z_n.menu_permission_s+z_n.part_s)+"' AND SYSTEM_KEY2='"+z_mt_n.sql_string_s(z_n.substring_s(key_s,4))+"' AND Z_CANCEL=' '");
					if(rc!=0||0==z_n.count(z_mt_n.sql_n.sql_a)){
						z_n.err_s=("("+key_s+") not found ZZZZZZ_ETC_TABLE/ZZZZZZ_PART2:"+z_n.menu_permission_s+z_n.part_s+"/"+z_n.substring_s(key_s,4));
						return(false);
					}
					string
						etc_s=((string)z_n.get_n(z_mt_n.sql_n.sql_a,0));
					value_s=_pmx_s("_MP",z_n.real_test_s,"",z_n.substring_s(etc_s,0,4),job_part_s)+z_n.substring_s(etc_s,4,2);
					step=step_text;
					break;
				}
				// This check must come before _UNION. The first of a series, and the ## and $$
				// forms, give nothing, so only later parts are joined with UNION ALL.
				if(z_n.starts_with_b(key_s,"_UNION_ALL")){
					if(z_n.equal_b(key_s,"_UNION_ALL1","_UNION_ALL##","_UNION_ALL$$"))value_s="";
					else value_s="UNION ALL";
					step=step_text;
					break;
				}
				if(z_n.starts_with_b(key_s,"_UNION")){
					if(z_n.equal_b(key_s,"_UNION1","_UNION##","_UNION$$"))value_s="";
					else value_s="UNION";
					step=step_text;
					break;
				}
				// _FROMn counts from 1 up to the size of join_a. z_n.x_s is set from
				// join_alias_my_a before z_mt_n.edit_b processes the join text.
				if(z_n.starts_with_b(key_s,"_FROM")){
					if(z_n.equal_b(key_s,"_FROM##","_FROM$$")){
						value_s=" ";
						step=step_text;
						break;
					}
					i=z_n.to_int(z_n.substring_s(key_s,5),'-',0,1);
					if(z_n.length(key_s)>5&&z_n.return_b){
						if(1>i||z_n.count(join_a)<i){
							z_n.err_s=("over (_FROM"+i+" > _FROM_COUNT("+z_n.count(join_a)+"))");
							return(false);
						}
						z_n.x_s=z_mt_n.alias_s((string)z_n.get_n(join_alias_my_a,i-1));
						value_s=((string)z_n.get_n(join_a,i-1));
						z_mt_n.edit_b(edit_ni,value_s);
						value_s=edit_ni.s;
						step=step_text;
						break;
					}
				}
				// _WHERE## and _WHERE1 reset the joiner to WHERE. A blank where_s adds nothing and
				// keeps the joiner; otherwise the text is " WHERE(...)" or " AND  (...)", after
				// which the joiner becomes AND.
				if(z_n.starts_with_b(key_s,"_WHERE")){
					if(z_n.equal_b(key_s,"_WHERE##","_WHERE$$")){
						value_s=" ";
						where_and_s="WHERE";
						step=step_text;
						break;
					}
					i=z_n.to_int(z_n.substring_s(key_s,6),'-',0,1);
					if(z_n.length(key_s)>6&&z_n.return_b){
						if(1>i||z_n.count(set_a)<=i){
							z_n.err_s=("over (_WHERE"+i+" > _SET_COUNT("+(z_n.count(set_a)-1)+"))");
							return(false);
						}
						if(1==i)where_and_s="WHERE";
						if(z_n.equal_b(z_n.trim_s(((ii_data_l)z_n.get_n(set_a,i)).where_s),""))value_s="";
						else{
							value_s=" "+where_and_s+(z_n.equal_b(where_and_s,"AND")?"  ":"")+"("+z_n.trim_s(((ii_data_l)z_n.get_n(set_a,i)).where_s)+")";
							where_and_s="AND";
						}
						step=step_text;
						break;
					}
				}
				// _LEFTn builds a LEFT OUTER JOIN for data_a entry n, with z_n.x_s set by
				// z_mt_n.alias_s before the text is edited.
				if(z_n.starts_with_b(key_s,"_LEFT")){
					if(z_n.equal_b(key_s,"_LEFT##","_LEFT$$")){
						value_s=" ";
						step=step_text;
						break;
					}
					i=z_n.to_int(z_n.substring_s(key_s,5),'-',0,1);
					if(z_n.length(key_s)>5&&z_n.return_b){
						if(1>i||z_n.count(data_a)<=i){
							z_n.err_s=("over (_LEFT"+i+" > _DATA_COUNT("+(z_n.count(data_a)-1)+"))");
							return(false);
						}
						ii_zz_l
							alias1_ni=new ii_zz_l(),
							alias2_ni=new ii_zz_l(),
							alias3_ni=new ii_zz_l(),
							alias4_ni=new ii_zz_l();
						z_n.x_s=z_mt_n.alias_s(alias1_ni,alias2_ni,alias3_ni,alias4_ni,((ii_data_l)z_n.get_n(data_a,i)));
						// A join is built only when the first three alias flags are 0 and the
						// fourth is not; any other result gives an empty string.
						if(alias3_ni.i!=0||alias4_ni.i==0||alias2_ni.i!=0||0!=alias1_ni.i){
							value_s="";
							step=step_text;
							break;
						}
						// Only entries whose dictionary_check_s starts with SECTION2, SELECT2 or
						// LISTBOX2 are joined.
						if((!z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a,i)).dictionary_check_s,"SECTION2"))&&(!z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a,i)).dictionary_check_s,"SELECT2"))&&(!z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a,i)).dictionary_check_s,"LISTBOX2"))){
							value_s="";
							step=step_text;
							break;
						}
						// The ?_X? markers name the joined table both after the table name and in
						// the ON clause, and z_mt_n.edit_b runs over them after z_n.x_s is set.
						value_s="LEFT OUTER JOIN "+((ii_data_l)z_n.get_n(data_a,i)).dictionary_table_s+" "+"?_X?"+z_n.new_line_s()+" ON  "+z_mt_n.set_alias_s(z_n.trim_s(((ii_data_l)z_n.get_n(data_a,i)).name_s))+"."+z_n.dot_string_s(((ii_data_l)z_n.get_n(data_a,i)).name_s)+"=?_X?."+((ii_data_l)z_n.get_n(data_a,i)).dictionary_left_s;
						z_mt_n.edit_b(edit_ni,value_s);
						value_s=edit_ni.s;
						step=step_text;
						break;
					}
				}
				// A bare number such as _3 gives the aliased column name of data_a entry 3. An
				// underscore key matching nothing above fails on this check.
				i=z_n.to_int(z_n.substring_s(key_s,1),'-',0,1);
				if(z_n.length(key_s)>1&&z_n.return_b){
					if(1>i||z_n.count(data_a)<=i){
						z_n.err_s=("bad (data count["+i+"])");
						return(false);
					}
					value_s=z_mt_n.set_alias_column_name_s(((ii_data_l)z_n.get_n(data_a,i)).name_s);
					step=step_text;
					break;
				}
			}
			i=0;
			// A one-character key cannot carry a prefix, so it goes straight to the plain name
			// lookup.
			if(z_n.length(key_s)<2){
				step=step_lookup;
				break;
			}
			int
				link_sw=0;
			// ^NAME and ^NAME_SUFFIX are rewritten into an @ name with the first letter of
			// real_test_s. The suffix, or job_permission_s when there is none, ends the name. The
			// @ branch below then finds it.
			if(z_n.starts_with_b(key_s,"^")){
				link_sw=1;
				int
					under_at=z_n.index(key_s,'_');
				// An underscore right after ^, no underscore at all, or an underscore at the end
				// all count as no suffix.
				if(2>under_at||under_at+1==z_n.length(key_s))key_s=("@ZZZZZZ_LINK_"+z_n.substring_s(key_s,1)+"_"+z_n.substring_s(z_n.real_test_s,0,1)+'_'+job_permission_s);
				else key_s=("@ZZZZZZ_LINK_"+z_n.substring_s(key_s,1,under_at-1)+"_"+z_n.substring_s(z_n.real_test_s,0,1)+'_'+z_n.substring_s(key_s,under_at+1));
			}
			// @ names are searched in z_n.fix_a and are refused for program kind F.
			if(z_n.starts_with_b(key_s,"@")){
				if('F'==z_mt_n.program_c){
					z_n.err_s=("bad (data name file-job @..) ("+s2_si+")");
					return(false);
				}
				// find_name_i passes the start index in and the found index out, so i is set from
				// it after the call.
				find_name_i=i;
				bool
					found_b=find_name_b(z_n.substring_s(key_s,1),z_n.fix_a);
				i=find_name_i;
				data_n=find_name_data_n;
				if(found_b){
					// A found ^ link gives "I_", system_s, "_" and the entry's data instead of the
					// entry itself.
					if(1==link_sw){
						value_s=("I_"+z_n.system_s+"_"+data_n.data_s);
						step=step_text;
						break;
					}
					step=step_data;
					break;
				}
				// A nonzero CONTROL_IX[C_ERROR] turns a missing @ name into an empty string
				// instead of an error.
				if(!(0==CONTROL_IX[C_ERROR])){
					value_s="";
					step=step_text;
					break;
				}
				return(set_data_err_b(s2_si));
			}
			// & names are searched in table_a, and &.COL has table_alias_s put in front of the
			// dot.
			if(z_n.starts_with_b(key_s,"&")){
				find_name_i=i;
				bool
					found_b=find_name_b((z_n.starts_with_b(key_s,"&.")?"&"+table_alias_s+z_n.substring_s(key_s,1):key_s),table_a);
				i=find_name_i;
				data_n=find_name_data_n;
				if(found_b){
					step=step_data;
					break;
				}
				return(set_data_err_b(s2_si));
			}
			// $ names come from old data and are refused for program kind T. Value and type are
			// copied before the found check.
			if(z_n.starts_with_b(key_s,"$")){
				if('T'==z_mt_n.program_c){
					z_n.err_s=("bad (data name time-job $..) ("+s2_si+")");
					return(false);
				}
				bool
					found_b=set_old_data_data_b(z_n.substring_s(key_s,1));
				value_s=set_data_data_s;
				type_c_ni.c=set_data_type_c;
				if(found_b){
					step=step_text;
					break;
				}
				// $_SQL_COUNT, $_SQL_COLUMN and $_SQL_VALUE_n that are not in old data fall back
				// to "0" or an empty string, and then to an earlier program in the list.
				if(z_n.equal_b(key_s,"$_SQL_COUNT","$_SQL_COLUMN")||z_n.starts_with_b(key_s,"$_SQL_VALUE_")){
					if(z_n.equal_b(key_s,"$_SQL_COUNT","$_SQL_COLUMN")){
						value_s="0";
						step=step_number;
					}
					else{
						value_s="";
						step=step_text;
					}
					// The walk starts at the second-last program, skips any whose program_s is
					// NOT, and reads the first one it reaches.
					int
						j=z_n.count(z_mt_n.program_list_n.a)-2;
					for(;0<=j;j--){
						if(z_n.equal_b(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,j)).program_s,"NOT"))continue;
						if(z_n.starts_with_b(key_s,"$_SQL_VALUE_")){
							i=z_n.to_int(z_n.substring_s(key_s,12),'-',0,1);
							if(z_n.length(key_s)>12&&z_n.return_b){
								if(1>i)return(set_data_err_b(s2_si));
							}
							else return(set_data_err_b(s2_si));
							if(!(z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,j)).sql0_a)<i))value_s=((string)z_n.get_n(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,j)).sql0_a,--i));
							i=(0==((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,j)).sql_column_cnt_ix[0]?z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,j)).data_a):1+i%((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,j)).sql_column_cnt_ix[0]);
							if(z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,j)).data_a)>i)type_c_ni.c=z_n.get_c(((ii_data_l)z_n.get_n(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,j)).data_a,i)).type1_s,0);
							break;
						}
						else if(z_n.equal_b(key_s,"$_SQL_COUNT")){
							value_s=((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,j)).sql_record_cnt_ix[0].ToString();
							step=step_number;
							break;
						}
						else if(z_n.equal_b(key_s,"$_SQL_COLUMN")){
							value_s=((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,j)).sql_column_cnt_ix[0].ToString();
							step=step_number;
							break;
						}
					}
					break;
				}
				return(set_data_err_b(s2_si));
			}
			// # names are searched in z_n.common_a. A time job may use them only when z_n.sw_cgi
			// is set.
			if(z_n.starts_with_b(key_s,"#")){
				if('T'==z_mt_n.program_c&&0==z_n.sw_cgi){
					z_n.err_s=("bad (data name time-job #..) ("+s2_si+")");
					return(false);
				}
				find_name_i=i;
				bool
					found_b=find_name_b(key_s,z_n.common_a);
				i=find_name_i;
				data_n=find_name_data_n;
				if(found_b){
					step=step_data;
					break;
				}
				if(1==sw_ii){
					z_n.err_s=("not found (data name) (#"+s2_si+")");
					return(false);
				}
				value_s="";
				step=step_text;
				break;
			}
			// ! names call get_keep with the rest of the key and are refused for time jobs and
			// while now_kind_s starts with STOP.
			if(z_n.starts_with_b(key_s,"!")){
				if('T'==z_mt_n.program_c){
					z_n.err_s=("bad (data name time-job !..) ("+s2_si+")");
					return(false);
				}
				if(z_n.starts_with_b(now_kind_s,"STOP")){
					z_n.err_s=("bad (data name STOP.. !..) ("+s2_si+")");
					return(false);
				}
				get_keep(z_n.substring_s(key_s,1));
				// The result counts only when sql_a holds exactly two entries and the second is
				// empty; any other shape gives an empty string.
				if(2==z_n.count(z_mt_n.sql_n.sql_a)&&z_n.equal_b((string)z_n.get_n(z_mt_n.sql_n.sql_a,1),""))value_s=(string)z_n.get_n(z_mt_n.sql_n.sql_a,0);
				else value_s="";
				step=step_text;
				break;
			}
			// A prefix-free key leaves the step unchanged and falls through to the plain name
			// lookup below.
			break;
		}
		// Plain names are searched in data_a, then set_a, then work_a, and the first match wins; a
		// name found in none of them is an error.
		if(!(step_lookup<step)){
			if(set_data_data_b(key_s,data_a))step=step_found;
			else if(set_data_data_b(key_s,set_a))step=step_found;
			else if(set_data_data_b(key_s,work_a))step=step_found;
			else return(set_data_err_b(s2_si));
		}
		// A looked-up field gives its entry, value and type, and goes straight to the output
		// stage.
		if(!(step_found<step)){
			data_n=set_data_data_n;
			value_s=set_data_data_s;
			type_c_ni.c=set_data_type_c;
			step=step_compare;
		}
		// Entry-based keys use the entry's data and the first character of type1_s, or a blank
		// when type1_s is empty.
		if(!(step_data<step)){
			value_s=data_n.data_s;
			type_c_ni.c=(1>z_n.length(data_n.type1_s)?' ':z_n.get_c(data_n.type1_s,0));
			step=step_compare;
		}
		// Number keys force type '+' here, replacing any type set earlier on their way.
		if(!(step_number<step))type_c_ni.c='+';
		// Text and number keys drop the data entry, so the entry-based options at the end of this
		// stage report an error for them.
		if(!(step_text<step))data_n=null;
		if(!(step_compare<step)){
			// With a range, z_n.set_unicode_s cuts value_s using the from, count and unicode_sw
			// values. The option below then works on that cut result.
			if(-1==from_ni.i){
				s_ni.s=value_s;
			}
			else{
				s_ni.s=z_n.set_unicode_s(value_s,from_ni.i,count_ni.i,unicode_sw);
			}
			// Options run after the range. Length and code options set type '+', most text options
			// set a blank type, and @SPACE keeps the type it had.
			if(!z_n.equal_b(option_s,"")){
				if(z_n.equal_b(option_s,"@COUNT")){
					s_ni.s=(z_n.unicode_length(s_ni.s)).ToString();
					type_c_ni.c='+';
				}
				else if(z_n.equal_b(option_s,"@FORM_LENGTH")){
					s_ni.s=(z_n.form_length(s_ni.s)).ToString();
					type_c_ni.c='+';
				}
				else if(z_n.equal_b(option_s,"@LENGTH")){
					s_ni.s=(z_n.length(s_ni.s)).ToString();
					type_c_ni.c='+';
				}
				else if(z_n.equal_b(option_s,"@LOWER")){
					s_ni.s=z_n.lower_s(s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@UPPER")){
					s_ni.s=z_n.upper_s(s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@ARG")){
					s_ni.s=z_n.arg_set_s(s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@CODE")){
					// An empty value gives "1"; otherwise the result comes from z_n.kind_code
					// applied to the first character.
					s_ni.s=((z_n.equal_b(s_ni.s,""))?"1":z_n.kind_code(z_n.get_c(s_ni.s,0))+"");
					type_c_ni.c='+';
				}
				else if(z_n.equal_b(option_s,"@CODE39")){
					s_ni.s=z_n.code39_s(s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@DATE_GOOD")){
					s_ni.s=z_n.date_good_s(s_ni.s,0);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@DATETIME")){
					s_ni.s=z_n.date_time_edit_s(s_ni.s,2);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@DATETIME_GOOD")){
					s_ni.s=z_n.date_time_good_s(s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@DIGIT11")){
					s_ni.s=z_n.digit11_s(s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@EDIT_ERROR")){
					z_mt_n.edit_b(s_ni,s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@FULL_SIZE")){
					s_ni.s=z_n.full_size_s(s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@JAN")){
					s_ni.s=z_n.jan_s(s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@NEXT")){
					s_ni.s=z_n.next_s(s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@SPACE")){
					string
						space_from_s=s_ni.s;
					s_ni.s="";
					// Every control character is replaced by a space, so the length stays the
					// same.
					for(i=0;i<z_n.length(space_from_s);i++)s_ni.s+=(' '>z_n.get_c(space_from_s,i)?' ':z_n.get_c(space_from_s,i));
				}
				else if(z_n.equal_b(option_s,"@SPACE_ERASE")){
					s_ni.s=z_n.replace_s(s_ni.s," ","");
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@TRIM")){
					s_ni.s=z_n.trim_s(s_ni.s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@URL_DECODE")){
					s_ni.s=z_n.url_decode_s(s_ni.s,url_encode_decode_s);
					type_c_ni.c=' ';
				}
				else if(z_n.equal_b(option_s,"@URL_ENCODE")){
					s_ni.s=z_n.url_encode_s(s_ni.s,url_encode_decode_s);
					type_c_ni.c=' ';
				}
				else{
					// The remaining options read fields of the data entry and fail when there is
					// none, as after a keyword or number key. An unknown option fails the same
					// way.
					if(null==data_n)return(set_data_err2_b(option_s));
					if(z_n.equal_b(option_s,"@LENGTH0")){
						s_ni.s=(data_n.length0).ToString();
						type_c_ni.c='+';
					}
					else if(z_n.equal_b(option_s,"@LENGTH1")){
						s_ni.s=(data_n.length1).ToString();
						type_c_ni.c='+';
					}
					else if(z_n.equal_b(option_s,"@LENGTH2")){
						s_ni.s=(data_n.length2).ToString();
						type_c_ni.c='+';
					}
					else if(z_n.equal_b(option_s,"@MARK1")){
						s_ni.s=z_n.to_string_s(data_n.mark1_c);
						type_c_ni.c=' ';
					}
					else if(z_n.equal_b(option_s,"@MARK2")){
						s_ni.s=z_n.to_string_s(data_n.mark2_c);
						type_c_ni.c=' ';
					}
					else if(z_n.equal_b(option_s,"@MARK3")){
						s_ni.s=data_n.mark3_s;
						type_c_ni.c=' ';
					}
					else if(z_n.equal_b(option_s,"@MARK4")){
						s_ni.s=data_n.mark4_s;
						type_c_ni.c=' ';
					}
					else if(z_n.equal_b(option_s,"@OLD")){
						// @OLD gives data_save_s together with the entry's own type, unlike the
						// other entry options, which set a blank type.
						s_ni.s=data_n.data_save_s;
						type_c_ni.c=(1>z_n.length(data_n.type1_s)?' ':z_n.get_c(data_n.type1_s,0));
					}
					else if(z_n.equal_b(option_s,"@SELECT")){
						s_ni.s=data_n.select_s;
						type_c_ni.c=' ';
					}
					else if(z_n.equal_b(option_s,"@TITLE")){
						s_ni.s=data_n.title_s;
						type_c_ni.c=' ';
					}
					else if(z_n.equal_b(option_s,"@TYPE1")){
						s_ni.s=data_n.type1_s;
						type_c_ni.c=' ';
					}
					else if(z_n.equal_b(option_s,"@TYPE2")){
						s_ni.s=z_n.to_string_s(data_n.type2_c);
						type_c_ni.c=' ';
					}
					else if(z_n.equal_b(option_s,"@WHERE")){
						s_ni.s=data_n.where_s;
						type_c_ni.c=' ';
					}
					else return(set_data_err2_b(option_s));
				}
			}
		}
		// A numeric literal reaches this point with step_done, skipping range and option, so a
		// number never takes an @ option.
		return(true);
	}
}
