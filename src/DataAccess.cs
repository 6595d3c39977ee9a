using System;
using System.Data.SqlClient;
using System.Text;
using NetHozlapCommon.Shared;

namespace NetHozlapCommon.Data
{
    /// <summary>
    /// One open connection to the SQL Server database, which Dispose closes. Only one reader can
    /// be open on it at a time.
    /// </summary>
    public class DataAccess : IDisposable
    {
        /// <summary>
        /// The environment variable NETHOZLAP_DB, else the SQL Server of this machine.
        /// </summary>
        public static string ConnectionString = Environment.GetEnvironmentVariable("NETHOZLAP_DB")
            ?? "Data Source=localhost,1433;Initial Catalog=NetHozlap;User ID=nethozlap;Password=nethozlap;Encrypt=false";

        private SqlConnection conn;
        private StringBuilder bulk = new StringBuilder();

        public DataAccess()
        {
            conn = new SqlConnection(ConnectionString);
            conn.Open();
        }

        /// <summary>
        /// The timeout is in seconds, 0 for none. The caller disposes the reader.
        /// </summary>
        public SqlDataReader ExecuteReader(string sql, int timeout = 30, params SqlParameter[] parameters)
        {
            return CreateCommand(sql, timeout, parameters).ExecuteReader();
        }

        /// <summary>
        /// The first cell of the first row as text, or an empty string when there is none.
        /// </summary>
        public string ExecuteScalar(string sql, int timeout = 30, params SqlParameter[] parameters)
        {
            using (SqlCommand cmd = CreateCommand(sql, timeout, parameters))
            {
                return Helper.nzStr(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Collects a statement for BulkCommit; nothing runs yet.
        /// </summary>
        public void BulkExecute(string sql)
        {
            bulk.AppendLine(sql + ";");
        }

        /// <summary>
        /// Runs the collected statements as one batch in one transaction, and clears them.
        /// </summary>
        public void BulkCommit()
        {
            string sql = "BEGIN TRANSACTION;" + Environment.NewLine + bulk + "COMMIT TRANSACTION;";
            bulk.Clear();
            using (SqlCommand cmd = CreateCommand(sql, 0, new SqlParameter[0]))
            {
                cmd.ExecuteNonQuery();
            }
        }

        private SqlCommand CreateCommand(string sql, int timeout, SqlParameter[] parameters)
        {
            SqlCommand cmd = new SqlCommand(sql, conn) { CommandTimeout = timeout };
            cmd.Parameters.AddRange(parameters);
            return cmd;
        }

        /// <summary>
        /// A second call does nothing, since conn is cleared after the first.
        /// </summary>
        public void Dispose()
        {
            if (conn == null) return;
            conn.Dispose();
            conn = null;
        }
    }
}
