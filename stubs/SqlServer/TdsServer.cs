// Stand-in for SQL Server: a small TDS 7.4 listener that hands each SQL batch and each
// sp_executesql call to SQLite (Microsoft.Data.Sqlite), one SQLite connection per client
// connection, and sends back SQLite's rows, row counts and errors. It takes any login and no TLS.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace NetHozlapCommon.Stubs.SqlServer
{
    public class TdsServer : IDisposable
    {
        const byte NVarChar = 0xE7, BigInt = 0x26, Float = 0x6D;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly TcpListener listener;
        private readonly string connectionString;

        public int Port { get; private set; }

        /// <summary>
        /// Listens on 127.0.0.1 at once; port 0 takes a free port, which Port then tells.
        /// </summary>
        public TdsServer(int port, string databaseFile)
        {
            connectionString = new SqliteConnectionStringBuilder { DataSource = databaseFile }.ToString();
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Dispose stopped the listener.
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (SqliteConnection db = new SqliteConnection(connectionString))
            {
                db.Open();
                int packetSize = 4096;
                try
                {
                    while (true)
                    {
                        byte type;
                        byte[] request = ReadMessage(stream, out type);
                        MemoryStream reply = new MemoryStream();
                        BinaryWriter w = new BinaryWriter(reply);
                        try
                        {
                            Answer(db, type, request, w);
                        }
                        catch (Exception e)
                        {
                            // Rows already built for this batch are dropped and only the error
                            // goes out, whereas SQL Server streams the results of statements that
                            // ran before the failing one.
                            reply.SetLength(0);
                            WriteError(w, e.Message);
                            WriteDone(w, 0x0002, 0);
                        }
                        w.Flush();
                        Send(stream, reply.ToArray(), packetSize);
                        if (type == 0x10) packetSize = BitConverter.ToInt32(request, 8);
                    }
                }
                catch (Exception e) when (e is EndOfStreamException || e is IOException)
                {
                    // The client closed the connection.
                }
            }
        }

        private static void Answer(SqliteConnection db, byte type, byte[] request, BinaryWriter w)
        {
            switch (type)
            {
                case 0x12: // PRELOGIN: VERSION, and ENCRYPTION 2 (not supported), so there is no TLS.
                    w.Write(new byte[] { 0x00, 0x00, 0x0B, 0x00, 0x06, 0x01, 0x00, 0x11, 0x00, 0x01, 0xFF, 16, 0, 0, 0, 0, 0, 0x02 });
                    break;
                case 0x10: // LOGIN7: LOGINACK, the collation, the packet size asked for, DONE.
                    byte[] program = Encoding.Unicode.GetBytes("SQL Server stand-in");
                    w.Write((byte)0xAD);
                    w.Write((ushort)(1 + 4 + 1 + program.Length + 4));
                    w.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04, (byte)(program.Length / 2) });
                    w.Write(program);
                    w.Write(new byte[] { 16, 0, 0, 0, 0xE3, 8, 0, 7, 5 });
                    w.Write(Collation);
                    w.Write((byte)0);
                    byte[] newSize = Encoding.Unicode.GetBytes(BitConverter.ToInt32(request, 8).ToString(CultureInfo.InvariantCulture));
                    byte[] oldSize = Encoding.Unicode.GetBytes("4096");
                    w.Write((byte)0xE3);
                    w.Write((ushort)(3 + newSize.Length + oldSize.Length));
                    w.Write(new byte[] { 4, (byte)(newSize.Length / 2) });
                    w.Write(newSize);
                    w.Write((byte)(oldSize.Length / 2));
                    w.Write(oldSize);
                    WriteDone(w, 0, 0);
                    break;
                case 0x01: // SQL batch: ALL_HEADERS, then the text.
                    int headers = BitConverter.ToInt32(request, 0);
                    Execute(db, w, Encoding.Unicode.GetString(request, headers, request.Length - headers), new List<SqliteParameter>());
                    break;
                case 0x03: // RPC of sp_executesql: the statement, the declarations, then the values.
                    BinaryReader r = new BinaryReader(new MemoryStream(request));
                    r.ReadBytes(r.ReadInt32() - 4 + 6); // the rest of ALL_HEADERS, procedure id 10, option flags
                    string sql = null;
                    List<SqliteParameter> parameters = new List<SqliteParameter>();
                    while (r.BaseStream.Position < request.Length)
                    {
                        string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                        r.ReadByte(); // status
                        object value = ReadValue(r);
                        if (sql == null) sql = (string)value;
                        else if (name.Length > 0) parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
                    }
                    Execute(db, w, sql, parameters);
                    break;
                case 0x06: // Attention: acknowledge it.
                    WriteDone(w, 0x0020, 0);
                    break;
                default:
                    throw new NotSupportedException("TDS message type " + type);
            }
        }

        private static void Execute(SqliteConnection db, BinaryWriter w, string sql, List<SqliteParameter> parameters)
        {
            using (SqliteCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddRange(parameters);
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        // Each result set is read in full, and the reply leaves only after the
                        // whole batch has run, whereas SQL Server streams rows as it produces
                        // them.
                        List<object[]> rows = new List<object[]>();
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                        WriteRows(w, reader, rows);
                        WriteDone(w, 0x0011, rows.Count);
                    } while (reader.NextResult());
                    WriteDone(w, 0x0010, Math.Max(reader.RecordsAffected, 0));
                }
            }
        }

        /// <summary>
        /// SQLite types each value, not the column: a column is bigint when all its values are
        /// integers, float when they are numbers, and nvarchar(max) otherwise.
        /// </summary>
        private static void WriteRows(BinaryWriter w, SqliteDataReader reader, List<object[]> rows)
        {
            byte[] types = new byte[reader.FieldCount];
            w.Write((byte)0x81);
            w.Write((ushort)types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                List<object> values = rows.Select(row => row[i]).Where(v => !(v is DBNull)).ToList();
                // A date stored as text reaches the client here as nvarchar, not as the datetime
                // type that SQL Server would send for a datetime column.
                types[i] = values.Count == 0 || values.Any(v => !(v is long || v is double)) ? NVarChar : values.Any(v => v is double) ? Float : BigInt;
                w.Write(0); // user type
                w.Write((ushort)1); // nullable
                if (types[i] == NVarChar)
                {
                    w.Write(new byte[] { NVarChar, 0xFF, 0xFF });
                    w.Write(Collation);
                }
                else
                {
                    w.Write(new byte[] { types[i], 8 });
                }
                byte[] name = Encoding.Unicode.GetBytes(reader.GetName(i));
                w.Write((byte)(name.Length / 2));
                w.Write(name);
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < types.Length; i++)
                {
                    if (types[i] == NVarChar && row[i] is DBNull)
                    {
                        w.Write(ulong.MaxValue);
                    }
                    else if (types[i] == NVarChar)
                    {
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(row[i], CultureInfo.InvariantCulture));
                        w.Write((ulong)text.Length);
                        if (text.Length > 0)
                        {
                            w.Write(text.Length);
                            w.Write(text);
                        }
                        w.Write(0);
                    }
                    else if (row[i] is DBNull)
                    {
                        w.Write((byte)0);
                    }
                    else
                    {
                        w.Write((byte)8);
                        if (types[i] == Float) w.Write(Convert.ToDouble(row[i])); else w.Write((long)row[i]);
                    }
                }
            }
        }

        private static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            if (type == NVarChar)
            {
                int max = r.ReadUInt16();
                r.ReadBytes(Collation.Length);
                if (max == 0xFFFF) return ReadPlp(r);
                int length = r.ReadUInt16();
                return length == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
            }
            if (type == 0x63) // NTEXT, for a statement over 4000 characters
            {
                r.ReadBytes(4 + Collation.Length);
                return Encoding.Unicode.GetString(r.ReadBytes(r.ReadInt32()));
            }
            // Only the parameter types checked here are read; a DateTime or decimal parameter ends
            // in NotSupportedException, though SQL Server accepts both.
            if (type != BigInt && type != Float && type != 0x68)
                throw new NotSupportedException("TDS parameter type " + type);
            r.ReadByte(); // max length
            byte[] bytes = r.ReadBytes(r.ReadByte());
            if (bytes.Length == 0) return null;
            if (type == Float) return bytes.Length == 4 ? BitConverter.ToSingle(bytes, 0) : BitConverter.ToDouble(bytes, 0);
            if (bytes.Length == 1) return (long)bytes[0];
            if (bytes.Length == 2) return (long)BitConverter.ToInt16(bytes, 0);
            return bytes.Length == 4 ? BitConverter.ToInt32(bytes, 0) : BitConverter.ToInt64(bytes, 0);
        }

        private static string ReadPlp(BinaryReader r)
        {
            if (r.ReadUInt64() == ulong.MaxValue) return null;
            MemoryStream text = new MemoryStream();
            for (int chunk = r.ReadInt32(); chunk > 0; chunk = r.ReadInt32())
            {
                text.Write(r.ReadBytes(chunk));
            }
            return Encoding.Unicode.GetString(text.ToArray());
        }

        private static void WriteDone(BinaryWriter w, ushort status, long count)
        {
            w.Write((byte)0xFD);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(count);
        }

        /// <summary>
        /// Class 16: the client throws SqlException, and the connection stays usable.
        /// </summary>
        private static void WriteError(BinaryWriter w, string message)
        {
            byte[] text = Encoding.Unicode.GetBytes(message);
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + 1 + 4));
            // Every error carries number 50000, state 1 and class 16, whatever SQLite reported,
            // whereas SQL Server sends the number and severity of the actual error.
            w.Write(50000);
            w.Write(new byte[] { 1, 16 });
            w.Write((ushort)(text.Length / 2));
            w.Write(text);
            w.Write(new byte[] { 0, 0 }); // server and procedure names
            w.Write(0); // line number
        }

        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                stream.ReadExactly(header, 0, 8);
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                stream.ReadExactly(body, 0, body.Length);
                message.Write(body);
            } while ((header[1] & 0x01) == 0);
            type = header[0];
            return message.ToArray();
        }

        /// <summary>
        /// Splits a reply into packets of at most packetSize bytes, header included.
        /// </summary>
        private static void Send(Stream stream, byte[] data, int packetSize)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(packetSize - 8, data.Length - offset);
                byte[] packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(offset + length == data.Length ? 1 : 0);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < data.Length);
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
