using System;
using System.Collections;
using Npgsql;

/// <summary>
/// A customer table of the test's own (the CUSTOMER columns of examples/schema.sql, Z_ columns
/// from z_create_s), dropped at the end; and statements run straight on the
/// database of ii.config, apart from the runtime.
/// </summary>
public sealed class SqlTable : IDisposable {
    public readonly string name_s = "T_" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();

    public SqlTable() {
        exec("CREATE TABLE " + name_s + " (CODE CHAR(6) NOT NULL PRIMARY KEY, NAME VARCHAR(30) NOT NULL DEFAULT '', AMOUNT DECIMAL(9,0) CHECK (AMOUNT <= 10000000),"
            + new ii_z_mt_l(new ii_z_l()).z_create_s() + ")");
    }
    public void Dispose() { exec("DROP TABLE IF EXISTS " + name_s); }

    public static string connection_s() {
        return (string)ii_main_l.settings_n(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ii.config"))["connection"];
    }
    public static void exec(string sql_s) {
        using (NpgsqlConnection c = new NpgsqlConnection(connection_s())) {
            c.Open();
            using (NpgsqlCommand command_n = new NpgsqlCommand(sql_s, c)) command_n.ExecuteNonQuery();
        }
    }
    /// <summary>The cells of a query, row after row, as text ("" for NULL).</summary>
    public static string[] cells(string sql_s) {
        ArrayList a = new ArrayList();
        using (NpgsqlConnection c = new NpgsqlConnection(connection_s())) {
            c.Open();
            using (NpgsqlCommand command_n = new NpgsqlCommand(sql_s, c))
            using (NpgsqlDataReader r = command_n.ExecuteReader())
                while (r.Read()) for (int k = 0; r.FieldCount > k; k++) a.Add(r.IsDBNull(k) ? "" : Convert.ToString(r.GetValue(k), System.Globalization.CultureInfo.InvariantCulture));
        }
        return (string[])a.ToArray(typeof(string));
    }
}
