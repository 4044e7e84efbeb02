public partial class ii_program_l
{
/// <summary>
/// Resolves one token (s1_si+s2_si) into s_ni.s and a type mark in type_c_ni.c: '-' for a literal
/// number, '+' for a computed count, ' ' for plain text, otherwise the first letter of the field's
/// type1_s. Returns false with z_n.err_s set when the token cannot be resolved. The local step
/// value is a stage number: each stage from 2 to 7 runs when step is at or below its number, so a
/// lower step falls through every later stage, and 8 skips them all.
/// </summary>
bool get_data_b(ii_zz_l s_ni,ii_zz_l type_c_ni,string s1_si,string s2_si,int sw_ii)
{
// Literal checks below work on full_s as written, while name lookups use key_s, which is trimmed
// and upper-cased; case therefore never matters for names, suffixes or function keys.
string full_s=s1_si+s2_si;
int at_i;

// The outputs are cleared first, so every later return, including the error returns, leaves empty
// text with the plain-text mark unless a stage overwrites them.
s_ni.s="";
type_c_ni.c=' ';
ii_data_l data_n=new ii_data_l();
ii_zz_l position_start_n=new ii_zz_l(),position_leng_n=new ii_zz_l();
// A start of -1 means the token had no [start;length] part, and the compare stage then copies the
// value unchanged; the length stays -1 when only a start is given.
position_start_n.i= -1;
position_leng_n.i= -1;

// size_i goes to set_unicode_s together with the position; it drops to 0 only when a second ';'
// follows the first one, as in "NAME[2;;3]".
int size_i=1;

string value_s="";
string kind_s="";
string key_s;
ii_zz_l position_n=new ii_zz_l();
ii_zz_l word_n=new ii_zz_l();
ii_zz_l delimiter_n=new ii_zz_l();
data_n=new ii_data_l();

// char_cut_i drives the column part of the '&' compare form: -5 means no marker (the column goes
// through set_alias_column_name_s), 0 asks to cut at the last '.', and -9 drops the column
// entirely.
int char_cut_i= -5;
string value_kind_s="";
string like_kind_s="";
string operator_s="";
string operator2_s="";

// An empty token resolves to empty plain text and counts as success.
if(z_n.equal_b(full_s,""))
{
s_ni.s="";
return true;
}

// A token wrapped in single quotes is a text literal: the quotes are removed and doubled quotes
// collapse, so 'it''s' becomes it's. A lone quote has length 1 and is not treated as a literal.
if(1<z_n.length(full_s) && '\''==z_n.get_c(full_s,0) && '\''==z_n.get_c(full_s,z_n.length(full_s)-1))
{
s_ni.s=z_n.replace_s(z_n.substring_s(full_s,1,z_n.length(full_s)-2),"''","'");
return true;
}

// This is the lookup key when there is no '[' part; the bracket parser below recomputes it from
// the text before '['.
key_s=z_n.trim_s(z_n.upper_s(full_s));

int step_position=1;
int step_lookup=2;
int step_found=3;
int step_data=4;
int step_number=5;
int step_text=6;
int step_compare=7;
int step_done=8;
// 0 means nothing is decided yet. Both 0 and step_position let the main resolution loop run, but
// only 0 also allows the literal-number checks.
int step=0;

// A '[' after at least one character starts a position part. For "NAME@LENGTH[2;3]" the key
// becomes "NAME@LENGTH", the start expression is "2" and the length expression is "3".
position_n.i=at_i=z_n.index(full_s,'[');
if(0<at_i)
{
// This loop body runs once at most; each break just leaves the parse with the position fields
// filled in.
while(true)
{
key_s=z_n.upper_s(z_n.trim_s(z_n.substring_s(full_s,0,position_n.i)));
position_n.i++;

// Only blanks before '[' means there is no name to slice, so the whole token becomes the key again
// and no position is applied.
if(z_n.equal_b(key_s,""))
{
key_s=z_n.trim_s(z_n.upper_s(full_s));
position_n.i=0;
break;
}

// word_b reads the start expression up to ';' or ']' and reports which one ended it in
// delimiter_n.c.
if(!z_n.word_b(word_n,position_n,delimiter_n,full_s,";]",1))
{
return false;
}

if(';'==delimiter_n.c)
{
while(true)
{
// Control characters after the ';' are skipped before the code tests for a second ';'.
if(z_n.length(full_s)>position_n.i && ' '>z_n.get_c(full_s,position_n.i))
{
position_n.i++;
}
else
{
break;
}
}
if(z_n.length(full_s)>position_n.i && ';'==z_n.get_c(full_s,position_n.i))
{
size_i=0;
position_n.i++;
}
}

// The start text goes through compute_b into position_start_n; a start of 0 is rejected with "bad
// (position)".
if(!compute_b(position_start_n,word_n.s))
{
return false;
}
if(0==position_start_n.i)
{
z_n.err_s="bad (position) ("+word_n.s+") ";
return false;
}

if(';'==delimiter_n.c)
{
if(!z_n.word_b(word_n,position_n,delimiter_n,full_s,"]",1))
{
return false;
}

if(!compute_b(position_leng_n,word_n.s))
{
return false;
}
}

// Setting step_position keeps the literal-number checks below from running, so a bracketed token
// is always treated as a name.
step=step_position;
break;
}
}

// Literal recognition runs only when no position part was parsed. A decimal or a double keeps the
// token text unchanged with type '-', and step_done skips every later stage.
if(0==step)
{
int no_i=0;
while(true)
{
z_n.to_decimal_d(full_s,'-',z_n.decimal_d(0),0);
if(z_n.return_b)
{
s_ni.s=full_s;
type_c_ni.c='-';
step=step_done;
break;
}
z_n.to_double_o(full_s,0.0,0);
if(z_n.return_b)
{
s_ni.s=full_s;
type_c_ni.c='-';
step=step_done;
break;
}

// A "0X" literal with one to four characters after the prefix becomes a single character. "0X41"
// gives no_i = 4*16+1 = 65 and a one-character string of code 65. Digits stop at the first non-hex
// character, and the type stays ' '.
value_s=z_n.upper_s(full_s);
if(z_n.starts_with_b(value_s,"0X")
&& 3<=z_n.length(value_s)
&& 6>=z_n.length(value_s))
{
for(i=2;z_n.length(value_s)>i;i++)
{
if(-1==z_n.hex(z_n.get_c(value_s,i)))
{
break;
}
no_i=(no_i*16)+z_n.hex(z_n.get_c(value_s,i));
}
s_ni.s=z_n.to_string_s((char)no_i);
step=step_done;
break;
}

// Nothing literal matched, so step stays 0 and the token is resolved as a name.
break;
}
}

// This loop body also runs once. Each branch picks a stage and breaks; a plain name falls off the
// end with step unchanged and is searched in the record lists below.
while(step_position>=step)
{
//##/  @/
if(2<z_n.length(key_s))
{
// The '@' search starts at index 1, so the leading '@' of fixed names is not taken as a suffix.
// "#ABC@LOWER" splits into key "#ABC" and kind "@LOWER".
i=at_i=z_n.index(key_s,'@',1);
if(at_i!= -1)
{
kind_s=z_n.upper_s(z_n.substring_s(key_s,i));
key_s=z_n.upper_s(z_n.substring_s(key_s,0,i));
}
}

if(z_n.starts_with_b(key_s,"_"))
{
// Fixed underscore names. Cases that set step_number produce numbers and get type '+'. Cases that set
// step_text produce text with no backing record, so @OLD or @TYPE1 suffixes fail on them.
switch(key_s)
{
// Keys are compared after upper-casing, so "_a" and "_A" hit the same case. Inside this switch,
// break ends only the switch; the stage test after the switch decides whether the outer loop ends.
case "_":value_s=" ";step=step_text;break;
case "_$":value_s="$";step=step_text;break;
case "_#":value_s="#";step=step_text;break;
case "_A":value_s="@";step=step_text;break;

case "_AND_SPACE":
// An empty and_space_s gives empty text; otherwise the value is wrapped as " AND(...)".
value_s=""==and_space_s?"":" AND("+and_space_s+")";
step=step_text;
break;
case "_ARG":value_s=arg_s;step=step_text;break;

case "_C":value_s=z_mt_n.db_n.c_s;step=step_text;break;
case "_CGI_INFO":value_s=z_n.cgi_info_s;step=step_text;break;
case "_CGI_INFO_BEGIN":value_s=z_n.cgi_info_begin_s;step=step_text;break;
case "_CGI_INFO_JOB":value_s=z_n.cgi_info_job_s;step=step_text;break;
case "_CGI_INFO_END":value_s=z_n.cgi_info_end_s;step=step_text;break;

case "_CHECK_TYPE":value_s=z_mt_n.db_n.CHECK_TYPE_S;step=step_text;break;
case "_CHECK1_TYPE":value_s=z_mt_n.db_n.CHECK_TYPE_S;step=step_text;break;
case "_CHECK2_TYPE1":
value_s=
z_n.CHECK2_TYPE1_CHAR_S+","
+z_n.CHECK2_TYPE1_NCHAR_S+","
+z_n.CHECK2_TYPE1_DECIMAL_S+","
+z_n.CHECK2_TYPE1_DATETIME_S+","
+z_n.CHECK2_TYPE1_FLOAT_S;
step=step_text;
break;
case "_CHECK2_TYPE1_CHAR":value_s=z_n.CHECK2_TYPE1_CHAR_S;step=step_text;break;
case "_CHECK2_TYPE1_NCHAR":value_s=z_n.CHECK2_TYPE1_NCHAR_S;step=step_text;break;
case "_CHECK2_TYPE1_DECIMAL":value_s=z_n.CHECK2_TYPE1_DECIMAL_S;step=step_text;break;
case "_CHECK2_TYPE1_FLOAT":value_s=z_n.CHECK2_TYPE1_FLOAT_S;step=step_text;break;
case "_CHECK2_TYPE1_DATETIME":value_s=z_n.CHECK2_TYPE1_DATETIME_S;step=step_text;break;
case "_CHECK2_TYPE1_INT":value_s=z_n.CHECK2_TYPE1_INT_S;step=step_text;break;
case "_CHECK2_TYPE2_CHAR":value_s=z_n.CHECK2_TYPE2_CHAR_S;step=step_text;break;
case "_CHECK2_TYPE2_NCHAR":value_s=z_n.CHECK2_TYPE2_NCHAR_S;step=step_text;break;
case "_CHECK2_TYPE2_DECIMAL":value_s=z_n.CHECK2_TYPE2_DECIMAL_S;step=step_text;break;

case "_(C":
case "_C(":
case "_CL":value_s=z_mt_n.db_n.cl_s;step=step_text;break;
case "_CODE":value_s=code_s;step=step_text;break;
case "_CODE39":value_s=code39_s;step=step_text;break;
// _COMPUTER upper-cases the machine name and replaces '-' with '_', while _COMPUTER_NAME only
// upper-cases it.
case "_COMPUTER":value_s=z_n.replace_s(z_n.upper_s(z_n.machine_name_s()),'-','_');step=step_text;break;
case "_COMPUTER_NAME":value_s=z_n.upper_s(z_n.machine_name_s());step=step_text;break;
case "_COUNTER":
// _COUNTER takes the value of the first common_a record and sets the type from that record's
// type1_s. The text stage later keeps this type because it does not reset type_c_ni.
value_s=((ii_data_l)z_n.get_n(z_n.common_a,0)).data_s;
type_c_ni.c=z_n.get_c(((ii_data_l)z_n.get_n(z_n.common_a,0)).type1_s,0);
step=step_text;
break;
case "_)C":
case "_C)":
case "_CR":value_s=z_mt_n.db_n.cr_s;step=step_text;break;

case "_DATE":value_s=date_s;step=step_text;break;
case "_DATE_GOOD":value_s=date_good_s;step=step_text;break;
case "_DATETIME":value_s=date_time_s;step=step_text;break;
case "_DATETIME_GOOD":value_s=date_time_good_s;step=step_text;break;
case "_DIGIT11":value_s=digit11_s;step=step_text;break;
case "_DB":value_s=""+z_n.db_c;step=step_text;break;
case "_DB_ERROR":value_s=z_n.db_error_s;step=step_text;break;
case "_DB_HEADER":
// For db_c 'D' only the first letter of real_test_s is returned. For 'I' the pieces are joined
// with '_', as in "I_ABC_R" for system "ABC"; for other databases user_sep_s joins them, and for
// 'P' the whole result is lower-cased.
value_s=(z_n.db_c!='D'?"I"+(z_n.db_c!='I'?z_mt_n.db_n.user_sep_s:"_")+z_n.system_s+(z_n.db_c!='I'?z_mt_n.db_n.user_sep_s:"_"):"")+z_n.substring_s(z_n.real_test_s,0,1);
if('P'==z_n.db_c)
{
value_s=z_n.lower_s(value_s);
}
step=step_text;
break;
case "_DB_I_ERROR":value_s=z_n.db_i_error_s;step=step_text;break;
case "_DB_SOFT":value_s=z_n.db_soft_s;step=step_text;break;

case "_DRIVES":value_s=z_n.drives_s();step=step_text;break;

case "_E":value_s=z_mt_n.db_n.e_s;step=step_text;break;
case "_EC":value_s=z_mt_n.db_n.ec_s;step=step_text;break;
case "_EDIT":value_s=edit_s;step=step_text;break;
case "_EDIT_ERROR":value_s=edit_error_s;step=step_text;break;
case "_ENVIRONMENT":value_s=environment_s;step=step_text;break;
case "_ERROR":value_s=z_n.err_s;step=step_text;break;
case "_EXE_NAME":value_s=z_n.exe_name_s;step=step_text;break;
case "_EXE_OPTION":value_s=z_n.exe_option_s;step=step_text;break;
case "_EXE_PARAM":value_s=z_n.exe_param_s;step=step_text;break;
case "_EXE_PATH":value_s=z_n.exe_path_s;step=step_text;break;

// The _FIND_ counters choose step_number, so they come back with type '+' rather than as text.
case "_FIND_CHAR":value_s=find_char_s;step=step_number;break;
case "_FIND_CHAR_NOT":value_s=find_char_not_s;step=step_number;break;
case "_FIND_CHAR_LAST":value_s=find_char_last_s;step=step_number;break;
case "_FIND_CHAR_LAST_NOT":value_s=find_char_last_not_s;step=step_number;break;
case "_FIND_COUNT":value_s=find_count_s;step=step_number;break;
case "_FIND_REPEAT":value_s=find_repeat_s;step=step_number;break;
case "_FIND_STRING":value_s=find_string_s;step=step_number;break;
case "_FIND_STRING_NOT":value_s=find_string_not_s;step=step_number;break;
case "_FIND_STRING_LAST":value_s=find_string_last_s;step=step_number;break;
case "_FIND_STRING_LAST_NOT":value_s=find_string_last_not_s;step=step_number;break;

case "_FOR":value_s=z_mt_n.db_n.for_s;step=step_number;break;
case "_FROM":value_s=z_mt_n.db_n.from_s;step=step_number;break;

case "_PART":value_s=z_n.part_s;step=step_text;break;

case "_PI":value_s="3.14159265358979";step=step_number;break;

case "_SETUP":value_s=z_n.setup_s;step=step_text;break;
case "_SPACE":value_s=space_s;step=step_text;break;
case "_SPACE_ERASE":value_s=space_erase_s;step=step_text;break;

case "_SQL":value_s=z_n.sql_s;step=step_text;break;
// _SQL_FILE joins job_s with the hour and minute strings.
case "_SQL_FILE":value_s=z_n.job_s+z_n.hh_s+z_n.mm_s;step=step_text;break;
case "_SQL_FILE_COUNT":value_s=""+file_record_cnt;step=step_number;break;
case "_SQL_FILE_COLUMN":value_s=""+file_column_cnt;step=step_number;break;
case "_SQL_OLD":value_s=z_n.sql_old_s;step=step_text;break;

case "_FRAMEWORK":value_s=""+z_n.FRAMEWORK_C;step=step_text;break;

// _FROM_WORK is empty but still marked as a number. _FROM_COUNT gives the number of join_a
// entries, which is the upper bound that _FROMn accepts.
case "_FROM_WORK":value_s="";step=step_number;break;
case "_FROM_COUNT":value_s=""+z_n.count(join_a);step=step_number;break;
case "_FROM_DUAL":value_s=z_n.replace_s(z_mt_n.db_n.from_dual_s,"*",z_n.system_s+z_n.substring_s(z_n.real_test_s,0,1));step=step_text;break;

case "_FULL_SIZE":value_s=full_size_s;step=step_text;break;
case "_FUNC_BEGIN":value_s=z_mt_n.db_n.func_begin_s;step=step_text;break;
case "_FUNC_END":value_s=z_mt_n.db_n.func_end_s;step=step_text;break;
case "_FUNC_RETURNS":value_s=z_mt_n.db_n.func_returns_s;step=step_text;break;

case "_HAVING":value_s=having_s;step=step_text;break;
case "_HHMM":value_s=z_n.hh_s+z_n.mm_s;step=step_text;break;
case "_ICHART":
case "_IPRINT":
value_s=""
+"mono";
step=step_text;
break;
case "_ICHART2":
case "_IPRINT2":
// substring_s(key_s,1,6) takes "ICHART" or "IPRINT" from the key, so the result is the bin path,
// that word, "U", FRAMEWORK_C and ".EXE".
value_s=""
+z_n.get_bin_path_s()+z_n.substring_s(key_s,1,6)+"U"+z_n.FRAMEWORK_C
+".EXE"
;
step=step_text;
break;

case "_INP_OUT":value_s=z_n.inp_out_s;step=step_text;break;
case "_INSTANCE":value_s=z_n.instance_s;step=step_text;break;
case "_I":value_s=z_n.get_bin_path_s();step=step_text;break;
case "_IDB_L":value_s=""+z_n.lower_s("I_"+z_n.system_s+"_"+z_n.real_test_s);step=step_text;break;
case "_IV":value_s=z_n.iv_s;step=step_text;break;

case "_JAN":value_s=jan_s;step=step_text;break;
case "_JOB":value_s=z_n.job_s;step=step_text;break;
case "_JOB_CGI":value_s=z_n.job_cgi_s;step=step_text;break;
case "_JOB_NAME":value_s=z_n.job_name_s;step=step_text;break;
case "_JOB_PART":value_s=job_part_s;step=step_text;break;
case "_JOB_PERMISSION":value_s=job_permission_s;step=step_text;break;
// _JSON returns the xml_json of the last json_a entry, or "0" when the list is empty; _XML below
// works the same way on xml_a.
case "_JSON":value_s=z_n.count(json_a)!=0?""+((ii_xml_json_l)z_n.get_n(json_a,z_n.count(json_a)-1)).xml_json:"0";step=step_number;break;
case "_SQL_PERMISSION":value_s=sql_permission_s;step=step_text;break;

case "_L":value_s="{";step=step_text;break;
case "_LANG":value_s=z_n.lang_s;step=step_text;break;
case "_LANG_SYSTEM":value_s=z_n.lang_system_s;step=step_text;break;
case "_LOCK1":
value_s=z_mt_n.db_n.lock1_s;
step=step_text;
break;
case "_LOCK2":
value_s=z_mt_n.db_n.lock2_s;
step=step_text;
break;
case "_LOGIN_ID":value_s=login_id_s;step=step_text;break;
case "_LOGIN_ID_ADMIN":value_s=z_mt_n.db_n.admin_s;step=step_text;break;
case "_LOWER":value_s=lower_s;step=step_text;break;

case "_M":
case "_MM":
case "_MX":
// _M, _MM and _MX pass an empty third argument to _pmx_s. The _REAL and _TEST forms take "REAL" or
// "TEST" from fixed offsets of the key (3 for _M_, 4 for _MM_) instead of using real_test_s.
value_s=_pmx_s(key_s,z_n.real_test_s,"",job_permission_s,job_part_s);step=step_text;break;
case "_M_REAL":
case "_M_TEST":
value_s=
_pmx_s(
key_s,
z_n.substring_s(key_s,3,4),
"",
job_permission_s,
job_part_s);
step=step_text;
break;
case "_MM_REAL":
case "_MM_TEST":
value_s=
_pmx_s(
key_s,
z_n.substring_s(key_s,4,4),
"",
job_permission_s,
job_part_s);
step=step_text;
break;

case "_MENU_KIND":value_s=z_n.menu_kind_s;step=step_text;break;
case "_MENU_PERMISSION":value_s=z_n.menu_permission_s;step=step_text;break;
case "_MENU_SECURITY":value_s=z_n.menu_security_s;step=step_text;break;

case "_N":value_s=z_mt_n.db_n.n_s;step=step_text;break;
case "_NEXT":value_s=next_s;step=step_text;break;
case "_NEW_LINE":value_s=z_n.new_line_s();step=step_text;break;

case "_NOW_DATE":value_s=z_mt_n.db_n.now_date_s;step=step_text;break;
case "_NOW0":value_s=z_mt_n.db_n.now0_s;step=step_text;break;
case "_NOW8":value_s=z_mt_n.db_n.now8_s;step=step_text;break;
case "_NOW17":value_s=z_mt_n.db_n.now17_s;step=step_text;break;

case "_O":value_s=o_o_s;step=step_text;break;
case "_O_INSERT":
case "_O_INSERT2":
case "_O_UPDATE_ADD":
case "_O_UPDATE_ADD2":
case "_O_UPDATE_CHANGE":
case "_O_UPD_CHA":
case "_O_UPDATE_CHANGE2":
case "_O_UPD_CHA2":
// Without arguments these keys are passed to o_insert_update_s unchanged. The argument forms
// further down first store their arguments in o_insert_update_sx.
value_s=o_insert_update_s(key_s);step=step_text;break;
case "_O_DATA":value_s=z_mt_n.db_n.o_data_s;step=step_text;break;
case "_O_DATA_SQL":value_s=z_mt_n.db_n.o_data_sql_s;step=step_text;break;
case "_O_DEFAULT":value_s=z_mt_n.db_n.o_default_s;step=step_text;break;
case "_O_ELSE":value_s=z_mt_n.db_n.o_end_s+"  ELSE BEGIN ";step=step_text;break;
case "_O_END":value_s=z_mt_n.db_n.o_end_s;step=step_text;break;
case "_O_END_IF":value_s=z_mt_n.db_n.o_end_if_s;step=step_text;break;
case "_O_EQUAL":value_s=z_mt_n.db_n.o_equal_s;step=step_text;break;
case "_O_FD":value_s=z_mt_n.db_n.o_fd_s;step=step_text;break;
case "_O_FROM":value_s=z_mt_n.db_n.o_from_s;step=step_text;break;
case "_O_FS":value_s=z_mt_n.db_n.o_fs_s;step=step_text;break;
case "_O_IF":value_s=z_mt_n.db_n.o_if_s;step=step_text;break;
case "_O_IF_END":value_s=z_mt_n.db_n.o_end_s+" "+z_mt_n.db_n.o_end_if_s;step=step_text;break;
case "_O_IN1":value_s=z_mt_n.db_n.o_in1_s;step=step_text;break;
case "_O_IN2":value_s=z_mt_n.db_n.o_in2_s;step=step_text;break;
case "_O_INTO":value_s=o_into_s;step=step_text;break;
case "_O_NEW":value_s=z_mt_n.db_n.o_new_s;step=step_text;break;
case "_O_OLD":value_s=z_mt_n.db_n.o_old_s;step=step_text;break;
case "_O_DECLARE":value_s=z_mt_n.db_n.o_declare_s;step=step_text;break;
case "_O_SET":value_s=z_mt_n.db_n.o_set_s;step=step_text;break;
case "_O_SQL":value_s=o_sql_s;step=step_text;break;
case "_O_THEN":value_s=z_mt_n.db_n.o_then_s;step=step_text;break;
case "_O_WD":value_s=z_mt_n.db_n.o_wd_s;step=step_text;break;
case "_O_WHERE":value_s=o_where_s+" AND Z_CANCEL=' '";step=step_text;break;
case "_O_WHERE2":value_s=o_where_s;step=step_text;break;
case "_O_WS":value_s=z_mt_n.db_n.o_ws_s;step=step_text;break;

case "_OBJECT_AS":value_s=z_mt_n.db_n.object_as_s;step=step_text;break;
case "_OBJECT_BEGIN":value_s=z_mt_n.db_n.object_begin_s;step=step_text;break;
case "_OBJECT_END":value_s=z_mt_n.db_n.object_end_s;step=step_text;break;
case "_OBJECT_MAIN":value_s=z_mt_n.db_n.object_main_s;step=step_text;break;
// A non-zero order_count wins; otherwise the count excludes the first data_a entry, matching the
// 1-based range that _NAMEn, _SELECTn and _ORDERn accept.
case "_ORDER_COUNT":value_s=""+(0!=order_count?order_count:z_n.count(data_a)-1);step=step_number;break;

case "_OS":value_s=""+z_n.os_c;step=step_text;break;
case "_OS_DRIVE":value_s=z_n.os_drive_s;step=step_text;break;
case "_OS_VERSION":value_s=z_n.os_ver_s;step=step_text;break;

case "_P":value_s=z_n.dir_s;step=step_text;break;

case "_PASS_DAY":
// _PASS_DAY takes the two characters at offset 6 of pass_date_s, or empty text when no pass date
// is set.
value_s=!z_n.equal_b(z_mt_n.pass_date_s,"")?z_n.substring_s(z_mt_n.pass_date_s,6,2):"";
step=step_text;
break;
case "_PASSWORD":
value_s
=z_n.password_s;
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
case "_PAGE_SW":value_s=z_n.page_sw_s;step=step_text;break;
case "_PATH":value_s=z_n.get_tmp_path_s("");step=step_text;break;
case "_PERMISSION":
// The person and security names fail with "not ready" until sw_security_b is set.
if(sw_security_b==false)
{
z_n.err_s="not ready ("+key_s+")";
return false;
}
value_s=z_n.person_permission_s;
step=step_text;
break;
case "_PERSON":
if(sw_security_b==false)
{
z_n.err_s="not ready ("+key_s+")";
return false;
}
value_s=z_n.person_s;
step=step_text;
break;
case "_SECURITY":
if(sw_security_b==false)
{
z_n.err_s="not ready ("+key_s+")";
return false;
}

value_s=z_n.person_security_s;
step=step_text;
break;
case "_PERSON_NAME":
if(sw_security_b==false)
{
z_n.err_s="not ready ("+key_s+")";
return false;
}

value_s=z_n.person_name_s;
step=step_text;
break;
case "_PP":value_s=z_n.menu_permission_s+z_n.part_s;step=step_text;break;
case "_PP1":value_s=z_n.menu_permission_s;step=step_text;break;
case "_PP2":value_s=z_n.part_s;step=step_text;break;
case "_PROC":value_s=z_mt_n.db_n.proc_s;step=step_text;break;
case "_PROC_L":value_s=z_mt_n.db_n.proc_l_s;step=step_text;break;
case "_PROC_R":value_s=z_mt_n.db_n.proc_r_s;step=step_text;break;
case "_PROGRAM_COUNT":value_s=""+sql_record_cnt_ix[3];step=step_number;break;
case "_PROGRAM_NO":value_s=""+z_n.count(z_mt_n.program_list_n.a);step=step_number;break;

case "_Q":value_s="?";step=step_text;break;
case "_R":value_s="}";step=step_text;break;

case "_RAND()":value_s=z_mt_n.db_n.cast_oracle1_s+z_mt_n.db_n.rand_s+z_mt_n.db_n.cast_oracle2_s;step=step_text;break;
case "_RANDOM":value_s=z_mt_n.random_s(random_i);step=step_number;break;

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
case "_REAL_TEST":value_s=z_n.real_test_s;step=step_text;break;
case "_REAL_TEST_L":
value_s=z_n.lower_s(z_n.real_test_s);
step=step_text;
break;

case "_RECEIVE_LANG":value_s=z_n.receive_lang_s;step=step_text;break;
case "_RECEIVE_SYSTEM":value_s=z_n.receive_system_s;step=step_text;break;
case "_RECEIVE_JOB":value_s=z_n.receive_job_s;step=step_text;break;
case "_RECEIVE_PERSON":value_s=z_n.receive_person_s;step=step_text;break;
case "_RECEIVE_COMPUTER_NAME":value_s=z_n.receive_computer_name_s;step=step_text;break;
case "_RECEIVE":value_s=z_n.receive_s;step=step_text;break;
case "_RECEIVE_SW":value_s=z_n.receive_sw_s;step=step_text;break;
case "_REGISTRY":value_s=z_n.registry_s;step=step_text;break;
case "_REPEAT":value_s=z_mt_n.db_n.repeat_s;step=step_text;break;

case "_S":value_s="#";step=step_text;break;

case "_PERSON_ADMIN":
if(sw_security_b==false)
{
z_n.err_s="not ready ("+key_s+")";
return false;
}
// && binds tighter than ||. The security name is returned when it is PERSON or ADMIN and
// menu_permission_s is "ZZZZ" or equals person_permission_s, or when it is GUEST; otherwise the
// result is empty.
value_s
=(z_n.equal_b(z_n.person_security_s,"PERSON","ADMIN")
&& z_n.equal_b(z_n.menu_permission_s,"ZZZZ",z_n.person_permission_s)
)
||z_n.equal_b(z_n.person_security_s,"GUEST")
?z_n.person_security_s
:""
;
step=step_text;
break;
case "_SERVER":value_s=z_n.replace_s(z_n.server_name_s,'-','_');step=step_text;break;
case "_SERVER_NAME":value_s=z_n.server_name_s;step=step_text;break;
case "_SET":value_s=z_n.set_s;step=step_text;break;
case "_SET1":value_s=""+z_mt_n.db_n.set1_s;step=step_text;break;
case "_SET2":value_s=""+z_mt_n.db_n.set2_s;step=step_text;break;
case "_SPLIT_COUNT":value_s=""+z_n.split_count;step=step_number;break;
case "_SPLIT_CHAR_COUNT":value_s=""+split_char_count;step=step_number;break;
case "_SPLIT_FORM_COUNT":value_s=""+split_form_count;step=step_number;break;
case "_SQL_1_UPDATE":value_s=""+z_n.db_record_cnt;step=step_number;break;
case "_SQL_CHAR_SET":value_s=z_mt_n.db_n.sql_char_set_s;step=step_text;break;
case "_SQL_COUNT":value_s=""+sql_record_cnt_ix[0];step=step_number;break;
case "_SQL_COUNT_123":value_s=""+z_n.sql_count_123;step=step_number;break;
case "_SQL_COLUMN":value_s=""+sql_column_cnt_ix[0];step=step_number;break;
case "_SQL_DATETIME":value_s=z_mt_n.db_n.sql_date_time_s;step=step_text;break;
case "_SQL_LENGTH":value_s=z_mt_n.db_n.sql_length_s;step=step_number;break;
case "_SQL_NCHAR":value_s=z_mt_n.db_n.sql_nchar_s;step=step_text;break;
case "_SQL_NULL":value_s=z_mt_n.db_n.sql_null_s;step=step_text;break;
case "_SQL_NVARCHAR":value_s=z_mt_n.db_n.sql_nvarchar_s;step=step_text;break;
case "_SQL_REPEAT_COUNT":value_s=""+sql_record_cnt_ix[5];step=step_number;break;
case "_SQL_REPEAT_COLUMN":value_s=""+sql_column_cnt_ix[5];step=step_number;break;
case "_SQL_SET_COUNT":value_s=""+sql_record_cnt_ix[4];step=step_number;break;
case "_SQL_SET_COLUMN":value_s=""+sql_column_cnt_ix[4];step=step_number;break;
case "_SQL_VARCHAR":value_s=z_mt_n.db_n.sql_varchar_s;step=step_text;break;
case "_SQL1_COUNT":value_s=""+sql_record_cnt_ix[1];step=step_number;break;
case "_SQL1_COLUMN":value_s=""+sql_column_cnt_ix[1];step=step_number;break;
case "_SQL2_COUNT":value_s=""+sql_record_cnt_ix[2];step=step_number;break;
case "_SQL2_COLUMN":value_s=""+sql_column_cnt_ix[2];step=step_number;break;
// _START is the data_s of the first data_a entry, the one that the numbered forms skip.
case "_START":value_s=((ii_data_l)z_n.get_n(data_a,0)).data_s;step=step_text;break;
case "_STRING_0_9":value_s="0123456789";step=step_text;break;
case "_STRING_A_Z":value_s="ABCDEFGHIJKLMNOPQRSTUVWXYZ";step=step_text;break;
case "_SUBSTR":value_s=z_mt_n.db_n.substr_s;step=step_text;break;

case "_SYSTEM":value_s=z_n.system_s;step=step_text;break;
case "_SYSTEM_L":value_s=z_n.lower_s(z_n.system_s);step=step_text;break;
case "_SYSTEM_NAME":value_s=z_n.system_name_s;step=step_text;break;

case "_T":value_s=table_alias_s;step=step_text;break;
case "_TABLE":
// An empty table_s fails through set_data_err_b; otherwise the table text passes through edit_b
// before use.
if(z_n.equal_b(table_s,""))
{
return set_data_err_b(s2_si);
}
z_mt_n.edit_b(word_n,table_s);
value_s=word_n.s;
step=step_text;
break;
case "_TIMEOUT_CONNECT":value_s=""+z_n.timeout_connect;step=step_number;break;
case "_TIMEOUT_SQL":value_s=""+z_n.timeout_sql;step=step_number;break;
case "_TMP":value_s=""+z_n.get_tmp_path_s(z_n.dir_s);step=step_text;break;
case "_TODAY":value_s=z_mt_n.sql_n.sql_date_s();step=step_text;break;
// The client-side date and time forms cut the formatted local time to 8 and 17 characters.
case "_TODAY_CLIENT":value_s=z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(),0),0,8);step=step_text;break;
case "_TODAY_TIME":value_s=z_mt_n.sql_n.sql_time_s();step=step_text;break;
case "_TODAY_TIME_CLIENT":value_s=z_n.substring_s(z_n.date_time_s(z_n.date_time_now_s(),0),0,17);step=step_text;break;
case "_TRIM":value_s=z_n.trim_trim_s;step=step_text;break;
case "_UPPER":value_s=upper_s;step=step_text;break;
case "_URL":value_s=url_s;step=step_text;break;
case "_URL_DECODE":value_s=url_decode_s;step=step_text;break;
case "_URL_ENCODE":value_s=url_encode_s;step=step_text;break;
case "_USER":value_s=z_n.user_name_s();step=step_text;break;
case "_USER_DOMAIN":value_s=System.Environment.UserDomainName;step=step_text;break;
case "_UTF8_GET":value_s=""+z_n.to_string_s(z_mt_n.db_n.utf8_get);step=step_number;break;
case "_UTF8_SET":value_s=""+z_n.to_string_s(z_mt_n.db_n.utf8_set);step=step_number;break;

case "_VARIABLE":value_s=variable_s;step=step_text;break;
case "_VERSION1":value_s=""+ii_version_l.VERSION1;step=step_number;break;
case "_VERSION2":value_s=""+ii_version_l.VERSION2;step=step_number;break;

case "_W":
case "_WW":
case "_WX":
// The _W family maps onto the same _pmx_s call. "_W_I" and "_W_INP" both pass the single letter at
// offset 3, and the REAL/TEST variants take four letters from offset 3 (offset 4 for _WW_).
value_s=_pmx_s(key_s,z_n.real_test_s,z_n.inp_out_s,job_permission_s,job_part_s);step=step_text;break;

case "_W_I":
case "_W_INP":
case "_W_O":
case "_W_OUT":
value_s=_pmx_s(key_s,z_n.real_test_s,z_n.substring_s(key_s,3,1),job_permission_s,job_part_s);step=step_text;break;

case "_W_REAL":
case "_W_TEST":
value_s=_pmx_s(key_s,z_n.substring_s(key_s,3,4),z_n.inp_out_s,job_permission_s,job_part_s);step=step_text;break;

case "_W_REAL_I":
case "_W_REAL_INP":
case "_W_REAL_O":
case "_W_REAL_OUT":
case "_W_TEST_I":
case "_W_TEST_INP":
case "_W_TEST_O":
case "_W_TEST_OUT":
value_s=_pmx_s(key_s,z_n.substring_s(key_s,3,4),
z_n.substring_s(key_s,8,1),job_permission_s,job_part_s);step=step_text;break;

case "_WW_I":
case "_WW_INP":
case "_WW_O":
case "_WW_OUT":
value_s=_pmx_s(key_s,z_n.real_test_s,z_n.substring_s(key_s,4,1),job_permission_s,job_part_s);step=step_text;break;

case "_WW_REAL":
case "_WW_TEST":
value_s=_pmx_s(key_s,z_n.substring_s(key_s,4,4),z_n.inp_out_s,job_permission_s,job_part_s);step=step_text;break;

case "_WW_REAL_I":
case "_WW_REAL_INP":
case "_WW_REAL_O":
case "_WW_REAL_OUT":
case "_WW_TEST_I":
case "_WW_TEST_INP":
case "_WW_TEST_O":
case "_WW_TEST_OUT":
value_s=_pmx_s(key_s,z_n.substring_s(key_s,4,4),
z_n.substring_s(key_s,9,1),job_permission_s,job_part_s);step=step_text;break;

case "_WHERE_AND":
value_s=where_and_s;
// _WHERE_AND returns the current joiner and then switches it to "AND". It shares where_and_s with
// _WHEREn, which sets it back to "WHERE" on _WHERE1 or "_WHERE##".
where_and_s="AND";
step=step_text;
break;
case "_WINDOW":value_s=z_mt_n.window_s;step=step_text;break;
case "_WMI":value_s=wmi_s;step=step_text;break;
case "_WORK":value_s=z_mt_n.work_s();step=step_text;break;
case "_WORK_TABLE":value_s=z_mt_n.work_table_s();step=step_text;break;

case "_X":value_s=z_n.x_s;step=step_text;break;
case "_XML":value_s=z_n.count(xml_a)!=0?""+((ii_xml_json_l)z_n.get_n(xml_a,z_n.count(xml_a)-1)).xml_json:"0";step=step_number;break;

case "_YEN":value_s="\\";step=step_text;break;

case "_Z_ALL_NAME":value_s=z_mt_n.z_all_name_s("");step=step_text;break;
case "_Z_ALL_NAME_VALUE":value_s=z_mt_n.z_all_name_s("'");step=step_text;break;
case "_Z_CREATE":value_s=z_mt_n.z_create_s();step=step_text;break;
case "_Z_INSERT_NAME":value_s=z_mt_n.z_insert_name_s();step=step_text;break;
case "_Z_INSERT_VALUE":value_s=z_mt_n.z_insert_value_s();step=step_text;break;
case "_Z_UPDATE_ADD":value_s=z_mt_n.z_update_s("ADD","","");step=step_text;break;
case "_Z_UPDATE_CANCEL":value_s=z_mt_n.z_update_s("CANCEL","","");step=step_text;break;
case "_Z_UPDATE_CHANGE":value_s=z_mt_n.z_update_s("CHANGE","","");step=step_text;break;
// "_(SUBSTR" and "_)SUBSTR" are exact cases, so they never reach the generic opening and closing
// halves built in the default branch.
case "_(SUBSTR":value_s=z_mt_n.db_n.substr_s+"(";step=step_text;break;
case "_)SUBSTR":value_s=")";step=step_text;break;

default:
{
// The default branch handles database functions listed in z_mt_n.db_n.k_a, the fixed "_NAME(...)"
// forms, and any other "_X(...)" key.
string func_left_s="";
string func_right_s="";
int func_index= -1;
int func_from=1;
int markup_kind=0;
int raw_i=0;
int case_i=0;

// The search starts at index 2 so that the '(' of "_(NAME" is not taken as the end of the name.
// "_ABS(X)" gives name_end_i 4 and the name "ABS".
int name_end_i=z_n.index(key_s,'(',2);
if(-1==name_end_i)
{
// "_(NAME" and "_)NAME" without a later '(' use the rest of the key as the function name and
// return only the opening or closing half.
if(z_n.starts_with_b(key_s,"_(") || z_n.starts_with_b(key_s,"_)"))
{
func_from=2;
name_end_i=z_n.length(key_s);
}
}
if(-1!=name_end_i)
{
func_index=z_n.index(z_mt_n.db_n.k_a,z_n.substring_s(key_s,func_from,name_end_i-func_from));
}
if(-1!=func_index)
{
func_left_s=(string)z_n.get_n(z_mt_n.db_n.s1_a,func_index);
func_right_s=(string)z_n.get_n(z_mt_n.db_n.s2_a,func_index);
// When both halves are empty the function name itself opens the call; an empty right half adds "("
// and ")". A k_a entry "ABS" with empty halves yields "ABS(" and ")".
if(z_n.equal_b(func_left_s+func_right_s,""))
{
func_left_s=(string)z_n.get_n(z_mt_n.db_n.k_a,func_index);
}
if(z_n.equal_b(func_right_s,""))
{
func_left_s+="(";
func_right_s=")";
}
// oracle_a entries equal to 1 are wrapped in cast_oracle1_s and cast_oracle2_s.
if(1==(int)z_n.get_n(z_mt_n.db_n.oracle_a,func_index))
{
func_left_s=z_mt_n.db_n.cast_oracle1_s+func_left_s;
func_right_s+=z_mt_n.db_n.cast_oracle2_s;
}

if(2==func_from)
{
if(z_n.starts_with_b(key_s,"_("))
{
value_s=func_left_s;
step=step_text;
break;
}

value_s=func_right_s;
step=step_text;
break;
}
}

// A key without a closing ')' leaves the switch with step unchanged and continues with the prefix
// checks after the switch.
if(!z_n.ends_with_b(key_s,")"))
{
break;
}

int parameter_i=0;
int date_kind=0;
int parameter=1;
int generic_i=0;
int o_insert_i=0;

// parameter_i is the offset just past '(' and parameter is the minimum argument count. Negative
// counts mark the O_IF, O_SET and O_SQL rewriters. date_kind is 1 for the DATE forms and
// -1 for _CONTINUE. markup_kind picks XML (1) or JSON (2), raw_i skips escaping, and case_i is 1 to
// lower-case item names or 2 to capitalise them.
if(-1!=func_index)
{
parameter_i=name_end_i+1;
parameter=(int)z_n.get_n(z_mt_n.db_n.cnt_a,func_index);
}
else if(z_n.starts_with_b(key_s,"_CONCAT("))
{
// parameter_i is the prefix length including '(' ("_CONCAT(" gives 8). The dispatch further down
// branches on this length, so prefixes of the same length share a branch and are told apart by
// parameter, date_kind or the key itself.
parameter_i=8;
parameter=2;
}
else if(z_n.starts_with_b(key_s,"_CONTINUE("))
{
parameter_i=10;
date_kind= -1;
}
else if(z_n.starts_with_b(key_s,"_DATE("))
{
parameter_i=6;
date_kind=1;
}
else if(z_n.starts_with_b(key_s,"_DAY_CHAR("))
{
parameter_i=10;
parameter=2;
}
else if(z_n.starts_with_b(key_s,"_DAY_DATE("))
{
parameter_i=10;
parameter=2;
date_kind=1;
}
else if(z_n.starts_with_b(key_s,"_DIV("))
{
parameter_i=5;
parameter=2;
}
else if(z_n.starts_with_b(key_s,"_FIND("))
{
parameter_i=6;
parameter=2;
}
else if(z_n.starts_with_b(key_s,"_FUNC("))
{
parameter_i=6;
}
else if(z_n.starts_with_b(key_s,"_JSON("))
{
parameter_i=6;
markup_kind=2;
}
else if(z_n.starts_with_b(key_s,"_JSON_L("))
{
parameter_i=8;
markup_kind=2;case_i=1;
}
else if(z_n.starts_with_b(key_s,"_JSON_P("))
{
parameter_i=8;
markup_kind=2;case_i=2;
}
else if(z_n.starts_with_b(key_s,"_JSON2("))
{
parameter_i=7;
markup_kind=2;raw_i=1;
}
else if(z_n.starts_with_b(key_s,"_JSON2_L("))
{
parameter_i=9;
markup_kind=2;raw_i=1;case_i=1;
}
else if(z_n.starts_with_b(key_s,"_JSON2_P("))
{
parameter_i=9;
markup_kind=2;raw_i=1;case_i=2;
}
else if(z_n.starts_with_b(key_s,"_INPUT("))
{
parameter_i=7;
parameter=3;
}
else if(z_n.starts_with_b(key_s,"_L("))
{
parameter_i=3;
}
else if(z_n.starts_with_b(key_s,"_MOD("))
{
parameter_i=5;
parameter=2;
}
else if(z_n.starts_with_b(key_s,"_O_IF("))
{
parameter_i=6;
parameter= -1;
}
else if(z_n.starts_with_b(key_s,"_O_INSERT("))
{
parameter_i=10;
parameter=1;
o_insert_i=1;
}
else if(z_n.starts_with_b(key_s,"_O_INSERT2("))
{
parameter_i=11;
parameter=1;
o_insert_i=1;
}
else if(z_n.starts_with_b(key_s,"_O_INTO("))
{
parameter_i=8;
parameter=2;
}
else if(z_n.starts_with_b(key_s,"_O_SET("))
{
parameter_i=7;
parameter= -2;
}
else if(z_n.starts_with_b(key_s,"_O_SQL("))
{
parameter_i=7;
parameter= -5;
}
else if(z_n.starts_with_b(key_s,"_O_UPDATE_ADD("))
{
parameter_i=14;
parameter=1;
o_insert_i=1;
}
else if(z_n.starts_with_b(key_s,"_O_UPDATE_ADD2("))
{
parameter_i=15;
parameter=1;
o_insert_i=1;
}
else if(z_n.starts_with_b(key_s,"_O_UPDATE_CHANGE("))
{
parameter_i=17;
parameter=1;
o_insert_i=1;
}
else if(z_n.starts_with_b(key_s,"_O_UPD_CHA("))
{
parameter_i=11;
parameter=1;
o_insert_i=1;
}
else if(z_n.starts_with_b(key_s,"_O_UPDATE_CHANGE2("))
{
parameter_i=18;
parameter=1;
o_insert_i=1;
}
else if(z_n.starts_with_b(key_s,"_O_UPD_CHA2("))
{
parameter_i=12;
parameter=1;
o_insert_i=1;
}
else if(z_n.starts_with_b(key_s,"_P("))
{
parameter_i=3;
}
else if(z_n.starts_with_b(key_s,"_R("))
{
parameter_i=3;
parameter=3;
}
else if(z_n.starts_with_b(key_s,"_REPEAT("))
{
parameter_i=8;
parameter=2;
}
else if(z_n.starts_with_b(key_s,"_ROUNDUP("))
{
parameter_i=9;
parameter=2;
}
else if(z_n.starts_with_b(key_s,"_SUBSTR("))
{
parameter_i=8;
parameter=3;
}
else if(z_n.starts_with_b(key_s,"_WEEK_CHAR("))
{
parameter_i=11;
}
else if(z_n.starts_with_b(key_s,"_WEEK_DATE("))
{
parameter_i=11;
date_kind=1;
}
else if(z_n.starts_with_b(key_s,"_XML("))
{
parameter_i=5;
markup_kind=1;
}
else if(z_n.starts_with_b(key_s,"_XML_L("))
{
parameter_i=7;
markup_kind=1;case_i=1;
}
else if(z_n.starts_with_b(key_s,"_XML_P("))
{
parameter_i=7;
markup_kind=1;case_i=2;
}
else if(z_n.starts_with_b(key_s,"_XML2("))
{
parameter_i=6;
markup_kind=1;raw_i=1;
}
else if(z_n.starts_with_b(key_s,"_XML2_L("))
{
parameter_i=8;
markup_kind=1;raw_i=1;case_i=1;
}
else if(z_n.starts_with_b(key_s,"_XML2_P("))
{
parameter_i=8;
markup_kind=1;raw_i=1;case_i=2;
}
else if((parameter_i=z_n.index(key_s,'(')+1)!=0)
{
// Any other "_X(...)" key is emitted as "X(" followed by the resolved arguments joined with commas
// and a closing ")".
generic_i=1;
}
else
{
break;
}

// The argument is the text between the prefix and the final ')': "_DIV(A;B)" gives parameter_i 5
// and a length of 9-5-1 = 3, so the argument is "A;B".
string argument_s=z_n.substring_s(key_s,parameter_i,z_n.length(key_s)-parameter_i-1);

if(0==generic_i && 3==parameter_i)
{
if(z_n.starts_with_b(key_s,"_L("))
{
// The key was upper-cased, so _L lower-cases the whole argument and _P keeps only the first letter
// upper-case.
value_s=z_n.lower_s(argument_s);
step=step_text;
break;
}
else if(z_n.starts_with_b(key_s,"_P("))
{
value_s
=
z_n.upper_s(z_n.substring_s(argument_s,0,1))
+z_n.lower_s(z_n.substring_s(argument_s,1))
;
step=step_text;
break;
}
}

// An argument that is a single parenthesised name is resolved recursively. An empty result becomes
// "0" for numeric marks and " " otherwise, so the generated expression never holds an empty slot.
if(z_n.starts_with_b(argument_s,"(")
&& z_n.ends_with_b(argument_s,")")
&& -1==z_n.index(argument_s,';')
&& -1==z_n.index(argument_s,' '))
{
ii_zz_l sub_ni=new ii_zz_l();
ii_zz_l sub_type_ni=new ii_zz_l();
if(get_data_b(sub_ni,sub_type_ni,z_n.substring_s(argument_s,1,z_n.length(argument_s)-2)))
{
argument_s=sub_ni.s;
if(z_n.equal_b(argument_s,""))
{
if(z_n.equal_b(sub_type_ni.c,'+','-'))
{
argument_s="0";
}
else
{
argument_s=" ";
}
}
}
else
{
z_n.err_s="not found (data name) "+argument_s+" ("+key_s+")";
return false;
}
}

if(date_kind== -1)
{
// _CONTINUE stores its argument in continue_s and yields empty text. The next argument form takes
// that text in front of its own argument and clears it, so a long argument can be split over
// several tokens.
continue_s+=argument_s;
value_s="";
step=step_text;
break;
}

argument_s=continue_s+argument_s;
continue_s="";

// The negative counts mark the O_IF, O_SET and O_SQL rewriters. They are not split on ';'; instead
// every C., F. or W. prefix in the argument text is rewritten.
if(0>parameter)
{
string built_s="";
string sql_column_s="";
string sql_point_s="";
string delimiter_s=" ()+-*/%=<>!,;:";
int old_i=0;
int prefix_len=0;

if(-5==parameter)
{
// O_SQL clears o_sql_s first, so after this call o_sql_s holds a space followed by the newly built
// text.
o_sql_s="";
}

if(-2==parameter)
{
// In O_SET, "(=)" is replaced with o_from_s before the scan.
argument_s=z_n.replace_s(argument_s,"(=)",z_mt_n.db_n.o_from_s);
}

// The loop starts at index 1 because a prefix letter must come before the dot, and the letter at
// index 0 is checked through k-1.
for(int k=1;k<z_n.length(argument_s);k++)
{
if('.'==z_n.get_c(argument_s,k))
{
prefix_len=0;
sql_point_s="";

if(z_n.equal_b(
z_n.to_upper_c(z_n.get_c(argument_s,k-1)),
'C','F','W'))
{
// A prefix letter counts only at the start or after a delimiter, so the "C." inside "ABC.X" stays
// unchanged. F maps to o_fd_s and W to o_wd_s, or to o_fs_s and o_ws_s for O_SQL; C simply drops
// its prefix.
if(k==1 || -1!=z_n.index(delimiter_s,z_n.get_c(argument_s,k-2)))
{
prefix_len=1;

if('F'==z_n.to_upper_c(z_n.get_c(argument_s,k-1)))
{
sql_point_s=-5>=parameter?z_mt_n.db_n.o_fs_s:z_mt_n.db_n.o_fd_s;
}
else if('W'==z_n.to_upper_c(z_n.get_c(argument_s,k-1)))
{
sql_point_s=-5>=parameter?z_mt_n.db_n.o_ws_s:z_mt_n.db_n.o_wd_s;
}

built_s=built_s
+z_n.substring_s(argument_s,old_i,k-prefix_len-old_i)
+sql_point_s
;

old_i=k+1;

// A bare prefix reuses the column name of the previous prefixed column. "F.NAME=W." becomes
// o_fd_s+"NAME="+o_wd_s+"NAME" once the final W. is rewritten.
if(k+1==z_n.length(argument_s) || -1!=z_n.index(delimiter_s,z_n.get_c(argument_s,k+1)))
{
built_s=built_s+sql_column_s;
}
else
{
int column_end_i=old_i;
for(;z_n.length(argument_s)>column_end_i;column_end_i++)
{
if(-1!=z_n.index(delimiter_s,z_n.get_c(argument_s,column_end_i)))
{
break;
}
}
sql_column_s=z_n.substring_s(argument_s,old_i,column_end_i-old_i);
}
}
}
}
}
// Text after the last rewritten prefix is copied unchanged.
built_s=built_s+z_n.substring_s(argument_s,old_i);

if(parameter==-1)
{
// O_IF wraps the text in o_if_s, o_then_s and " BEGIN"; O_SET wraps it in o_set_s and a closing
// ";".
value_s=z_mt_n.db_n.o_if_s+built_s+z_mt_n.db_n.o_then_s+" BEGIN";
}
else if(-2==parameter)
{
value_s=z_mt_n.db_n.o_set_s+built_s+";";
}
else
{
value_s=built_s;
o_sql_s=o_sql_s+" "+built_s;
}
step=step_text;
break;
}

string[] sx=z_n.split_sx(argument_s,';');

int sx_cnt=z_n.count(sx);

// The XML and JSON forms resolve each ';' item as a name. A call with sw_ii 0 makes a missing '#'
// name yield empty text here instead of an error.
if(0!=markup_kind)
{
int xml_i=1;
int json_i=2;
int lower_i=1;
int proper_i=2;

value_s="";

ii_zz_l sub_ni=new ii_zz_l();
ii_zz_l sub_type_ni=new ii_zz_l();
string json_head_s="";
string json_tail_s="";
string quote_s="";

if(json_i==markup_kind)
{
json_head_s="{";
json_tail_s="}";
}

for(int k=0;k<sx_cnt;k++)
{
if(!get_data_b(sub_ni,sub_type_ni,sx[k],0))
{
z_n.err_s="not found (data name) "+sx[k]+" ("+key_s+")";
return false;
}
// The item name is the text after the first '.', or the whole item when there is no '.'. Case mode
// 1 lower-cases it and case mode 2 keeps only the first letter upper-case.
string item_name_s=z_n.substring_s(sx[k],z_n.index(sx[k],'.')+1);
if(lower_i==case_i)item_name_s=z_n.lower_s(item_name_s);
else if(proper_i==case_i)item_name_s=z_n.substring_s(item_name_s,0,1)+z_n.lower_s(z_n.substring_s(item_name_s,1));

if(0==raw_i)
{
if(json_i==markup_kind)
{
// Unless raw_i is set, JSON escapes backslash, double quote and slash, and XML escapes &, < and >.
// Double quotes are escaped in XML only for attributes, which are every item except the first.
sub_ni.s=z_n.replace_s(z_n.replace_s(z_n.replace_s(sub_ni.s,"\\","\\\\"),"\"","\\\""),"/","\\/");
}
else
{
sub_ni.s=z_n.replace_s(z_n.replace_s(z_n.replace_s(sub_ni.s,"&","&amp;"),"<","&lt;"),">","&gt;");
if(0!=k)
{
sub_ni.s=z_n.replace_s(sub_ni.s,"\"","&quot;");
}
}
}
quote_s="";
// Non-empty JSON numbers (types '+', '-' and 'E') are left unquoted. In raw JSON mode, a value
// already wrapped in braces is also left unquoted so that objects can nest.
if(xml_i==markup_kind || 
(json_i==markup_kind && (!z_n.equal_b(sub_type_ni.c,'+','-','E') || 0==z_n.length(sub_ni.s))))
{
if(0==raw_i || xml_i==markup_kind || z_n.length(sub_ni.s)==0 
|| !z_n.equal_b(z_n.substring_s(sub_ni.s,0,1),"{")
|| !z_n.equal_b(z_n.substring_s(sub_ni.s,z_n.length(sub_ni.s)-1,1),"}"))
{
quote_s="\"";
}
}

// In XML the first item names the element and supplies its content, and the remaining items become
// attributes. "_XML(T.ROW;T.ID)" gives <ROW ID="...">row value</ROW>.
if(0==k && xml_i==markup_kind)
{
value_s
+="<"+item_name_s;

json_tail_s=">"+sub_ni.s+"</"+item_name_s+">";
}
else
{
// JSON items are joined as "NAME":value. json_head_s is "{" for the first item and "," after it,
// and json_tail_s closes the object.
value_s=value_s+json_head_s+(xml_i!=markup_kind?"\"":" ")+item_name_s+(xml_i!=markup_kind?"\":":"=")+quote_s+sub_ni.s+quote_s;
}

if(json_i==markup_kind)
{
json_head_s=",";
}
}
value_s+=json_tail_s;
step=step_text;
break;
}

// A fixed form with fewer ';' arguments than its minimum fails here. The rewriters and markup
// forms have already returned.
if(sx_cnt<parameter)
{
z_n.err_s
="under (parameter count) ("
+sx_cnt+"<"+parameter+")("+key_s
+")"
;
return false;
}

string[] params_sx;
params_sx=new string [sx_cnt];

for(int k=0;k<sx_cnt;k++)
{
sx[k]=z_n.trim_s(sx[k]);
// An argument in parentheses or double quotes is resolved recursively. A quoted one is also
// escaped through sql_string_s and wrapped in single quotes, and an empty quoted value becomes "'
// '".
if((
z_n.starts_with_b(sx[k],"(")
&& z_n.ends_with_b(sx[k],")")
)
||(
z_n.starts_with_b(sx[k],"\"")
&& z_n.ends_with_b(sx[k],"\"")
)
)
{
ii_zz_l param_ni=new ii_zz_l();
ii_zz_l param_type_ni=new ii_zz_l();
if(get_data_b(param_ni,param_type_ni,z_n.substring_s(sx[k],1,z_n.length(sx[k])-2)))
{
params_sx[k]=param_ni.s;
}
else
{
z_n.err_s="not found (data name) "+sx[k]+" ("+key_s+")";
return false;
}
if(z_n.starts_with_b(sx[k],"\"")
&& z_n.ends_with_b(sx[k],"\""))
{
params_sx[k]="'"+z_mt_n.sql_string_s(params_sx[k])+"'";
}

if(z_n.equal_b(params_sx[k],"''"))
{
params_sx[k]="' '";
}
}
else
{
params_sx[k]=sx[k];
}

// An argument starting with '.' gets table_alias_s in front, except in _R(, whose arguments are
// plain replace texts.
if(!z_n.starts_with_b(key_s,"_R(")
&& z_n.starts_with_b(params_sx[k],"."))
{
params_sx[k]=table_alias_s+params_sx[k];
}
}

if(0!=o_insert_i)
{
// The insert and update forms hand the resolved arguments over through o_insert_update_sx and pass
// the key without "(" to o_insert_update_s, the same entry used by the argument-free forms.
o_insert_update_sx=params_sx;
value_s=o_insert_update_s(z_n.substring_s(key_s,0,parameter_i-1));
step=step_text;
break;
}
else if(1==generic_i)
{
value_s=z_n.substring_s(key_s,1,parameter_i-1)+params_sx[0];

for(int m=1;m<z_n.count(params_sx);m++)
{
value_s=value_s+","+params_sx[m];
}
value_s+=")";
step=step_text;
break;
}

if(-1!=func_index)
{
// For database 'I', the two ATAN2 arguments are swapped. This branch does not set step, so the
// code reaches the stage after the switch with step still at 0.
if(z_n.starts_with_b(key_s,"_ATAN2"))
{
value_s
=func_left_s+params_sx[ z_n.db_c != 'I'?0:1]
+","
+params_sx[ z_n.db_c != 'I'?1:0]+func_right_s;
}
else
{
// A database function joins all arguments with commas between its two halves. For _ATAN2, database
// 'I' receives the two arguments in swapped order.
value_s
=func_left_s+params_sx[0];
for(int m=1;m<z_n.count(params_sx);m++)
{
value_s
+=","+params_sx[m];
}
value_s+=func_right_s;
step=step_text;
break;
}
}
else if(parameter_i==3)
{
// _R( replaces every occurrence of the second argument in the first with the third.
value_s=z_n.replace_s(params_sx[0],params_sx[1],params_sx[2]);
}
else if(parameter_i==5)//_DIV(),_MOD()
{
if(z_n.starts_with_b(key_s,"_DIV("))
{
value_s=z_mt_n.db_n.div1_s+params_sx[0]+"/"+params_sx[1]+z_mt_n.db_n.div2_s;
}
else
{
value_s=z_mt_n.db_n.mod1_s+params_sx[0]+z_mt_n.db_n.mod2_s+params_sx[1]+z_mt_n.db_n.mod3_s;
}
}
else if(6==parameter_i)
{
if(0==date_kind)
{
// _FUNC( uses its first argument as the function name: "_FUNC(F;A;B)" gives "F(A,B)".
if(1==parameter)
{
value_s=params_sx[0]+"(";

for(int k=1;k<sx_cnt;k++)
{
value_s=value_s+(1!=k?",":"")+params_sx[k];
}
value_s=value_s+")";
}
else
{
// _FIND puts the second argument first for databases D, M and P, and the first argument first for
// all others.
value_s
=z_mt_n.db_n.find1_s
+(z_n.equal_b(z_n.db_c,'D','M','P')?params_sx[1]:params_sx[0])
+z_mt_n.db_n.find2_s
+(!z_n.equal_b(z_n.db_c,'D','M','P')?params_sx[1]:params_sx[0])
+z_mt_n.db_n.find3_s
;
}
}
else
{
// _DATE( passes only its first argument to func_date_s.
value_s=func_date_s(params_sx[0],0);
}
}
else if(7==parameter_i)
{
// _INPUT( builds an HTML text input: the third argument is the label, the first is the name
// (lower-cased, with its '#' value as the attribute-encoded value), and the second is both size
// and maxlength.
value_s=
params_sx[2]+" "
+"<input type=\"text\" name=\""+z_n.lower_s(params_sx[0])+"\" value=\""
+System.Web.HttpUtility.HtmlAttributeEncode(get_data_s("#"+params_sx[0]))+"\" size=\""+params_sx[1]+"\" maxlength=\""+params_sx[1]+"\">"
;
}
else if(8==parameter_i)
{
if(z_n.starts_with_b(key_s,"_REPEAT("))
{
// With X and 3, database 'O' gets "RPAD(X,LENGTH(X)*3,X)", 'M' gets "REPLICATE(X,3)" and the
// others get "REPEAT(X,3)".
value_s=
(z_n.db_c != 'O'
? ((z_n.db_c != 'M')?"REPEAT":"REPLICATE")+"("
:"RPAD("+params_sx[0]+",LENGTH("+params_sx[0]+")*"+params_sx[1]+",")
+params_sx[0]+((z_n.db_c != 'O')?","+params_sx[1]:"")+")"
;
}
else if(3==parameter)
{
value_s=z_mt_n.db_n.substr_s+"("+params_sx[0]+z_mt_n.db_n.from_s+params_sx[1]+z_mt_n.db_n.for_s+params_sx[2]+")";
}
else if(z_n.starts_with_b(key_s,"_CONCAT("))
{
// _CONCAT joins all arguments with c_s between cl_s and cr_s.
value_s=z_mt_n.db_n.cl_s+params_sx[0];
for(int k=1;k<sx_cnt;k++)
{
value_s
=value_s+z_mt_n.db_n.c_s+params_sx[k];
}
value_s=value_s+z_mt_n.db_n.cr_s;
}
else{
o_into_s="";
value_s="";
// _O_INTO takes name/value pairs. A W. or F. prefix chooses o_ws_s or o_fs_s, and an empty or
// missing value reuses the name. "W.A;1;F.B;2" gives o_ws_s+"A=1,"+o_fs_s+"B=2" on 'M', and "1,2"
// with INTO o_ws_sA,o_fs_sB elsewhere.
for(int k=0;k<sx_cnt;k=k+2)
{
string prefix_s=z_mt_n.db_n.o_ws_s;
if(z_n.starts_with_b(z_n.upper_s(params_sx[k]),"W."))
{
params_sx[k]=z_n.substring_s(params_sx[k],2);
}
else if(z_n.starts_with_b(z_n.upper_s(params_sx[k]),"F."))
{
params_sx[k]=z_n.substring_s(params_sx[k],2);
prefix_s=z_mt_n.db_n.o_fs_s;
}

value_s
=value_s
+(!z_n.equal_b(value_s,"")?",":"")
+(z_n.db_c != 'M'?"" :prefix_s+params_sx[k]+"=")
+(k+1<sx_cnt && !z_n.equal_b(params_sx[k+1],"")?params_sx[k+1] : params_sx[k])
;

if(z_n.db_c != 'M')
{
o_into_s=o_into_s
+(!z_n.equal_b(o_into_s,"")?",":"INTO ")
+prefix_s+params_sx[k];
}
}

// Except on D and M, the INTO list is appended at once and cleared. On D it stays in o_into_s for
// a later _O_INTO token.
if(!z_n.equal_b(z_n.db_c,'D','M'))
{
value_s=value_s+" "+o_into_s;
o_into_s="";
}
}
}
else if(9==parameter_i)
{
// A non-negative second argument scales by POWER(10,n) around ceil_s: with n=1 the value is
// multiplied by 10, passed to ceil_s and divided by 10. A negative n divides first, so n=-2
// divides by 100 and multiplies back.
value_s
=""
+"CASE WHEN "+params_sx[1]+"<0 THEN "+z_mt_n.db_n.ceil_s+"((" +params_sx[0]+")/POWER(10,0-("+params_sx[1]+")))*POWER(10,0-("+params_sx[1]+")) ELSE "
+ z_mt_n.db_n.ceil_s+"((" +params_sx[0]+")*POWER(10,"+params_sx[1]+"))/POWER(10,"+params_sx[1]+") END"
;
}
else if(10==parameter_i)
{
// The _DAY forms put the second argument first on D and M and the date expression first elsewhere.
value_s
=z_mt_n.db_n.day1_s
+((z_n.equal_b(z_n.db_c,'D','M'))?params_sx[1] :func_date_s(params_sx[0],date_kind))
+z_mt_n.db_n.day2_s
+(!z_n.equal_b(z_n.db_c,'D','M')?params_sx[1]:func_date_s(params_sx[0],date_kind))
+z_mt_n.db_n.day3_s
;
}
else
{
value_s
=z_mt_n.db_n.week1_s
+func_date_s(params_sx[0],date_kind)
+z_mt_n.db_n.week2_s;
}
step=step_text;
break;
}
}

// A key resolved by the switch ends the loop here. A key the switch did not resolve continues to
// the prefix forms below.
if(step_position<step)
{
break;
}

// The compare form is "_" + kind letters + "&" + column. "_VE&PRICE" looks PRICE up as a value and
// yields the alias-adjusted column, "=" and the SQL form of the value.
i=1;
if(0<z_n.index(key_s,'&'))
{
string prefix_s="";
char_cut_i= -5;

if(i>=z_n.length(key_s))
{
return set_data_err_b(s2_si);
}

if(z_n.equal_b(z_n.get_c(key_s,i),'L','I','E'))
{
value_kind_s="?";
operator_s=" LIKE ";
like_kind_s=""+z_n.get_c(key_s,i);
}
else if('N'==z_n.get_c(key_s,i))
{
char_cut_i=0;
}
else if('V'==z_n.get_c(key_s,i))
{
value_kind_s="?";
}
else
{
return set_data_err_b(s2_si);
}

if(z_n.length(key_s)<=++i)
{
return set_data_err_b(s2_si);
}
// R asks for the column to be cut at its last '.'. It is refused after N, which already cuts
// there.
if('R'==z_n.get_c(key_s,i))
{
if(char_cut_i == -5)
{
char_cut_i=0;
i++;
}
else
{
return set_data_err_b(s2_si);
}
}

if('C'==z_n.get_c(key_s,i))
{
char_cut_i= -9;
i++;
}

if(i>z_n.length(key_s))
{
return set_data_err_b(s2_si);
}

// Without LIKE, E gives "=", G gives ">" (">=" with a following E), and L gives "<" ("<=" with E,
// "<>" with G). The LIKE form has no operator letters, so "_L&NAME" is its shape.
if(z_n.equal_b(operator_s,""))
{
if('E'==z_n.get_c(key_s,i))
{
operator_s="=";
i++;
}
else if('G'==z_n.get_c(key_s,i))
{
operator_s=">";
if(z_n.length(key_s)>++i && 'E'==z_n.get_c(key_s,i))
{
operator2_s="=";
i++;
}
}
else if('L'==z_n.get_c(key_s,i))
{
operator_s="<";
if(z_n.length(key_s)>++i)
{
if('E'==z_n.get_c(key_s,i))
{
operator2_s="=";
i++;
}
else if('G'==z_n.get_c(key_s,i))
{
operator2_s=">";
i++;
}
}
}
}

if(z_n.length(key_s)<=i)
{
return set_data_err_b(s2_si);
}

if('&'!=z_n.get_c(key_s,i))
{
return set_data_err_b(s2_si);
}
else
{
i++;
}

// Column and compare text both start as the part after '&'; one of the branches below replaces the
// compare text.
string column_s=
z_n.substring_s(key_s,i)
;

string compare_s=
z_n.substring_s(key_s,i)
;

if(0==char_cut_i)char_cut_i=z_n.last_index(column_s,'.');

int sw_kind_i=0;
if(z_n.equal_b(value_kind_s,"?"))
{
// A '$' column is looked up as an old value first. Other columns are searched in data_a, set_a,
// work_a and then the old values, and the first hit wins.
if(z_n.starts_with_b(column_s,"$") && set_old_data_data_b(z_n.substring_s(column_s,1)))
{
sw_kind_i=1;
}

if(0==sw_kind_i)
{
if(set_data_data_b(column_s,data_a))sw_kind_i=1;
else if(set_data_data_b(column_s,set_a))sw_kind_i=1;
else if(set_data_data_b(column_s,work_a))sw_kind_i=1;
else if(set_old_data_data_b(column_s))sw_kind_i=1;
else
{
return set_data_err_b(s2_si);
}
}
}
else
{
// The N form compares with the column itself, alias-adjusted: "_NGE&A.X" gives "X>=" followed by
// the alias form of "A.X".
compare_s=z_mt_n.set_alias_column_name_s(compare_s);
}

if(1==sw_kind_i)
{
data_n=set_data_data_n;
compare_s=set_data_data_s;
type_c_ni.c=set_data_type_c;

// The found record's data and type replace the compare text, and sql_data_s then turns that record
// into SQL text.
compare_s=z_mt_n.sql_data_s(data_n,like_kind_s);
}

if(char_cut_i == -5)
{
column_s=z_mt_n.set_alias_column_name_s(column_s);
}

value_s=""
+prefix_s
+(-9==char_cut_i?"": z_n.substring_s(column_s,-1>char_cut_i?0:char_cut_i+1))
+operator_s+operator2_s
+compare_s
;

// step_compare skips the number and text stages, so a found record stays in data_n and record
// suffixes still apply.
step=step_compare;
break;
}

if(z_n.starts_with_b(key_s,"_A_"))
{
value_s="";
// "_A_C" gives the letter's place in the alphabet, 3, as a number; anything other than one
// upper-case letter fails.
if(z_n.length(key_s)==4 && 'A'<=z_n.get_c(key_s,3) && 'Z'>=z_n.get_c(key_s,3))
{
value_s=z_n.to_string_s(z_n.get_c(key_s,3)-'A'+1);
step=step_number;
break;
}
return set_data_err_b(s2_si);
}

if(z_n.starts_with_b(key_s,"_A") && 2<z_n.length(key_s))
{
value_s="";
// "_A3" gives the letter "C"; only 1 to 26 is accepted.
i=z_n.to_int(z_n.substring_s(key_s,2),'-',0,1);
if(2<z_n.length(key_s) && z_n.return_b && 0<i && 27>i)
{
value_s=""+((char)('A'+i-1));
step=step_text;
break;
}
return set_data_err_b(s2_si);
}

if(z_n.starts_with_b(key_s,"_NAME"))
{
// _NAMEn returns the name_s of data_a[n] for n from 1 to count-1. "_NAME##" and "_NAME$$" give
// empty text.
if(z_n.equal_b(key_s,"_NAME##","_NAME$$"))
{
value_s="";
step=step_text;
break;
}

i=z_n.to_int(z_n.substring_s(key_s,5),'-',0,1);
if(z_n.length(key_s)>5 && z_n.return_b)
{
if(1>i || z_n.count(data_a)<=i)
{
z_n.err_s="bad number count["+i+"]";
return false;
}
}
else
{
return set_data_err_b(s2_si);
}

value_s
=((ii_data_l)z_n.get_n(data_a,i)).name_s
;

step=step_text;
break;
}

if(z_n.starts_with_b(key_s,"_SELECT"))
{
if(z_n.equal_b(key_s,"_SELECT##","_SELECT$$"))
{
value_s="SELECT ' '";
step=step_text;
break;
}

i=z_n.to_int(z_n.substring_s(key_s,7),'-',0,1);
if(z_n.length(key_s)>7 && z_n.return_b)
{
if(1>i || z_n.count(data_a)<=i)
{
z_n.err_s="bad number count["+i+"]";
return false;
}
}
else
{
return set_data_err_b(s2_si);
}
// "_SELECT1" opens with "SELECT " and the edited sql_select_s when one is set; later numbers start
// with ",". Each adds select_s of data_a[n].
value_s
=(!z_n.equal_b(key_s,"_SELECT1")?",":"SELECT "
+(!z_n.equal_b(sql_select_s,"")?z_mt_n.edit_s(sql_select_s)+" ":"")
)
+select_s((ii_data_l)z_n.get_n(data_a,i))
;
step=step_text;
break;
}

if(z_n.starts_with_b(key_s,"_O_TABLE"))
{
// _O_TABLEn is 1-based; an index outside o_table_sx gives "?????" instead of an error.
i=z_n.to_int(z_n.substring_s(key_s,8),'-',0,1)-1;
if(0>i || z_n.count(o_table_sx)<=i)
{
value_s="?????";
}
else
{
value_s=o_table_sx[i];
}
step=step_text;
break;
}

ii_zz_l edit_ni=new ii_zz_l();

if(z_n.starts_with_b(key_s,"_EXE_PARAMETER"))
{
value_s="";

// The digits after "_EXE_PARAMETER" choose a 1-based entry of parameter_sx, and missing entries
// give empty text.
i=z_n.to_int(z_n.substring_s(key_s,14),'-',0,1);

if(z_n.return_b && 0<i && null!=z_n.parameter_sx && i-1<z_n.count(z_n.parameter_sx))
{
value_s=z_n.parameter_sx[i-1];
}
step=step_text;
break;
}

// _ORDER_BY must be tested before _ORDER, which would also match it. "_ORDER_BY1" gives "ORDER BY
// 1", "_ORDER_BY3" gives ",3" and the ## and $$ forms give " ".
if(z_n.starts_with_b(key_s,"_ORDER_BY"))
{
value_s
=!z_n.equal_b(key_s,"_ORDER_BY1")
?!z_n.equal_b(key_s,"_ORDER_BY##","_ORDER_BY$$")
?","+z_n.substring_s(key_s,9)
:" "
: "ORDER BY 1";
step=step_text;
break;
}

if(z_n.starts_with_b(key_s,"_ORDER"))
{
if(z_n.equal_b(key_s,"_ORDER##","_ORDER$$"))
{
value_s=" ";
order_by_s="ORDER BY ";
step=step_text;
break;
}

i=z_n.to_int(z_n.substring_s(key_s,6),'-',0,1);
if(z_n.length(key_s)>6 && z_n.return_b)
{
// _ORDER1 restarts the list. Each later number continues it with "," unless data_a[n].mark3_s is
// "C"; "D" adds " DESC", so the first two give "ORDER BY 1 DESC" and ",2".
if(z_n.equal_b(cube_rollup_s,""))
{
if(1==i)
{
order_by_s="ORDER BY ";
}
string desc_s="";
if(z_n.count(data_a)>i)
{
if(z_n.equal_b(((ii_data_l)z_n.get_n(data_a,i)).mark3_s,"C"))
{
value_s="";
step=step_text;
break;
}
else if(z_n.equal_b(((ii_data_l)z_n.get_n(data_a,i)).mark3_s,"D"))
{
desc_s=" DESC";
}
}
value_s=order_by_s+z_n.substring_s(key_s,6)+desc_s;
order_by_s=",";
}
else
{
// When a _GROUP1 has set cube_rollup_s, only _ORDER1 emits that closing text and the other numbers
// give empty text.
value_s=i!=1?"":cube_rollup_s;
}
step=step_text;
break;
}
}

if(z_n.starts_with_b(key_s,"_GROUP"))
{
if(z_n.equal_b(key_s,"_GROUP##","_GROUP$$"))
{
value_s=" ";
group_by_s="GROUP BY ";
step=step_text;
break;
}

i=z_n.to_int(z_n.substring_s(key_s,6),'-',0,1);
if(z_n.length(key_s)>6 && z_n.return_b)
{
// _GROUP1 restarts the GROUP BY list. CUBE takes precedence over ROLLUP, and the closing text
// saved in cube_rollup_s is emitted later by _ORDER1, so the GROUP tokens must be resolved before
// the ORDER tokens.
if(1==i)
{
cube_rollup_s="";
group_by_s="GROUP BY ";
if(1==CONTROL_IX[C_CUBE])
{
group_by_s+=!z_n.equal_b(z_mt_n.db_n.cube1_s,"")
?z_mt_n.db_n.cube1_s+"(":"";

cube_rollup_s=!z_n.equal_b(z_mt_n.db_n.cube2_s,"")?z_mt_n.db_n.cube2_s+" ":")";
}
else if(1==CONTROL_IX[C_ROLLUP])
{
group_by_s+=!z_n.equal_b(z_mt_n.db_n.rollup1_s,"")?z_mt_n.db_n.rollup1_s+"(":"";
cube_rollup_s=!z_n.equal_b(z_mt_n.db_n.rollup2_s,"")?z_mt_n.db_n.rollup2_s+" ":")";
}
}

// Only records with mark4_s "G" contribute. The first contributing one carries "GROUP BY ", and
// later ones carry ",".
if(!(z_n.count(data_a)>i) || !z_n.equal_b(((ii_data_l)z_n.get_n(data_a,i)).mark4_s,"G"))
{
value_s="";
step=step_text;
break;
}

value_s=group_by_s+select_s((ii_data_l)z_n.get_n(data_a,i));

group_by_s=",";
step=step_text;
break;
}
}

if(z_n.starts_with_b(key_s,"_SQL_VALUE_"))
{
i=z_n.to_int(z_n.substring_s(key_s,11),'-',0,1);
if(z_n.length(key_s)>11 && z_n.return_b)
{
if(1>i)
{
z_n.err_s="bad _SQL_VALUE_["+i+"]";
return false;
}
}
else
{
return set_data_err_b(s2_si);
}
if(z_n.count(sql0_a)<i)
{
value_s="";
}
else
{
value_s=(string)z_n.get_n(sql0_a,--i);
}

// The type comes from the data_a column of the value. With 3 columns, _SQL_VALUE_5 reads sql0_a[4]
// and takes its type from data_a[1+4%3] = data_a[2]; with 0 columns the type is not changed.
i=(0==sql_column_cnt_ix[0]?z_n.count(data_a):1+i%sql_column_cnt_ix[0]);
if(z_n.count(data_a)>i)
{
type_c_ni.c=z_n.get_c(((ii_data_l)z_n.get_n(data_a,i)).type1_s,0);
}
step=step_text;
break;
}

if(z_n.starts_with_b(key_s,"_MP_") 
|| z_n.starts_with_b(key_s,"_MX_")
|| z_n.starts_with_b(key_s,"_WP_") 
|| z_n.starts_with_b(key_s,"_WX_")
)
{
// These forms are told apart by length and '_' positions. "_MP_ABCD" passes ABCD where the fixed
// names pass job_permission_s, and "_MP_REAL_ABCD" also gives the REAL/TEST word. Other M shapes
// fail, and W shapes may add an in/out part of one or three letters.
if(z_n.length(key_s)==8)
{
value_s
=_pmx_s(key_s,z_n.real_test_s,z_n.inp_out_s,
z_n.substring_s(key_s,4,4)
,job_part_s);
step=step_text;
break;
}
else if(z_n.length(key_s)==13 && z_n.get_c(key_s,8)=='_')
{
value_s
=_pmx_s(key_s,z_n.substring_s(key_s,4,4),
z_n.inp_out_s,
z_n.substring_s(key_s,9,4),job_part_s);step=step_text;
break;
}
else if(z_n.get_c(key_s,1)=='M')
{
return set_data_err_b(s2_si);
}
else if(z_n.length(key_s)==10 && z_n.get_c(key_s,5)=='_')
{
value_s
=_pmx_s(key_s,z_n.real_test_s,z_n.substring_s(key_s,4,1),z_n.substring_s(key_s,6,4),job_part_s);step=step_text;
break;
}
else if(z_n.length(key_s)==12 && z_n.get_c(key_s,7)=='_')
{
value_s
=_pmx_s(key_s,z_n.real_test_s,z_n.substring_s(key_s,4,3),z_n.substring_s(key_s,8,4),job_part_s);
step=step_text;
break;
}
else if(z_n.length(key_s)==15 && z_n.get_c(key_s,8)=='_' && z_n.get_c(key_s,10)=='_')
{
value_s
=_pmx_s(key_s,z_n.substring_s(key_s,4,4),
z_n.substring_s(key_s,9,1),
z_n.substring_s(key_s,11,4),
job_part_s
);
step=step_text;
break;
}
else if(z_n.length(key_s)==17 && z_n.get_c(key_s,8)=='_' && z_n.get_c(key_s,12)=='_')
{
value_s
=_pmx_s(key_s,z_n.substring_s(key_s,4,4),
z_n.substring_s(key_s,9,3),
z_n.substring_s(key_s,13,4),
job_part_s
);
step=step_text;
break;
}
return set_data_err_b(s2_si);
}

if(z_n.starts_with_b(key_s,"_MA_"))
{
// _MA_ reads one row from the ETC table, keyed by menu_permission_s plus part_s and by the key
// text after "_MA_"; a failed query or no row fails. The first four characters of the row feed
// _pmx_s, and characters 4 and 5 are appended.
rc=z_mt_n.sql_n.sql_dbo_zzzz(
"SELECT SYSTEM_ETC FROM "
+ z_mt_n.sql_n.m_real_dbo_zzzzzz_s() + "_ETC_TABLE WHERE SYSTEM_KEY1='ZZZZZZ_PART2:"+z_mt_n.sql_string_s(z_n.menu_permission_s+z_n.part_s)+"' AND SYSTEM_KEY2='"+z_mt_n.sql_string_s(z_n.substring_s(key_s,4))+"' AND Z_CANCEL=' '"
);

if(rc!= 0 || z_n.count(z_mt_n.sql_n.sql_a)==0)
{
z_n.err_s="("+key_s+") not found ZZZZZZ_ETC_TABLE/ZZZZZZ_PART2:"+z_n.menu_permission_s+z_n.part_s+"/"+z_n.substring_s(key_s,4);

return false;
}
string etc_s=(string)z_n.get_n(z_mt_n.sql_n.sql_a,0);
value_s=""
+_pmx_s("_MP",z_n.real_test_s,"",z_n.substring_s(etc_s,0,4),job_part_s)
+z_n.substring_s(etc_s,4,2)
;

step=step_text;
break;
}

// _UNION_ALL is tested before _UNION for the same prefix reason. The 1, ## and $$ forms give empty
// text, so only the later members of a union emit the keyword.
if(z_n.starts_with_b(key_s,"_UNION_ALL"))
{
if(z_n.equal_b(key_s,"_UNION_ALL1","_UNION_ALL##","_UNION_ALL$$"))
{
value_s="";
}
else
{
value_s="UNION ALL";
}
step=step_text;
break;
}

if(z_n.starts_with_b(key_s,"_UNION"))
{
if(z_n.equal_b(key_s,"_UNION1","_UNION##","_UNION$$"))
{
value_s="";
}
else
{
value_s="UNION";
}
step=step_text;
break;
}

if(z_n.starts_with_b(key_s,"_FROM"))
{
if(z_n.equal_b(key_s,"_FROM##","_FROM$$"))
{
value_s=" ";
step=step_text;
break;
}

i=z_n.to_int(z_n.substring_s(key_s,5),'-',0,1);
if(z_n.length(key_s)>5 && z_n.return_b)
{
if(1>i || z_n.count(join_a)<i)
{
z_n.err_s="over (_FROM"+i+" > _FROM_COUNT("+z_n.count(join_a)+"))";
return false;
}
// _FROMn (1 to count of join_a) first sets z_n.x_s to that join's alias, which later _X tokens
// return, and then edits the join text.
z_n.x_s=z_mt_n.alias_s((string)z_n.get_n(join_alias_my_a,i-1));
value_s=(string)z_n.get_n(join_a,i-1);
z_mt_n.edit_b(edit_ni,value_s);
value_s=edit_ni.s;

step=step_text;
break;
}
}

if(z_n.starts_with_b(key_s,"_WHERE"))
{
if(z_n.equal_b(key_s,"_WHERE##","_WHERE$$"))
{
value_s=" ";
where_and_s="WHERE";
step=step_text;
break;
}

i=z_n.to_int(z_n.substring_s(key_s,6),'-',0,1);
if(z_n.length(key_s)>6 && z_n.return_b)
{
if(1>i || z_n.count(set_a)<=i)
{
z_n.err_s="over (_WHERE"+i+" > _SET_COUNT("+(z_n.count(set_a)-1)+"))";
return false;
}
if(1==i)
{
// _WHERE1 restarts the joiner. With where_s "A=1" and "B=2", _WHERE1 and _WHERE2 give "
// WHERE(A=1)" and " AND  (B=2)"; empty where_s gives nothing and leaves the joiner unchanged.
where_and_s="WHERE";
}

if(z_n.equal_b(z_n.trim_s(((ii_data_l)z_n.get_n(set_a,i)).where_s),""))
{
value_s="";
}
else
{
value_s
=" "
+where_and_s
+(!z_n.equal_b(where_and_s,"AND")?"" : "  ")
+"("
+z_n.trim_s(((ii_data_l)z_n.get_n(set_a,i)).where_s)
+")";
where_and_s="AND";
}
step=step_text;
break;
}
}

if(z_n.starts_with_b(key_s,"_LEFT"))
{
if(z_n.equal_b(key_s,"_LEFT##","_LEFT$$"))
{
value_s=" ";
step=step_text;
break;
}

i=z_n.to_int(z_n.substring_s(key_s,5),'-',0,1);
if(z_n.length(key_s)>5 && z_n.return_b)
{
if(1>i || z_n.count(data_a)<=i)
{
z_n.err_s="over (_LEFT"+i+" > _DATA_COUNT("+(z_n.count(data_a)-1)+"))";
return false;
}

ii_zz_l alias1_ni=new ii_zz_l(),alias2_ni=new ii_zz_l()
,alias3_ni=new ii_zz_l()
,alias4_ni=new ii_zz_l();
z_n.x_s=z_mt_n.alias_s(alias1_ni,alias2_ni,alias3_ni,alias4_ni,(ii_data_l)z_n.get_n(data_a,i));

// A LEFT OUTER JOIN is produced only when alias_s reports a non-zero fourth flag with the other
// three zero and the dictionary check starts with SECTION2, SELECT2 or LISTBOX2; otherwise the
// result is empty.
if(alias3_ni.i!=0
|| alias4_ni.i==0 
|| alias2_ni.i!=0
|| alias1_ni.i!=0
)
{
value_s="";
step=step_text;
break;
}

if(!z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a,i)).dictionary_check_s,"SECTION2") 
&& !z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a,i)).dictionary_check_s,"SELECT2") 
&& !z_n.starts_with_b(((ii_data_l)z_n.get_n(data_a,i)).dictionary_check_s,"LISTBOX2"))
{
value_s="";
step=step_text;
break;
}

value_s
="LEFT OUTER JOIN "+((ii_data_l)z_n.get_n(data_a,i)).dictionary_table_s+" ?_X?"
+z_n.new_line_s()
+" ON "
+" "+z_mt_n.set_alias_s(z_n.trim_s(((ii_data_l)z_n.get_n(data_a,i)).name_s))
+"."+z_n.dot_string_s(((ii_data_l)z_n.get_n(data_a,i)).name_s)
+"=?_X?."+((ii_data_l)z_n.get_n(data_a,i)).dictionary_left_s
;

z_mt_n.edit_b(edit_ni,value_s);
value_s=edit_ni.s;
step=step_text;
break;
}
}

// A plain number such as "_3" gives the alias-adjusted name of data_a[3]; the range is 1 to
// count-1.
i=z_n.to_int(z_n.substring_s(key_s,1),'-',0,1);
if(z_n.length(key_s)>1 && z_n.return_b)
{
if(1>i || z_n.count(data_a)<=i)
{
z_n.err_s="bad (data count["+i+"])";
return false;
}
value_s=z_mt_n.set_alias_column_name_s(((ii_data_l)z_n.get_n(data_a,i)).name_s);
step=step_text;
break;
}
}

// i is reset so that each find_name_b call below starts its search at 0 through find_name_i.
i=0;

// Single-character keys go straight to the record lists.
if(z_n.length(key_s)<2)
{
step=step_lookup;
break;
}

int link_sw=0;
if(z_n.starts_with_b(key_s,"^"))
{
link_sw=1;
int under_at=z_n.index(key_s,'_');
// "^AB" becomes "@ZZZZZZ_LINK_AB_" plus the first letter of real_test_s, "_" and job_permission_s.
// "^AB_CD" uses CD instead of job_permission_s. The rewritten key then falls into the '@' branch.
if(2>under_at || under_at+1==z_n.length(key_s))
{
key_s="@ZZZZZZ_LINK_"+z_n.substring_s(key_s,1)+"_"+z_n.substring_s(z_n.real_test_s,0,1)+'_'+job_permission_s;
}
else
{
key_s="@ZZZZZZ_LINK_"+z_n.substring_s(key_s,1,under_at-1)+"_"+z_n.substring_s(z_n.real_test_s,0,1)+'_'+z_n.substring_s(key_s,under_at+1);
}
}

if(z_n.starts_with_b(key_s,"@"))
{
if(z_mt_n.program_c=='F')
{
z_n.err_s="bad (data name file-job @..) ("+s2_si+")";
return false;
}

find_name_i=i;
// '@' names are searched in z_n.fix_a without the '@'. A link hit returns "I_", the system and the
// record's data as text; a plain hit goes to the data stage for its value and type.
bool found_b=find_name_b(z_n.substring_s(key_s,1),z_n.fix_a);
i=find_name_i;
data_n=find_name_data_n;
if(found_b)
{
if(link_sw==1)
{
value_s="I_"+z_n.system_s+"_"+data_n.data_s;
step=step_text;
break;
}
step=step_data;
break;
}
// A non-zero C_ERROR control turns a missing '@' name into empty text instead of an error.
if(0!=CONTROL_IX[C_ERROR])
{
value_s="";
step=step_text;
break;
}
return set_data_err_b(s2_si);
}

if(z_n.starts_with_b(key_s,"&"))
{
find_name_i=i;
// '&' names are searched in table_a with the '&' kept; "&.X" first gets table_alias_s inserted
// after the '&'.
bool found_b=find_name_b(z_n.starts_with_b(key_s,"&.")?"&"+table_alias_s+z_n.substring_s(key_s,1):key_s,table_a);
i=find_name_i;
data_n=find_name_data_n;
if(found_b)
{
step=step_data;
break;
}
return set_data_err_b(s2_si);
}

if(z_n.starts_with_b(key_s,"$"))
{
if(z_mt_n.program_c=='T')
{
z_n.err_s="bad (data name time-job $..) ("+s2_si+")";
return false;
}

// '$' names are looked up as old values. Value and type are copied even before the found check,
// and a hit ends as text, so record suffixes do not apply.
bool found_b=set_old_data_data_b(z_n.substring_s(key_s,1));
value_s=set_data_data_s;
type_c_ni.c=set_data_type_c;
if(found_b)
{
step=step_text;
break;
}

if(z_n.equal_b(key_s,"$_SQL_COUNT","$_SQL_COLUMN")
|| z_n.starts_with_b(key_s,"$_SQL_VALUE_"))
{
if(z_n.equal_b(key_s,"$_SQL_COUNT","$_SQL_COLUMN"))
{
value_s="0";
step=step_number;
}
else
{
value_s="";
step=step_text;
}

// The '$' SQL counters search program_list_n.a from its second-to-last entry toward the front,
// skipping programs named "NOT". The first other program supplies the value; if none does, "0" or
// empty text stays.
for(int program_no_i=z_n.count(z_mt_n.program_list_n.a)-2;
0<=program_no_i;
program_no_i--)
{
if(z_n.equal_b(
((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,program_no_i)).program_s,"NOT"))
{
continue;
}

if(z_n.starts_with_b(key_s,"$_SQL_VALUE_"))
{
i=z_n.to_int(z_n.substring_s(key_s,12),'-',0,1);
if(z_n.length(key_s)>12 && z_n.return_b)
{
if(1>i)
{
return set_data_err_b(s2_si);
}
}
else
{
return set_data_err_b(s2_si);
}

if(z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,program_no_i)).sql0_a)>=i)
{
value_s=(string)z_n.get_n(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,program_no_i)).sql0_a,--i);
}

i=(0==((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,program_no_i)).sql_column_cnt_ix[0]?z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,program_no_i)).data_a):1+i%((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,program_no_i)).sql_column_cnt_ix[0]);
if(z_n.count(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,program_no_i)).data_a)>i)
{
type_c_ni.c=z_n.get_c(((ii_data_l)z_n.get_n(((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,program_no_i)).data_a,i)).type1_s,0);
}

break;
}

if(z_n.equal_b(key_s,"$_SQL_COUNT"))
{
value_s=""+((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,program_no_i)).sql_record_cnt_ix[0];
step=step_number;

break;
}

if(z_n.equal_b(key_s,"$_SQL_COLUMN"))
{
value_s=""+((ii_program_l)z_n.get_n(z_mt_n.program_list_n.a,program_no_i)).sql_column_cnt_ix[0];
step=step_number;

break;
}
}
break;
}
return set_data_err_b(s2_si);
}

if(z_n.starts_with_b(key_s,"#"))
{
if(z_mt_n.program_c=='T' && z_n.sw_cgi==0)
{
z_n.err_s="bad (data name time-job #..) ("+s2_si+")";
return false;
}

find_name_i=i;
// '#' names are searched in z_n.common_a with the '#' kept. A miss fails only when sw_ii is 1 and
// otherwise gives empty text.
bool found_b=find_name_b(key_s,z_n.common_a);
i=find_name_i;
data_n=find_name_data_n;
if(found_b)
{
step=step_data;
break;
}

if(sw_ii==1)
{
z_n.err_s="not found (data name) (#"+s2_si+")";
return false;
}

value_s="";
step=step_text;
break;
}

if(z_n.starts_with_b(key_s,"!"))
{
if(z_mt_n.program_c=='T')
{
z_n.err_s="bad (data name time-job !..) ("+s2_si+")";
return false;
}
if(z_n.starts_with_b(now_kind_s,"STOP"))
{
z_n.err_s="bad (data name STOP.. !..) ("+s2_si+")";
return false;
}
// '!' names always give empty text, but fail in time jobs or while now_kind_s starts with STOP.
value_s="";
step=step_text;
break;
}

// No prefix matched, so step stays at 0 or 1 and the key is searched as a record name below.
break;
}

if(step_lookup>=step)
{
// Records are searched in data_a, then set_a, then work_a; the first hit wins, and a miss on all
// three fails through set_data_err_b.
if(set_data_data_b(key_s,data_a))step=step_found;
else if(set_data_data_b(key_s,set_a))step=step_found;
else if(set_data_data_b(key_s,work_a))step=step_found;
else return set_data_err_b(s2_si);
}

if(step_found>=step)
{
// A hit supplies its record, value and type, and jumps to the compare stage, skipping the data
// stage.
data_n=set_data_data_n;
value_s=set_data_data_s;
type_c_ni.c=set_data_type_c;
step=step_compare;
}

if(step_data>=step)
{
value_s=data_n.data_s;
// The data stage takes the value of a record found by name; a record with an empty type1_s gives
// the plain-text mark.
type_c_ni.c=1 <= z_n.length(data_n.type1_s)? z_n.get_c(data_n.type1_s,0) : ' ';
step=step_compare;
}

if(step_number>=step)
{
// Only the number cases reach this stage, so they all end with type '+'.
type_c_ni.c='+';
}

if(step_text>=step)
{
// Number and text cases have no record, so the record-based suffixes further down fail on them.
data_n=null;
}

if(step_compare>=step)
{
// The position is applied before the suffix. For "NAME@LENGTH[2;3]" the length is measured on the
// extracted part.
if(-1==position_start_n.i)
{
s_ni.s
=value_s;
}
else
{
s_ni.s
=z_n.set_unicode_s(value_s,position_start_n.i,position_leng_n.i,size_i);
}

// These suffixes transform the text or measure it, so they work for any source. The counting ones
// set type '+', and most of the others reset it to ' '.
if(!z_n.equal_b(kind_s,""))
{
if(z_n.equal_b(kind_s,"@COUNT"))
{
s_ni.s=z_n.to_string_s(z_n.unicode_length(s_ni.s));
type_c_ni.c='+';
}
else if(z_n.equal_b(kind_s,"@FORM_LENGTH"))
{
s_ni.s=z_n.to_string_s(z_n.form_length(s_ni.s));
type_c_ni.c='+';
}
else if(z_n.equal_b(kind_s,"@LENGTH"))
{
s_ni.s=z_n.to_string_s(z_n.length(s_ni.s));
type_c_ni.c='+';
}
else if(z_n.equal_b(kind_s,"@LOWER"))
{
s_ni.s=z_n.lower_s(s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@UPPER"))
{
s_ni.s=z_n.upper_s(s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@ARG"))
{
s_ni.s=z_n.arg_set_s(s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@CODE"))
{
// @CODE gives kind_code of the first character, or "1" when the text is empty.
s_ni.s=!z_n.equal_b(s_ni.s,"")?""+z_n.kind_code(z_n.get_c(s_ni.s,0)):"1";
type_c_ni.c='+';
}
else if(z_n.equal_b(kind_s,"@CODE39"))
{
s_ni.s=z_n.code39_s(s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@DATE_GOOD"))
{
s_ni.s=z_n.date_good_s(s_ni.s,0);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@DATETIME"))
{
s_ni.s=z_n.date_time_edit_s(s_ni.s,2);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@DATETIME_GOOD"))
{
s_ni.s=z_n.date_time_good_s(s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@DIGIT11"))
{
s_ni.s=z_n.digit11_s(s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@EDIT_ERROR"))
{
z_mt_n.edit_b(s_ni,s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@FULL_SIZE"))
{
s_ni.s=z_n.full_size_s(s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@JAN"))
{
s_ni.s=z_n.jan_s(s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@NEXT"))
{
s_ni.s=z_n.next_s(s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@SPACE"))
{
string space_old_s=s_ni.s;
s_ni.s="";
// @SPACE turns each control character into a space and keeps the current type.
for(i=0;z_n.length(space_old_s)>i;i++)
{
s_ni.s=s_ni.s+(' '<=z_n.get_c(space_old_s,i)?z_n.get_c(space_old_s,i):' ');
}
}
else if(z_n.equal_b(kind_s,"@SPACE_ERASE"))
{
s_ni.s=z_n.replace_s(s_ni.s," ","");
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@TRIM"))
{
s_ni.s=z_n.trim_s(s_ni.s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@URL_DECODE"))
{
s_ni.s=z_n.url_decode_s(s_ni.s,url_encode_decode_s);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@URL_ENCODE"))
{
s_ni.s=z_n.url_encode_s(s_ni.s,url_encode_decode_s);
type_c_ni.c=' ';
}
else{
// The suffixes below read fields of the found record, so a value from a number or text case fails
// here.
if(null==data_n)
{
return set_data_err2_b(kind_s);
}

if(z_n.equal_b(kind_s,"@LENGTH0"))
{
s_ni.s=z_n.to_string_s(data_n.length0);
type_c_ni.c='+';
}
else if(z_n.equal_b(kind_s,"@LENGTH1"))
{
s_ni.s=z_n.to_string_s(data_n.length1);
type_c_ni.c='+';
}
else if(z_n.equal_b(kind_s,"@LENGTH2"))
{
s_ni.s=z_n.to_string_s(data_n.length2);
type_c_ni.c='+';
}
else if(z_n.equal_b(kind_s,"@MARK1"))
{
s_ni.s=z_n.to_string_s(data_n.mark1_c);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@MARK2"))
{
s_ni.s=z_n.to_string_s(data_n.mark2_c);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@MARK3"))
{
s_ni.s=data_n.mark3_s;
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@MARK4"))
{
s_ni.s=data_n.mark4_s;
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@OLD"))
{
// @OLD returns data_save_s with the record's own type, or ' ' when its type1_s is empty.
s_ni.s=data_n.data_save_s;
type_c_ni.c=1 <= z_n.length(data_n.type1_s)? z_n.get_c(data_n.type1_s,0) : ' ';
}
else if(z_n.equal_b(kind_s,"@SELECT"))
{
s_ni.s=data_n.select_s;
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@TITLE"))
{
s_ni.s=data_n.title_s;
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@TYPE1"))
{
s_ni.s=data_n.type1_s;
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@TYPE2"))
{
s_ni.s=z_n.to_string_s(data_n.type2_c);
type_c_ni.c=' ';
}
else if(z_n.equal_b(kind_s,"@WHERE"))
{
s_ni.s=data_n.where_s;
type_c_ni.c=' ';
}
else
{
return set_data_err2_b(kind_s);
}
}
}
}

// Every path that gets here has filled s_ni.s and type_c_ni.c.
return true;
}
}
