// Stand-in for SQL Server: serves a SQLite database over SQL Server's protocol (TDS) on this
// machine. Usage: dotnet run --project stubs/SqlServer -- [port] [SQLite database file]
using System;
using System.Threading;

namespace NetHozlapCommon.Stubs.SqlServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string database = args.Length > 1 ? args[1] : "nethozlap.db";
            using (TdsServer server = new TdsServer(port, database))
            {
                Console.WriteLine("SQL Server stand-in on 127.0.0.1,{0}, database {1}", server.Port, database);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
