/*
 * Helpers for the ii_program_l program: they register a table with its alias in parallel join and
 * keep lists before passing it to the SQL layer, and they edit parameter text, resolving a leading
 * '$' name to its value before uppercasing. Named entries are looked up in the DATA, SET, WORK and
 * TABLE lists. find_name_i serves as both the start index and the found index, and the match is
 * left in find_name_data_n. Other helpers give echo scroll offsets, build a database date
 * expression and read values through a fallback chain that depends on the program list.
 */
using System;
using System.Collections;

public partial class ii_program_l {
	// set table
	private bool set_table_b() {
	// setも処理ごとに確保して、実行後に整理する

	// set_table終了時にlist登録 start 終了情報が必らずあるのでset_table時点で登録
		if (z_n.equal_b(table_alias_s, "")) table_alias_s = "X1";
		// The three join lists grow together, so one index describes one table; the first table
		// has no other alias, only a FROM clause.
		z_n.add_v(join_alias_my_a, table_alias_s);
		z_n.add_v(join_alias_other_a, "");
		z_n.add_v(join_a, "FROM " + table_s + " " + table_alias_s);
	// set_table終了時にlist登録 end

	// init,exit用
		z_n.add_v(keep_alias_a, table_alias_s);
		z_n.add_v(keep_table_a, table_s);

	// 先に置いた分のset
		if (0 != z_mt_n.sql_n.set_table(table_a, "&" + table_alias_s, z_mt_n.edit_s(table_s), z_n.inp_out_s, 0)) return false;

		// A returned first value of "0" sets Z_CANCEL_WHERE to "-" in sw_a.
		if (z_n.equal_b(z_mt_n.sql_n.z_value_sx[0], "0")) z_mt_n.set_name_data_b(z_n.sw_a, "Z_CANCEL_WHERE", "-");

		return true;
	}

	// set_table 画面国際対応関数使用
	private bool data_set_b(ii_zz_l s_ni) { return data_set_b(s_ni, 0); }	// trim前提
	private bool data_set_b(ii_zz_l s_ni, int sw_ii) {
		ii_zz_l type_n = new ii_zz_l();

		//パラメータｰ変換
		z_n.prog_word_b(s_ni, "\t");	// 外部クラス

	//処理中身に必要な情報を編集
		// 単独での変数の意味の編集
		z_mt_n.edit_b(s_ni, s_ni.s);	// エラー時想定ｰ下記で替わる可能性はある

		//space削除
		if (0 != sw_ii) {
			//trim
			if (2 == sw_ii) s_ni.s = z_n.trim_s(s_ni.s);	// 編集前提は、内容の抽出前提なのでtrim

			//space削除
			z_mt_n.space_cut_v(s_ni);
		}

		// Text that becomes empty after the first edit counts as success, and the later edits are
		// skipped.
		if (z_n.equal_b(s_ni.s, "")) return true;

		//残り編集
		if (!z_mt_n.edit_b(s_ni, s_ni.s)) return false;
		
		if (z_n.equal_b(s_ni.s, "")) return true;

		// Only text starting with '$' is replaced by its looked-up value; all results are then
		// uppercased.
		if ('$' == z_n.get_c(s_ni.s, 0))
			if (!get_data_b(s_ni, type_n, s_ni.s)) return false;

	// 完成
		s_ni.s = z_n.upper_s(s_ni.s);
		return true;
	}

	// exit
	public bool exit_b(String s_si, String cmd_si) {
		if (z_n.equal_b(now_kind_s, "SET", "DATA", "START")) {
			// The search starts at now_cnt. A match at that same index is accepted only for the
			// EXIT command.
			find_name_i = now_cnt;
			if (find_name_b(s_si, now_a))	// name検出
				if (find_name_i != now_cnt || z_n.equal_b(cmd_si, "EXIT")) {
					exit_cnt = find_name_i;
					return true;
				}
		}
		z_n.err_s = "not found (data name) " + cmd_si + "[" + s_si + "]";

		return false;
	}

	// 内容を見て名前のデータを探してくるやつ
	public bool find_name_b(String s_si) {
		// DATA is searched from index 1, skipping entry 0. The other lists start at 0.
		// find_name_kind_s records which list matched.
		find_name_i = 1;
		find_name_kind_s = "DATA";
		if (find_name_b(s_si, data_a)) return true;
		find_name_i = 0;
		find_name_kind_s = "SET";
		if (find_name_b(s_si, set_a)) return true;

		find_name_i = 0;
		find_name_kind_s = "WORK";
		if (find_name_b(s_si, work_a)) return true;
		
		find_name_i = 0;
		find_name_kind_s = "TABLE";
		if (find_name_b(s_si, table_a)) return true;
		
		return false;
	}
	/// <summary>
	/// Linear scan from the caller-set find_name_i. The name is uppercased first. On a miss the
	/// index is set to -1 and the data to null.
	/// </summary>
	public bool find_name_b(String s_si, ArrayList a_ai) {

		s_si = z_n.upper_s(s_si);
		while (z_n.count(a_ai) > find_name_i) {
			if (z_n.equal_b(((ii_data_l) z_n.get_n(a_ai, find_name_i)).name_s, s_si)) {
				find_name_data_n = (ii_data_l) z_n.get_n(a_ai, find_name_i);
				return true;
			}
			find_name_i++;
		}
		find_name_i = -1;
		find_name_data_n = null;
		return false;
	}

	// スクロールするechoのオフセットを算出
	public int offset_x_i(int line_ii) {
		// The x offset applies to lines strictly below click_set_bottom. The y offset applies from
		// scroll_y_line_top inclusive.
		if ( 1 == sw_x_scroll && line_ii > click_set_bottom)
			return scroll_x_offset;
		else
			return 0;
	}
	public int offset_y_i(int line_ii, int column_ii) {
		if ( 1 == sw_y_scroll && line_ii >= scroll_y_line_top)
			return scroll_y_offset;
		else
			return 0;
	}

	// expand_wordで必要なやつ
	public bool set_data_data_b(String name_si, ArrayList a_ai) {
		for (int idx = 0; z_n.count(a_ai) > idx; idx++)
			if (z_n.equal_b(((ii_data_l) z_n.get_n(a_ai, idx)).name_s, name_si)) {
				set_data_data_n = (ii_data_l) z_n.get_n(a_ai, idx);
				set_data_data_s = set_data_data_n.data_s;
				// The type is the first character of type1_s, or a space when type1_s is empty.
				set_data_type_c = z_n.length(set_data_data_n.type1_s) < 1 ? ' ' : z_n.get_c(set_data_data_n.type1_s, 0);
				return true;	// 見つかった
			}
		set_data_data_n = null;
		set_data_data_s = "";
		set_data_type_c = ' ';
		return false;	// 見つからなかった
	}

	// oracle対応
	public String func_date_s(String si, int sw_date) {
		// パラメータ－DATE型
		if (1 == sw_date) return si;

		// Example: si "A", date1 "f(", date2 and date3 empty, date4 ")" gives "f(A)". Each
		// non-empty middle piece is followed by si again.
		return z_mt_n.db_n.date1_s + si + (z_n.equal_b(z_mt_n.db_n.date2_s, "") ? "" :z_mt_n.db_n.date2_s + si) + (z_n.equal_b(z_mt_n.db_n.date3_s, "") ? "" : z_mt_n.db_n.date3_s + si) + z_mt_n.db_n.date4_s;
	}

	// $ZA001から値を持ってくる簡易版
	public String get_data_s(String s_si) {
		ii_zz_l value_n = new ii_zz_l();
		ii_zz_l type_n = new ii_zz_l();
	//	名前を使って，とってくるで
		if (get_data_b(value_n, type_n, s_si)) return value_n.s;
		return "";
	}

	// $ZA001から値を持ってくる簡易版
	public bool get_data_b(ii_zz_l s_ni, ii_zz_l type_c_ni, String s_si) { return get_data_b(s_ni, type_c_ni, s_si, 0); }
	public bool get_data_b(ii_zz_l s_ni, ii_zz_l type_c_ni, String s_si, int sw_ii) {
		if (get_data_b(s_ni, type_c_ni, "", s_si, sw_ii)) return true;

		// After the unprefixed lookup fails, stop when program_c is 'T' or the name starts with
		// one of these characters.
		if ('T' == z_mt_n.program_c || z_n.equal_b(z_n.get_c(s_si, 0), '%', '_', '#', '!', '@', '^', ' ')) return false;

		// A '$' name reports success when the program list has exactly one entry, even though no
		// value was set.
		if ('$' == z_n.get_c(s_si, 0))
			if (1 == z_n.count(z_mt_n.program_list_n.a)) return true;
			else return false;

		// Retry with a "$" prefix only when several programs are listed.
		if (1 < z_n.count(z_mt_n.program_list_n.a)) return get_data_b(s_ni, type_c_ni, "$", s_si, sw_ii);
		return false;
	}
}
