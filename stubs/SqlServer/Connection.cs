// Stand-in for Microsoft SQL Server: one client connection (pre-login, login, batches, RPC, transactions).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    public sealed class Connection
    {
        readonly Server server;
        readonly TcpClient client;
        Stream stream;
        Session session;
        int packetSize = 4096;
        string loginDb;
        long tranId;
        static long nextTranId = 1;

        public Connection(Server server, TcpClient client)
        {
            this.server = server;
            this.client = client;
        }

        public void Run()
        {
            try
            {
                client.NoDelay = true;
                stream = client.GetStream();
                while (true)
                {
                    var msg = TdsMessage.Read(stream);
                    if (msg == null)
                        break;
                    Handle(msg);
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e)
            {
                Console.Error.WriteLine("connection failed: " + e);
            }
            finally
            {
                try { session?.Close(); } catch (Exception) { }
                client.Close();
            }
        }

        void Handle(TdsMessage msg)
        {
            switch (msg.Type)
            {
                case Tds.PacketPrelogin:
                    if (session == null) { PreLogin(msg); return; }
                    break;
                case Tds.PacketLogin7:
                    Login(msg);
                    return;
                case Tds.PacketAttention:
                    {
                        var w = new TdsWriter();
                        w.Done(0xFD, Tds.DoneAttn, 0, 0);
                        w.Send(stream, Tds.PacketReply, packetSize);
                        return;
                    }
            }
            if (session == null)
                throw new IOException("request before login");

            var writer = new TdsWriter();
            if ((msg.FirstStatus & (Tds.StatusResetConnection | Tds.StatusResetConnectionSkipTran)) != 0)
            {
                try
                {
                    bool keepTran = (msg.FirstStatus & Tds.StatusResetConnectionSkipTran) != 0;
                    bool hadTran = session.TranCount > 0;
                    session.Reset(loginDb, keepTran);
                    if (hadTran && session.TranCount == 0)
                        writer.EnvChangeBytes(10, new byte[0], BitConverter.GetBytes(tranId));
                }
                catch (TsqlException e)
                {
                    Console.Error.WriteLine("reset: " + e.Message);
                }
                writer.EnvChangeBytes(18, new byte[0], new byte[0]);
            }
            var reader = new TdsReader(msg.Data);
            switch (msg.Type)
            {
                case Tds.PacketSqlBatch:
                    SkipAllHeaders(reader);
                    Batch(reader.Unicode(reader.Remaining / 2), writer);
                    break;
                case Tds.PacketRpc:
                    SkipAllHeaders(reader);
                    Rpc(reader, writer);
                    break;
                case Tds.PacketTransaction:
                    SkipAllHeaders(reader);
                    TransactionRequest(reader, writer);
                    break;
                default:
                    // Every other request type, a bulk load included, is refused here with error
                    // 4002 and a DONE carrying the error flag, while SQL Server accepts bulk load
                    // requests.
                    writer.Message(true, 4002, 1, 20, "Unsupported TDS request type " + msg.Type, "localhost", "", 0);
                    writer.Done(0xFD, Tds.DoneError, 0, 0);
                    break;
            }
            writer.Send(stream, Tds.PacketReply, packetSize);
        }

        static void SkipAllHeaders(TdsReader r)
        {
            if (r.Remaining < 4) return;
            int save = r.Pos;
            int total = r.Int();
            if (total >= 4 && total <= r.Remaining + 4 && total < 4096)
                r.Pos = save + total;
            else
                r.Pos = save;
        }

        // ---------------- pre-login and login ----------------

        void PreLogin(TdsMessage msg)
        {
            // options: VERSION, ENCRYPTION (not supported: the login and everything after it go in clear), INSTOPT, THREADID, MARS
            var opts = new List<(byte token, byte[] data)>
            {
                (0x00, new byte[] { 13, 0, 0x0F, 0xA0, 0, 0 }),
                (0x01, new byte[] { 0x02 }),
                (0x02, new byte[] { 0x00 }),
                (0x03, new byte[0]),
                (0x04, new byte[] { 0x00 }),
            };
            var w = new TdsWriter();
            int offset = opts.Count * 5 + 1;
            foreach (var o in opts)
            {
                w.Byte(o.token);
                w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
                w.Byte((byte)(o.data.Length >> 8)); w.Byte((byte)o.data.Length);
                offset += o.data.Length;
            }
            w.Byte(0xFF);
            foreach (var o in opts)
                w.Bytes(o.data);
            w.Send(stream, Tds.PacketReply, packetSize);
        }

        void Login(TdsMessage msg)
        {
            var r = new TdsReader(msg.Data);
            int requested = BitConverter.ToInt32(msg.Data, 8);
            string Field(int at)
            {
                int off = msg.Data[at] | (msg.Data[at + 1] << 8);
                int len = msg.Data[at + 2] | (msg.Data[at + 3] << 8);
                return len == 0 ? "" : Encoding.Unicode.GetString(msg.Data, off, len * 2);
            }
            // The user name is read here but never checked, and the password field is not read at
            // all, so any login that names a database the server can open succeeds; SQL Server
            // itself authenticates every login and refuses bad credentials with error 18456.
            string user = Field(40);
            string app = Field(48);
            string database = Field(68);
            var w = new TdsWriter();
            try
            {
                // An empty database name in the login falls back to master here, whereas SQL
                // Server opens the login's configured default database in that case.
                var db = server.Open(string.IsNullOrEmpty(database) ? "master" : database);
                session = new Session(server, db);
                loginDb = db.Name;
            }
            catch (Exception e) when (!(e is IOException))
            {
                Console.Error.WriteLine("login: " + e.Message);
                w.Message(true, 4060, 1, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed. " + e.Message, "localhost", "", 1);
                w.Done(0xFD, Tds.DoneError, 0, 0);
                w.Send(stream, Tds.PacketReply, packetSize);
                return;
            }
            if (requested >= 512 && requested <= 32767)
                packetSize = requested;
            w.EnvChange(1, loginDb, "master");
            w.Message(false, 5701, 2, 0, "Changed database context to '" + loginDb + "'.", "localhost", "", 1);
            w.EnvChangeBytes(7, Tds.Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.LoginAck("Microsoft SQL Server");
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.Done(0xFD, 0, 0, 0);
            w.Send(stream, Tds.PacketReply, packetSize);
        }

        // ---------------- requests ----------------

        sealed class Sink : IResultSink
        {
            readonly Connection c;
            readonly TdsWriter w;
            public bool InProc;

            public Sink(Connection c, TdsWriter w)
            {
                this.c = c;
                this.w = w;
            }

            byte DoneToken => InProc ? (byte)0xFF : (byte)0xFD;

            public void ResultSet(List<string> names, List<SqlType> types, List<object[]> rows, ushort curCmd, bool count)
            {
                w.ColMetadata(names, types);
                foreach (var r in rows)
                    w.Row(types, r);
                w.Done(DoneToken, (ushort)(Tds.DoneMore | (count ? Tds.DoneCount : 0)), curCmd, rows.Count);
            }

            public void RowCount(ushort curCmd, long count, bool flag)
            {
                w.Done(DoneToken, (ushort)(Tds.DoneMore | Tds.DoneCount), curCmd, count);
            }

            public void Info(string message)
            {
                w.Message(false, 0, 1, 0, message, "localhost", "", 1);
            }

            public void TranBegin()
            {
                c.tranId = System.Threading.Interlocked.Increment(ref nextTranId);
                w.EnvChangeBytes(8, BitConverter.GetBytes(c.tranId), new byte[0]);
            }

            public void TranEnd(bool commit)
            {
                w.EnvChangeBytes(commit ? (byte)9 : (byte)10, new byte[0], BitConverter.GetBytes(c.tranId));
            }

            public void DatabaseChanged(string newDb, string oldDb)
            {
                w.EnvChange(1, newDb, oldDb);
                w.Message(false, 5701, 2, 0, "Changed database context to '" + newDb + "'.", "localhost", "", 1);
            }
        }

        void WriteError(TdsWriter w, TsqlException e, string proc = "")
        {
            w.Message(true, e.Number, 1, e.Class, e.Message, "localhost", proc ?? "", 1);
        }

        void Batch(string sql, TdsWriter w)
        {
            var sink = new Sink(this, w);
            ushort status = 0;
            try
            {
                session.ExecuteBatch(sql, sink);
            }
            catch (TsqlException e)
            {
                WriteError(w, e);
                status = Tds.DoneError;
                Log(e, sql);
            }
            catch (Exception e) when (!(e is IOException))
            {
                WriteError(w, new TsqlException(50000, e.Message));
                status = Tds.DoneError;
                Log(e, sql);
            }
            w.Done(0xFD, status, 0, 0);
        }

        static void Log(Exception e, string sql)
        {
            if (Environment.GetEnvironmentVariable("SQLSTANDIN_LOG") != null || !(e is TsqlException))
                Console.Error.WriteLine("error: " + e.Message + "\n  in: " + (sql.Length > 500 ? sql.Substring(0, 500) : sql));
        }

        void Rpc(TdsReader r, TdsWriter w)
        {
            bool first = true;
            while (!r.AtEnd)
            {
                if (!first)
                {
                    byte sep = r.Byte();
                    if (sep != 0xFF && sep != 0x80 && sep != 0xFE) { r.Pos--; }
                    if (r.AtEnd) break;
                }
                first = false;
                string procName = null;
                ushort nameLen = r.UShort();
                if (nameLen == 0xFFFF)
                {
                    ushort id = r.UShort();
                    // Only these five well-known procedure IDs are given names; any other ID, such
                    // as those SQL Server defines for the cursor procedures or sp_prepexecrpc,
                    // becomes the name "sp_proc" plus the number and is handed to the session's
                    // procedure lookup below.
                    procName = id switch
                    {
                        10 => "sp_executesql",
                        11 => "sp_prepare",
                        12 => "sp_execute",
                        13 => "sp_prepexec",
                        15 => "sp_unprepare",
                        _ => "sp_proc" + id,
                    };
                }
                else
                    procName = r.Unicode(nameLen);
                r.UShort();   // option flags
                var args = new List<Session.RpcParam>();
                int ordinal = 0;
                while (!r.AtEnd && r.Peek() != 0xFF && r.Peek() != 0x80 && r.Peek() != 0xFE)
                {
                    var p = new Session.RpcParam { Ordinal = ordinal++ };
                    p.Name = r.BVarChar();
                    if (p.Name == "") p.Name = null;
                    byte status = r.Byte();
                    p.Output = (status & 0x01) != 0;
                    p.Type = SqlType.ReadTypeInfo(r, out var read);
                    p.Value = read(r);
                    args.Add(p);
                }
                RunRpc(procName, args, w);
            }
        }

        readonly Dictionary<int, (string stmt, string decl)> prepared = new Dictionary<int, (string, string)>();
        int nextHandle = 1;

        void RunRpc(string procName, List<Session.RpcParam> args, TdsWriter w)
        {
            var sink = new Sink(this, w) { InProc = true };
            ushort status = 0;
            int returnStatus = 0;
            List<Session.RpcParam> outputs = args;
            string name = Functions.ObjectName(procName);
            try
            {
                switch (name.ToLowerInvariant())
                {
                    case "sp_executesql":
                        session.ExecuteSql(Text(args, 0), args.Count > 1 ? Text(args, 1) : null, args.Skip(2).ToList(), sink);
                        break;
                    case "sp_prepexec":
                        {
                            int h = nextHandle++;
                            prepared[h] = (Text(args, 2), Text(args, 1));
                            args[0].Value = h;
                            session.ExecuteSql(Text(args, 2), Text(args, 1), args.Skip(3).ToList(), sink);
                            break;
                        }
                    case "sp_prepare":
                        {
                            int h = nextHandle++;
                            prepared[h] = (Text(args, 2), Text(args, 1));
                            args[0].Value = h;
                            break;
                        }
                    case "sp_execute":
                        {
                            // Handles are kept only in this connection's dictionary, so an unknown
                            // or already unprepared handle throws from the lookup and is reported
                            // through the general catch as error 50000, where SQL Server answers
                            // with error 8179.
                            var pr = prepared[Convert.ToInt32(args[0].Value)];
                            session.ExecuteSql(pr.stmt, pr.decl, args.Skip(1).ToList(), sink);
                            break;
                        }
                    case "sp_unprepare":
                        prepared.Remove(Convert.ToInt32(args[0].Value));
                        break;
                    case "sp_reset_connection":
                        session.Reset(loginDb, false);
                        break;
                    default:
                        returnStatus = session.ExecuteProcedure(procName, args, sink);
                        break;
                }
            }
            catch (TsqlException e)
            {
                WriteError(w, e, name);
                status = Tds.DoneError;
                returnStatus = -6;
                outputs = new List<Session.RpcParam>();
                Log(e, procName + " " + (args.Count > 0 && args[0].Value is string s ? s : ""));
            }
            catch (Exception e) when (!(e is IOException))
            {
                WriteError(w, new TsqlException(50000, e.Message), name);
                status = Tds.DoneError;
                returnStatus = -6;
                outputs = new List<Session.RpcParam>();
                Log(e, procName);
            }
            w.ReturnStatus(returnStatus);
            foreach (var p in outputs.Where(x => x.Output))
                w.ReturnValue((ushort)p.Ordinal, p.Name == null ? "" : p.Name, p.Type, p.Value);
            w.Done(0xFE, status, 0, 0);
        }

        static string Text(List<Session.RpcParam> args, int i) => i < args.Count ? SqlType.ToText(args[i].Value) : null;

        void TransactionRequest(TdsReader r, TdsWriter w)
        {
            ushort type = r.UShort();
            var sink = new Sink(this, w);
            session.SetSink(sink);
            ushort status = 0;
            try
            {
                switch (type)
                {
                    case 5:   // TM_BEGIN_XACT
                        if (session.TranCount > 0)
                            session.Transaction("BEGIN", null);
                        else
                        {
                            session.Transaction("BEGIN", null);
                        }
                        break;
                    case 7:   // TM_COMMIT_XACT
                    case 8:   // TM_ROLLBACK_XACT
                        {
                            string name = r.AtEnd ? null : r.BVarChar();
                            byte again = r.AtEnd ? (byte)0 : r.Byte();
                            if (type == 7)
                            {
                                while (session.TranCount > 1) session.Transaction("COMMIT", null);
                                session.Transaction("COMMIT", null);
                            }
                            else
                                session.Transaction("ROLLBACK", string.IsNullOrEmpty(name) ? null : name);
                            if ((again & 0x01) != 0)
                                session.Transaction("BEGIN", null);
                            break;
                        }
                    case 9:   // TM_SAVE_XACT
                        session.Transaction("SAVE", r.BVarChar());
                        break;
                    default:
                        // Only begin, commit, rollback and save are handled; the DTC requests SQL
                        // Server accepts, such as getting the DTC address or propagating a
                        // transaction, all end here with error 8509.
                        throw new TsqlException(8509, "Distributed transactions are not supported by this server.");
                }
            }
            catch (TsqlException e)
            {
                WriteError(w, e);
                status = Tds.DoneError;
            }
            // the session calls the sink only through batches; transaction requests report here
            w.Done(0xFD, status, 0, 0);
        }
    }
}
