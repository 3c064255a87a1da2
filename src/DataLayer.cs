using System.Data;
using Npgsql;

namespace SelvaZa
{
    /// <summary>
    /// Runs SQL on the PostgreSQL database named by ProgSettings.connection. Values go in as
    /// parameters @p0, @p1, ... in the order given.
    /// </summary>
    public static class DataLayer
    {
        public static DataTable GetTable(string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            using (NpgsqlConnection conn = new NpgsqlConnection(ProgSettings.connection))
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(Command(sql, conn, values)))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// First row of the result, or null when there is none.
        /// </summary>
        public static DataRow GetRow(string sql, params object[] values)
        {
            DataTable dt = GetTable(sql, values);
            if (dt.Rows.Count == 0)
                return null;
            return dt.Rows[0];
        }

        /// <summary>
        /// Runs a statement and returns the first column of its first row, or null.
        /// </summary>
        public static object Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ProgSettings.connection))
            {
                conn.Open();
                return Command(sql, conn, values).ExecuteScalar();
            }
        }

        private static NpgsqlCommand Command(string sql, NpgsqlConnection conn, object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? System.DBNull.Value);
            return cmd;
        }
    }
}
