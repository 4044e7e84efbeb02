//«««1
public partial class ii_program_l {
/// <summary>
/// Gives the base table a default alias of X1 when none is set. It then adds one entry to each of
/// five parallel lists, so the lists stay index-aligned. The entry in the join list is a FROM
/// clause rather than a join, and its other-side alias is empty.
/// </summary>
private bool set_table_b() {
    if(z_n.equal_b(table_alias_s,"")) table_alias_s = "X1";
    z_n.add_v(join_alias_my_a,table_alias_s);
    z_n.add_v(join_alias_other_a,"");
    z_n.add_v(join_a,"FROM " + table_s + " " + table_alias_s);
    z_n.add_v(keep_alias_a,table_alias_s);
    z_n.add_v(keep_table_a,table_s);

    // set_table receives the alias with an & prefix. Any nonzero result returns false, but the
    // five list entries above stay in place. After a successful call, a first z_value_sx entry of
    // "0" stores "-" under Z_CANCEL_WHERE in sw_a.
    if(z_mt_n.sql_n.set_table(table_a,"&" + table_alias_s,z_mt_n.edit_s(table_s),z_n.inp_out_s,0) != 0) return false;

    // 2024-04-17D
    if(z_n.equal_b(z_mt_n.sql_n.z_value_sx[0],"0"))
        z_mt_n.set_name_data_b(z_n.sw_a,"Z_CANCEL_WHERE","-");

    return true;
}
//»»»
//«««1
    // 実行画面の大きさを設定
private void form_high_v(int i_ii) {
    // Height is clamped only while C_HIGH is 0. For example, with a desktop of 40 lines, a request
    // of 30 sets form_y_max to 30 and returns with scrolling off. A request of 60 sets form_y_max
    // to 40 and falls through to turn y scrolling on.
    if(CONTROL_IX[C_HIGH] == 0) {
        if(z_mt_n.form_y_desktop < i_ii) { form_y_max = z_mt_n.form_y_desktop; sw_resize_b = true; }
        else { form_y_max = i_ii; sw_resize_b = true; return; }
    }
    // Reached when the request is taller than the desktop, or at once when C_HIGH is nonzero; in
    // that second case form_y_max is left unchanged.
    sw_y_scroll = 1;
}
//»»»
//«««1
private void form_width_v(int i_ii) {
    // Same rule as the height setter: a width that fits the desktop returns without enabling x
    // scrolling, and a wider one is clamped to the desktop width.
    if(CONTROL_IX[C_WIDTH] == 0) {
        if(z_mt_n.form_x_desktop < i_ii) { form_x_max = z_mt_n.form_x_desktop; sw_resize_b = true; }
        else { form_x_max = i_ii; sw_resize_b = true; return; }
    }
    sw_x_scroll = 1;
    // The full requested width is kept here only on the scrolling path, so it can exceed
    // form_x_max.
    form_right_max = i_ii;
}
//»»»
//«««1
private void form_display_v(int begin_ii,int end_ii,int line_ii) {
    // Draws only the form_data_a entries whose line falls in begin_ii..end_ii inclusive, each
    // moved down by line_ii. The field i, not a local, is the loop counter.
    for(i = 0;z_n.count(form_data_a) > i;i++)
    if(((ii_data_l)z_n.get_n(form_data_a,i)).line >= begin_ii && ((ii_data_l)z_n.get_n(form_data_a,i)).line <= end_ii) display_v(((ii_data_l)z_n.get_n(form_data_a,i)).data_s,line_ii + ((ii_data_l)z_n.get_n(form_data_a,i)).line,((ii_data_l)z_n.get_n(form_data_a,i)).column,z_n.form_length(((ii_data_l)z_n.get_n(form_data_a,i)).data_s),'N');
}
//»»»
public void begin2_v() {
    // Runs the BEGIN section and aborts on failure. It stops on sw_program -2, or on a nonnegative
    // sw_program that differs from the program-list count. Otherwise it puts the cursor on the
    // data or set list. Last, main_v gets Keys.None when C_BEGIN_ENTER is 0 and any of three hold:
    // NOT, a single program, or set_input_end_cnt not -1. In every other case main_v gets
    // Keys.Enter.
    line = begin_line;
    //««« 開始72
    if(section("BEGIN",BEGIN) != 0) { z_mt_n.sw_err = z_n.SW_ABORT; return; }

    // 通常プログラム終了
    if(z_n.sw_program == -2) return;

    // プログラム番号指定
    if(0 <= z_n.sw_program && z_n.sw_program != z_n.count(z_mt_n.program_list_n.a)) return;

    if(z_mt_n.program_c == 'M' || z_n.equal_b(program_s,"NOT")) { // 画面開始処理（従来通りの処理）
        // The cursor is placed before the snapshot is taken, and the snapshot is what
        // data_cancel_v later restores.
        begin_data_v(); // データ画面へ入力カーソルを移動
        data_save_v("DATA");

    } else { // 設定行再入力
        // 設定行初回時
        if(set_start == 0) display_v(0,(ii_data_l)z_n.get_n(set_a,0),"SET");

        // Set entry 0 is drawn only on the first pass, and input starts at set entry 1.
        begin_set_b(1); // 設定行へ入力カーソルを移動
    }

    // 終了ガイダンスまたは手動開始のときは入力待合せ
    main_v(CONTROL_IX[C_BEGIN_ENTER] == 0 && (z_n.equal_b(program_s,"NOT") || z_n.count(z_mt_n.program_list_n.a) == 1 || set_input_end_cnt != -1) ? System.Windows.Forms.Keys.None : System.Windows.Forms.Keys.Enter,false,0); // 2024-03-24
}
//»»»
private void begin_data_v() {
    now_kind_s = "DATA";
    now_cnt = data_start;
    keyboard_start_cnt = -1;
    //«««「キー値入力欄」入力の場合
    now_a = data_a;
    line = line_offset + (0 >= line_start ? 0 : line_start - 1);
    column = column_offset;
}
//»»»
private void begin_set_b(int start_ii) {
    // Switches the cursor to set_a at index start_ii from origin 0,0. It then snapshots every set
    // entry so a later cancel can restore them.
    now_kind_s = "SET";
    now_cnt = start_ii;
    keyboard_start_cnt = -1;
    now_a = set_a;
    keyboard_cnt = set_input_start;
    line = column = 0;
    data_save_v("SET");
}
//«««1
private string update_s(string s_si) {
    // For CANCEL, data_s stays empty, so the SET clause holds only the z_update_s part.
    string data_s = "";

    // キー項目以外は追加データ作成
    if(!z_n.equal_b(s_si,"CANCEL")) data_s = sql_data_all_s(",",' ',1,s_si);

    //「ＩＤを変更した場合のみ」データに変更がなければ変更エラー
    // 2023-12-21
    if(z_n.equal_b(s_si,"CHANGE") && z_n.equal_b(data_s,"")) {
        // For a change with no non-key data, sw_msg is set and "" is returned; program_change
        // detects this through the sw_msg sentinel.
        sw_msg = z_mt_n.txt_ng_same; // 変更出来ません。(同じデータ)
        return "";
    }

    // Non-key columns ('K' excluded via ' ') form the SET list, followed by the separator and the
    // z_update_s columns. Key columns ('K') form the WHERE clause joined by AND, so the statement
    // targets the row matching the key values.
    return "UPDATE " + table_edit_s + " SET " + (!z_n.equal_b(s_si,"CANCEL") ? data_s + program_name_data_sep_s : "") + z_mt_n.z_update_s(s_si,"","") + " WHERE " + sql_data_all_s(" AND ",'K',1,"");
}
//»»»
private int program_change(int sw_ii) {
    // With INPUT and sw_ii 0, each data_a entry from index 1 whose mark1_c is a space is compared
    // with sql_a values taken in order from index 1. Any mismatch fails with txt_ng_data before
    // any SQL is built.
    int result = 0;

    if(z_n.equal_b(program_s,"INPUT") && sw_ii == 0) {
    
        int j = 1, k = 1;

        for(;z_n.count(data_a) > j;j++)
        if(((ii_data_l)z_n.get_n(data_a,j)).mark1_c == ' ') {
            // k advances only for checked entries, so the sql_a values line up with the marked
            // columns, not with j.
            if(!((ii_data_l)z_n.get_n(data_a,j)).compare_save_b(((string)z_n.get_n(z_mt_n.sql_n.sql_a,k++)),z_n)) {
                sw_msg = z_mt_n.txt_ng_data; // データが書き換えられています。
                return 1;
            }
        }
    }

    // ＳＱＬ作成
    sw_msg = -1;
    // sw_msg is preset to -1 so that a change by update_s reveals the no-change case.
    string sql_s = update_s("CHANGE");
    // With sw_ii nonzero, the no-change case runs no SQL but result stays 0, so the success
    // message is set below.
    if(sw_msg != -1) {
        if(sw_ii == 0) return 1;

    // ＳＱＬ実行
    } else result = z_mt_n.sql_n.sql_usr(sql_s,z_n.inp_out_s);

    // 成功
    if(result == 0) sw_msg = z_mt_n.txt_ok_3; // 変更しました。

    // 失敗
    else sw_msg = z_mt_n.txt_ng_xxxx; // エラーが発生しました。

    return result;
}
//»»»
private int program_cancel() {
    int ret_ii;

    // ＳＱＬ実行
    ret_ii = z_mt_n.sql_n.sql_usr(update_s("CANCEL"),z_n.inp_out_s);

    // 成功
    if(ret_ii == 0) sw_msg = z_mt_n.txt_ok_1; // 処理取消しました。

    // 失敗
    else sw_msg = z_mt_n.txt_ng_xxxx; // エラーが発生しました。

    return ret_ii;
}
//«««1
private int program_add_v() {
    // No matching row (db_record_cnt 0) gives an INSERT of key columns, separator, data columns
    // and the z_insert columns. Otherwise the existing row is rewritten with an UPDATE in ADD
    // mode. program_i routes here only when that row's Z_CANCEL value is nonempty or sw_ii is
    // nonzero.
    int ret_ii;
    string sql_s;

    // ＳＱＬ作成
    if(z_n.db_record_cnt == 0)
        sql_s = "INSERT INTO " + table_edit_s + "(" + program_name_key_s + program_name_data_sep_s + program_name_data_s + "," + z_mt_n.z_insert_name_s() + ")VALUES(" + sql_data_all_s(",",'K',0,"") + program_name_data_sep_s + sql_data_all_s(",",' ',0,"") + "," + z_mt_n.z_insert_value_s() + ")";
    else sql_s = update_s("ADD");

    // ＳＱＬ実行
    ret_ii = z_mt_n.sql_n.sql_usr(sql_s,z_n.inp_out_s);

    // 成功
    if(ret_ii == 0) sw_msg = z_mt_n.txt_ok_2; // 実行しました。

    // 失敗
    else sw_msg = z_mt_n.txt_ng_xxxx; // エラーが発生しました。

    return ret_ii;
}
//»»»
//«««1
private int program_i(int sw_ii,string real_test_si) {

    int ret_ii;
    // Entry 0 of data_a holds the operation code: 0, 1, 2 or 3. The success messages below map
    // these to reference, cancel, add and change.
    string sw_program_s = ((ii_data_l)z_n.get_n(data_a,0)).data_s;
    // The constants are ordered stages. Each block runs only while reg_err is at or below its
    // constant, so a lower reg_err runs more of the method. For example, reg_err SW_CANCEL skips
    // STOP_BEFORE and the SQL step but still sets messages, runs STOP_AFTER and commits.
    int            SW_BEFORE = 1, SW_BEFORE2 = 2, SW_CANCEL = 3, SW_AFTER = 4, SW_AFTER2 = 5, SW_ERROR = 6, SW_END = 7;
    int reg_err = 0;

    z_n.err_s = "";
    z_n.real_test_s = real_test_si;

    // When resuming, a saved kind starting with STOP_BEFORE re-enters at that section; any other
    // kind re-enters at STOP_AFTER.
    if(modori_prog > 0) {
        if(z_n.starts_with_b(modori_now_kind_s,"STOP_BEFORE")) reg_err = SW_BEFORE;
        else reg_err = SW_AFTER;
    }

    //««« 開始前処理
    if(reg_err == 0) {
        // With no STOP_BEFORE program, both its section strings are empty and no transaction is
        // opened yet. Otherwise a transaction is opened first, and a failure jumps to SW_END.
        if(z_n.equal_b(((ii_data_l)z_n.get_n(etc_a,STOP_BEFORE)).section1_s,"") && z_n.equal_b(((ii_data_l)z_n.get_n(etc_a,STOP_BEFORE)).section2_s,"")) //2023-12-02
            reg_err = SW_BEFORE2;

        // トランザクション開始3
        else if(z_mt_n.sql_n.sql_usr("BEGIN TRANSACTION",z_n.inp_out_s) != 0)
            reg_err = SW_END;

        else sw_tran = 1;
    }

    // On sw_program -2, the method returns 0 at once, before any commit or rollback below.
    if(SW_BEFORE >= reg_err) {
        if(section("STOP_BEFORE",STOP_BEFORE) != 0) {
            sw_msg = z_mt_n.txt_ng_xxxx;
            reg_err = SW_END;
        } else {
            if(z_n.sw_program == -2) return 0; //2023-02-22

            // real_test_s is set again because the section may change it.
            z_n.real_test_s = real_test_si;
        }
    }
    //»»»
    //««« ＳＱＬ作成
    if(SW_BEFORE2 >= reg_err) while(true) {

        // データ管理ファイルチェック
        if(z_n.equal_b(table_s,"") || z_n.equal_b(program_name_key_s,"")) {
            // A missing table or key name writes nothing, yet the success message and STOP_AFTER
            // still run. The while(true) runs once, and each break acts as a jump to the stage
            // checks.
            reg_err = SW_CANCEL;
            break;
        }

        // 強制実行オプション
        //  ＳＱＬ作成、実行取りやめ
        if(CONTROL_IX[C_PROGRAM] != 0) {
            // C_PROGRAM skips SQL for every code, while C_1_PROGRAM, C_2_PROGRAM and C_3_PROGRAM
            // skip it only for their own code.
            reg_err = SW_CANCEL;
            break;

        // テスト用（ＳＱＬ作成、実行せずメッセージ表示のみ）
        } else if(CONTROL_IX[C_1_PROGRAM] != 0 && z_n.equal_b(sw_program_s,"1")) {
            reg_err = SW_CANCEL;
            break;

        // テスト用（実行せずメッセージ表示のみ）
        } else if(CONTROL_IX[C_2_PROGRAM] != 0 && z_n.equal_b(sw_program_s,"2")) {
            reg_err = SW_CANCEL;
            break;

        // テスト用（実行せずメッセージ表示のみ）
        } else if(CONTROL_IX[C_3_PROGRAM] != 0 && z_n.equal_b(sw_program_s,"3")) {
            reg_err = SW_CANCEL;
            break;
        }

        if(z_n.equal_b(sw_program_s,"3","2","1")) z_mt_n.trace_v(0,"*==(PROGRAM(" + sw_program_s + ")[" + z_n.real_test_s + "])==*");

        // トランザクション開始4
        if(sw_tran == 0 && z_mt_n.sql_n.sql_usr("BEGIN TRANSACTION",z_n.inp_out_s) != 0) {
            reg_err = SW_END;
            break;
        }

        // Set after either a fresh or an existing transaction, so only one BEGIN is issued per
        // call.
        sw_tran = 1;

        // ＳＱＬ実行
        if(z_mt_n.sql_n.sql_usr(get_sql_select_s("Z_CANCEL" + (z_n.equal_b(sw_program_s,"3") && !z_n.equal_b(program_name_data_s,"") ? "," + program_name_data_s : ""),1),z_n.inp_out_s) != 0 && sw_ii == 0) { // 実行でＳＱＬＥｒｒｏｒ発生
            reg_err = SW_END;
            break;
        }

        // An existing row with an empty Z_CANCEL counts as a duplicate; a nonempty value lets the
        // add rewrite the row instead.
        if(z_n.equal_b(sw_program_s,"2")) { // 追加

            // データ重複
            if(z_n.db_record_cnt != 0 && 0 < z_n.count(z_mt_n.sql_n.sql_a) && z_n.equal_b(((string)z_n.get_n(z_mt_n.sql_n.sql_a,0)),"") && sw_ii == 0) {
                sw_msg = z_mt_n.txt_ng_find; // 既にデータが登録されています。
                reg_err = SW_ERROR;
                break;
            }
        // 該当データなし
        } else if(z_n.equal_b(0,z_n.db_record_cnt,z_n.count(z_mt_n.sql_n.sql_a))) {
            // With sw_ii nonzero, a missing row downgrades the operation: cancel stops quietly,
            // change becomes add, and any other code runs nothing.
            if(sw_ii == 0) {
                sw_msg = z_mt_n.txt_ng_none; // 該当データがありません。
                reg_err = SW_ERROR;
                break;
            } else if(z_n.equal_b(sw_program_s,"1")) {
                reg_err = SW_CANCEL;
                break;
            } else if(z_n.equal_b(sw_program_s,"3")) sw_program_s = "2";
            else sw_program_s = "";

        // 他の人が操作中
        } else if(!z_n.equal_b(((string)z_n.get_n(z_mt_n.sql_n.sql_a,0)),"")) {
            // A nonempty Z_CANCEL value is reported as another user's operation when sw_ii is 0;
            // with sw_ii nonzero the downgrade rules above apply.
            if(sw_ii == 0) {
                sw_msg = z_mt_n.txt_ng_1; // 既に他の人が操作中です。
                reg_err = SW_ERROR;
                break;
            } else if(z_n.equal_b(sw_program_s,"1")) {
                reg_err = SW_CANCEL;
                break;
            } else if(z_n.equal_b(sw_program_s,"3")) sw_program_s = "2";
            else sw_program_s = "";
        }

        // An empty or 0 code reaches the final else and counts as success without writing.
        if(z_n.equal_b(sw_program_s,"3")) ret_ii = program_change(sw_ii);
        else if(z_n.equal_b(sw_program_s,"1")) ret_ii = program_cancel();
        else if(z_n.equal_b(sw_program_s,"2")) ret_ii = program_add_v();
        else ret_ii = 0;

        if(ret_ii != 0) {
            reg_err = SW_ERROR;
            break;
        }

        break;
    }
    //»»»
    if(SW_CANCEL >= reg_err) {
        // The message comes from the original code in data_a, not from the downgraded one. A
        // change turned into an add still reports the change message.
        if(z_n.equal_b(((ii_data_l)z_n.get_n(data_a,0)).data_s,"2"))
            sw_msg = z_mt_n.txt_ok_2; // 実行しました。
        else if(z_n.equal_b(((ii_data_l)z_n.get_n(data_a,0)).data_s,"3"))
            sw_msg = z_mt_n.txt_ok_3; // 変更しました。
        else if(z_n.equal_b(((ii_data_l)z_n.get_n(data_a,0)).data_s,"1"))
            sw_msg = z_mt_n.txt_ok_1; // 処理取消しました。
        else if(z_n.equal_b(((ii_data_l)z_n.get_n(data_a,0)).data_s,"0"))
            sw_msg = z_mt_n.txt_ok_0; // 参照しました。

        // 終了後処理
        //«««「終了後処理」プログラムがない場合
        if(z_n.equal_b(((ii_data_l)z_n.get_n(etc_a,STOP_AFTER)).section1_s,"") && z_n.equal_b(((ii_data_l)z_n.get_n(etc_a,STOP_AFTER)).section2_s,"")) { // 2023-12-02
            // With no STOP_AFTER program the section is skipped; otherwise a transaction is
            // ensured so the section runs inside one.
            reg_err = SW_AFTER2;
        // トランザクション開始5
        } else if(sw_tran == 0 && z_mt_n.sql_n.sql_usr("BEGIN TRANSACTION",z_n.inp_out_s) != 0) {
            reg_err = SW_END;
        } else {
            sw_tran = 1;
        }
    }

    if(SW_AFTER >= reg_err) if(section("STOP_AFTER",STOP_AFTER) != 0) {
        sw_msg = z_mt_n.txt_ng_xxxx;
        reg_err = SW_END;
    } else {
        // The same early return as after STOP_BEFORE, so no commit or rollback follows.
        if(z_n.sw_program == -2) return 0; //2023-02-22
        z_n.real_test_s = real_test_si;
    }
    //»»»

    //««« 成功終了
    if(SW_AFTER2 >= reg_err) {
        // トランザクション終了
        if(sw_tran == 1) {
            // The COMMIT status is not examined; sw_tran is cleared so the next call opens a new
            // transaction.
            z_mt_n.sql_n.sql_usr("COMMIT TRANSACTION",z_n.inp_out_s);
            sw_tran = 0;
        }
        // Input values are copied back into sql0_a on the success path and the failure path alike.
        data_to_sql0_v();
        return 0;
    }
    //»»»
    //««« 異常終了
    if(SW_ERROR >= reg_err && z_n.equal_b(z_n.err_s,""))
        z_n.err_s = z_n.substring_s((string)z_n.get_n(z_n.lang_a,sw_msg),1);

    // トランザクション終了
    if(sw_tran == 1) {
        // For stages up to SW_ERROR, an empty err_s first gets the sw_msg text from lang_a without
        // its first character. SW_END leaves err_s as it was.
        z_mt_n.sql_n.sql_usr("ROLLBACK TRANSACTION",z_n.inp_out_s);
        sw_tran = 0;
    }
    data_to_sql0_v();
    return 1;
    //»»»
}
//»»»
private void data_to_sql0_v() {
    // Only for INPUT. j is the first sql0_a slot of the current record. For example, record_cnt 3
    // with 4 columns gives j 8, so data_a[1..4] go to sql0_a[8..11].
    if(z_n.equal_b(program_s,"INPUT")) { // 2022-12-08
        int i, j = (record_cnt - 1) * sql_column_cnt_ix[0];

        for(i = 1;sql_column_cnt_ix[0] >= i && z_n.count(data_a) > i;i++) {
            z_n.set_v(sql0_a,j,((ii_data_l)z_n.get_n(data_a,i)).data_s);
            j++;
        }
    }
}
//«««1 SQL実行
private bool run_sql_b() {

    int    pos,mark = 0;
    ii_zz_l    sql_zz_n = new ii_zz_l();
    string run_sql_s = "";
    bool   last_b = false;

    where_and_s = "WHERE";
    order_by_s = "ORDER BY ";
    group_by_s = "GROUP BY ";
    z_n.sql_limit = sql_limit_org;
    // The limit is taken once and then cleared, so it applies to this run only.
    sql_limit_org = 0; // 一回きりとする

    z_n.err2_s = "SQL=";
    z_n.err21_s = "";

    z_mt_n.trace_v(0,"*=(" + z_n.to_string_s(z_n.count(z_mt_n.program_list_n.a)) + ",SQL=)=*");

    //«««1 SQL編集
    if(!z_mt_n.edit_b(sql_zz_n,sql_s)) { z_mt_n.sw_err = z_n.SW_ERROR; return false; }

    // 連続する改行コードを１つにまとめる
    while(true) {
        // After edit_b expands the SQL, each run of new_line_s strings is collapsed to one. For
        // example, "A\n\n\nB" becomes "A\nB". A run at the very end keeps its first newline and
        // stops, so "A\n\n" becomes "A\n".
        pos = z_n.index(sql_zz_n.s,z_n.new_line_s(),mark);

        // 「\n」見つかった
        if(pos != -1) {
            run_sql_s += z_n.substring_s(sql_zz_n.s,mark,pos - mark + z_n.length(z_n.new_line_s()));
            while(z_n.starts_with_b(z_n.substring_s(sql_zz_n.s,pos),z_n.new_line_s())) {
                pos = pos + z_n.length(z_n.new_line_s());

                // 最後の「\n」
                if(pos >= z_n.length(sql_zz_n.s)) { last_b = true; break; }
            }
            if(last_b) break;
            mark = pos;
        // 「\n」見つからない
        } else {
            run_sql_s += z_n.substring_s(sql_zz_n.s,mark);
            break;
        }
    }
    //»»»

    sql_cnt_ix[0] = 0;
    //««« 該当データの取得
    if(output_record_cnt == 0) {
        // 実行カウント取得表示
        display_time_v();

        // 検索中です表示
        display_msg_v((string)z_n.get_n(z_n.lang_a,z_mt_n.txt_run));

        // 確認登録（バックアップ）
        if(z_n.equal_b(CONTROL_IX[C_RESTORE_DB],1)) z_mt_n.restore_db_s = restore_db_s;

        // ＳＱＬ実行
        if(z_mt_n.sql_n.sql_sel(sql0_a,sel_s,sel_test_s,run_sql_s) != 0)
            if(CONTROL_IX[C_ERROR_SQL] == 0) z_mt_n.sw_err = z_n.SW_ABORT;
            else z_mt_n.sw_err = z_n.SW_ERROR;

    } else { // 整備用 * 機能規則 1-1-1 */
        // With output_record_cnt 0, the query runs through sql_sel into sql0_a. A failure sets
        // SW_ABORT, or SW_ERROR when C_ERROR_SQL is set. Otherwise the preset output counts stand
        // in, with no query and db_cancel -1.
        z_n.db_record_cnt = output_record_cnt;
        z_n.db_column_cnt = output_column_cnt;
        z_n.db_affected_cnt = 0;
        z_n.db_cancel = -1;
    }

    // 検索中です。消去
    display_msg_v("");

    // Any error state returns false, but only after the searching message has been cleared.
    if(z_n.SW_OFF != z_mt_n.sw_err) return false;
    //»»»

    sql_record_cnt_ix[0] = z_n.db_record_cnt;
    sql_column_cnt_ix[0] = z_n.db_column_cnt;
    z_n.sql_count_123 = z_n.db_affected_cnt;
    page_now = 1;
    line_now = 1;

    // ページ数編集
    page_max = z_n.db_record_cnt / form_max; // 2021-12-27（form_max補正）

    z_n.clear_v(msg_a);
    // Index 0 is a placeholder so record numbers from 1 index msg_a directly.
    z_n.add_v(msg_a,0);
    cancel = z_n.db_cancel;
    record_start_cnt = record_cnt = 1;
    // Rounds the page count up. For example, 23 records at form_max 10 give 2, then 3.
    if(z_n.db_record_cnt % form_max != 0) page_max++;
    // The limit is then padded to the next page boundary. For example, 23 records add 7 to reach
    // 30, while exactly 20 add a full blank page of 10.
    record_down_limit = record_limit = record_max = z_n.db_record_cnt;
    //«««「次行にまた次行にも」のデータエリアを追加
    pos = form_max - record_max % form_max;

    // 最低１つはつくる
    record_limit += pos;
    // 「次行にまた次行にも」の処理：行と列のオフセット1
    line_cnt = column_cnt = 1;
    //««« データ入力時
    if(z_n.equal_b(program_s,"INPUT") && CONTROL_IX[C_2] == 0 && CONTROL_IX[C_MAX] == 0) { // データ入力時
        // Input mode adds another blank page for new rows.
        record_limit += form_max;
        record_down_limit = record_limit;
        page_max++;

        if(1 > pos) {
            record_limit++;
            page_max++;
        }

        // Pads sql0_a with form_max × columns × 3 empty strings. For example, 10 rows of 4 columns
        // add 120.
        mark = form_max * sql_column_cnt_ix[0] * 3;
        for(pos = 0;mark > pos;pos++) {
            z_n.add_v(sql0_a,"");
        }
    }
    //»»»
    if(!form_data_b(1)) return false;

    // sql文から作った配列の内容を画面に表示
    if(z_n.equal_b(page_s,"")) page_s = "PAGE";

    // With 2 or more pages one scroll step is a page. For example, 4 pages of 10 give maximum 39
    // and large change 10, while 1 page gives maximum 0, which makes scroll_y_v return at once.
    y_largechange = 2 <= page_max ? form_max : 1;
    y_maximum = (1 <= page_max ? page_max : 1) * y_largechange - 1;
    z_mt_n.sc_n.y_scroll_n.set_max_large_v(y_maximum,y_largechange);
    return true;
}
//»»»
//«««1
public void scroll_x_page_down_v() { scroll_x_check_b(scroll_x_offset + form_x_max + 1); }
//»»»
//«««1
public void scroll_x_page_up_v() { scroll_x_v(scroll_x_offset - form_x_max - 1); }
//»»»
//«««1
public void scroll_x_line_down_v() { scroll_x_check_b(scroll_x_offset + 1); }
//»»»
//«««1
public void scroll_x_line_up_v() { scroll_x_v(scroll_x_offset - 1); }
//»»»
//«««1
public void scroll_x_check_b(int i_ii) {
    // Scrolls only while the right edge of the view is within the bar maximum, and caps the target
    // at max minus form_x_max. For example, with max 100, width 30 and offset 60, a page-down
    // target of 91 becomes 70.
    if(scroll_x_offset + form_x_max + 1 <= z_mt_n.sc_n.x_scroll_n.get_max()) {
        int limit = z_mt_n.sc_n.x_scroll_n.get_max() - form_x_max;
        scroll_x_v(i_ii >= limit ? limit : i_ii);
    }
}
//»»»
//«««1
public void scroll_x_v(int i_ii) {
    // Only works after form_width_v has turned x scrolling on. The target is clamped to 0..max,
    // and a repaint happens only when the offset changes.
    if(sw_x_scroll == 0) return;

    if(0 > i_ii) i_ii = 0;
    else if(z_mt_n.sc_n.x_scroll_n.get_max() < i_ii) i_ii = z_mt_n.sc_n.x_scroll_n.get_max();

    if(i_ii != scroll_x_offset) {
        z_mt_n.sc_n.x_scroll_n.set_value_v(scroll_x_offset = i_ii);
        paint_list_n.on_paint_v(z_n,z_mt_n);
    }
}
//»»»
//«««1
public void scroll_y_page_down_v(int sw_ii) { scroll_y_v(record_start_cnt + form_max,sw_ii); }
//»»»
//«««1
public void scroll_y_page_up_v(int sw_ii) { scroll_y_v(record_start_cnt - form_max,sw_ii); }
//»»»
//«««1
public void scroll_y_line_down_v(int sw_ii) { scroll_y_v(record_start_cnt + 1,sw_ii); }
//»»»
//«««1
public void scroll_y_line_up_v(int sw_ii) {  scroll_y_v(record_start_cnt - 1,sw_ii); }
//»»»
//«««1
public void scroll_y_v(int i_ii,int sw_ii) {

    // Targets are 1-based record numbers, and scrolling is off when the bar maximum is 0.
    if(sw_y_scroll == 0 || z_mt_n.sc_n.y_scroll_n.get_max() == 0) return;

    if(1 > i_ii) i_ii = 1;

    // Converts to a 0-based bar value capped at max − large + 1. For example, with max 39 and
    // large 10, a target of 45 becomes 30, so the first record shown is 31.
    int new_value_ii = i_ii - 1;
    if(0 > new_value_ii) new_value_ii = 0;
    else if(new_value_ii > z_mt_n.sc_n.y_scroll_n.get_max() - z_mt_n.sc_n.y_scroll_n.get_large() + 1) // 2024-06-29
        new_value_ii = z_mt_n.sc_n.y_scroll_n.get_max() - z_mt_n.sc_n.y_scroll_n.get_large() + 1; // 2024-06-29

    if(record_start_cnt == new_value_ii + 1) return;

    // In START state, a mode-2 scroll first sends Left to main_v.
    if(sw_ii == 2 && z_n.equal_b(now_kind_s,"START")) main_v(System.Windows.Forms.Keys.Left,false,1); //2023-02-14
    record_start_cnt = new_value_ii + 1;
    // In mode 1 only the offset changes and offset_y_i shifts the drawing; other modes reload the
    // rows below.
    if(sw_y_scroll == 1) {
        z_mt_n.sc_n.y_scroll_n.set_value_v(scroll_y_offset = new_value_ii);
        z_mt_n.form_n.repaint_v(); // 2022-12-28
        return;
    }

    // カーソルをリセットしてから読み込む

    if(sw_ii != 0) {
        // A nonzero sw_ii moves the cursor record to the top of the new view.
        record_cnt = record_start_cnt;
        line_cnt = column_cnt = 1;
    }

    sql_cnt_ix[0] = (record_start_cnt - 1) * sql_column_cnt_ix[0];
    if(1 >= form_max) page_now = record_start_cnt;
    else page_now = (record_start_cnt - 1) / form_max + 1;
    line_now = record_start_cnt - form_max * (page_now - 1);

    // カーソルをリセットしてから読み込む

    if(sw_ii != 0) {
        record_cnt = record_start_cnt;
        line_cnt = column_cnt = 1;
    }

    sql_cnt_ix[0] = (record_start_cnt - 1) * sql_column_cnt_ix[0];
    if(1 >= form_max) page_now = record_start_cnt;
    else page_now = (record_start_cnt - 1) / form_max + 1;
    line_now = record_start_cnt - form_max * (page_now - 1);

    // Rows are redrawn first, then the page display, then the scrollbar value.
    form_data_b(1);
    display_page_v();
    z_mt_n.sc_n.y_scroll_n.set_value_v(new_value_ii);
}
//»»»
//«««1
public bool form_data_b(int sw_ii) {
    // Fills the column_occurs × line_occurs slots, one record per slot, from record_no and sql_pos
    // onward. line, column and the cursor state serve as working variables and are restored at the
    // end. sw_ii 0 blanks every value.
    int i, j, k, shown;
    int sql_pos = sql_cnt_ix[0];
    int record_no = form_max * (page_now - 1) + line_now;
    int msg_no = -1;
    bool ret_b = true;
    string save_now_s = now_kind_s; int save_now_cnt = now_cnt;
    int save_line = line, save_column = column;
    System.Collections.ArrayList save_now_a = new System.Collections.ArrayList(now_a);

    z_n.page_sw_s = "";

    // column steps by column_offset, and line restarts at line_start for each column.
    for(i = column = 0;column_occurs > i;i++,column += column_offset) for(j = 0,line = line_start;line_occurs > j;j++) {
        //««« データ入力 *char05（入力データ作成前に消去指示無し）r171230*/
        if(z_n.equal_b(program_s,"INPUT")) {

            // 作成前「空白」全て消す
            if(sw_ii == 0) msg_no = -1;
            else if(z_n.count(msg_a) > record_no && -3 != (int)z_n.get_n(msg_a,record_no)) msg_no = (int)z_n.get_n(msg_a,record_no);
            else if(-1 == cancel || sql_pos + cancel >= z_n.count(sql0_a) || z_n.equal_b((string)z_n.get_n(sql0_a,sql_pos + cancel),"")) { // 消去
                // Records past record_max are blank padding (-1), while real records with no
                // cancel value are cleared (-2).
                if(record_max < record_no) msg_no = -1; // 空白
                else msg_no = -2; // 消去
            } else msg_no = z_mt_n.txt_xx_1; // キャンセル１消去

            // A cached msg_a entry other than -3 is reused. Only msg_no 0 or above shows text: the
            // lang_a entry minus its first character, 10 wide.
            display_v(0 <= msg_no ? z_n.substring_s(((string)z_n.get_n(z_n.lang_a,msg_no)),1) : "",line + ((ii_data_l)z_n.get_n(data_a,0)).line,1 + column,10,'L');
            while(z_n.count(msg_a) < record_no) z_n.add_v(msg_a,-3);
            // msg_a is padded with -3 up to record_no before storing. For example, count 3 and
            // record 5 add -3 at indexes 3 and 4. An existing real entry is never overwritten.
            if(z_n.count(msg_a) <= record_no) z_n.add_v(msg_a,msg_no); else if(-3 == (int)z_n.get_n(msg_a,record_no)) z_n.set_v(msg_a,record_no,msg_no);
            display_v("",line + ((ii_data_l)z_n.get_n(data_a,0)).line,column + 12,1,'W');
        }
        //»»»
        //««« データ出力
        if(z_n.equal_b(program_s,"OUTPUT"))
            if(CONTROL_IX[C_0] != 0) display_v("",line + ((ii_data_l)z_n.get_n(data_a,0)).line,column + 1,1,'W');
        //»»»
        //«««「印刷フォームにしたい」1-1-1
        for(k = 1;z_n.count(data_a) > k;k++) {
            w_data_n = (ii_data_l)z_n.get_n(data_a,k);

            // The value is blanked when the column is beyond the result width, when its index
            // sql_pos+k−1 is past sql0_a, or for a padding row. Entries marked N or with length0 0
            // get the value but are not drawn.
            if(sw_ii == 0 || sql_column_cnt_ix[0] < k || z_n.count(sql0_a) < sql_pos + k || (record_max < record_no && 0 > msg_no)) {
                w_data_n.data_s = "";
                shown = 0;
            } else {
                w_data_n.data_s = (string)z_n.get_n(sql0_a,sql_pos + k - 1);
                shown = 1;
            }

            //2002-02-19 title of data
            if(w_data_n.mark2_c != 'N' && w_data_n.length0 != 0)
                display_v(shown,w_data_n,line,column);
        }
        //»»»
        if(sw_ii != 0) {
            // SQL and color sections run only for real records. On failure, i is set to
            // column_occurs so that both loops end after the break.
            if(record_max >= record_no) {
                //««« 設定行実行「行と列のオフセット・更新・入力修正を直す」1-1-1
                if(section("SQL",SQL) != 0) { ret_b = false; i = column_occurs; break; }
                now_kind_s = "SQL";

                // 設定ＳＥＴ修正確認登録
                if(section_color() != 0) { ret_b = false; i = column_occurs; break; }
                //»»»
            }
        }

        sql_pos += sql_column_cnt_ix[0];
        record_no++;
        line += line_offset;
    }

    // Restores the cursor state that the SQL section and the loop variables changed, so the caller
    // sees it unchanged.
    now_kind_s = save_now_s; now_cnt = save_now_cnt; now_a = save_now_a;
    line = save_line; column = save_column;
    return ret_b;
}
//»»»
//«««1
// プログラム動作
//  条件入力あり
// SET設定行等データを作成 2019-02-23
private bool data_set_b(ii_zz_l s_ni) { return data_set_b(s_ni,0); }

/// <summary>
/// Removes the tab title and expands the text, ignoring the result of the first expansion. With
/// sw_ii nonzero it cuts spaces, trimming first for 2. Empty text returns true with s_ni.s empty. A
/// value starting with $ is replaced by get_data_b, and the result is upper-cased.
/// </summary>
private bool data_set_b(ii_zz_l s_ni,int sw_ii) {
    ii_zz_l type_c_n = new ii_zz_l();

    // 表題を外す
    z_n.prog_word_b(s_ni,"\t");

    // 定数変換行「文字数と 」
    z_mt_n.edit_b(s_ni,s_ni.s);

    // 遷移数と繰り返し数、サービス「ブランクまたはエディットの末尾改行を除く」
    if(sw_ii != 0) {
        if(sw_ii == 2) s_ni.s = z_n.trim_s(s_ni.s);

        // スペースのみを取る（選択、優先データは取らない）（ゼロは削る）
        z_mt_n.space_cut_v(s_ni);
    }

    // ブランクのみを取る
    if(z_n.equal_b(s_ni.s,"")) return true;

    // 再定数変換
    if(!z_mt_n.edit_b(s_ni,s_ni.s)) return false;

    // 「変数の束縛条件一致行を一度」空白を取る
    if(z_n.equal_b(s_ni.s,"")) return true;

    // データの取り出し
    if(z_n.get_c(s_ni.s,0) == '$' && !get_data_b(s_ni,type_c_n,s_ni.s)) return false;

    // サービス
    s_ni.s = z_n.upper_s(s_ni.s); // 大文字
    return true;
}
//»»»
//«««1
// 入力保存／削除
//  無し
public void data_save_v(string s_si) {
    // Any kind except SET targets data_a.
    System.Collections.ArrayList list_a = !z_n.equal_b(s_si,"SET") ? data_a : set_a;

    // データ行なら色も保存
    if(z_n.equal_b(s_si,"DATA")) {
        // For DATA, brushes are reset from org_Brush_n and section_color recomputes them before
        // the snapshot is taken. Every entry, index 0 included, gets a cloned brush so later
        // changes leave the snapshot intact.
        int i;
        for(i = 0;z_n.count(data_a) > i;i++) {
            ((ii_data_l)z_n.get_n(data_a,i)).Brush_n = (System.Drawing.Brush)((ii_data_l)z_n.get_n(data_a,i)).org_Brush_n.Clone();
        }
        section_color();
    }

    // 表示行表示切替「選択可否を表示します」ループ防止
    for(int i = 0;z_n.count(list_a) > i;i++) {
        ((ii_data_l)z_n.get_n(list_a,i)).data_save_s = ((ii_data_l)z_n.get_n(list_a,i)).data_s;
        ((ii_data_l)z_n.get_n(list_a,i)).save_Brush_n = (System.Drawing.Brush)((ii_data_l)z_n.get_n(list_a,i)).Brush_n.Clone();
    }
}
//»»»
//«««1
public void data_cancel_v(string s_si) {

    System.Collections.ArrayList list_a = !z_n.equal_b(s_si,"SET") ? data_a : set_a;

    // Restores from index 1, so entry 0 is saved by data_save_v but never restored here. Each
    // restored entry is redrawn, and colors are recomputed afterwards.
    for(int i = 1;z_n.count(list_a) > i;i++) {
        ((ii_data_l)z_n.get_n(list_a,i)).data_s = ((ii_data_l)z_n.get_n(list_a,i)).data_save_s;
        ((ii_data_l)z_n.get_n(list_a,i)).Brush_n = (System.Drawing.Brush)((ii_data_l)z_n.get_n(list_a,i)).save_Brush_n.Clone();

        display_v(2,(ii_data_l)z_n.get_n(list_a,i),now_kind_s);
    }

    section_color();
}
//»»»
public bool end_b() {
    //««« 終了1
    if(section("END",END) != 0) return false;
    return true;
}

//«««1
// プログラム動作
public bool exit_b(string s_si,string cmd_si) {
    // Searches now_a from the current entry onward. For example, with now_cnt 4, a name found at 7
    // sets exit_cnt 7. A name found at 4 succeeds only for the EXIT command.
    if(z_n.equal_b(now_kind_s,"SET","DATA","START")) {
        // 2023-03-04
        find_name_i = now_cnt;
        if(find_name_b(s_si,now_a)) {
            if(find_name_i != now_cnt || z_n.equal_b(cmd_si,"EXIT")) {
                exit_cnt = find_name_i;
                return true;
            }
        }
    }

    // Every failure, including a kind outside SET, DATA and START, leaves this message in err_s.
    z_n.err_s = "not found (data name) " + cmd_si + "[" + s_si + "]";
    return false;
}
//»»»
//«««1
// 戻り 1:あり
//    0:なし
public bool find_name_b(string s_si) {
//««« $,#型（ワーク領域、ファイル変数）データ
    find_name_i = 1;
    // Search order: data_a from index 1, then set_a, work_a and table_a from 0. The first match
    // wins, and find_name_kind_s records its list.
    find_name_kind_s = "DATA";
    if(find_name_b(s_si,data_a)) return true;
//»»»
//««« %型（行表示、列表示設定行）データ
    find_name_i = 0;
    find_name_kind_s = "SET";
    if(find_name_b(s_si,set_a)) return true;
//»»»
//««« !^型（ワーク領域）データ
    find_name_i = 0;
    find_name_kind_s = "WORK";
    if(find_name_b(s_si,work_a)) return true;
//»»»
//««« テーブルデータ
    find_name_i = 0;
    find_name_kind_s = "TABLE";
    if(find_name_b(s_si,table_a)) return true;
//»»»
    return false;
}
//»»»
//«««1
// 戻り 1:あり
//    0:なし
public bool find_name_b(string s_si,System.Collections.ArrayList a_ai) {
    // The upper-cased name is compared from find_name_i onward. A miss sets find_name_i to -1 and
    // find_name_data_n to null, which callers can test.
    s_si = z_n.upper_s(s_si);

    while(z_n.count(a_ai) > find_name_i) {
        if(z_n.equal_b(((ii_data_l)z_n.get_n(a_ai,find_name_i)).name_s,s_si)) {
            find_name_data_n = ((ii_data_l)z_n.get_n(a_ai,find_name_i));
            return true;
        }
        find_name_i++;
    }

    find_name_i = -1;
    find_name_data_n = null;
    return false;
}
//»»»
//«««1
// x,yスクロール
//  フォーム位置編集から消去
public int offset_x_i(int line_ii) {
    // Only lines below click_set_bottom move with x scrolling, and only in mode 1.
    if(sw_x_scroll == 1 && line_ii > click_set_bottom) return scroll_x_offset;

    return 0;
}
//»»»
//«««1
////実行画面操作
public int offset_y_i(int line_ii,int column_ii) {
    if(sw_y_scroll == 1 && line_ii >= scroll_y_line_top) return scroll_y_offset;

    return 0;
}
//»»»
//«««1
public bool set_data_data_b(string name_si,System.Collections.ArrayList a_ai) {
    // Unlike find_name_b, the name is not upper-cased and the search starts at 0. A hit caches the
    // entry, its data and the first type1_s character, or a space. A miss resets all three.
    for(int i = 0;z_n.count(a_ai) > i;i++) {
        if(z_n.equal_b(((ii_data_l)z_n.get_n(a_ai,i)).name_s,name_si)) {
            set_data_data_n = (ii_data_l)z_n.get_n(a_ai,i);
            set_data_data_s = set_data_data_n.data_s;

            // 可変型編集のため存在チェック1
            set_data_type_c = 1 <= z_n.length(set_data_data_n.type1_s) ? z_n.get_c(set_data_data_n.type1_s,0) : ' ';
            return true;
        }
    }

    set_data_data_n = null;
    set_data_data_s = "";
    set_data_type_c = ' ';
    return false;
}
//»»»
//«««1 アレンジ
public string func_date_s(string si,int sw_date) {
    //««« 書式だけ
    if(sw_date == 1) return si;
    //»»»
    //««« 日付
    return z_mt_n.db_n.date1_s + si +
        (!z_n.equal_b(z_mt_n.db_n.date2_s,"") ? z_mt_n.db_n.date2_s + si : "") +
        (!z_n.equal_b(z_mt_n.db_n.date3_s,"") ? z_mt_n.db_n.date3_s + si : "") +
        z_mt_n.db_n.date4_s;
    //»»»
}
//»»»
//«««1
// 戻り "":エラー
// 
public string get_data_s(string s_si) {
    ii_zz_l s_n = new ii_zz_l();
    ii_zz_l type_c_n = new ii_zz_l();

    // Failure and an empty value both return "".
    if(get_data_b(s_n,type_c_n,s_si,0)) return s_n.s;
    return "";
}

// データの取り出し
// SQLで実行時データを見るために使う
//  スクリプトで動作
//
// 型を求める場合で変数型が定数型と違っている場合があるので、それを優先して出している
public bool get_data_b(ii_zz_l s_ni,ii_zz_l type_c_ni,string s_si) {
    return get_data_b(s_ni,type_c_ni,s_si,0);
}

/// <summary>
/// First tries with no prefix. After that, T programs and names starting with % _ # ! @ ^ or a
/// space fail. A $ name succeeds only with exactly one program. Any other name is retried with a $
/// prefix when there is more than one program.
/// </summary>
public bool get_data_b(ii_zz_l s_ni,ii_zz_l type_c_ni,string s_si,int sw_ii) {

    // 共通
    if(get_data_b(s_ni,type_c_ni,"",s_si,sw_ii)) return true;

    // 個別
    if(z_mt_n.program_c == 'T' || z_n.equal_b(z_n.get_c(s_si,0),'%','_','#','!','@','^',' ')) return false;
    else if(z_n.get_c(s_si,0) == '$') {
        if(z_n.count(z_mt_n.program_list_n.a) == 1) return true;

        return false;
    } else if(z_n.count(z_mt_n.program_list_n.a) > 1 && get_data_b(s_ni,type_c_ni,"$",s_si,sw_ii)) return true;

    // エラー
    return false;
}
//»»»
}
