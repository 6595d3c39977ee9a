using System;
using System.IO;
using NetHozlapCommon.Stubs.SqlServer;
using Xunit;

namespace NetHozlapCommon.Data.Tests
{
    /// <summary>
    /// The SQL Server stand-in on a free port over a new SQLite database with the library's
    /// schema, with DataAccess pointed at it.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "nethozlap-" + Guid.NewGuid() + ".db");
        private readonly TdsServer server;

        public DatabaseFixture()
        {
            server = new TdsServer(0, file);
            DataAccess.ConnectionString = "Data Source=127.0.0.1," + server.Port + ";User ID=test;Password=test;Encrypt=false";
            Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "LocalRepository.sql")));
        }

        /// <summary>
        /// Puts data into the database as the downloader would.
        /// </summary>
        public static void Execute(string sql)
        {
            using (DataAccess db = new DataAccess())
            {
                db.BulkExecute(sql);
                db.BulkCommit();
            }
        }

        public void Dispose()
        {
            server.Dispose();
            File.Delete(file);
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
