/*
 * Helpers that register a query's base table, normalize data strings, look up named entries across
 * the data, set, work and table lists, give scroll offsets and resolve data references. Name
 * lookups share state: callers set find_name_i as the start index, then read the match from
 * find_name_data_n, or -1 and null on a miss. get_data_b first tries an unprefixed lookup and
 * falls back to a "$" prefix only when more than one program is listed.
 */
using System.Collections;

public partial class ii_program_l
{
	bool set_table_b()
	{
		// With no alias, "X1" is used, so table "T" gives join text "FROM T X1".
		if (z_n.equal_b(table_alias_s, ""))
		{
			table_alias_s = "X1";
		}

		// Each of the five lists gets one entry here, so they stay index-aligned; the base table
		// has an empty other-alias slot.
		z_n.add_v(join_alias_my_a, table_alias_s);
		z_n.add_v(join_alias_other_a, "");
		z_n.add_v(join_a, "FROM " + table_s +
			" " + table_alias_s);
		z_n.add_v(keep_alias_a, table_alias_s);
		z_n.add_v(keep_table_a, table_s);

		// A nonzero result means failure, but the list entries above are already added by then.
		if (z_mt_n.sql_n.set_table(table_a, "&" + table_alias_s,
			z_mt_n.edit_s(table_s), z_n.inp_out_s, 0) != 0)
		{
			return false;
		}

		// When the first value is "0", Z_CANCEL_WHERE is set to "-".
		if (z_n.equal_b(z_mt_n.sql_n.z_value_sx[0], "0"))
		{
			z_mt_n.set_name_data_b(z_n.sw_a, "Z_CANCEL_WHERE", "-");
		}
		return true;
	}

	bool data_set_b(ii_zz_l s_ni)
	{
		return data_set_b(s_ni, 0);
	}
	/// <summary>
	/// sw_ii 0 leaves spacing alone, 1 cuts spaces, and 2 trims and then cuts spaces. An empty
	/// result counts as success and is not uppercased.
	/// </summary>
	bool data_set_b(ii_zz_l s_ni, int sw_ii)
	{
		ii_zz_l type_c_n = new ii_zz_l();

		z_n.prog_word_b(s_ni, "\t");
		z_mt_n.edit_b(s_ni, s_ni.s);

		if (sw_ii != 0)
		{
			if (sw_ii == 2)
			{
				s_ni.s = z_n.trim_s(s_ni.s);
			}
			z_mt_n.space_cut_v(s_ni);
		}

		if (z_n.equal_b(s_ni.s, ""))
		{
			return true;
		}

		if (!z_mt_n.edit_b(s_ni, s_ni.s))
		{
			return false;
		}

		if (z_n.equal_b(s_ni.s, ""))
		{
			return true;
		}

		// A leading '$' is resolved through get_data_b before uppercasing, and a failed lookup
		// returns false.
		if (z_n.get_c(s_ni.s, 0) == '$' && !get_data_b(s_ni, type_c_n, s_ni.s))
		{
			return false;
		}

		s_ni.s = z_n.upper_s(s_ni.s);
		return true;
	}

	public bool exit_b(string s_si, string cmd_si)
	{
		if (z_n.equal_b(now_kind_s, "SET", "DATA", "START"))
		{
			find_name_i = now_cnt;
			if (find_name_b(s_si, now_a))
			{
				// A match must lie past the current entry, unless the command is EXIT, which also
				// accepts the current one.
				if (find_name_i != now_cnt || z_n.equal_b(cmd_si, "EXIT"))
				{
					exit_cnt = find_name_i;
					return true;
				}
			}
		}

		z_n.err_s = "not found (data name) " + cmd_si + "[" + s_si + "]";
		return false;
	}

	public bool find_name_b(string s_si)
	{
		// The DATA search starts at index 1 and the other lists at 0. The search order decides
		// which kind wins when a name is duplicated.
		find_name_i = 1;
		find_name_kind_s = "DATA";
		if (find_name_b(s_si, data_a))
		{
			return true;
		}

		find_name_i = 0;
		find_name_kind_s = "SET";
		if (find_name_b(s_si, set_a))
		{
			return true;
		}

		find_name_i = 0;
		find_name_kind_s = "WORK";
		if (find_name_b(s_si, work_a))
		{
			return true;
		}

		find_name_i = 0;
		find_name_kind_s = "TABLE";
		if (find_name_b(s_si, table_a))
		{
			return true;
		}

		return false;
	}

	public bool find_name_b(string s_si, ArrayList a_ai)
	{
		// The name is uppercased, and the scan starts from the caller's find_name_i.
		s_si = z_n.upper_s(s_si);

		while (z_n.count(a_ai) > find_name_i)
		{
			if (z_n.equal_b(((ii_data_l)z_n.get_n(a_ai,
				find_name_i)).name_s, s_si))
			{
				find_name_data_n = (ii_data_l)z_n.get_n(a_ai,
					find_name_i);
				return true;
			}
			find_name_i++;
		}

		find_name_i = -1;
		find_name_data_n = null;
		return false;
	}

	public int offset_x_i(int line_ii)
	{
		if (sw_x_scroll == 1 && line_ii > click_set_bottom)
		{
			return scroll_x_offset;
		}
		return 0;
	}

	public int offset_y_i(int line_ii, int column_ii)
	{
		if (sw_y_scroll == 1 && line_ii >= scroll_y_line_top)
		{
			return scroll_y_offset;
		}
		return 0;
	}

	public bool set_data_data_b(string name_si, ArrayList a_ai)
	{
		for (int i = 0; z_n.count(a_ai) > i; i++)
		{
			if (z_n.equal_b(((ii_data_l)z_n.get_n(a_ai, i)).name_s,
				name_si))
			{
				set_data_data_n = (ii_data_l)z_n.get_n(a_ai, i);
				set_data_data_s = set_data_data_n.data_s;
				// The type char is the first char of type1_s, or a space when type1_s is empty.
				set_data_type_c = (1 <= z_n.length(
					set_data_data_n.type1_s)) ? z_n.get_c(
					set_data_data_n.type1_s, 0) : ' ';
				return true;
			}
		}
		
		set_data_data_n = null;
		set_data_data_s = "";
		set_data_type_c = ' ';
		return false;
	}

	public string func_date_s(string si, int sw_date)
	{
		// Otherwise si is wrapped in the date pieces and repeated after each nonempty date2 or
		// date3. For example, date1 "A(", empty date2 and date3, date4 ")" and si "x" give "A(x)".
		if (sw_date == 1)
		{
			return si;
		}
		return z_mt_n.db_n.date1_s + si +
			(!z_n.equal_b(z_mt_n.db_n.date2_s, "")
			? z_mt_n.db_n.date2_s + si : "") +
			(!z_n.equal_b(z_mt_n.db_n.date3_s, "")
			? z_mt_n.db_n.date3_s + si : "") +
			z_mt_n.db_n.date4_s;
	}

	public string get_data_s(string s_si)
	{
		ii_zz_l s_n = new ii_zz_l();
		ii_zz_l type_c_n = new ii_zz_l();

		if (get_data_b(s_n, type_c_n, s_si))
		{
			return s_n.s;
		}
		return "";
	}

	public bool get_data_b(ii_zz_l s_ni, ii_zz_l type_c_ni, string s_si)
	{
		return get_data_b(s_ni, type_c_ni, s_si, 0);
	}
	public bool get_data_b(ii_zz_l s_ni, ii_zz_l type_c_ni,
		string s_si, int sw_ii)
	{
		if (get_data_b(s_ni, type_c_ni, "", s_si, sw_ii))
		{
			return true;
		}

		// For program_c 'T', or a leading special character, no "$" fallback is tried.
		if (z_mt_n.program_c == 'T' || z_n.equal_b(z_n.get_c(s_si, 0),
			'%', '_', '#', '!', '@', '^', ' '))
		{
			return false;
		}

		if (z_n.get_c(s_si, 0) == '$')
		{
			// A failed '$' name still counts as success when exactly one program is listed.
			if (z_n.count(z_mt_n.program_list_n.a) == 1)
			{
				return true;
			}
			return false;
		}

		// Retries with a "$" prefix only when more than one program is listed.
		return 1 < z_n.count(z_mt_n.program_list_n.a) &&
			get_data_b(s_ni, type_c_ni, "$", s_si, sw_ii);
	}
}
