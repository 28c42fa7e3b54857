// Stand-in for SQL Server, not the real server: a TDS 7.4 server on 127.0.0.1 that speaks as much of the
// protocol as System.Data.SqlClient needs for the dialog (PRELOGIN without encryption, LOGIN7 accepting
// any SQL login, SQL batches and the RPCs of prepared and parameterized commands) and runs every
// statement, with its parameters bound by name, in SQLite on one database file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class TdsServer
    {
        // Polish_CI_AS (LCID 0x0415): the client encodes varchar parameters in its code page, 1250.
        static readonly byte[] Collation = { 0x15, 0x04, 0xD0, 0x00, 0x00 };
        static readonly Encoding Varchar = Encoding.GetEncoding(1250);

        const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
        const ushort DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10;
        const int SP_EXECUTESQL = 10, SP_EXECUTE = 12, SP_PREPEXEC = 13, SP_UNPREPARE = 15;

        readonly string _databaseFile;
        readonly TcpListener _listener;
        readonly List<TcpClient> _clients = new List<TcpClient>();

        public TdsServer(string databaseFile, int port)
        {
            _databaseFile = databaseFile;
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        static void Main(string[] args)
        {
            TdsServer server = new TdsServer(args[0], args.Length > 1 ? Int32.Parse(args[1]) : 1433);
            server.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + server.Port + ", database " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            if (!File.Exists(_databaseFile))
            {
                using (Stream schema = typeof(TdsServer).Assembly.GetManifestResourceStream("schema.sql"))
                using (SqliteConnection db = Open())
                using (SqliteCommand cmd = new SqliteCommand(new StreamReader(schema).ReadToEnd(), db))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (_clients)
            {
                foreach (TcpClient client in _clients)
                    client.Close();
            }
        }

        SqliteConnection Open()
        {
            SqliteConnection db = new SqliteConnection("Data Source=" + _databaseFile);
            db.Open();
            return db;
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    lock (_clients)
                        _clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
        }

        // One TDS stream: the connection's own, or with MARS one SMP session of it.
        class Session
        {
            public readonly MemoryStream Message = new MemoryStream();
            public uint Sent;       // SMP sequence number of the last DATA packet sent
            public uint Window;     // SMP highwater: how far the client may send
        }

        void Serve(TcpClient client)
        {
            // Prepared handles belong to their connection, as on SQL Server.
            Dictionary<int, string> prepared = new Dictionary<int, string>();
            Dictionary<int, Session> sessions = new Dictionary<int, Session>();
            try
            {
                using (client)
                using (SqliteConnection db = Open())
                {
                    NetworkStream stream = client.GetStream();
                    byte[] header = new byte[8];
                    byte[] smp = new byte[8];
                    while (ReadFully(stream, header, 0))
                    {
                        // With MARS each TDS packet comes in an SMP DATA packet: a 16-byte header (0x53,
                        // flags, session, length, sequence number, highwater), then the TDS packet.
                        int id = -1;
                        byte[] packet;
                        if (header[0] == 0x53)
                        {
                            packet = new byte[BitConverter.ToInt32(header, 4) - 16];
                            if (!ReadFully(stream, smp, 0) || !ReadFully(stream, packet, 0))
                                break;
                            if (header[1] != 0x08)
                                continue;   // SYN, ACK or FIN: nothing to answer
                            id = BitConverter.ToUInt16(header, 2);
                        }
                        else
                        {
                            packet = new byte[header[2] << 8 | header[3]];
                            header.CopyTo(packet, 0);
                            if (!ReadFully(stream, packet, 8))
                                break;
                        }

                        Session session;
                        if (!sessions.TryGetValue(id, out session))
                            sessions[id] = session = new Session();
                        session.Window = BitConverter.ToUInt32(smp, 0) + 4;
                        session.Message.Write(packet, 8, packet.Length - 8);
                        if ((packet[1] & 0x01) == 0)
                        {
                            // Not the message's last packet: with MARS, let the client send on.
                            if (id >= 0)
                                Smp(stream, id, session, 0x02, 0);
                            continue;
                        }
                        byte[] message = session.Message.ToArray();
                        session.Message.SetLength(0);

                        MemoryStream reply = new MemoryStream();
                        BinaryWriter w = new BinaryWriter(reply);
                        if (packet[0] == 0x12)
                            PreLogin(w);
                        else if (packet[0] == 0x10)
                            Login(w);
                        else if (packet[0] == 0x01)
                            Batch(message, db, w);
                        else if (packet[0] == 0x03)
                            Rpc(message, db, prepared, w);
                        else
                            continue;
                        Send(stream, reply.ToArray(), id, session);
                    }
                }
            }
            catch (IOException)
            {
                // The client went away, or the server was stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        static bool ReadFully(Stream stream, byte[] buffer, int offset)
        {
            for (int read; offset < buffer.Length; offset += read)
            {
                read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                    return false;
            }
            return true;
        }

        static void Send(Stream stream, byte[] data, int id, Session session)
        {
            byte number = 1;
            int offset = 0;
            do
            {
                int length = Math.Min(4088, data.Length - offset);
                byte status = (byte)(offset + length == data.Length ? 0x01 : 0x00);
                byte[] packet = new byte[8 + length];
                new byte[] { 0x04, status, (byte)(packet.Length >> 8), (byte)packet.Length, 0, 0, number++, 0 }.CopyTo(packet, 0);
                Array.Copy(data, offset, packet, 8, length);
                if (id >= 0)
                    Smp(stream, id, session, 0x08, packet.Length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            }
            while (offset < data.Length);
        }

        // SMP header of a DATA (0x08) or ACK (0x02) packet on one MARS session.
        static void Smp(Stream stream, int id, Session session, byte flags, int length)
        {
            MemoryStream header = new MemoryStream();
            BinaryWriter w = new BinaryWriter(header);
            w.Write((byte)0x53);
            w.Write(flags);
            w.Write((ushort)id);
            w.Write(16 + length);
            w.Write(flags == 0x08 ? ++session.Sent : session.Sent);
            w.Write(session.Window);
            stream.Write(header.ToArray(), 0, 16);
        }

        static void PreLogin(BinaryWriter w)
        {
            w.Write(new byte[] {
                0x00, 0, 16, 0, 6,      // VERSION
                0x01, 0, 22, 0, 1,      // ENCRYPTION
                0x02, 0, 23, 0, 1,      // INSTOPT
                0xFF,
                15, 0, 0x07, 0xD0, 0, 0,
                0x02,                   // ENCRYPT_NOT_SUP: nothing is encrypted
                0x00 });
        }

        /// <summary>
        /// Any login is answered with LOGINACK without reading the LOGIN7 message, so every user
        /// name and password connect. SQL Server checks them and refuses a wrong login.
        /// </summary>
        static void Login(BinaryWriter w)
        {
            // ENVCHANGE: the collation that the client encodes varchar parameters with.
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + Collation.Length));
            w.Write((byte)7);
            w.Write((byte)Collation.Length);
            w.Write(Collation);
            w.Write((byte)0);

            // LOGINACK, TDS 7.4.
            string name = "SQL Server stand-in";
            w.Write((byte)0xAD);
            w.Write((ushort)(10 + 2 * name.Length));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarchar(w, name);
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 });

            Done(w, DONE, 0, 0);
        }

        static void Batch(byte[] message, SqliteConnection db, BinaryWriter w)
        {
            int pos = BitConverter.ToInt32(message, 0);
            string sql = Encoding.Unicode.GetString(message, pos, message.Length - pos);
            bool ok = Execute(db, sql, new Dictionary<string, object>(), w);
            Done(w, DONE, ok ? (ushort)0 : DONE_ERROR, 0);
        }

        static void Rpc(byte[] message, SqliteConnection db, Dictionary<int, string> prepared, BinaryWriter w)
        {
            int pos = BitConverter.ToInt32(message, 0);
            int procId = BitConverter.ToUInt16(message, pos);
            pos += procId == 0xFFFF ? 2 : 2 + 2 * procId;
            procId = procId == 0xFFFF ? BitConverter.ToUInt16(message, pos) : -1;
            pos += 2 + 2;

            List<string> names = new List<string>();
            List<object> values = new List<object>();
            while (pos < message.Length)
            {
                int length = 2 * message[pos++];
                names.Add(Encoding.Unicode.GetString(message, pos, length));
                pos += length + 1;
                values.Add(ReadValue(message, ref pos));
            }

            string sql;
            int first;
            int handle = 0;
            if (procId == SP_EXECUTESQL)
            {
                sql = (string)values[0];
                first = 2;
            }
            else if (procId == SP_PREPEXEC)
            {
                handle = prepared.Count + 1;
                sql = prepared[handle] = (string)values[2];
                first = 3;
            }
            else if (procId == SP_EXECUTE)
            {
                sql = prepared[Convert.ToInt32(values[0])];
                first = 1;
            }
            else if (procId == SP_UNPREPARE)
            {
                // Handles are kept, so that each new one is unique on its connection.
                sql = null;
                first = 1;
            }
            else
            {
                throw new NotSupportedException("RPC " + procId);
            }

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            for (int i = first; i < names.Count; i++)
                parameters[names[i]] = values[i];
            bool ok = sql == null || Execute(db, sql, parameters, w);

            if (procId == SP_PREPEXEC)
            {
                // RETURNVALUE: the prepared handle, the output parameter @handle.
                w.Write((byte)0xAC);
                w.Write((ushort)0);
                BVarchar(w, "@handle");
                w.Write((byte)0x01);
                w.Write(0u);
                w.Write((ushort)0);
                w.Write(new byte[] { 0x26, 4, 4 });
                w.Write(handle);
            }
            Done(w, DONEPROC, ok ? (ushort)0 : DONE_ERROR, 0);
        }

        static object ReadValue(byte[] message, ref int pos)
        {
            byte type = message[pos++];
            if (type == 0x26)
            {
                // INTN
                int length = message[pos + 1];
                pos += 2;
                long value = 0;
                for (int i = length - 1; i >= 0; i--)
                    value = value << 8 | message[pos + i];
                pos += length;
                return length == 0 ? null : (object)(length == 8 ? value : (int)value);
            }
            if (type == 0xA7 || type == 0xE7)
            {
                // BIGVARCHAR, NVARCHAR: max length, collation, then the value.
                pos += 2 + Collation.Length;
                int length = BitConverter.ToUInt16(message, pos);
                pos += 2;
                if (length == 0xFFFF)
                    return null;
                string value = (type == 0xE7 ? Encoding.Unicode : Varchar).GetString(message, pos, length);
                pos += length;
                return value;
            }
            // Only INTN, BIGVARCHAR and NVARCHAR parameters are read, and any other type throws
            // here. SQL Server accepts parameters of every TDS type.
            throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
        }

        static bool Execute(SqliteConnection db, string sql, Dictionary<string, object> parameters, BinaryWriter w)
        {
            try
            {
                // The statement runs as SQLite SQL, so T-SQL that SQLite does not accept fails
                // with SQLite's error, unlike on SQL Server.
                using (SqliteCommand cmd = new SqliteCommand(sql, db))
                {
                    foreach (KeyValuePair<string, object> parameter in parameters)
                        cmd.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
                    using (SqliteDataReader dr = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (dr.FieldCount > 0)
                                WriteResult(dr, w);
                        }
                        while (dr.NextResult());
                        if (dr.RecordsAffected >= 0)
                            Done(w, DONEINPROC, DONE_MORE | DONE_COUNT, dr.RecordsAffected);
                    }
                }
                return true;
            }
            catch (SqliteException ex)
            {
                // ERROR, class 16: the client raises SqlException with SQLite's message.
                string text = ex.Message;
                w.Write((byte)0xAA);
                w.Write((ushort)(14 + 2 * text.Length));
                w.Write(50000);
                w.Write((byte)1);
                w.Write((byte)16);
                w.Write((ushort)text.Length);
                w.Write(Encoding.Unicode.GetBytes(text));
                w.Write((byte)0);
                w.Write((byte)0);
                w.Write(1);
                return false;
            }
        }

        static void WriteResult(SqliteDataReader dr, BinaryWriter w)
        {
            List<object[]> rows = new List<object[]>();
            while (dr.Read())
            {
                object[] row = new object[dr.FieldCount];
                dr.GetValues(row);
                rows.Add(row);
            }

            // COLMETADATA: a column is INTN (bigint) when its first value that isn't NULL is an integer,
            // else NVARCHAR.
            bool[] integer = new bool[dr.FieldCount];
            w.Write((byte)0x81);
            w.Write((ushort)dr.FieldCount);
            for (int i = 0; i < dr.FieldCount; i++)
            {
                object[] first = rows.Find(row => !(row[i] is DBNull));
                // Column types come from the values, not from the declared columns. Integers are
                // sent as bigint and anything else as NVARCHAR text in the invariant culture,
                // unlike SQL Server, which sends each column's declared type.
                integer[i] = first != null && (first[i] is long || first[i] is int);
                w.Write(0u);
                w.Write((ushort)0x0001);
                if (integer[i])
                    w.Write(new byte[] { 0x26, 8 });
                else
                {
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(Collation);
                }
                BVarchar(w, dr.GetName(i));
            }

            // ROW
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++)
                {
                    if (integer[i])
                    {
                        w.Write((byte)(row[i] is DBNull ? 0 : 8));
                        if (!(row[i] is DBNull))
                            w.Write(Convert.ToInt64(row[i]));
                    }
                    else if (row[i] is DBNull)
                        w.Write((ushort)0xFFFF);
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(row[i], CultureInfo.InvariantCulture));
                        w.Write((ushort)text.Length);
                        w.Write(text);
                    }
                }
            }
            Done(w, DONEINPROC, DONE_MORE | DONE_COUNT, rows.Count);
        }

        static void Done(BinaryWriter w, byte token, ushort status, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(count);
        }

        static void BVarchar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }
    }
}
