/*
 * Runs SQL on the given Npgsql connection. Each error is caught and written to standard error
 * together with the SQL, and the caller sees false or null instead of an exception.
 */
using System;
using System.Data;
using Npgsql;

namespace FA.Global
{
    public class Sql
    {
        public static bool SQLRetrieve(NpgsqlConnection cn, string sql, string tableName, ref DataSet ds)
        {
            try
            {
                // The parameter is passed by ref, so a caller that passed null gets the new
                // DataSet back.
                if (ds == null) ds = new DataSet();
                using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, cn))
                {
                    // Fill adds rows to an existing table of the same name, so reusing a DataSet
                    // adds to its earlier rows.
                    da.Fill(ds, tableName);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message + "\n" + sql);
                return false;
            }
        }

        public static bool SQLExecute(NpgsqlConnection cn, string sql)
        {
            try
            {
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
                {
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message + "\n" + sql);
                return false;
            }
        }

        public static object SQLExecuteScalar(NpgsqlConnection cn, string sql)
        {
            try
            {
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
                {
                    // Returns the first column of the first row, null for no rows, or DBNull for a
                    // SQL NULL; null is also returned on error, so the caller cannot tell these
                    // cases apart.
                    return cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message + "\n" + sql);
                return null;
            }
        }

        public static object GetValue(NpgsqlConnection cn, string table, string field, string where)
        {
            // The where text is inserted as given, so the caller must quote its values; LIMIT 1
            // keeps only the first matching row.
            return SQLExecuteScalar(cn, string.Format("SELECT {0} FROM {1} WHERE {2} LIMIT 1", field, table, where));
        }
    }
}
