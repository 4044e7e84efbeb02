using System;
using System.Collections;
using System.Globalization;
using Npgsql;
using NpgsqlTypes;

/// <summary>
/// The SQL layer over PostgreSQL (Npgsql). One connection, opened at the first statement, serves
/// every connection selector (INP, OUT, DBO, LOGIN, TEST), so BEGIN/COMMIT/ROLLBACK TRANSACTION
/// given as statements hold for the statements between them. Results are lists of strings, row
/// after row: NULL gives "", CHAR values come without their pad blanks, numbers in invariant form,
/// dates as yyyyMMdd and timestamps as yyyyMMdd HH:mm:ss. A failing statement sets z_n.err_s to
/// the database's message and returns 1.
/// </summary>
public class ii_sql_l {
    private ii_z_l z_n;
    private ii_z_mt_l z_mt_n;
    private NpgsqlConnection connection_n;
    public ArrayList sql_a = new ArrayList(), index_a = new ArrayList();
    // Values of @P1, @P2, ... in the next statement, as text typed by the server from the context; each statement empties it.
    public ArrayList parameter_a = new ArrayList();
    // The column names of the last statement's result, upper-cased.
    public ArrayList name_a = new ArrayList();
    // Per Z_ column of ii_z_mt_l.Z_NAME_SX, "1" when the last set_table's table has it, else "0".
    public string[] z_value_sx = { "0" };
    public string connection_s = "";

    public ii_sql_l(ii_z_l z_n_ni, ii_z_mt_l z_mt_ni) {
        z_n = z_n_ni;
        z_mt_n = z_mt_ni;
    }

    private NpgsqlConnection open_n(string database_si) {
        NpgsqlConnectionStringBuilder builder_n = new NpgsqlConnectionStringBuilder(connection_s);
        builder_n.Timeout = z_n.timeout_connect;
        builder_n.CommandTimeout = z_n.timeout_sql;
        if (!z_n.equal_b(database_si, "")) builder_n.Database = database_si;
        NpgsqlConnection connection_ni = new NpgsqlConnection(builder_n.ConnectionString);
        connection_ni.Open();
        return connection_ni;
    }
    /// <summary>Runs one statement on the connection (or, for a query with database_si, on that database): the rows fill out_ai (at most limit rows when limit is above 0); with count_sw 1 the z_n.db_ counts are set.</summary>
    private int run_i(string sql_si, ArrayList out_ai, int limit, int count_sw, string database_si) {
        NpgsqlConnection connection_ni = null;
        int record_cnt = 0, column_cnt = 0, cancel = -1, affected;
        z_n.clear_v(out_ai);
        z_n.clear_v(name_a);
        z_mt_n.trace_v(0, sql_si);
        try {
            if (z_n.equal_b(database_si, "")) {
                if (null == connection_n) connection_n = open_n("");
                connection_ni = connection_n;
            } else connection_ni = open_n(database_si);
            using (NpgsqlCommand command_n = new NpgsqlCommand(sql_si, connection_ni)) {
                for (int k = 0; z_n.count(parameter_a) > k; k++) {
                    object value_n = z_n.get_n(parameter_a, k);
                    command_n.Parameters.Add(new NpgsqlParameter("P" + z_n.to_string_s(k + 1), NpgsqlDbType.Unknown) { Value = value_n ?? DBNull.Value });
                }
                z_n.clear_v(parameter_a);
                using (NpgsqlDataReader reader_n = command_n.ExecuteReader()) {
                    column_cnt = reader_n.FieldCount;
                    for (int k = 0; column_cnt > k; k++) z_n.add_v(name_a, z_n.upper_s(reader_n.GetName(k)));
                    for (int k = 0; column_cnt > k; k++) if (z_n.equal_b(z_n.upper_s(reader_n.GetName(k)), "Z_CANCEL")) cancel = k;
                    while ((0 >= limit || limit > record_cnt) && reader_n.Read()) {
                        record_cnt++;
                        for (int k = 0; column_cnt > k; k++) z_n.add_v(out_ai, cell_s(reader_n, k));
                    }
                    while (reader_n.NextResult()) { }
                    affected = reader_n.RecordsAffected;
                }
            }
        } catch (Exception e) {
            z_n.clear_v(parameter_a);
            z_n.clear_v(out_ai);
            PostgresException postgres_n = e as PostgresException;
            z_n.err_s = z_n.db_error_s = null == postgres_n ? e.Message : postgres_n.MessageText;
            z_n.db_i_error_s = null == postgres_n ? "" : postgres_n.SqlState;
            if (connection_ni != connection_n) connection_ni?.Dispose();
            else if (null != connection_n && System.Data.ConnectionState.Open != connection_n.State) connection_n = null;
            return 1;
        }
        if (connection_ni != connection_n) connection_ni.Dispose();
        if (1 == count_sw) {
            z_n.sql_old_s = z_n.sql_s;
            z_n.sql_s = sql_si;
            z_n.db_column_cnt = column_cnt;
            z_n.db_cancel = cancel;
            z_n.db_affected_cnt = 0 > affected ? 0 : affected;
            z_n.db_record_cnt = 0 < column_cnt ? record_cnt : z_n.db_affected_cnt;
        }
        return 0;
    }
    private string cell_s(NpgsqlDataReader reader_n, int k) {
        if (reader_n.IsDBNull(k)) return "";
        object value_n = reader_n.GetValue(k);
        string type_s = reader_n.GetDataTypeName(k);
        if (value_n is DateTime) return ((DateTime)value_n).ToString(z_n.equal_b(type_s, "date") ? "yyyyMMdd" : "yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
        if (z_n.starts_with_b(type_s, "character") && !z_n.starts_with_b(type_s, "character varying")) return ((string)value_n).TrimEnd(' ');
        return Convert.ToString(value_n, CultureInfo.InvariantCulture);
    }

    /// <summary>Runs the main query of a program into out_ai, the values of its SET fields' conditions as parameters. One database serves every selector.</summary>
    public int sql_sel(ArrayList out_ai, string sel_si, string sel_test_si, string sql_si) {
        z_mt_n.program_n().set_where_parameter_v();
        // A restored database (CONTROL=RESTORE_DB) answers this one query.
        string database_s = z_mt_n.restore_db_s;
        z_mt_n.restore_db_s = "";
        return run_i(sql_si, out_ai, z_n.sql_limit, 1, database_s);
    }
    /// <summary>Runs one statement; the rows of a query go to sql_a.</summary>
    public int sql_usr(string sql_si, string sel_si) {
        return run_i(sql_si, sql_a, 0, 1, "");
    }
    /// <summary>Runs a query on the system tables into sql_a; the z_n.db_ counts are left as they are.</summary>
    public int sql_dbo_zzzz(string sql_si) {
        return run_i(sql_si, sql_a, 0, 0, "");
    }
    /// <summary>The system tables' name prefix: ZZZZZZ_ETC_TABLE and so on.</summary>
    public string m_real_dbo_zzzzzz_s() {
        return "ZZZZZZ";
    }
    public string sql_date_s() { return server_s(z_mt_n.db_n.now8_s); }
    public string sql_time_s() { return server_s(z_mt_n.db_n.now17_s); }
    private string server_s(string expression_si) {
        ArrayList a = new ArrayList();
        return 0 == run_i("SELECT " + expression_si, a, 0, 0, "") && 1 == z_n.count(a) ? (string)z_n.get_n(a, 0) : "";
    }

    /// <summary>
    /// Adds the columns of a table (named as SQL names it) to table_ai as items alias_si.COLUMN
    /// whose value is ALIAS.COLUMN, with type and lengths, after an item alias_si.TABLE whose value
    /// is the table name. index_a gets [index number, position, column] per index column, the
    /// primary key being index 0, and z_value_sx which Z_ columns the table has. The connection
    /// selector and sw_ii (0 at every call site) do not change it.
    /// </summary>
    public int set_table(ArrayList table_ai, string alias_si, string table_si, string inp_out_si, int sw_ii) {
        ArrayList a = new ArrayList();
        z_n.add_v(parameter_a, table_si);
        if (0 != run_i("SELECT UPPER(A.ATTNAME),T.TYPCATEGORY,T.TYPNAME,A.ATTTYPMOD FROM PG_ATTRIBUTE A JOIN PG_TYPE T ON T.OID=A.ATTTYPID WHERE A.ATTRELID=TO_REGCLASS(@P1) AND 0<A.ATTNUM AND NOT A.ATTISDROPPED ORDER BY A.ATTNUM", a, 0, 0, "")) return 1;
        if (0 == z_n.count(a)) {
            z_n.err_s = "not found (table) (" + table_si + ")";
            return 1;
        }
        ii_data_l data_n = new ii_data_l(z_n);
        data_n.name_s = z_n.upper_s(alias_si) + ".TABLE";
        data_n.title_s = data_n.data_s = table_si;
        z_n.add_v(table_ai, data_n);
        z_value_sx = new string[ii_z_mt_l.Z_NAME_SX.Length];
        for (int k = 0; z_value_sx.Length > k; k++) z_value_sx[k] = 0 <= z_n.index(a, ii_z_mt_l.Z_NAME_SX[k]) ? "1" : "0";
        for (int k = 0; z_n.count(a) > k; k += 4) z_n.add_v(table_ai, column_n(alias_si, (string)z_n.get_n(a, k), (string)z_n.get_n(a, k + 1), (string)z_n.get_n(a, k + 2), z_n.to_int((string)z_n.get_n(a, k + 3), '-', -1, 0)));
        z_n.clear_v(index_a);
        z_n.add_v(parameter_a, table_si);
        if (0 != run_i("SELECT I.INDEXRELID,K.N,UPPER(A.ATTNAME) FROM PG_INDEX I CROSS JOIN UNNEST(CAST(I.INDKEY AS INT2[])) WITH ORDINALITY K(ATTNUM,N) JOIN PG_ATTRIBUTE A ON A.ATTRELID=I.INDRELID AND A.ATTNUM=K.ATTNUM WHERE I.INDRELID=TO_REGCLASS(@P1) ORDER BY I.INDISPRIMARY DESC,I.INDISUNIQUE DESC,I.INDEXRELID,K.N", a, 0, 0, "")) return 1;
        for (int k = 0, number = -1; z_n.count(a) > k; k += 3) {
            if (0 == k || !z_n.equal_b((string)z_n.get_n(a, k), (string)z_n.get_n(a, k - 3))) number++;
            z_n.add_v(index_a, z_n.to_string_s(number));
            z_n.add_v(index_a, z_n.get_n(a, k + 1));
            z_n.add_v(index_a, z_n.get_n(a, k + 2));
        }
        return 0;
    }
    /// <summary>The item of one column: type ' ' text, '-' number, 'D' date, 'T' timestamp; length1 and length2 from the declared size.</summary>
    private ii_data_l column_n(string alias_si, string column_si, string category_si, string type_si, int modifier) {
        ii_data_l data_n = new ii_data_l(z_n);
        data_n.name_s = z_n.upper_s(alias_si) + "." + column_si;
        data_n.data_s = z_n.substring_s(data_n.name_s, 1);
        data_n.title_s = column_si;
        if (z_n.equal_b(category_si, "N")) {
            data_n.type1_s = "-";
            if (z_n.equal_b(type_si, "numeric") && 4 <= modifier) {
                data_n.length1 = (modifier - 4) >> 16;
                data_n.length2 = (modifier - 4) & 0xFFFF;
            } else data_n.length1 = z_n.equal_b(type_si, "int2") ? 5 : z_n.equal_b(type_si, "int4") ? 10 : z_n.equal_b(type_si, "int8") ? 19 : 15;
        } else if (z_n.equal_b(category_si, "D")) {
            data_n.type1_s = z_n.equal_b(type_si, "date") ? "D" : "T";
            data_n.length1 = z_n.equal_b(type_si, "date") ? 8 : 17;
        } else if (4 <= modifier) data_n.length1 = modifier - 4;
        return data_n;
    }
    /// <summary>DICTIONARY=name: the columns of the table of that name, as items &amp;NAME.COLUMN. One database serves every permission.</summary>
    public int set_dictionary(ArrayList table_ai, string name_si, string inp_out_si, string permission_si) {
        return set_table(table_ai, "&" + name_si, name_si, inp_out_si, 0);
    }
}
