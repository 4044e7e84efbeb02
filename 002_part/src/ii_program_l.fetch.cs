public partial class ii_program_l
{ /*------------------------------------*/

/// <summary>
/// Parses the program text stored in z_n.program_a and turns it into settings on this class:
/// switches, named ranges, COPY insertions, REPEAT loops, table joins, CONTROL flags and WORK data
/// items. Each source line takes three entries of program_a. Returns true when every line has been
/// read and no REPEAT loop has counts left. On an error it sets z_n.err_s, z_n.err2_s and
/// z_mt_n.sw_err, then returns false.
/// </summary>
public bool fetch_b()
{ /* method "fetch_b" */
 // The numeric order of these labels drives the loop. Each block below runs when step is at or
 // below its label, so setting step and continuing runs that block and then falls through every
 // later block in order. Values from L_ERROR upward end the loop. For example, step=L_NEXT skips
 // all parsing and runs only the advance to the next line and the COPY end check.
 int
	L_BEGIN	=1,
	L_LINE	=2,
	L_SWITCH	=3,
	L_SW_ON	=4,
	L_SW_OFF	=5,
	L_COMMAND	=6,
	L_COMMAND_CHECK	=7,
	L_MARK	=8,
	L_NAME	=9,
	L_OPTION	=10,
	L_SECTION_START	=11,
	L_SECTION_END	=12,
	L_DATA_SET	=13,
	L_NEXT	=14,
	L_COPY_END	=15,
	L_REPEAT	=16,
	L_REPEAT0	=17,
	L_REPEAT2	=18,
	L_FINISH	=19,

	L_ERROR	=21,
	L_ERR_NAME	=22,
	L_ERR_TYPE1	=23,
	L_ERR_TYPE2	=24,
	L_ERR_MARK	=25,
	L_ERR_FILLER	=26;

  // w_s holds the data name after dot_string_s. It is used for the title and for the key and data
  // name lists built in L_DATA_SET.
  string
	w_s="";
  ii_zz_l
	w_get_type_n	=new ii_zz_l(),
	data_type_n	=new ii_zz_l();
  // or_state values: 0 means no "|" is pending, 1 means an off switch was followed by "|", and 2
  // means an on switch was followed by "|".
  int
	or_state=0;
  // The two signs that end a "%name" switch reference; the sign found gives the state the line
  // asks for.
  char[]
	sep_c	={'+','-'};
  string
	w_prog_no_s	="",
	w_sw_s	="";
  // w_i is reused for scan positions, loop indexes and sw_check_b results. Its value when the loop
  // ends is read by the bad-mark message. step starts at 0, so the first pass runs from L_BEGIN.
  int
	w_i=0,
	j=0,
	w_section_end=0,
	w_index=0,
	w_section_start=0,
	step=0;

/* 各変数のクリア */
z_n.prog_save_s="";
sw_data=SW_NON;
sw_comment=0;
sw_comment2=0;
column=0;

// Every counter, loop bound and index of the parse is reset here, so each call starts at the first
// stored line with no open NAME, REPEAT or COPY state.
line=begin_line;
name_start=0;
name2_start=0;
repeat_start=0;
repeat_max=0;
repeat_cnt=0;
repeat2_start=0;
repeat2_max=0;
repeat2_cnt=0;
repeat0_start=0;
repeat0_max=0;
repeat0_cnt=0;
program_cnt=0;
set_input_start=0;
keyboard_start_cnt=keyboard_cnt=-1;
now_cnt=0;
sw_program_next=0;
set_input_end_cnt=data_input_end_cnt=data_key_cnt=-1;
set_input_start=0;
click_set_top=-1;
click_set_bottom=-1;
click_data_top=-1;
click_data_bottom=-1;
sw_x_scroll=0;
line_start=4;
line_occurs=0;
line_offset=1;
column_max=0;
column_occurs=0;
form_column_offset=0;
column_offset=0;
scroll_cnt_start=0;
scroll_x_line_top=z_n.max_value();
scroll_y_line_top=z_n.max_value();
record_max=sw_y_scroll=0;
record_cnt=record_start_cnt=1;
sw_set_input_b=false;
sw_set_key_input_b=false;

page_now=0;
page_max=0;
line_now=1;

line_max=form_y_max=z_n.Y_MAX;
column_max=form_x_max=form_right_max=scroll_cnt_max=z_n.X_MAX;
/* 各変数の設定 及び初期設定 */
program_s="";
w_data_dummy_s_n.s="";
wmi_s="";
code39_s="";
digit11_s="";
jan_s="";
full_size_s="";
page_s="";
/* 各フラグの設定 */

z_n.sw_program=-1;

/* 使用NORMAL PROGRAM指定 */
if (z_mt_n.program_c=='T')
{
	// A time-job run (program_c 'T') starts as if a PROGRAM=NOT line had been read: permissions
	// and part come from the menu values, and the BEGIN entry of etc_a is the open section. The
	// PROGRAM command rejects 'T', so this is the only way such a run gets a program type.
	job_permission_default_s	=job_permission_s=sql_permission_s	=z_n.menu_permission_s;
	job_part_s=z_n.part_s;
	sw_data=SW_ETC;
	section_data_n=(ii_data_l)z_n.get_n(etc_a,BEGIN);
	w_data_n=section_data_n;
	program_s="NOT";
}

// The loop runs until step reaches L_ERROR or above. The only successful exit is the return inside
// the L_FINISH block.
while(L_ERROR>step)
{ /* while */
  if(L_BEGIN>=step)
  { /* if */
    // or_state carries the "|" state of the switches and restarts for every source line.
    or_state=0;
    // program_a_max marks the end of the main text. Entries appended past it by a COPY of an "@"
    // name are read only while a COPY is active, so finishing also requires copy_end_a to be
    // empty. A pending join is closed through join_after_v before finishing.
    if( (z_n.count(copy_end_a)==0)&&(program_cnt>=z_n.program_a_max) )
    { /* if */

      if(!z_n.equal_b(join_cmd_s,""))
      { /* if */
        join_after_v();
      } /*endif*/
      z_n.prog_s_n.s=seq_s=w_prog_no_s="";
      step=L_FINISH;
      continue;
    } /*endif*/

    // If the position runs past the stored entries, L_NEXT sends it to the COPY end check instead
    // of reading a group.
    if(program_cnt>=z_n.count(z_n.program_a))
    { /* if */
      step=L_NEXT;
      continue;
    } /*endif*/
    // Each line is three entries: its number, its sequence text and its line text. program_cnt
    // always points at the first entry of a group.
    w_prog_no_s=(string)z_n.get_n(z_n.program_a,program_cnt);
    seq_s=z_n.trim_s((string)z_n.get_n(z_n.program_a,program_cnt+1));
    z_n.prog_s_n.s=z_n.trim_s((string)z_n.get_n(z_n.program_a,program_cnt+2));
    // Loop counters are substituted before parsing. "$$", "$-" and "$+" become the REPEAT0
    // counter, or the REPEAT2 counter when REPEAT0 is at 0, and the values one below and one above
    // it. "##", "#-" and "#+" do the same with the REPEAT counter. For example, with repeat_cnt 3,
    // "A## B#- C#+" becomes "A3 B2 C4". A counter of 0 leaves its markers as they are.
    if( 0!=repeat0_cnt )
    { /* if */
      z_n.prog_s_n.s=z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s,"$$",""+repeat0_cnt),"$-",""+(repeat0_cnt-1)),"$+",""+(repeat0_cnt+1));
    }else if( 0!=repeat2_cnt )
    { /* if */
      z_n.prog_s_n.s=z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s,"$$",""+repeat2_cnt),"$-",""+(repeat2_cnt-1)),"$+",""+(repeat2_cnt+1));
    } /*endif*/
    if( 0!=repeat_cnt )
    { /* if */
          z_n.prog_s_n.s=z_n.replace_s(z_n.replace_s(z_n.replace_s(z_n.prog_s_n.s,"##",""+repeat_cnt),"#-",""+(repeat_cnt-1)),"#+",""+(repeat_cnt+1));
    } /*endif*/
    // prog_n.i is the scan position inside the line. prog_left_b and prog_word_b move it past what
    // they match, so each later block reads from where the previous one stopped.
    z_n.prog_n.i=0;
  } /*endif*/

  if(L_LINE>=step)
  { /* if */
    // A line beginning with "*" is a comment and is skipped.
    if(z_n.prog_left_b("*"))
    { /* if */
      step=L_NEXT;
      continue;
    } /* endif */

    // COMMENT_END closes both comment kinds; COMMENT2_END closes only the second. The markers are
    // tested before the in-comment test, so an end marker is still seen inside a block.
    if(z_n.prog_left_b("COMMENT_BEGIN")) { sw_comment=1; step=L_NEXT; continue; }
    if(z_n.prog_left_b("COMMENT2_BEGIN")) { sw_comment2=1; step=L_NEXT; continue; }
    if(z_n.prog_left_b("COMMENT_END")) { sw_comment=0; sw_comment2=0; step=L_NEXT; continue; }
    if(z_n.prog_left_b("COMMENT2_END")) { sw_comment2=0; step=L_NEXT; continue; }
    // Lines inside a comment still pass through switch checking. A switch prefix can be consumed
    // before control returns here, so "%A+ COMMENT_END" ends the block only when A is on. A line
    // with no marker is dropped at the end of L_SWITCH.
    if(sw_comment==1 || sw_comment2==1) { step=L_SWITCH; continue; }

    // A line starting with "=" continues the open section. The text after "=" plus a new line is
    // appended to section2_s, and for BEGIN_END also to the END entry. The line is ignored before
    // PROGRAM=, and it is an error when no section is open (SW_NON).
    if(z_n.prog_left_b("="))
    { /* if */
      if(z_n.equal_b(program_s,""))
      { /* if */
        step=L_NEXT;
        continue;
      } /*endif*/
      if(SW_NON==sw_data)
      { /* if */
        z_n.err_s="not after (DATA=,SET=,SQL=,START,STOP_BEFORE,STOP_AFTER,BEGIN_END,END)";
        step=L_ERROR;
        continue;
      } /*endif*/
      section_data_n.section2_s+=z_n.substring_s(z_n.prog_s_n.s,z_n.prog_n.i)+z_n.new_line_s();
      if(SW_BEGIN_END==sw_data)
      { /* if */
        ii_data_l w_end_data_n=(ii_data_l)z_n.get_n(etc_a,END);
        w_end_data_n.section2_s+=z_n.substring_s(z_n.prog_s_n.s,z_n.prog_n.i)+z_n.new_line_s();
      } /*endif*/
      step=L_NEXT;
      continue;
    } /*endif*/
  } /*endif*/

  if(L_SWITCH>=step)
  { /* if */

    // In "%name+" or "%name-", the name runs up to the first + or -. Its state comes from
    // z_n.sw_a: only "-" counts as off, and any other value or an unknown name counts as "+". The
    // line is on when its sign equals that state. For example, with A="-" in sw_a, "%A+ X" is off
    // and "%A- X" is on.
    if(z_n.prog_left_b("%"))
    { /* if */
      // The position of the sign is compared with -1 and with the current position, so a missing
      // sign or an empty name sends the line to L_ERROR.
      if(z_n.equal_b(w_i=z_n.index_any(z_n.prog_s_n.s,sep_c,z_n.prog_n.i),-1,z_n.prog_n.i))
      { /* if */
        step=L_ERROR;
        continue;
      }else
      { /* else */
        w_sw_s=z_n.substring_s(z_n.prog_s_n.s,z_n.prog_n.i,w_i-z_n.prog_n.i);
        if(z_mt_n.get_name_b(z_n.sw_a,w_sw_s))
        { /* if */
          w_sw_s=z_mt_n.get_name_data_n.data_s;
          if(!z_n.equal_b(w_sw_s,"-"))
          { /* if */
            w_sw_s="+";
          } /*endif*/
        }else
        { /* else */
          w_sw_s="+";
        } /*endif*/
      } /*endif*/
      // Scanning resumes after the sign, so a "|" or another switch can follow.
      z_n.prog_n.i=w_i+1;
      if(z_n.get_c(z_n.prog_s_n.s,w_i)==z_n.get_c(w_sw_s,0))
      { /* if */
        step=L_SW_ON;
        continue;
      }else
      { /* else */
        step=L_SW_OFF;
        continue;
      } /*endif*/
    }else
    { /* else */

      // A leading run of digits is passed to sw_check_b with its length and the REPEAT counter
      // formatted to that many digits. Result 2 means on and 1 means off. Any other result falls
      // through to the next kind of check.
      w_i=z_n.prog_n.i;
      while(z_n.length(z_n.prog_s_n.s)>w_i&&('0'<=z_n.get_c(z_n.prog_s_n.s,w_i)&&'9'>=z_n.get_c(z_n.prog_s_n.s,w_i)))
      {
        w_i++;
      }
      if(w_i!=z_n.prog_n.i)
      { /* if */
        if(2==(w_i=sw_check_b(w_i-z_n.prog_n.i,""+z_n.to_string_s(repeat_cnt,w_i-z_n.prog_n.i),"")))
        { /* if */
          step=L_SW_ON;
          continue;
        }else if(1==w_i)
        { /* if */
          step=L_SW_OFF;
          continue;
        } /*endif*/
      } /*endif*/

      // When "$" is followed by digits, the REPEAT0 counter is used if REPEAT0 is running,
      // otherwise the REPEAT2 counter. The off result is tested after either branch.
      if(z_n.prog_left_b("$"))
      { /* if */
        w_i=z_n.prog_n.i;
        while(z_n.length(z_n.prog_s_n.s)>w_i&&('0'<=z_n.get_c(z_n.prog_s_n.s,w_i)&&'9'>=z_n.get_c(z_n.prog_s_n.s,w_i)))
        {
          w_i++;
        }
        if(w_i!=z_n.prog_n.i)
        { /* if */
          if(0!=repeat0_cnt)
          { /* if */
            if(2==(w_i=sw_check_b(w_i-z_n.prog_n.i,""+z_n.to_string_s(repeat0_cnt,w_i-z_n.prog_n.i),"")))
            { /* if */
              step=L_SW_ON;
              continue;
            } /*endif*/
          }else
          { /* else */
            if(2==(w_i=sw_check_b(w_i-z_n.prog_n.i,""+z_n.to_string_s(repeat2_cnt,w_i-z_n.prog_n.i),"")))
            { /* if */
              step=L_SW_ON;
              continue;
            } /*endif*/
          } /*endif*/
          if(1==w_i)
          { /* if */
            step=L_SW_OFF;
            continue;
          } /*endif*/
        } /*endif*/
      } /*endif*/

      /* OS SPECIAL CHARACTER CHECK */
      if(2==(w_i=sw_check_b(1,""+z_n.os_c,""+z_n.db_c)))
      { /* if */
        // Kind 1 passes the OS and DB characters. As with every sw_check_b call that follows,
        // result 2 sends the line to L_SW_ON, 1 sends it to L_SW_OFF, and anything else tries the
        // next kind. The first kind that answers decides the line.
        step=L_SW_ON;
        continue;
      }else if(1==w_i)
      { /* if */
        step=L_SW_OFF;
        continue;
      } /*endif*/

      /* LANGUAGE CHECK */
      if(2==(w_i=sw_check_b(2,z_n.lang_s,"")))
      { /* if */
        // Kind 2 tests the language setting z_n.lang_s.
        step=L_SW_ON;
        continue;
      }else if(1==w_i)
      { /* if */
        step=L_SW_OFF;
        continue;
      } /*endif*/

      /* PROGRAM CHECK */
      if(2==(w_i=sw_check_b(3,program_s,"")))
      { /* if */
        // Kinds 3, 5 and 6 all test the program type in program_s, which stays empty until
        // PROGRAM= is read.
        step=L_SW_ON;
        continue;
      }else if(1==w_i)
      { /* if */
        step=L_SW_OFF;
        continue;
      } /*endif*/

      if(2==(w_i=sw_check_b(4,z_n.test_s,"")))
      { /* if */
        // Kind 4 tests z_n.test_s.
        step=L_SW_ON;
        continue;
      }else if(1==w_i)
      { /* if */
        step=L_SW_OFF;
        continue;
      } /*endif*/

      /* PROGRAM CHECK */
      if(2==(w_i=sw_check_b(5,program_s,"")))
      { /* if */
        step=L_SW_ON;
        continue;
      }else if(1==w_i)
      { /* if */
        step=L_SW_OFF;
        continue;
      } /*endif*/

      if(2==(w_i=sw_check_b(6,program_s,"")))
      { /* if */
        step=L_SW_ON;
        continue;
      }else if(1==w_i)
      { /* if */
        step=L_SW_OFF;
        continue;
      } /*endif*/

      if(2==(w_i=sw_check_b(10,"MENU_"+z_n.menu_kind_s,"")))
      { /* if */
        // Kinds 10 and 11 test the text "MENU_" followed by z_n.menu_kind_s.
        step=L_SW_ON;
        continue;
      }else if(1==w_i)
      { /* if */
        step=L_SW_OFF;
        continue;
      } /*endif*/

      if(2==(w_i=sw_check_b(11,"MENU_"+z_n.menu_kind_s,"")))
      { /* if */
        step=L_SW_ON;
        continue;
      }else if(1==w_i)
      { /* if */
        step=L_SW_OFF;
        continue;
      } /*endif*/

      // When no more switches follow, the line is dropped if it is inside a comment or if its last
      // switch was off and followed by "|" (or_state 1).
      if(1==sw_comment || 1==sw_comment2 || 1==or_state)
      { /* if */
        step=L_NEXT;
      }else
      { /* else */
        // With every switch prefix consumed and none deciding otherwise, the rest of the line is
        // parsed as a command.
        step=L_COMMAND;
      } /*endif*/
      continue;
    } /*endif*/
  }else if(L_SW_ON>=step)
  { /* if */
    // "|" makes switches alternatives: "%A+|%B+ X" runs when either is on, while "%A+%B+ X" needs
    // both. An on switch followed by "|" sets or_state to 2 so a later off switch cannot drop the
    // line; without "|" the state resets.
    if(z_n.prog_left_b("|"))
    { /* if */
      or_state=2;
    }else
    {
      or_state=0;
    }
    // Spaces between a switch and the next token are skipped, so L_LINE sees the next switch or
    // command at the scan position.
    while(z_n.prog_n.i<z_n.length(z_n.prog_s_n.s))
    { /* if */
      if(' '!=z_n.get_c(z_n.prog_s_n.s,z_n.prog_n.i))
      { /* if */
        break;
      } /*endif*/
      z_n.prog_n.i+=1;
    } /*endwhile*/
    step=L_LINE;
    continue;
  }else if(L_SW_OFF>=step)
  { /* if */
    // An off switch followed by "|" keeps an earlier on-with-"|" state (2); otherwise or_state
    // becomes 1. For example, "%A+|%B+ X" with A off and B on: A sets 1, then B is on without "|"
    // and resets it to 0, so X runs. With both off, B finds or_state 1 and the line is dropped.
    if(z_n.prog_left_b("|"))
    { /* if */
      if(0==or_state)
      { /* if */
        or_state=1;
      } /*endif*/
      while(z_n.prog_n.i<z_n.length(z_n.prog_s_n.s))
      { /* if */
        if(' '!=z_n.get_c(z_n.prog_s_n.s,z_n.prog_n.i))
        { /* if */
          break;
        } /*endif*/
        z_n.prog_n.i+=1;
      } /*endwhile*/
      step=L_LINE;
      continue;
    }else
    { /* else */
      // An off switch without "|" drops the line unless an earlier on switch was followed by "|".
      // In that case the state resets and the line continues.
      if(2==or_state)
      { /* if */
        or_state=0;
        step=L_LINE;
        continue;
      }else
      { /* else */
        step=L_NEXT;
        continue;
      }
    } /*endif*/
  }else
  { /* else */

    if(L_COMMAND>=step)
    { /* if */
      // The command name is the text before "=". A line without "=" is skipped before PROGRAM=;
      // after it, the name goes to L_COMMAND_CHECK as a bare word.
      bool sw_equal_b=z_n.prog_word_b(w_s_n,"=");
      cmd_s=w_s_n.s;
      if(false==sw_equal_b)
      { /* if */
        if(z_n.equal_b(program_s,""))
        { /* if */
          step=L_NEXT;
          continue;
        }else
        { /* else */
          step=L_COMMAND_CHECK;
          continue;
        } /*endif*/
      } /*endif*/

      cmd_s=z_n.upper_s(cmd_s);
      // JOIN_KEY, JOIN_ON and JOIN_WHERE only extend a join opened by INNER, LEFT, RIGHT or FULL,
      // so join_cmd_s must not be empty or COMMA. JOIN_KEY may not list more columns than the
      // index put in join_key_my_a: with two index columns, "JOIN_KEY=A,B,C" gives "over (index)
      // (3>2)". JOIN_ON and JOIN_WHERE texts are joined with new lines.
      if(z_n.equal_b(cmd_s,"JOIN_KEY"))
      { /* if */
        if(z_n.equal_b(program_s,""))
        { /* if */
          step=L_NEXT;
          continue;
        }else
        { /* else */
          if(z_n.equal_b(join_cmd_s,"","COMMA"))
          { /* if */
            z_n.err_s="not after (INNER=,LEFT=,RIGHT=,FULL=)";
            step=L_ERROR;
            continue;
          } /*endif*/
          join_key_s+=z_n.trim_s(z_n.substring_s(z_n.prog_s_n.s,z_n.prog_n.i));
          sx=z_n.split_sx(join_key_s,',');
          if(z_n.count(sx)>z_n.count(join_key_my_a))
          { /* if */
            z_n.err_s="over (index) ("+z_n.count(sx)+">"+z_n.count(join_key_my_a)+")";
            step=L_ERROR;
            continue;
          } /*endif*/
          step=L_NEXT;
          continue;
        } /*endif*/
      }else if(z_n.equal_b(cmd_s,"JOIN_ON","JOIN_WHERE"))
      { /* if */
        if(z_n.equal_b(program_s,""))
        { /* if */
          step=L_NEXT;
          continue;
        }else
        { /* else */
          if(z_n.equal_b(join_cmd_s,"","COMMA"))
          { /* if */
            z_n.err_s="not after (INNER=,LEFT=,RIGHT=,FULL=)";
            step=L_ERROR;
            continue;
          } /*endif*/
          join_on_s+=((!z_n.equal_b(join_on_s,""))?z_n.new_line_s():"")+z_n.substring_s(z_n.prog_s_n.s,z_n.prog_n.i);
          step=L_NEXT;
          continue;
        } /*endif*/
      }else
      {/* else */
        // Any other command first ends the run of join clauses by calling join_after_v.
        if(!z_n.equal_b(join_cmd_s,""))
        { /* if */
         join_after_v();
        } /*endif*/
      } /*endif*/
      // In this first switch every handled case sets step to L_NEXT, L_BEGIN, a REPEAT step or
      // L_ERROR. An unhandled name leaves step at L_COMMAND and goes on to the second switch.
      step=L_COMMAND;
      switch(cmd_s)
      { /* switch */
      // COPY inserts the lines of a named range. The value is looked up among the NAME and NAME2
      // ranges. A name starting with "@" is loaded from the database once and cached in the
      // copy_etc lists for reuse. Any other unknown name is an error.
      case	"COPY":
        if(!data_set_b(name_copy_s_n,2))
        { /* if */
          step=L_ERROR;
          break;
        }else if(z_n.equal_b(name_copy_s_n.s,""))
        { /* if */
          z_n.err_s="COPY is null";
          step=L_ERROR;
          break;
        } /*endif*/
        if(-1==(w_i=z_n.index(name_a,name_copy_s_n.s)))
        { /* if */
          if(z_n.starts_with_b(name_copy_s_n.s,"@"))
          { /* if */
            if(-1==(w_i=z_n.index(z_n.copy_etc_name_a,name_copy_s_n.s)))
            { /* if */
              // The query returns three columns per row ('9', characters 26-30 of SYSTEM_KEY2, and
              // SYSTEM_ETC), ordered by the second, which matches the number, sequence and text
              // layout of program_a. Rows match when characters 1-25 of SYSTEM_KEY2, trimmed
              // (RTRIM except when db_c is 'F'), equal the name without "@", with quotes doubled.
              // A non-zero result or no rows is an error.
              if(0!=z_mt_n.sql_n.sql_dbo_zzzz(
                      "SELECT '9',"+z_mt_n.db_n.substr_s+"(SYSTEM_KEY2"+z_mt_n.db_n.from_s+"26"+
                        z_mt_n.db_n.for_s+"5),SYSTEM_ETC"+
                    " FROM "+z_mt_n.sql_n.m_real_dbo_zzzzzz_s()+"_ETC_TABLE"+
                    " WHERE SYSTEM_KEY1='ZZZZZZ_COPY'"+
                    " AND "+((z_n.db_c!='F')?"R":"")+ "TRIM("+z_mt_n.db_n.substr_s+"(SYSTEM_KEY2"+z_mt_n.db_n.from_s+"1"+
                        z_mt_n.db_n.for_s+"25))='"+z_n.replace_s(z_n.substring_s(name_copy_s_n.s,1),"'","''")+"'"+
                    " AND Z_CANCEL=' ' ORDER BY 2"))
              { /* if */
                z_n.err_s="bad (program) ZZZZZZ_ETC_TABLE/ZZZZZZ_COPY("+z_n.substring_s(name_copy_s_n.s,1)+")";
                step=L_ERROR;
                break;
              } /*endif*/
              if(0==z_n.count(z_mt_n.sql_n.sql_a))
              { /* if */
                z_n.err_s="not found ZZZZZZ_ETC_TABLE/ZZZZZZ_COPY("+z_n.substring_s(name_copy_s_n.s,1)+")";
                step=L_ERROR;
                break;
              } /*endif*/
              // The rows are appended after all stored entries, beyond program_a_max. Their start
              // and end indexes are recorded, and the "@" name is then registered like a NAME
              // range.
              z_n.add_v(z_n.copy_etc_name_a,name_copy_s_n.s);
              z_n.add_v(z_n.copy_etc_start_a,z_n.count(z_n.program_a));
              for(w_i=0;w_i<z_n.count(z_mt_n.sql_n.sql_a);w_i++)
              { /* while */
                z_n.add_v(z_n.program_a,z_n.get_n(z_mt_n.sql_n.sql_a,w_i));
              } /*endwhile*/
              z_n.clear_v(z_mt_n.sql_n.sql_a);
              z_n.add_v(z_n.copy_etc_end_a,z_n.count(z_n.program_a));
              w_i=z_n.count(z_n.copy_etc_end_a)-1;
            } /*endif*/
            z_n.add_v(name_a,z_n.get_n(z_n.copy_etc_name_a,w_i));
            z_n.add_v(name_start_a,z_n.get_n(z_n.copy_etc_start_a,w_i));
            z_n.add_v(name_end_a,z_n.get_n(z_n.copy_etc_end_a,w_i));
            w_i=z_n.count(name_end_a)-1;
          }else
          { /* else */
            z_n.err_s="not found (NAME? ="+name_copy_s_n.s+")";
            step=L_ERROR;
            break;
          } /*endif*/
        } /*endif*/
        // An empty range, whose end is not after its start, is skipped. Otherwise the return
        // position (the line after COPY) and the range end are pushed on copy_save_a and
        // copy_end_a, and reading jumps to the range start. L_COPY_END pops them, so COPY can
        // nest.
        if((int)z_n.get_n(name_end_a,w_i)<=(int)z_n.get_n(name_start_a,w_i))
        { /* if */
          step=L_NEXT;
          break;
        } /*endif*/
        z_n.add_v(copy_save_a,program_cnt+3);
        z_n.add_v(copy_end_a,(int)z_n.get_n(name_end_a,w_i) );
        program_cnt=(int) z_n.get_n(name_start_a,w_i);
        step=L_BEGIN;
        break;
      case	"DICTIONARY":
        if(z_n.equal_b(program_s,""))
        { /* if */
          step=L_NEXT;
          break;
        }else
        { /* else */
          if(!data_set_b(w_s_n))
          { /* if */
           step=L_ERROR;
           break;
          } /*endif*/
          // The DICTIONARY value goes to sql_n.set_dictionary with the table list, the
          // input/output mode and the job permission. A non-zero result is an error.
          if(0!=z_mt_n.sql_n.set_dictionary(table_a,w_s_n.s,z_n.inp_out_s,job_permission_s))
          { /* if */
            step=L_ERROR;
            break;
          } /*endif*/
          step=L_NEXT;
          break;
        } /*endif*/
      // NAME closes any open NAME2 and NAME range at this line, then opens a new range at the next
      // line. The end index is exclusive. For example, NAME=A at entry 30 and NAME=B at entry 45
      // record A as 33 to 45, which is the four lines between them. A range with no lines is an
      // error, and an empty value only closes.
      case	"NAME":
        if(0!=name2_start)
        { /* if */
          if(name2_start==program_cnt)
          { /* if */
            z_n.err_s="program is null (NAME2="+name2_name_n.s+")";
            step=L_ERROR;
            break;
          }else
          { /* else */
            z_n.add_v(name_a,name2_name_n.s);
            z_n.add_v(name_start_a,name2_start);
            z_n.add_v(name_end_a,program_cnt);
            name2_start=0;
          } /*endif*/
        } /*endif*/
        if(0!=name_start)
        { /* if */
          if(name_start==program_cnt)
          { /* if*/
            z_n.err_s="program is null (NAME="+name_name_n.s+")";
            step=L_ERROR;
            break;
          }else
          { /* if */
            z_n.add_v(name_a,name_name_n.s);
            z_n.add_v(name_start_a,name_start);
            z_n.add_v(name_end_a,program_cnt);
            name_start=0;
          } /*endif*/
        } /*endif*/
        if(!data_set_b(name_name_n,1))
        { /* if*/
          step=L_ERROR;
          break;
        } /*endif*/
        if(-1!=z_n.index(name_a,name_name_n.s))
        { /* if */
          z_n.err_s="same (NAME) (NAME?="+name_name_n.s+")";
          step=L_ERROR;
          break;
        } /*endif*/
        if(!z_n.equal_b(name_name_n.s,""))
        { /* if */
          name_start=program_cnt+3;
        } /*endif*/
        step=L_NEXT;
        break;
      // NAME2 is ignored while a COPY runs and closes only an open NAME2 range. Its name may not
      // match a registered name or the current NAME name, so a NAME2 range can sit inside a NAME
      // range.
      case	"NAME2":
        if(z_n.count(copy_save_a)>0)
        { /* if */
          step=L_NEXT;
          break;
        }else
        { /* if */
          if(0!=name2_start)
          { /* if */
            if(name2_start==program_cnt)
            { /* if */
              z_n.err_s="program is null (NAME2="+name2_name_n.s+")";
              step=L_ERROR;
              break;
            }else
            { /* else */
              z_n.add_v(name_a,name2_name_n.s);
              z_n.add_v(name_start_a,name2_start);
              z_n.add_v(name_end_a,program_cnt);
              name2_start=0;
            } /*endif*/
          } /*endif*/
          if(!data_set_b(name2_name_n,1))
          { /* if*/
            step=L_ERROR;
            break;
          } /*endif*/
          if(-1!=z_n.index(name_a,name2_name_n.s)
            ||(!z_n.equal_b(name2_name_n.s,"")&& z_n.equal_b(name_name_n.s,name2_name_n.s)))
          { /* if */
            z_n.err_s="find (same name) (NAME?="+name2_name_n.s+")";
            step=L_ERROR;
            break;
          }else if(!z_n.equal_b(name2_name_n.s,""))
          { /* if */
            name2_start=program_cnt+3;
          } /*endif*/
        } /*endif*/
        step=L_NEXT;
        break;
      // JOB_PART and the permission commands are ignored before PROGRAM= and rejected when
      // program_c is 'M' or 'T'. The value must pass check_part_b or check_permission_b before it
      // is stored. A permission sets the default, job and SQL permissions together.
      case	"JOB_PART":
        if(z_n.equal_b(program_s,""))
        { /* if */
          step=L_NEXT;
          break;
        }else if('M'==z_mt_n.program_c)
        { /* if */
          z_n.err_s="not use (i?_menu.txt)";
          step=L_ERROR;
          break;
        }else if('T'==z_mt_n.program_c)
        { /* if */
          z_n.err_s="not use (time-job)";
          step=L_ERROR;
          break;
        }else if(!data_set_b(w_s_n,2))
        { /* if */
          step=L_ERROR;
          break;
        }else if(!z_mt_n.check_part_b(w_s_n.s,cmd_s+"="))
        { /* if */
          step=L_ERROR;
          break;
        } /*endif*/
        job_part_s=w_s_n.s;
        step=L_NEXT;
        break;
      case	"PERMISSION":
      case	"JOB_PERMISSION":
        if(z_n.equal_b(program_s,""))
        { /* if */
          step=L_NEXT;
          break;
        }else if('M'==z_mt_n.program_c)
        { /* if */
          z_n.err_s="not use (i?_menu.txt)";
          step=L_ERROR;
          break;
        }else if('T'==z_mt_n.program_c)
        { /* if */
          z_n.err_s="not use (time-job)";
          step=L_ERROR;
          break;
        }else if(!data_set_b(w_s_n,2))
        { /* if */
          step=L_ERROR;
          break;
        }else if(!z_mt_n.check_permission_b(w_s_n.s,cmd_s+"="))
        { /* if */
          step=L_ERROR;
          break;
        } /*endif*/
        job_permission_default_s=job_permission_s=sql_permission_s=w_s_n.s;
        step=L_NEXT;
        break;
      // FROM takes "alias,table" and is accepted only while no table alias has been registered. It
      // is rejected when program_c is 'M' or 'J'. With fewer than two fields the line does
      // nothing.
      case	"FROM":
        if('M'==z_mt_n.program_c)
        { /* if */
          z_n.err_s="not use (i?_menu.txt)";
          step=L_ERROR;
          break;
        }else if('J'==z_mt_n.program_c)
        { /* if */
          z_n.err_s="not use (MENU)";
          step=L_ERROR;
          break;
        }else if(0<z_n.count(keep_alias_a))
        { /* if */
          z_n.err_s="only one (FROM)";
          step=L_ERROR;
          break;
        }else
        { /* if */
          sx=z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s,z_n.prog_n.i),',');
          if(1<z_n.count(sx))
          { /* if */
            table_alias_s=z_mt_n.alias_s(z_n.trim_s(sx[0]));
            table_s=z_n.trim_s(sx[1]);
            if(!set_table_b())
            { /* if */
              step=L_ERROR;
              break;
            } /*endif*/
          } /*endif*/
          step=L_NEXT;
          break;
        } /*endif*/
      case	"PROGRAM":
        if('M'==z_mt_n.program_c)
        { /* if */
          z_n.err_s="not use (i?_menu.txt)";
          step=L_ERROR;
          break;
        }else if('T'==z_mt_n.program_c)
        { /* if */
          z_n.err_s="not use (time-job)";
          step=L_ERROR;
          break;
        } /*endif*/
        // PROGRAM resets permissions and part to the menu values. program_s comes from the first
        // field, with empty meaning z_n.menu_kind_s, and it must be OUTPUT, INPUT or NOT. Until
        // this runs, program_s is empty and most commands and "=" lines are skipped.
        job_permission_default_s	=job_permission_s	=sql_permission_s	=z_n.menu_permission_s;
        job_part_s=z_n.part_s;
        sx=z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s,z_n.prog_n.i),',');
        program_s=z_n.upper_s(z_n.trim_s(sx[0]));
        if(z_n.equal_b(program_s,""))
        { /* if */
          program_s=z_n.menu_kind_s;
        } /*endif*/
        if(!z_n.equal_b(program_s,"OUTPUT","INPUT","NOT"))
        { /* if */
          z_n.err_s=z_n.equal_err_s;
          step=L_ERROR;
          break;
        } /*endif*/
        // PROGRAM opens the BEGIN entry of etc_a as the current section. Z_CANCEL_SELECT is set to
        // "+" and Z_CANCEL_WHERE to "-", except for OUTPUT, where they swap. All SQL clause
        // switches are turned on. Optional second and third fields give the main table alias and
        // name.
        sw_data=SW_ETC;
        section_data_n=(ii_data_l)z_n.get_n(etc_a,BEGIN);
        w_data_n=section_data_n;
        sel_s=z_n.inp_out_s;
        z_mt_n.set_name_data_b(z_n.sw_a,"Z_CANCEL_SELECT",
          !z_n.equal_b(program_s,"OUTPUT")?"+":"-");
        z_mt_n.set_name_data_b(z_n.sw_a,"Z_CANCEL_WHERE",
          !z_n.equal_b(program_s,"OUTPUT")?"-":"+");
        z_mt_n.set_name_data_b(z_n.sw_a,"ZZZZZZ_SQL_SELECT","+");
        z_mt_n.set_name_data_b(z_n.sw_a,"ZZZZZZ_SQL_FROM","+");
        z_mt_n.set_name_data_b(z_n.sw_a,"ZZZZZZ_SQL_LEFT","+");
        z_mt_n.set_name_data_b(z_n.sw_a,"ZZZZZZ_SQL_WHERE","+");
        z_mt_n.set_name_data_b(z_n.sw_a,"ZZZZZZ_SQL_GROUP","+");
        z_mt_n.set_name_data_b(z_n.sw_a,"ZZZZZZ_SQL_HAVING","+");
        z_mt_n.set_name_data_b(z_n.sw_a,"ZZZZZZ_SQL_ORDER","+");
        if(2<z_n.count(sx))
        { /* if*/
          table_alias_s=z_mt_n.alias_s(z_n.trim_s(sx[1]));
          table_s=z_n.trim_s(sx[2]);
          if(!set_table_b())
          { /* if */
            step=L_ERROR;
            break;
          } /*endif*/
        } /*endif*/
        step=L_NEXT;
        break;
      // The same REPEAT line both ends one loop and starts the next. If the REPEAT2 or REPEAT loop
      // still has counts left, it jumps back to that loop's start. Only once both are done does it
      // start a new loop. REPEAT0 also closes REPEAT0, and REPEAT2 closes only REPEAT2. This makes
      // REPEAT0 the outer level and REPEAT2 the inner one.
      case	"REPEAT":
        if(repeat2_cnt<repeat2_max)
        { /* if */
          step=L_REPEAT2;
          break;
        } /*endif*/
        repeat2_cnt=repeat2_max=repeat2_start=0;
        if(repeat_cnt<repeat_max)
        { /* if */
          step=L_REPEAT;
          break;
        } /*endif*/
        repeat_cnt=repeat_max=repeat_start=0;
        // repeat_set_b puts the last value in i_n and the first in j_n. The body starts at the
        // next line and runs once for each counter value from first to last: first 1 and last 3
        // give passes with 1, 2 and 3. If last is below first, no loop is set and the lines that
        // follow run once with the counter at 0.
        if(!repeat_set_b(i_n,j_n))
        { /* if */
          step=L_ERROR;
          break;
        }else if(i_n.i>=j_n.i)
        { /* if */
          repeat_max=i_n.i;
          repeat_cnt=j_n.i;
          repeat_start=program_cnt+3;
        } /*endif*/
        step=L_NEXT;
        break;
      case	"REPEAT0":
        if(repeat2_cnt<repeat2_max)
        { /* if */
          step=L_REPEAT2;
          break;
        } /*endif*/
        repeat2_cnt=repeat2_max=repeat2_start=0;
        if(repeat_cnt<repeat_max)
        { /* if */
          step=L_REPEAT;
          break;
        } /*endif*/
        repeat_cnt=repeat_max=repeat_start=0;
        if(repeat0_cnt<repeat0_max)
        { /* if */
          step=L_REPEAT0;
          break;
        } /*endif*/
        repeat0_cnt=repeat0_max=repeat0_start=0;
        if(!repeat_set_b(i_n,j_n))
        { /* if */
          step=L_ERROR;
          break;
        }else if(i_n.i>=j_n.i)
        { /* if */
          repeat0_max=i_n.i;
          repeat0_cnt=j_n.i;
          repeat0_start=program_cnt+3;
        } /*endif*/
        step=L_NEXT;
        break;
      case	"REPEAT2":
        if(repeat2_cnt<repeat2_max)
        { /* if */
          step=L_REPEAT2;
          break;
        } /*endif*/
        repeat2_cnt=repeat2_max=repeat2_start=0;
        if(!repeat_set_b(i_n,j_n))
        { /* if */
          step=L_ERROR;
          break;
        }else if(i_n.i>=j_n.i)
        { /* if */
          repeat2_max=i_n.i;
          repeat2_cnt=j_n.i;
          repeat2_start=program_cnt+3;
        } /*endif*/
        step=L_NEXT;
        break;
      // MINUS and PLUS take "%name" and set that switch to "-" or "+" in z_n.sw_a for the lines
      // that follow. A value shorter than two characters, or one not starting with "%", is an
      // error.
      case	"MINUS":
        if(!data_set_b(w_s_n,2))
        { /* if */
          step=L_ERROR;
          break;
        } /*endif*/
        z_mt_n.space_cut_v(w_s_n);
        if(z_n.length(w_s_n.s)<2 || '%'!=z_n.get_c(w_s_n.s,0))
        { /* if */
          step=L_ERROR;
          break;
        } /*endif*/
        z_mt_n.set_name_data_b(z_n.sw_a,z_n.substring_s(w_s_n.s,1),"-");
        step=L_NEXT;
        break;
      case	"PLUS":
        if(!data_set_b(w_s_n,2))
        { /* if */
          step=L_ERROR;
          break;
        } /*endif*/
        z_mt_n.space_cut_v(w_s_n);
        if(z_n.length(w_s_n.s)<2 || '%'!=z_n.get_c(w_s_n.s,0))
        { /* if */
          step=L_ERROR;
          break;
        } /*endif*/
        z_mt_n.set_name_data_b(z_n.sw_a,z_n.substring_s(w_s_n.s,1),"+");
        step=L_NEXT;
        break;
      // These lines take "alias,table[,other alias[,index]]". TABLE only registers a table. The
      // other commands also open a join and need the main table alias from PROGRAM or FROM. Every
      // alias must be new in keep_alias_a and is registered in table_a as "&alias".
      case	"FULL":
      case	"FULL2":
      case	"LEFT":
      case	"LEFT2":
      case	"RIGHT":
      case	"RIGHT2":
      case	"INNER2":
      case	"INNER":
      case	"COMMA":
      case	"TABLE":
        if(z_n.equal_b(program_s,""))
        { /* if */
          step=L_NEXT;
          break;
        } /*endif*/
        if(!z_n.equal_b(cmd_s,"TABLE"))
        { /* if */
          join_cmd_s=cmd_s;
          if(z_n.equal_b(table_alias_s,""))
          { /* if */
            z_n.err_s="not after(PROGRAM=...TABLE)";
            step=L_ERROR;
            break;
          } /*endif*/
        } /*endif*/
        sx=z_n.split_sx(z_n.substring_s(z_n.prog_s_n.s,z_n.prog_n.i),',');
        if(2>z_n.count(sx))
        { /* if */
          z_n.err_s="not found (,)";
          step=L_ERROR;
          break;
        } /*endif*/
        w_s_n.s=z_mt_n.alias_s(z_n.trim_s(sx[0]));
        for(w_i=0;w_i<z_n.count(keep_alias_a);w_i++)
        { /* while */
          if(z_n.equal_b(w_s_n.s,(string)z_n.get_n(keep_alias_a,w_i)))
          { /* if */
            z_n.err_s="find (same alias name) \"&"+w_s_n.s+"\"";
            step=L_ERROR;
            break;
          } /*endif*/
        } /*endwhile*/
        if(L_ERROR==step)
        { /* if */
          break;
        } /*endif*/
        z_n.add_v(keep_alias_a,w_s_n.s);
        z_n.add_v(keep_table_a,z_n.trim_s(sx[1]));
        if(0!=z_mt_n.sql_n.set_table(table_a,"&"+w_s_n.s,z_mt_n.edit_s(z_n.trim_s(sx[1])),z_n.inp_out_s,0))
        { /* if */
          step=L_ERROR;
          break;
        } /*endif*/
        // For a join, the alias is also added to join_alias_my_a. The other side defaults to the
        // list's first entry and otherwise must already be in the list.
        if(!z_n.equal_b(join_cmd_s,""))
        { /* if */
          for(w_i=0;w_i<z_n.count(join_alias_my_a);w_i++)
          { /*while */
            if(z_n.equal_b(w_s_n.s,(string)z_n.get_n(join_alias_my_a,w_i)))
            { /* if */
              z_n.err_s="find (same alias name) \"&"+w_s_n.s+"\"";
              step=L_ERROR;
              break;
            } /*endif*/
          } /*endwhile*/
          z_n.add_v(join_alias_my_a,w_s_n.s);
          join_table_s=z_n.trim_s(sx[1]);
          w_s_n.s=(2>=z_n.count(sx))?"":z_mt_n.alias_s(z_n.trim_s(sx[2]));
          if(z_n.equal_b(w_s_n.s,""))
          { /* if */
            w_s_n.s=(string)z_n.get_n(join_alias_my_a,0);
          }else
          { /* else */
            for(w_i=0;w_i<z_n.count(join_alias_my_a);w_i++)
            { /* if */
              if(z_n.equal_b(w_s_n.s,(string)z_n.get_n(join_alias_my_a,w_i)))
              { /* if */
                break;
              } /*endif*/
            } /*endwhile*/
            if(w_i==z_n.count(join_alias_my_a))
            { /* if */
              z_n.err_s="not found (alias name) (&"+w_s_n.s+") ";
              step=L_ERROR;
              break;
            } /*endif*/
          } /*endif*/
          if(L_ERROR==step)
          { /* if */
            break;
          } /*endif*/
          z_n.add_v(join_alias_other_a,w_s_n.s);
          // The index defaults to "0" and must be a number from 0 to 9. Each group of three in
          // sql_n.index_a whose first entry equals it adds its third entry to both key lists.
          // Index "*" and COMMA joins take no keys, and finding no key for the index is an error.
          w_s_n.s=(3>=z_n.count(sx))?"0":z_n.trim_s(sx[3]);
          if(!z_n.equal_b(w_s_n.s,"*")&& !z_n.equal_b(join_cmd_s,"COMMA"))
          { /* if */
            if(z_n.equal_b(w_s_n.s,""))
            { /* if */
              w_s_n.s="0";
            } /*endif*/
            w_i=z_n.to_int(w_s_n.s,'+',0,0);
            if(!z_n.return_b)
            { /* if */
              z_n.err_s="bad (index not plus) index("+w_s_n.s+")";
              step=L_ERROR;
              break;
            }else if(9<w_i)
            { /* if */
              z_n.err_s="over (index) ("+w_s_n.s+">9)";
              step=L_ERROR;
              break;
            } /*endif*/
            for(w_i=0;w_i<z_n.count(z_mt_n.sql_n.index_a);w_i+=3)
            { /* while */
              if(z_n.equal_b(w_s_n.s,(string)z_n.get_n(z_mt_n.sql_n.index_a,w_i)))
              { /* if */
                z_n.add_v(join_key_my_a,z_n.get_n(z_mt_n.sql_n.index_a,w_i+2));
                z_n.add_v(join_key_other_a,z_n.get_n(z_mt_n.sql_n.index_a,w_i+2));
              } /*endif*/
            } /*endwhile*/
            if(0==z_n.count(join_key_my_a))
            { /* if */
              z_n.err_s="not found (index) ("+w_s_n.s+")";
              step=L_ERROR;
              break;
            } /*endif*/
          } /*endif*/
        } /*endif*/
        step=L_NEXT;
        break;
      default:
        break;
      } /*endswitch*/
      // Only names the first switch did not handle get here. Before PROGRAM= they are skipped.
      if(L_COMMAND!=step)
      { /* if */
        continue;
      } /*endif*/
      if(z_n.equal_b(program_s,""))
      { /* if */
        step=L_NEXT;
        continue;
      } /*endif*/
      switch(cmd_s)
      { /* switch */
      // WORK adds a new data item to work_a, makes it current and goes to L_MARK to read its
      // marks, name and sizes. sw_data is saved here and restored at the end of L_DATA_SET.
      case	"WORK":
        sw_data_save=sw_data;
        sw_data=SW_WORK;
        z_n.add_v(work_a, w_data_n=new ii_data_l(z_n) );
        step=L_MARK;
        break;
      case	"CONTROL":
        // CONTROL takes comma-separated options up to a tab, and empty items are ignored. Each
        // option must be in CONTROL_SX and sets its CONTROL_IX flag. SQL options must also pass
        // menu_check_b, and they select sel_s or sel_test_s.
        z_mt_n.edit_b(z_n.prog_s_n,z_n.prog_s_n.s);
        z_n.prog_word_b(w_s_n,"\t");
        sx=z_n.split_sx(z_n.upper_s(w_s_n.s),',');
        for(w_i=0;w_i<z_n.count(sx);w_i++)
        { /* while */
          if(z_n.equal_b(z_n.trim_s(sx[w_i]),""))
          { /* if */
            continue;
          } /*endif*/
          if(-1==(j=z_n.index(CONTROL_SX,z_n.trim_s(sx[w_i]))))
          { /* if */
            z_n.err_s="bad (control) ("+z_n.trim_s(sx[w_i])+")";
            step=L_ERROR;
            break;
          }else
          { /* else */
            CONTROL_IX[j]=1;
            if(z_n.equal_b(j,C_SQL_DBO,C_SQL_D,C_SQL_OUT,C_SQL_O,C_SQL_LOGIN,C_SQL_TEST))
            { /* if */
              if(!z_mt_n.menu_check_b("CONTROL="+z_n.trim_s(sx[w_i])))
              { /* if */
                step=L_ERROR;
                break;
              } /*endif*/
              if(z_n.equal_b(j,C_SQL_DBO,C_SQL_D))
              { /* if */
                sel_s="DBO";
              }else if(z_n.equal_b(j,C_SQL_OUT,C_SQL_O))
              { /* if */
                sel_s="OUT";
              }else if(C_SQL_LOGIN==j)
              { /* if */
                sel_s="LOGIN";
              }else if(C_SQL_TEST==j)
              { /* if */
                sel_test_s="TEST";
              } /*endif*/
            } /*endif*/
          } /*endif*/
        } /*endwhile*/
        if(L_ERROR!=step)
        { /* if */
          step=L_NEXT;
        } /*endif*/
        break;
      default:
        break;
      } /*endswitch*/
      // After CONTROL, L_NEXT falls through the blocks below to the advance. After WORK, L_MARK
      // continues below. An unknown name stays at L_COMMAND and reaches the check below.
      if(L_ERROR<=step)
      { /* if */
        continue;
      } /*endif*/
    } /*endif*/

    if(L_COMMAND_CHECK>=step)
    { /* if */
      // A name that is empty or starts with a NUL character is skipped. Any other unhandled name
      // is reported as a bad command.
      if(z_n.equal_b(cmd_s,"") ||(0<z_n.length(cmd_s)&&0==z_n.get_c(cmd_s,0)))
      { /* if */
        step=L_NEXT;
        continue;
      }else
      { /* else */
        z_n.err_s="bad (command) ("+cmd_s+")";
        step=L_ERROR;
        continue;
      } /*endif*/
    } /*endif*/

    if(L_MARK>=step)
    { /* if */
      // An optional "{marks,alias,filler,color}" group may come before the data name. Without it,
      // sx is built from an empty string, so the fields below keep their defaults.
      z_mt_n.edit_b(z_n.prog_s_n,z_n.prog_s_n.s);
      if(!z_n.prog_left_b("{"))
      { /* if */
        sx=z_n.split_sx("",',');
        step=L_NAME;
        continue;
      }else if(!z_n.prog_word_b(w_s_n,"}"))
      { /* if */
        step=L_ERROR;
        continue;
      }else if(!z_mt_n.edit_b(w_s_n,w_s_n.s))
      { /* if */
        step=L_ERROR;
        continue;
      }else
      { /* else */
        sx=z_n.split_sx(w_s_n.s,',');
      } /*endif*/
    } /*endif*/

    if(L_NAME>=step)
    { /* if */
      // Marks are read one character at a time with spaces removed, and each group may be set
      // once. K or * set mark1. O, N, /, ! or # set mark2, and O also sets color L. mark3 is built
      // from <, > and =, or takes one of L, I, E, A, C, D. G sets mark4, and a digit 1-9 sets
      // mark5. For example, "K<=" and "<>" are accepted, while "=>" and "KK" give L_ERR_MARK.
      w_s_n.s=z_n.replace_s(z_n.upper_s(z_n.trim_s(sx[0]))," ","");
      if(!z_n.equal_b(z_n.trim_s(sx[0]),""))
      { /* if */
        for(w_i=0;z_n.length(w_s_n.s)>w_i;w_i++)
        { /* while */
          if(z_n.equal_b(z_n.get_c(w_s_n.s,w_i),'K','*'))
          { /* if */
            if(' '==w_data_n.mark1_c)
            { /* if */
              w_data_n.mark1_c=z_n.get_c(w_s_n.s,w_i);
            }else
            { /* else */
              step=L_ERR_MARK;
              break;
            } /*endif*/
          }else if(z_n.equal_b(z_n.get_c(w_s_n.s,w_i),'O','N','/','!','#'))
          { /* if */
            if(' '==w_data_n.mark2_c)
            { /* if */
              w_data_n.mark2_c=z_n.get_c(w_s_n.s,w_i);
              if('O'==z_n.get_c(w_s_n.s,w_i))
              { /* if */
                w_data_n.org_color_v("L",z_n);
              } /*endif*/
            }else
            { /* else */
              step=L_ERR_MARK;
              break;
            } /*endif*/
          }else if('='==z_n.get_c(w_s_n.s,w_i))
          { /* if */
            if(z_n.equal_b(w_data_n.mark3_s,"","<",">"))
            { /* if */
              w_data_n.mark3_s+=z_n.get_c(w_s_n.s,w_i);
            }else
            { /* else */
              step=L_ERR_MARK;
              break;
            } /*endif*/
          }else if('>'==z_n.get_c(w_s_n.s,w_i))
          { /* if */
            if(z_n.equal_b(w_data_n.mark3_s,"","<"))
            { /* if */
              w_data_n.mark3_s+=z_n.get_c(w_s_n.s,w_i);
            }else
            { /* else */
              step=L_ERR_MARK;
              break;
            } /*endif*/
          }else if(z_n.equal_b(z_n.get_c(w_s_n.s,w_i),'<','L','I','E','A','C','D'))
          { /* if */
            if(z_n.equal_b(w_data_n.mark3_s,""))
            { /* if */
              w_data_n.mark3_s+=z_n.get_c(w_s_n.s,w_i);
            }else
            { /* else */
              step=L_ERR_MARK;
              break;
            } /*endif*/
          }else if('G'==z_n.get_c(w_s_n.s,w_i))
          { /* if */
            if(z_n.equal_b(w_data_n.mark4_s,""))
            { /* if */
              w_data_n.mark4_s+=z_n.get_c(w_s_n.s,w_i);
            }else
            { /* else */
              step=L_ERR_MARK;
              break;
            } /*endif*/
          }else if('1'<=z_n.get_c(w_s_n.s,w_i)&&'9'>=z_n.get_c(w_s_n.s,w_i))
          { /* if */
            if(0==w_data_n.mark5)
            { /* if */
              w_data_n.mark5=z_n.to_int(z_n.get_c(w_s_n.s,w_i));
            }else
            { /* else */
              step=L_ERR_MARK;
              break;
            } /*endif*/
          }else
          { /* else */
            step=L_ERR_MARK;
            break;
          } /*endif*/
        } /*endwhile*/
      } /*endif */
      if(L_ERR_MARK==step)
      { /* if */
        continue;
      } /*endif*/
      if(1<z_n.count(sx)&&!z_n.equal_b(z_n.trim_s(sx[1]),""))
      { /* if */
        w_data_n.alias_s=z_n.trim_s(sx[1]);
      } /*endif*/
      if(2<z_n.count(sx)&&!z_n.equal_b(z_n.trim_s(sx[2]),""))
      { /* if */
        // The filler in sx[2] must convert, or the line ends in L_ERR_FILLER. The color comes from
        // sx[3].
        w_data_n.filler=z_n.to_int(z_n.trim_s(sx[2]),'+',0,1);
        if(!z_n.return_b)
        { /* if */
          step=L_ERR_FILLER;
          continue;
        } /*endif*/
      } /*endif*/
      if(3<z_n.count(sx)&&!z_n.equal_b(z_n.trim_s(sx[3]),""))
      { /* if */
        w_data_n.org_color_v(z_n.trim_s(sx[3]),z_n);
      } /*endif*/
      // The data name is the text up to "{", or the rest of the line when no "{" follows.
      if(!z_n.prog_word_b(w_s_n,"{")&&z_n.length(z_n.prog_s_n.s)>z_n.prog_n.i)
      { /* if */
        w_s_n.s=z_n.substring_s(z_n.prog_s_n.s,z_n.prog_n.i);
        z_n.prog_n.i=z_n.length(z_n.prog_s_n.s);
      } /*endif*/
      w_s_n.s=z_n.upper_s(w_s_n.s);
      int sw_top=0;
      // A name may not start with a digit and may not contain "-" anywhere, because the "-" test
      // sits outside the first-character condition. For example, "1AB" fails at [1] and "A-B"
      // fails at [2].
      for(int k=0;k<z_n.length(w_s_n.s);k++)
      { /* while */
        if(0==sw_top&&('0'<=z_n.get_c(w_s_n.s,k)&&'9'>=z_n.get_c(w_s_n.s,k))
          || z_n.get_c(w_s_n.s,k)=='-')
        { /* if */
          z_n.err_s="bad (data name) ["+(k+1)+"]='"+z_n.get_c(w_s_n.s,k)+"'";
          step=L_ERROR;
          break;
        } /*endif*/
        sw_top=1;
      } /*endwhile*/
      if(L_ERROR==step)
      { /* if */
        continue;
      } /*endif */
      if(z_n.starts_with_b(w_s_n.s,"_")||z_n.starts_with_b(w_s_n.s,"#")||z_n.starts_with_b(w_s_n.s,"&")
                             ||z_n.starts_with_b(w_s_n.s,"@")||z_n.starts_with_b(w_s_n.s,"!")
                             ||z_n.starts_with_b(w_s_n.s,"^"))
      { /* if */
        z_n.err_s="bad (data name _..,#..,&..,@..,!..,^..) ("+w_s_n.s+") ";
        step=L_ERROR;
        continue;
      } /*endif*/

      // "$name" reuses an existing data item. It is allowed for commands other than DATA, or for
      // DATA under PROGRAM=NOT. When set_old_data_data_b finds the item, "SET{name=$name};" is
      // appended to the BEGIN section. When it does not, the name is bad only if program_list_n.a
      // has more than one entry.
      if(z_n.starts_with_b(w_s_n.s,"$"))
      { /* if */
        w_s_n.s=z_n.trim_s(z_n.substring_s(w_s_n.s,1));
        if(true==(z_n.equal_b(program_s,"NOT")&&z_n.equal_b(cmd_s,"DATA"))
                  ||false==z_n.equal_b(cmd_s,"DATA"))
        { /* if */
          bool sw_old_b=set_old_data_data_b(w_s_n.s);
          w_data_n.data_s=set_data_data_s;
          data_type_n.c=set_data_type_c;
          if(false==sw_old_b)
          { /* if */
            if(1<z_n.count(z_mt_n.program_list_n.a))
            { /* if */
              step=L_ERR_NAME;
              continue;
            } /*endif*/
          }else
          { /* if */
            ii_data_l w_begin_data_n=(ii_data_l)z_n.get_n(etc_a,BEGIN);
            w_begin_data_n.section1_s+="SET{"+w_s_n.s+"=$"+w_s_n.s+"};";
          } /*endif*/
        }else
        { /* if */
          step=L_ERR_NAME;
          continue;
        } /*endif*/
      } /*endif*/
      if(z_n.equal_b(w_s_n.s,""))
      { /* if */
        z_n.err_s="data name is null";
        step=L_ERROR;
        continue;
      }else if(find_name_b(w_s_n.s))
      { /* if */
        z_n.err_s="same (data name) \""+w_s_n.s+"\"";
        step=L_ERROR;
        continue;
      } /*endif*/
      w_data_n.name_s=w_s_n.s;
      // The title is the text after the first '_' of the dotted name, or the whole name when there
      // is none, since index -1 gives start 0.
      w_s=z_n.dot_string_s(w_data_n.name_s);
      w_i=z_n.index(w_s,'_');
      w_data_n.title_s=z_n.substring_s(w_s,w_i+1);
      if(!z_n.prog_word_b(w_s_n,"}"))
      { /* if */
       step=L_ERROR;
       continue;
      }else if(!z_mt_n.edit_b(w_s_n,w_s_n.s))
      { /* if */
        step=L_ERROR;
        continue;
      } /*endif*/
      sx=z_n.split_sx(w_s_n.s,',');
      // Size fields starting with "$" are replaced through get_data_b before conversion. A failed
      // lookup is an error.
      for(w_i=0;z_n.count(sx)>w_i;w_i++)
      { /* while */
        w_s_n.s=z_n.trim_s(sx[w_i]);
        if(!z_n.equal_b(w_s_n.s,"")&& '$'==z_n.get_c(w_s_n.s,0))
        { /* if */
          ii_zz_l w_get_data_n=new ii_zz_l();
          bool sw_get_b=get_data_b(w_get_data_n,w_get_type_n,w_s_n.s);
          sx[w_i]=w_get_data_n.s;
          if(false==sw_get_b)
          { /* if */
            step=L_ERROR;
            break;
          } /*endif*/
        } /*endif*/
      } /*endwhile*/
      if(L_ERROR==step)
      { /* if */
        continue;
      } /*endif*/
      // sx[0] gives length1 and sx[1] gives length2. Each must convert, or the line ends in
      // L_ERROR.
      w_data_n.length1=z_n.to_int(z_n.trim_s(sx[0]),'+',0,1);
      if(!z_n.return_b)
      { /* if */
        step=L_ERROR;
        continue;
      } /*endif*/
      if(1<z_n.count(sx))
      { /* if */
        w_data_n.length2=z_n.to_int(z_n.trim_s(sx[1]),'+',0,1);
        if(!z_n.return_b)
        { /* if */
          step=L_ERROR;
          continue;
        } /*endif*/
      } /*endif*/
      if(2<z_n.count(sx))
      { /* if */
        // A missing type1 becomes " ". A type1 longer than one character may not contain +, -, D,
        // F, T or E, which must stand alone.
        w_data_n.type1_s=!z_n.equal_b(z_n.trim_s(sx[2]),"")?z_n.trim_s(sx[2]):" ";
        if(1<z_n.length(w_data_n.type1_s))
        { /* if */
          if(-1!=z_n.index(w_data_n.type1_s,'+'))
          { /* if */
            step=L_ERR_TYPE1;
            continue;
          }else if(-1!=z_n.index(w_data_n.type1_s,'-'))
          { /* if */
            step=L_ERR_TYPE1;
            continue;
          }else if(-1!=z_n.index(w_data_n.type1_s,'D'))
          { /* if */
            step=L_ERR_TYPE1;
            continue;
          }else if(-1!=z_n.index(w_data_n.type1_s,'F'))
          { /* if */
            step=L_ERR_TYPE1;
            continue;
          }else if(-1!=z_n.index(w_data_n.type1_s,'T'))
          { /* if */
            step=L_ERR_TYPE1;
            continue;
          }else if(-1!=z_n.index(w_data_n.type1_s,'E'))
          { /* if */
            step=L_ERR_TYPE1;
            continue;
          } /*endif*/
        } /*endif*/
      } /*endif*/
      if(3<z_n.count(sx))
      { /* if */
        // Numeric types + and - accept type2 C, Z or E. Other types accept I, L, K, X, *, # or R.
        w_s_n.s=z_n.upper_s(z_n.trim_s(sx[3]));
        if(!z_n.equal_b(w_s_n.s,""))
        { /* if */
          if(z_n.equal_b(w_data_n.type1_s,"+","-"))
          { /* if */
            if(z_n.equal_b(w_s_n.s,"C","Z","E"))
            { /* if */
              w_data_n.type2_c=z_n.get_c(w_s_n.s,0);
            }else
            { /* else */
              step=L_ERR_TYPE2;
              continue;
            } /*endif*/
          }else
          { /* else */
            if(z_n.equal_b(w_s_n.s,"I","L","K","X","*","#","R"))
            { /* if */
              w_data_n.type2_c=z_n.get_c(w_s_n.s,0);
            }else
            { /* else */
              step=L_ERR_TYPE2;
              continue;
            } /*endif*/
          } /*endif*/
        } /*endif*/
      } /*endif */
      // mark5 adds to length1. length0 is the display width, capped at 80 unless mark2 is 'N'. A
      // zero length skips the width rules and goes straight to the options.
      w_data_n.length1+=w_data_n.mark5;
      w_data_n.length0=w_data_n.length1;
      if(0==w_data_n.length0)
      { /* if */
        step=L_OPTION;
        continue;
      } /*endif*/
      if('N'!=w_data_n.mark2_c)
      { /* if */
        if(80<w_data_n.length1)
        { /* if */
          w_data_n.length0=80;
        } /*endif*/
      } /*endif*/
      switch(z_n.get_c(w_data_n.type1_s,0))
      { /* switch */
      case		'-':
      case		'+':
        // For example, with length1 7, length2 2, type1 '-' and type2 blank, the width goes 7,
        // then 8 for the sign, 9 for the decimal point, and 10 for (7-1-2)/3=1 separator. When
        // length1 equals length2, one more column is added. C and E take no separators.
        if('-'==z_n.get_c(w_data_n.type1_s,0))
        { /* if */
          w_data_n.length0++;
        } /*endif*/
        if(0<w_data_n.length2)
        { /* if */
          w_data_n.length0+=1;
        } /*endif*/
        if(!z_n.equal_b(w_data_n.type2_c,'C','E'))
        {
          w_data_n.length0+=(w_data_n.length1-1-w_data_n.length2)/3;
        } /*endif*/
        if(w_data_n.length1==w_data_n.length2)
        {
          w_data_n.length0+=1;
        } /*endif*/
        break;
      case		'D':
        // For D, widths 8-9 become 10. For E and T, 8-9 become 10, 12-13 become 16, 14-16 become
        // 19 and 17-22 become 23. Other widths stay unchanged.
        if((7<w_data_n.length0)&&(10>w_data_n.length0))
        { /* if */
          w_data_n.length0=10;
        } /*endif*/
        break;
      case		'E':
      case		'T':
        if((7<w_data_n.length0)&&(10>w_data_n.length0))
        { /* if */
          w_data_n.length0=10;
        } /*endif*/
        if((11<w_data_n.length0)&&(14>w_data_n.length0))
        { /* if */
          w_data_n.length0=16;
        }else if((13<w_data_n.length0)&&(17>w_data_n.length0))
        { /* if */
          w_data_n.length0=19;
        }else if((16<w_data_n.length0)&&(23>w_data_n.length0))
        { /* if */
          w_data_n.length0=23;
        } /*endif*/
        break;
      default:
        break;
      } /*endswitch*/
    } /*endif*/

    if(L_OPTION>=step)
    { /* if */
      // Up to six "{...}" groups can follow, in fixed order: check_s, check2_s, message_s,
      // dictionary_check_s, dictionary_table_s and dictionary_left_s. A group opening with "{{"
      // starts the section and ends option reading. The position after the first "{" is saved and
      // restored when no second "{" follows.
      if(z_n.prog_left_b("{"))
      { /* if */
        w_section_start=z_n.prog_n.i;
        if(z_n.prog_left_b("{"))
        { /* if */
          step=L_SECTION_START;
          continue;
        }else
        { /* else */
          z_n.prog_n.i=w_section_start;
          if(!z_n.prog_word_b(w_s_n,"}"))
          { /* if */
            step=L_ERROR;
            continue;
          }else
          { /* else */
            w_data_n.check_s=w_s_n.s;
          } /*endif*/
        } /*endif*/
      }/*endif*/

      if(z_n.prog_left_b("{"))
      { /* if */
        w_section_start=z_n.prog_n.i;
        if(z_n.prog_left_b("{"))
        { /* if */
          step=L_SECTION_START;
          continue;
        }else
        { /* else */
          z_n.prog_n.i=w_section_start;
          if(!z_n.prog_word_b(w_s_n,"}"))
          { /* if */
            step=L_ERROR;
            continue;
          }else
          { /* else */
            w_data_n.check2_s=w_s_n.s;
          } /*endif*/
        } /*endif*/
      }/*endif*/

      if(z_n.prog_left_b("{"))
      { /* if */
        w_section_start=z_n.prog_n.i;
        if(z_n.prog_left_b("{"))
        { /* if */
          step=L_SECTION_START;
          continue;
        }else
        { /* else */
          z_n.prog_n.i=w_section_start;
          if(!z_n.prog_word_b(w_s_n,"}"))
          { /* if */
            step=L_ERROR;
            continue;
          }else
          { /* else */
            w_data_n.message_s=w_s_n.s;
          } /*endif*/
        } /*endif*/
      }/*endif*/

      if(z_n.prog_left_b("{"))
      { /* if */
        w_section_start=z_n.prog_n.i;
        if(z_n.prog_left_b("{"))
        { /* if */
          step=L_SECTION_START;
          continue;
        }else
        { /* else */
          z_n.prog_n.i=w_section_start;
          if(!z_n.prog_word_b(w_s_n,"}"))
          { /* if */
            step=L_ERROR;
            continue;
          }else
          { /* else */
            w_data_n.dictionary_check_s=w_s_n.s;
          } /*endif*/
        } /*endif*/
      }/*endif*/

      if(z_n.prog_left_b("{"))
      { /* if */
        w_section_start=z_n.prog_n.i;
        if(z_n.prog_left_b("{"))
        { /* if */
          step=L_SECTION_START;
          continue;
        }else
        { /* else */
          z_n.prog_n.i=w_section_start;
          if(!z_n.prog_word_b(w_s_n,"}"))
          { /* if */
            step=L_ERROR;
            continue;
          }else
          { /* else */
            w_data_n.dictionary_table_s=w_s_n.s;
          } /*endif*/
        } /*endif*/
      }/*endif*/

      if(z_n.prog_left_b("{"))
      { /* if */
        w_section_start=z_n.prog_n.i;
        if(z_n.prog_left_b("{"))
        { /* if */
          step=L_SECTION_START;
          continue;
        }else
        { /* else */
          z_n.prog_n.i=w_section_start;
          if(!z_n.prog_word_b(w_s_n,"}"))
          { /* if */
            step=L_ERROR;
            continue;
          }else
          { /* else */
            w_data_n.dictionary_left_s=w_s_n.s;
          } /*endif*/
        } /*endif*/
      }/*endif*/

      w_section_start=z_n.prog_n.i;
      // When only one "{" matched, prog_left_b has already moved past it, so the position is
      // restored before L_DATA_SET.
      if(z_n.prog_left_b("{")&&z_n.prog_left_b("{"))
      { /* if */
        step=L_SECTION_START;
      }else
      { /* else */
        z_n.prog_n.i=w_section_start;
        step=L_DATA_SET;
      } /*endif*/
    }else
    { /* else */
      if(L_SECTION_START>=step)
      { /* if */
        // Section text between "{{" and "}}" may contain a single "}". L_SECTION_END reads up to
        // each "}" and repeats until one is directly followed by another. Re-entering at
        // L_SECTION_END skips this line, so the start is kept. For example, "{{A}B}}" gives
        // section1_s "A}B".
        w_section_start=z_n.prog_n.i;
      } /*endif*/
      if(L_SECTION_END>=step)
      { /* if */
        if(!z_n.prog_word_b(w_s_n,"}"))
        { /* if */
          step=L_ERROR;
          continue;
        } /*endif*/
        w_section_end=z_n.prog_n.i;
        if(!z_n.prog_left_b("}"))
        { /* if */
          step=L_SECTION_END;
          continue;
        } /*endif*/
        w_data_n.section1_s=z_n.trim_s(z_n.substring_s(z_n.prog_s_n.s,w_section_start,w_section_end-w_section_start-1));
      } /*endif*/
      if(L_DATA_SET>=step)
      { /* if */
        if(z_n.length(z_n.prog_s_n.s)>z_n.prog_n.i)
        {
          // Any text left on the line replaces the title taken from the name.
          w_data_n.title_s=z_n.substring_s(z_n.prog_s_n.s,z_n.prog_n.i);
        } /*endif*/
        // Names starting with "Z_" default to mark1 '*' and, when mark2 is blank, mark2 'O'.
        if(' '==w_data_n.mark1_c&&z_n.starts_with_b(w_s,"Z_"))
        { /* if */
          w_data_n.mark1_c='*';
          if(' '==w_data_n.mark2_c)
          { /* if */
            w_data_n.mark2_c='O';
          } /*endif*/
        } /*endif*/
        // Key items (K) other than WORK are added to program_name_key_s, and DATA items also set
        // data_key_cnt to the last index of data_a. Unmarked DATA items go to program_name_data_s
        // and turn CONTROL_IX[C_3] from 2 to 0.
        if('K'==w_data_n.mark1_c&& !z_n.equal_b(cmd_s,"WORK"))
        { /* if */
          if(z_n.equal_b(cmd_s,"DATA"))
          { /* if */
            data_key_cnt=z_n.count(data_a)-1;
          } /*endif*/
          program_name_key_s+=program_name_key_sep_s+w_s;
          program_name_key_sep_s=",";
        }else if(' '==w_data_n.mark1_c&&z_n.equal_b(cmd_s,"DATA"))
        { /* if */
          program_name_data_s+=program_name_data_sep_s+w_s;
          program_name_data_sep_s=",";
          if(2==CONTROL_IX[C_3])
          { /* if */
            CONTROL_IX[C_3]=0;
          } /*endif*/
        } /*endif*/
        if(z_n.equal_b(cmd_s,"DATA"))
        { /* if */
          data_all_s+=((!z_n.equal_b(data_all_s,""))?",":"")+w_data_n.name_s;
          data_all_sql_s+=((!z_n.equal_b(data_all_sql_s,""))?",":"")+z_mt_n.set_alias_column_name_s(w_data_n.name_s);
        } /*endif*/
        // A mark2 of blank, '/', '!' or '#' makes this item the last input item of data_a or
        // set_a.
        if(z_n.equal_b(w_data_n.mark2_c,' ','/','!','#'))
        { /* if */
          if(z_n.equal_b(cmd_s,"DATA"))
          { /* if */
            data_input_end_cnt=z_n.count(data_a)-1;
          }else if(z_n.equal_b(cmd_s,"SET"))
          { /* if */
            set_input_end_cnt=z_n.count(set_a)-1;
          } /*endif*/
        } /*endif*/
        int w_clear=0;
        ii_zz_l
          w_alias1_n	=new ii_zz_l(),
          w_alias2_n	=new ii_zz_l(),
          w_all_index_n	=new ii_zz_l(),
          sw_all_index_n	=new ii_zz_l();
        // alias_s fills the four flags for the current item and returns its alias in z_n.x_s,
        // which is used below to build "&alias.TABLE".
        z_n.x_s=z_mt_n.alias_s(w_alias1_n,w_alias2_n,w_all_index_n,sw_all_index_n,w_data_n);
        ii_zz_l
          w_dic_table_n	=new ii_zz_l(),
          w_table_n	=new ii_zz_l(),
          w_table_data_n	=new ii_zz_l(),
          w_table_type_n	=new ii_zz_l();
        // For dictionary items (SECTION1, SECTION2, or text starting with SELECT or LISTBOX), the
        // section and checks are cleared when the dictionary table equals the main table and
        // CONTROL_IX[C_SAME] is 0, or when sw_all_index_n.i is 0. Otherwise the table behind
        // "&alias.TABLE" must equal the dictionary table.
        if(z_n.equal_b(w_data_n.dictionary_check_s,"SECTION1","SECTION2")
          || z_n.starts_with_b(w_data_n.dictionary_check_s,"SELECT")
          || z_n.starts_with_b(w_data_n.dictionary_check_s,"LISTBOX"))
        { /* if */
          z_mt_n.edit_b(w_dic_table_n,w_data_n.dictionary_table_s);
          z_mt_n.edit_b(w_table_n,table_s);
          if(z_n.equal_b(w_dic_table_n.s,w_table_n.s)&& 0==CONTROL_IX[C_SAME]
             || 0==sw_all_index_n.i)
          { /* if */
            w_clear=9;
            w_data_n.section1_s="";
          }else if(get_data_b(w_table_data_n,w_table_type_n,"&"+z_n.x_s+".TABLE"))
          { /* if */
            z_mt_n.edit_b(w_table_n,w_table_data_n.s);
            if(!z_n.equal_b(w_dic_table_n.s,w_table_n.s))
            { /* if */
              z_n.err_s="not equal (table name) (&"+z_n.x_s+")!='"+z_n.dot_string_s(w_dic_table_n.s)+"'";
              step=L_ERROR;
              continue;
            } /*endif*/
            if(0!=w_all_index_n.i || 0!=w_alias1_n.i || z_n.equal_b(w_data_n.mark2_c,'O','N'))
            { /* if */
              // When the item has an index or alias, or mark2 is O or N, SELECT, LISTBOX, O and N
              // drop section1_s. A SECTION2 section starting "SQL_SET{" loses only the text inside
              // the braces: "SQL_SET{A=B}X" becomes "SQL_SET{}X", since the '}' at index 11 is
              // past 7.
              if(z_n.starts_with_b(w_data_n.dictionary_check_s,"SELECT")
                || z_n.starts_with_b(w_data_n.dictionary_check_s,"LISTBOX")
                || z_n.equal_b(w_data_n.mark2_c,'O','N'))
              { /* if */
                w_data_n.section1_s="";
              }else if(z_n.equal_b(w_data_n.dictionary_check_s,"SECTION2")
                && z_n.starts_with_b(w_data_n.section1_s,"SQL_SET{"))
              { /* if */
                if(7<(w_index=z_n.index(w_data_n.section1_s,'}')))
                { /* if */
                  w_data_n.section1_s=z_n.substring_s(w_data_n.section1_s,0,8)
                    +z_n.substring_s(w_data_n.section1_s,w_index);
                } /*endif*/
              } /*endif*/
            } /*endif*/
          } /*endif*/
        }else
        { /* if */
          // Non-dictionary items drop a check2_s starting "SELECT ". When w_alias2_n.i is
          // non-zero, they also drop their section and both checks.
          if(z_n.starts_with_b(z_n.trim_s(z_n.upper_s(w_data_n.check2_s)),"SELECT "))
          { /* if */
            w_data_n.check2_s="";
          } /*endif*/
          if(0!=w_alias2_n.i)
          { /* if */
            w_data_n.section1_s=w_data_n.check_s=w_data_n.check2_s="";
          } /*endif*/
        } /*endif*/
        if(9==w_clear)
        { /* if */
          w_data_n.section1_s=w_data_n.check2_s=w_data_n.check_s="";
        } /*endif*/
        if(z_n.equal_b(cmd_s,"WORK"))
        { /* if */
          sw_data=sw_data_save;
        } /*endif*/
      } /*endif*/
      if(L_NEXT>=step)
      { /* if */
        // L_NEXT moves to the next group of three entries.
        program_cnt+=3;
      } /*endif*/
      if(L_COPY_END>=step)
      { /* if */
        // When the innermost COPY range end is reached, reading resumes at the saved position and
        // both stacks pop. step stays at L_COPY_END, so an enclosing COPY that ends at the same
        // point is popped next. The saved position is already past the COPY line, so no further
        // advance is needed.
        if(0<z_n.count(copy_end_a)
          && (int)z_n.get_n(copy_end_a,z_n.count(copy_end_a)-1)<=program_cnt)
        { /* if */
          program_cnt=(int)z_n.get_n(copy_save_a,z_n.count(copy_save_a)-1);
          z_n.remove_v(copy_end_a,z_n.count(copy_end_a)-1);
          z_n.remove_v(copy_save_a,z_n.count(copy_save_a)-1);
          step=L_COPY_END;
        }else
        { /* else */
          step=L_BEGIN;
        } /*endif*/
      }else if(L_REPEAT>=step)
      { /* if */
        // The counter goes up before the jump back to the first line of the body, so the next pass
        // runs with the new value.
        repeat_cnt++;
        program_cnt=repeat_start;
        step=L_BEGIN;
      }else if(L_REPEAT0>=step)
      { /* if */
        repeat0_cnt++;
        program_cnt=repeat0_start;
        step=L_BEGIN;
      }else if(L_REPEAT2>=step)
      { /* if */
        repeat2_cnt++;
        program_cnt=repeat2_start;
        step=L_BEGIN;
      }else if(L_FINISH>=step)
      { /* if */
        // At the end of the text, a loop with counts left continues without a closing line,
        // checking REPEAT2 first, then REPEAT, then REPEAT0. Only when none is left does the
        // method succeed.
        if(repeat2_cnt<repeat2_max)
        { /* if */
          step=L_REPEAT2;
        }else if(repeat_cnt<repeat_max)
        { /* if */
          step=L_REPEAT;
        }else if(repeat0_cnt<repeat0_max)
        { /* if */
          step=L_REPEAT0;
        }else
        { /* else */
          return true;
        } /*endif*/
      } /*endif*/
    } /*endif*/
  } /*endif*/
} /*endwhile*/

if(L_ERR_NAME==step)
{ /* if */
  // Each error step builds its message from the value that failed. The bad-mark message reads w_i,
  // which still holds the index of the rejected mark character.
  z_n.err_s="bad name \""+w_s_n.s+"\"";
}else if(L_ERR_TYPE1==step)
{ /* if */
  z_n.err_s="bad type1 \""+z_n.trim_s(sx[2])+"\"";
}else if(L_ERR_TYPE2==step)
{ /* if */
  z_n.err_s="bad type2 \""+z_n.trim_s(sx[3])+"\"";
}else if(L_ERR_MARK==step)
{ /* if */
  z_n.err_s="bad mark \""+z_n.get_c(w_s_n.s,w_i)+"\"";
}else if(L_ERR_FILLER==step)
{ /* if */
  z_n.err_s="not numeric or < 1 filler \""+z_n.trim_s(sx[2])+"\"";
} /*endif */
if(L_ERROR<=step)
{ /* if */
  // err2_s holds the program name chosen by the line's number (0 is replaced by 9, and it is empty
  // when no such name exists). After it come the sequence padded to six digits and the line text;
  // for example, sequence "12" shows as "[000012]".
  if(z_n.equal_b(w_prog_no_s,""))
  { /* if */
    z_n.err2_s="";
  }else
  { /* else */
    w_i=z_n.to_int(w_prog_no_s);
    if(0==w_i)
    { /* if */
      w_i=9;
    } /*endif*/
    z_n.err2_s=(z_n.count(z_n.program_name_a)<=w_i)?"":(string)z_n.get_n(z_n.program_name_a,w_i);
    z_n.err2_s+=" ["+z_n.pad_start_s(seq_s,6,'0')+"] "+z_n.prog_s_n.s;
  } /*endif*/
  z_n.err3_s="";
  // The abort flag tells the caller the parse stopped on an error.
  z_mt_n.sw_err=z_n.SW_ABORT;
  return false;
} /*endif*/
return false;
} /* EOF fetch_b */

}; /* EOF class ii_program_l */
