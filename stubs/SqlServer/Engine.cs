// Stand-in for Microsoft SQL Server: runs T-SQL batches and procedures on SQLite (one file per database).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>What a running batch hands back to the client.</summary>
    public interface IResultSink
    {
        void ResultSet(List<string> names, List<SqlType> types, List<object[]> rows, ushort curCmd, bool count);
        void RowCount(ushort curCmd, long count, bool count2);
        void Info(string message);
        void TranBegin();
        void TranEnd(bool commit);
        void DatabaseChanged(string newDb, string oldDb);
    }

    public sealed class Var
    {
        public SqlType Type;
        public object Value = DBNull.Value;   // SQLite storage form
    }

    /// <summary>A database: its file, and the schema facts the translator needs.</summary>
    public sealed class DbInfo
    {
        public string Name, File;
        public readonly object Sync = new object();
        public Dictionary<string, Dictionary<string, SqlType>> Columns;   // table -> column -> type
        public Dictionary<string, string> Identity;                        // table -> identity column
        public Dictionary<string, string> Procedures;                      // name -> CREATE text
        public int Version;
        public bool Offline;                                               // ALTER DATABASE ... SET OFFLINE, until SET ONLINE or RESTORE

        public void Invalidate()
        {
            lock (Sync)
            {
                Columns = null;
                Version++;
            }
        }

        public void Load(SqliteConnection c)
        {
            lock (Sync)
            {
                if (Columns != null) return;
                var cols = new Dictionary<string, Dictionary<string, SqlType>>(StringComparer.OrdinalIgnoreCase);
                var ident = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                var procs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = "SELECT tbl, col, type, ident FROM __columns ORDER BY tbl, ord";
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            if (!cols.TryGetValue(r.GetString(0), out var t))
                                cols[r.GetString(0)] = t = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
                            t[r.GetString(1)] = SqlType.Parse(r.GetString(2)) ?? SqlType.NVarChar;
                            if (r.GetInt64(3) != 0) ident[r.GetString(0)] = r.GetString(1);
                        }
                    cmd.CommandText = "SELECT name, body FROM __procs";
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                            procs[r.GetString(0)] = r.GetString(1);
                }
                Columns = cols;
                Identity = ident;
                Procedures = procs;
            }
        }
    }

    public sealed class Server
    {
        public string DataFolder;
        public string SchemaPath;
        readonly Dictionary<string, DbInfo> dbs = new Dictionary<string, DbInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A database by name, made from the schema script(s) when it doesn't exist yet.</summary>
        public DbInfo Open(string name)
        {
            var db = Find(name);
            if (db.Offline)
                throw new TsqlException(942, "Database '" + db.Name + "' cannot be opened because it is offline.");
            lock (db.Sync)
            {
                // A database with no file yet is created here from the schema scripts, so opening
                // or USE of any valid new name succeeds. SQL Server instead fails with error 911
                // or "Cannot open database" for a database that does not exist.
                if (!System.IO.File.Exists(db.File))
                    Create(db);
            }
            return db;
        }

        DbInfo Find(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) name = "master";
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains(".."))
                throw new TsqlException(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            lock (dbs)
            {
                if (!dbs.TryGetValue(name, out var db))
                    dbs[name] = db = new DbInfo { Name = name, File = Path.Combine(DataFolder, name.ToLowerInvariant() + ".db") };
                return db;
            }
        }

        /// <summary>CREATE DATABASE: a new database holding the system views only.</summary>
        public void CreateDatabase(string name)
        {
            var db = Find(name);
            lock (db.Sync)
            {
                if (System.IO.File.Exists(db.File))
                    throw new TsqlException(1801, "Database '" + name + "' already exists. Choose a different database name.");
                Create(db, false);
            }
        }

        /// <summary>DROP DATABASE: its file goes; connections still on it keep the old file until they close.</summary>
        public void DropDatabase(string name)
        {
            var db = Find(name);
            lock (db.Sync)
            {
                if (!System.IO.File.Exists(db.File))
                    throw new TsqlException(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
                foreach (string f in new[] { db.File, db.File + "-wal", db.File + "-shm" })
                    System.IO.File.Delete(f);
                db.Offline = false;
            }
            db.Invalidate();
        }

        public void SetOffline(string name, bool offline)
        {
            var db = Find(name);
            if (!System.IO.File.Exists(db.File))
                throw new TsqlException(5011, "User does not have permission to alter database '" + name + "', the database does not exist, or the database is not in a state that allows access checks.");
            db.Offline = offline;
        }

        public bool IsOffline(string name) => Find(name).Offline;

        /// <summary>RESTORE DATABASE: the backup's content becomes the named database through SQLite's online
        /// backup, so connections already on it see the restored data; the database is online again.</summary>
        public void Restore(string name, SqliteConnection backup)
        {
            var db = Find(name);
            lock (db.Sync)
            {
                using (var c = Session.OpenSqlite(db.File))
                {
                    backup.BackupDatabase(c);
                    using (var cmd = c.CreateCommand())
                    {
                        cmd.CommandText = "DROP TABLE __backup; PRAGMA journal_mode=WAL;";
                        cmd.ExecuteNonQuery();
                    }
                }
                db.Offline = false;
            }
            db.Invalidate();
        }

        // the logins (sys.server_principals) are kept in master, as SQL Server keeps them
        public List<(string Name, long Id, string Type)> Logins()
        {
            var list = new List<(string, long, string)>();
            using (var c = Session.OpenSqlite(Open("master").File))
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT name, principal_id, type FROM __logins ORDER BY principal_id";
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        list.Add((r.GetString(0), r.GetInt64(1), r.GetString(2)));
            }
            return list;
        }

        /// <summary>CREATE LOGIN: type S (SQL login) or U (Windows login); the password is not kept, as any login may connect.</summary>
        public void AddLogin(string name, string type)
        {
            if (Logins().Any(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase)))
                throw new TsqlException(15025, "The server principal '" + name + "' already exists.");
            using (var c = Session.OpenSqlite(Open("master").File))
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "INSERT INTO __logins (principal_id, name, type) SELECT MAX(MAX(principal_id) + 1, 256), @n, @t FROM __logins";
                cmd.Parameters.AddWithValue("@n", name);
                cmd.Parameters.AddWithValue("@t", type);
                cmd.ExecuteNonQuery();
            }
        }

        void Create(DbInfo db, bool schema = true)
        {
            string tmp = db.File + ".new";
            if (System.IO.File.Exists(tmp)) System.IO.File.Delete(tmp);
            using (var c = Session.OpenSqlite(tmp))
            {
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA journal_mode=DELETE; PRAGMA synchronous=OFF; CREATE TABLE __columns (tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, type TEXT, ident INTEGER, ord INTEGER);" +
                        "CREATE TABLE __procs (name TEXT COLLATE NOCASE PRIMARY KEY, body TEXT);" + SystemViews;
                    cmd.ExecuteNonQuery();
                }
                db.Columns = new Dictionary<string, Dictionary<string, SqlType>>(StringComparer.OrdinalIgnoreCase);
                db.Identity = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                db.Procedures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                var s = new Session(this, db, c);
                foreach (string script in schema ? SchemaScripts() : new string[0])
                {
                    foreach (string batch in SplitGo(System.IO.File.ReadAllText(script)))
                    {
                        if (batch.Trim().Length == 0) continue;
                        try
                        {
                            s.ExecuteBatch(batch, new NullSink());
                        }
 catch (Exception e) when (e is TsqlException || e is SqliteException)
                        {
                            var te = e as TsqlException ?? Session.Map((SqliteException)e);
                            throw new TsqlException(te.Number, "Schema script " + Path.GetFileName(script) + ": " + e.Message + " in: " + batch.Trim().Substring(0, Math.Min(200, batch.Trim().Length)));
                        }
                    }
                }
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA journal_mode=WAL;";
                    cmd.ExecuteNonQuery();
                }
            }
            SqliteConnection.ClearAllPools();
            System.IO.File.Move(tmp, db.File);
            db.Invalidate();
        }

        /// <summary>The names of the databases in the data folder (master included), by name.</summary>
        public List<string> DatabaseNames()
        {
            var names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase) { "master" };
            lock (dbs)
                foreach (var d in dbs.Values)
                    if (System.IO.File.Exists(d.File)) names.Add(d.Name);
            foreach (string f in Directory.GetFiles(DataFolder, "*.db"))
                names.Add(Path.GetFileNameWithoutExtension(f));
            return names.ToList();
        }

        IEnumerable<string> SchemaScripts()
        {
            if (string.IsNullOrEmpty(SchemaPath)) return new string[0];
            if (Directory.Exists(SchemaPath))
                return Directory.GetFiles(SchemaPath, "*.sql").OrderBy(f => f, StringComparer.Ordinal);
            return new[] { SchemaPath };
        }

        public static IEnumerable<string> SplitGo(string script)
        {
            var sb = new StringBuilder();
            foreach (string line in script.Replace("\r\n", "\n").Split('\n'))
            {
                if (Regex.IsMatch(line, @"^\s*GO\s*(--.*)?$", RegexOptions.IgnoreCase))
                {
                    yield return sb.ToString();
                    sb.Clear();
                }
                else
                    sb.Append(line).Append('\n');
            }
            yield return sb.ToString();
        }

        /// <summary>
        /// In these views every column is reported nullable and every object is listed under dbo
        /// with schema_id 1. INFORMATION_SCHEMA gives the text 'db' as catalog. SQL Server reports
        /// each column's real nullability, the object's own schema and the current database's name.
        /// </summary>
        const string SystemViews =
            "CREATE VIEW \"sys.tables\" AS SELECT name AS name, tsql_objid(name) AS object_id, 'U' AS type, 'USER_TABLE' AS type_desc, 1 AS schema_id FROM sqlite_master WHERE type='table' AND name NOT LIKE '\\_\\_%' ESCAPE '\\' AND name NOT LIKE 'sqlite_%';" +
            "CREATE VIEW \"sys.views\" AS SELECT name AS name, tsql_objid(name) AS object_id, 'V' AS type, 1 AS schema_id FROM sqlite_master WHERE type='view' AND name NOT LIKE '%.%';" +
            "CREATE VIEW \"sys.objects\" AS SELECT name AS name, tsql_objid(name) AS object_id, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type, 1 AS schema_id FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE '\\_\\_%' ESCAPE '\\' AND name NOT LIKE 'sqlite_%' AND name NOT LIKE '%.%'" +
            " UNION ALL SELECT name, tsql_objid(name), 'P', 1 FROM __procs;" +
            "CREATE VIEW \"sys.procedures\" AS SELECT name AS name, tsql_objid(name) AS object_id, 'P' AS type, 1 AS schema_id FROM __procs;" +
            "CREATE VIEW \"sys.columns\" AS SELECT c.col AS name, tsql_objid(c.tbl) AS object_id, c.ord AS column_id, c.ident AS is_identity, 1 AS is_nullable FROM __columns c;" +
            "CREATE VIEW \"sys.schemas\" AS SELECT 'dbo' AS name, 1 AS schema_id;" +
            // users and roles of the database (the fixed roles that the product names), logins of the server (master's are used)
            "CREATE TABLE __principals (principal_id INTEGER PRIMARY KEY, name TEXT COLLATE NOCASE UNIQUE, type TEXT, login TEXT COLLATE NOCASE);" +
            "INSERT INTO __principals VALUES (0, 'public', 'R', NULL), (1, 'dbo', 'S', 'sa'), (2, 'guest', 'S', NULL), (16384, 'db_owner', 'R', NULL), (16390, 'db_datareader', 'R', NULL), (16391, 'db_datawriter', 'R', NULL);" +
            "CREATE TABLE __role_members (role_principal_id INTEGER, member_principal_id INTEGER, PRIMARY KEY (role_principal_id, member_principal_id));" +
            "INSERT INTO __role_members VALUES (16384, 1);" +
            "CREATE VIEW \"sys.database_principals\" AS SELECT name, principal_id, type, CASE type WHEN 'R' THEN 'DATABASE_ROLE' WHEN 'U' THEN 'WINDOWS_USER' ELSE 'SQL_USER' END AS type_desc FROM __principals;" +
            "CREATE VIEW \"sys.database_role_members\" AS SELECT role_principal_id, member_principal_id FROM __role_members;" +
            "CREATE TABLE __logins (principal_id INTEGER PRIMARY KEY, name TEXT COLLATE NOCASE UNIQUE, type TEXT);" +
            "INSERT INTO __logins VALUES (1, 'sa', 'S');" +
            // statements run to their end before the next one starts, and SQLite keeps no log file to count
            "CREATE VIEW \"sys.dm_exec_requests\" AS SELECT 0 AS session_id, '' AS command, 0 AS database_id WHERE 0;" +
            "CREATE VIEW \"sys.dm_os_performance_counters\" AS SELECT '' AS object_name, '' AS counter_name, '' AS instance_name, 0 AS cntr_value WHERE 0;" +
            "CREATE VIEW \"INFORMATION_SCHEMA.TABLES\" AS SELECT 'db' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE type WHEN 'table' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE '\\_\\_%' ESCAPE '\\' AND name NOT LIKE 'sqlite_%' AND name NOT LIKE '%.%';" +
            "CREATE VIEW \"INFORMATION_SCHEMA.COLUMNS\" AS SELECT 'db' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, tbl AS TABLE_NAME, col AS COLUMN_NAME, ord AS ORDINAL_POSITION, type AS DATA_TYPE, 'YES' AS IS_NULLABLE FROM __columns;" +
            "CREATE VIEW \"INFORMATION_SCHEMA.ROUTINES\" AS SELECT 'db' AS ROUTINE_CATALOG, 'dbo' AS ROUTINE_SCHEMA, name AS ROUTINE_NAME, 'PROCEDURE' AS ROUTINE_TYPE FROM __procs;";

        sealed class NullSink : IResultSink
        {
            public void ResultSet(List<string> names, List<SqlType> types, List<object[]> rows, ushort curCmd, bool count) { }
            public void RowCount(ushort curCmd, long count, bool c) { }
            public void Info(string message) { }
            public void TranBegin() { }
            public void TranEnd(bool commit) { }
            public void DatabaseChanged(string newDb, string oldDb) { }
        }
    }

    sealed class ReturnSignal : Exception { public object Value; }
    sealed class LoopSignal : Exception { public bool Break; }

    /// <summary>One client connection's state: its SQLite connection, variables, transaction and options.</summary>
    public sealed class Session : ITranslationContext
    {
        readonly Server server;
        public DbInfo Db;
        SqliteConnection conn;
        public bool NoCount;
        public int TranCount;
        object identity = DBNull.Value;
        long rowcount;
        int spid;
        static int nextSpid = 51;
        Dictionary<string, Var> vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Dictionary<string, SqlType>> tempColumns = new Dictionary<string, Dictionary<string, SqlType>>(StringComparer.OrdinalIgnoreCase);
        readonly HashSet<string> tableVars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        string errorMessage;
        int errorNumber;
        IResultSink sink;
        bool inProc;

        public Session(Server server, DbInfo db, SqliteConnection c = null)
        {
            this.server = server;
            Db = db;
            conn = c ?? OpenSqlite(db.File);
            // Session ids only count upward from 52 for the life of the process. SQL Server reuses
            // session ids after sessions end.
            spid = System.Threading.Interlocked.Increment(ref nextSpid);
        }

        public static SqliteConnection OpenSqlite(string file)
        {
            var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false, DefaultTimeout = 60 }.ToString());
            c.Open();
            Functions.Register(c);
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout=60000; PRAGMA foreign_keys=OFF;";
                cmd.ExecuteNonQuery();
            }
            return c;
        }

        public string DatabaseName => Db.Name;

        public void SetSink(IResultSink s) => sink = s;

        public void Close()
        {
            try
            {
                if (TranCount > 0) Exec("ROLLBACK");
            }
            catch (SqliteException) { }
            TranCount = 0;
            conn.Dispose();
        }

        /// <summary>The client's connection pool reuses this session: back to the state of a new login.</summary>
        public void Reset(string loginDb, bool keepTransaction)
        {
            if (!keepTransaction && TranCount > 0)
            {
                try { Exec("ROLLBACK"); } catch (SqliteException) { }
                TranCount = 0;
            }
            foreach (var t in tempColumns.Keys.ToList())
                try { Exec("DROP TABLE IF EXISTS temp." + Translator.Quote(t)); } catch (SqliteException) { }
            tempColumns.Clear();
            tableVars.Clear();
            NoCount = false;
            identity = DBNull.Value;
            if (!string.Equals(loginDb, Db.Name, StringComparison.OrdinalIgnoreCase))
                Use(loginDb, null);
        }

        public void Use(string name, IResultSink s)
        {
            var db = server.Open(name);
            if (db == Db) return;
            if (TranCount > 0)
                throw new TsqlException(226, "USE statement not allowed within multi-statement transaction.");
            string old = Db.Name;
            var c = OpenSqlite(db.File);
            // USE drops the session's # tables, because they live in the old SQLite connection. In
            // SQL Server, local temporary tables sit in tempdb and survive a change of database.
            foreach (var t in tempColumns.Keys.ToList())
                try { Exec("DROP TABLE IF EXISTS temp." + Translator.Quote(t)); } catch (SqliteException) { }
            tempColumns.Clear();
            conn.Dispose();
            conn = c;
            Db = db;
            s?.DatabaseChanged(db.Name, old);
        }

        void Exec(string sql)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        // ---------------- entry points ----------------

        public void ExecuteBatch(string sql, IResultSink s)
        {
            sink = s;
            inProc = false;
            vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            Db.Load(conn);
            try
            {
                var stmts = Parser.ParseBatch(sql);
                RunList(stmts);
            }
            catch (ReturnSignal) { }
            finally
            {
                DropTableVars();
            }
        }

        public sealed class RpcParam
        {
            public string Name;
            public bool Output;
            public SqlType Type;
            public object Value;   // .NET value from the wire
            public int Ordinal;
        }

        /// <summary>sp_executesql: the statement, the parameter declarations, and the values.</summary>
        public void ExecuteSql(string stmt, string declarations, List<RpcParam> args, IResultSink s)
        {
            sink = s;
            inProc = true;
            vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            Db.Load(conn);
            if (!string.IsNullOrWhiteSpace(declarations))
            {
                var decls = ParseParamList(Lexer.Tokenize(declarations));
                foreach (var d in decls)
                    vars[d.Name] = new Var { Type = d.Type };
            }
            int pos = 0;
            foreach (var a in args)
            {
                string name = a.Name;
                if (string.IsNullOrEmpty(name))
                    name = pos < vars.Count ? vars.Keys.ElementAt(pos) : "@p" + pos;
                pos++;
                if (!vars.TryGetValue(name, out var v))
                    vars[name] = v = new Var { Type = a.Type };
                v.Value = v.Type.ToStorage(a.Value);
            }
            try
            {
                RunList(Parser.ParseBatch(stmt));
            }
            catch (ReturnSignal) { }
            finally
            {
                DropTableVars();
            }
            foreach (var a in args.Where(x => x.Output))
            {
                string name = a.Name;
                if (name != null && vars.TryGetValue(name, out var v))
                    a.Value = a.Type.FromStorage(v.Value);
            }
        }

        /// <summary>A stored procedure by name; returns its return status.</summary>
        public int ExecuteProcedure(string name, List<RpcParam> args, IResultSink s)
        {
            sink = s;
            Db.Load(conn);
            var bound = args.Select(a => (a.Name, (object)a.Value, a.Type)).ToList();
            var outVars = CallProcedure(name, bound, out int status);
            foreach (var a in args.Where(x => x.Output))
            {
                if (a.Name != null && outVars.TryGetValue(a.Name, out var v))
                    a.Value = a.Type.FromStorage(v.Value);
            }
            return status;
        }

        sealed class ParamDecl
        {
            public string Name;
            public SqlType Type;
            public List<Tok> Default;
            public bool Output;
        }

        static List<ParamDecl> ParseParamList(List<Tok> toks)
        {
            var list = new List<ParamDecl>();
            foreach (var part in Parser.SplitCommas(toks))
            {
                if (part.Count == 0) continue;
                var d = new ParamDecl { Name = part[0].Text };
                int i = 1;
                if (i < part.Count && part[i].Is("AS")) i++;
                var typeToks = new List<Tok>();
                while (i < part.Count && !part[i].IsOp("=") && !part[i].Is("OUTPUT") && !part[i].Is("OUT") && !part[i].Is("READONLY") && !part[i].Is("NULL"))
                    typeToks.Add(part[i++]);
                d.Type = SqlType.Parse(string.Concat(typeToks.Select(t => t.Kind == TokKind.Quoted ? t.Text : t.Text))) ?? SqlType.NVarChar;
                if (i < part.Count && part[i].IsOp("="))
                {
                    i++;
                    d.Default = new List<Tok>();
                    while (i < part.Count && !part[i].Is("OUTPUT") && !part[i].Is("OUT") && !part[i].Is("READONLY"))
                        d.Default.Add(part[i++]);
                }
                if (i < part.Count && (part[i].Is("OUTPUT") || part[i].Is("OUT")))
                    d.Output = true;
                list.Add(d);
            }
            return list;
        }

        Dictionary<string, Var> CallProcedure(string name, List<(string Name, object Value, SqlType Type)> args, out int status)
        {
            string pname = Functions.ObjectName(name);
            if (!Db.Procedures.TryGetValue(pname, out string body))
                throw new TsqlException(2812, "Could not find stored procedure '" + name + "'.");
            var toks = Lexer.Tokenize(body);
            int i = 0;
            if (toks[i].Is("CREATE") || toks[i].Is("ALTER")) i++;
            if (toks[i].Is("OR")) i += 2;
            i++;   // PROC/PROCEDURE
            i++;   // name
            while (i < toks.Count && toks[i].IsOp(".")) i += 2;
            if (i < toks.Count && toks[i].IsOp(";")) i += 2;
            int asAt = i;
            int depth = 0;
            for (; asAt < toks.Count; asAt++)
            {
                if (toks[asAt].IsOp("(")) depth++;
                else if (toks[asAt].IsOp(")")) depth--;
                else if (depth == 0 && toks[asAt].Is("AS")) break;
            }
            var paramToks = toks.GetRange(i, asAt - i);
            if (paramToks.Count > 0 && paramToks[0].IsOp("(") && paramToks[paramToks.Count - 1].IsOp(")"))
                paramToks = paramToks.GetRange(1, paramToks.Count - 2);
            int withAt = paramToks.FindIndex(t => t.Is("WITH"));
            if (withAt >= 0) paramToks = paramToks.GetRange(0, withAt);
            var decls = ParseParamList(paramToks);
            var bodyToks = toks.GetRange(asAt + 1, toks.Count - asAt - 1);

            var saveVars = vars;
            bool saveInProc = inProc;
            bool saveNoCount = NoCount;
            var frame = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            int pos = 0;
            var given = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var a in args)
            {
                var d = a.Name != null && a.Name.StartsWith("@") ? decls.FirstOrDefault(x => string.Equals(x.Name, a.Name, StringComparison.OrdinalIgnoreCase)) : (pos < decls.Count ? decls[pos] : null);
                pos++;
                if (d == null)
                    throw new TsqlException(8145, a.Name + " is not a parameter for procedure " + pname + ".");
                frame[d.Name] = new Var { Type = d.Type, Value = d.Type.ToStorage(a.Value) };
                given.Add(d.Name);
            }
            foreach (var d in decls.Where(x => !given.Contains(x.Name)))
            {
                // An OUTPUT parameter with no default may be left out here and starts as NULL. SQL
                // Server raises error 201 for it, as for any parameter without a default.
                if (d.Default == null && !d.Output)
                    throw new TsqlException(201, "Procedure or function '" + pname + "' expects parameter '" + d.Name + "', which was not supplied.");
                vars = frame;
                frame[d.Name] = new Var { Type = d.Type, Value = d.Default == null ? DBNull.Value : d.Type.ToStorage(Eval(d.Default)) };
            }
            vars = frame;
            inProc = true;
            status = 0;
            try
            {
                var parser = new Parser(bodyToks);
                RunList(Parser.ParseBatch(Lexer.Join(bodyToks)));
            }
            catch (ReturnSignal r)
            {
                status = r.Value == null || r.Value is DBNull ? 0 : Convert.ToInt32(r.Value, CultureInfo.InvariantCulture);
            }
            finally
            {
                // Temporary tables created by the procedure body stay in tempColumns and in SQLite
                // after it returns. SQL Server drops local temporary tables created in a procedure
                // when it ends.
                vars = saveVars;
                inProc = saveInProc;
                NoCount = saveNoCount;
            }
            return frame;
        }

        void DropTableVars()
        {
            foreach (var t in tableVars.ToList())
            {
                try { Exec("DROP TABLE IF EXISTS temp." + Translator.Quote(t)); } catch (SqliteException) { }
                tempColumns.Remove(t);
            }
            tableVars.Clear();
        }

        // ---------------- statements ----------------

        void RunList(List<Stmt> list)
        {
            foreach (var st in list)
                Run(st);
        }

        void Run(Stmt st)
        {
            switch (st)
            {
                case BlockStmt b: RunList(b.Body); break;
                case IfStmt f:
                    if (Truth(f.Cond)) Run(f.Then);
                    else if (f.Else != null) Run(f.Else);
                    break;
                case WhileStmt w:
                    {
                        int guard = 0;
                        while (Truth(w.Cond))
                        {
                            // After a million passes the loop stops with error 40000. SQL Server
                            // sets no iteration limit on WHILE.
                            if (++guard > 1000000) throw new TsqlException(40000, "WHILE loop limit reached.");
                            try { Run(w.Body); }
                            catch (LoopSignal l) { if (l.Break) break; }
                        }
                        break;
                    }
                case LoopCtlStmt l: throw new LoopSignal { Break = l.Break };
                case DeclareStmt d: Declare(d); break;
                case SetVarStmt s: SetVar(s); break;
                case SetOptionStmt o: SetOption(o.Toks); break;
                case QueryStmt q: Query(q.Toks); break;
                case ExecStmt e: ExecProc(e); break;
                case ReturnStmt r:
                    throw new ReturnSignal { Value = r.Expr == null ? null : Eval(r.Expr) };
                case TranStmt t: Transaction(t.Verb, t.Name); break;
                case DdlStmt d: Ddl(d.Toks); break;
                case ProcDefStmt p: DefineObject(p.Toks); break;
                case PrintStmt p: sink.Info(SqlType.ToText(Eval(p.Expr)) ?? ""); break;
                case RaiseStmt r: Raise(r); break;
                case TryStmt t:
                    try { RunList(t.Try.Body); }
                    catch (TsqlException e)
                    {
                        errorMessage = e.Message;
                        errorNumber = e.Number;
                        RunList(t.Catch.Body);
                    }
                    catch (SqliteException e)
                    {
                        var te = Map(e);
                        errorMessage = te.Message;
                        errorNumber = te.Number;
                        RunList(t.Catch.Body);
                    }
                    break;
                case UseStmt u: Use(u.Database, sink); break;
                case NoopStmt _: break;
                default: throw new TsqlException(40000, "Statement not supported.");
            }
        }

        void Raise(RaiseStmt r)
        {
            // A bare THROW rethrows whatever error an earlier CATCH recorded, or 50000 with empty
            // text if none, even outside a CATCH block. SQL Server allows a bare THROW only inside
            // CATCH.
            if (r.Throw && r.Args.Count == 0)
                throw new TsqlException(errorNumber == 0 ? 50000 : errorNumber, errorMessage ?? "");
            // The state argument of THROW is never read here.
            if (r.Throw)
                throw new TsqlException(Convert.ToInt32(Eval(r.Args[0])), SqlType.ToText(Eval(r.Args[1])));
            // A numeric first argument becomes the message text, the error number is always 50000,
            // and the state argument is ignored. SQL Server looks a numeric message id up in
            // sys.messages and raises that number.
            string msg = SqlType.ToText(Eval(r.Args[0])) ?? "";
            int severity = r.Args.Count > 1 ? Convert.ToInt32(Eval(r.Args[1])) : 16;
            var extra = r.Args.Skip(3).Select(a => Eval(a)).ToList();
            int k = 0;
            // Each format specification, such as %5d or %-10s, is replaced by the plain text of
            // the next argument, so width, precision and flags have no effect. SQL Server's
            // RAISERROR applies them.
            msg = Regex.Replace(msg, @"%[-+ 0#]*\d*(\.\d+)?[disuxXo]", m => k < extra.Count ? SqlType.ToText(extra[k++]) : m.Value);
            if (severity <= 10)
                sink.Info(msg);
            else
                throw new TsqlException(50000, msg, (byte)Math.Min(severity, 25));
        }

        public void Transaction(string verb, string name)
        {
            switch (verb)
            {
                case "BEGIN":
                    if (TranCount == 0)
                    {
                        // BEGIN IMMEDIATE takes SQLite's write lock on the whole database at once.
                        // A second session's BEGIN TRANSACTION therefore waits even when the two
                        // would touch different rows. SQL Server locks rows and pages only as
                        // statements reach them.
                        Exec("BEGIN IMMEDIATE");
                        sink?.TranBegin();
                    }
                    TranCount++;
                    break;
                case "COMMIT":
                    if (TranCount == 0)
                        throw new TsqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (--TranCount == 0)
                    {
                        Exec("COMMIT");
                        sink?.TranEnd(true);
                    }
                    break;
                case "ROLLBACK":
                    if (TranCount == 0)
                        throw new TsqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    // A name that is not a savepoint here rolls back the whole transaction. SQL
                    // Server accepts only the outermost transaction's name or a savepoint, and
                    // otherwise raises error 6401.
                    if (name != null && savepoints.Contains(name))
                    {
                        Exec("ROLLBACK TO " + Translator.Quote(name));
                        break;
                    }
                    TranCount = 0;
                    savepoints.Clear();
                    Exec("ROLLBACK");
                    sink?.TranEnd(false);
                    break;
                case "SAVE":
                    if (TranCount == 0)
                        throw new TsqlException(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
                    savepoints.Add(name ?? "sp");
                    Exec("SAVEPOINT " + Translator.Quote(name ?? "sp"));
                    break;
            }
        }

        readonly HashSet<string> savepoints = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        void Declare(DeclareStmt d)
        {
            if (d.TableDef != null)
            {
                var create = new List<Tok> { Tok.Word("CREATE"), Tok.Word("TABLE"), Tok.Name(d.Name), Tok.Op("(") };
                create.AddRange(d.TableDef);
                create.Add(Tok.Op(")"));
                Exec("DROP TABLE IF EXISTS temp." + Translator.Quote(d.Name));
                CreateTable(create);
                tableVars.Add(d.Name);
                return;
            }
            var type = SqlType.Parse(string.Concat(d.Type.Select(t => t.Text))) ?? SqlType.NVarChar;
            var v = new Var { Type = type };
            vars[d.Name] = v;
            if (d.Init != null)
                v.Value = type.ToStorage(Eval(d.Init));
        }

        void SetVar(SetVarStmt s)
        {
            if (!vars.TryGetValue(s.Name, out var v))
                throw new TsqlException(137, "Must declare the scalar variable \"" + s.Name + "\".", 15);
            object value = Eval(s.Expr);
            if (s.Op != "=")
            {
                var e = new List<Tok> { new Tok(TokKind.Variable, s.Name), Tok.Op(s.Op.Substring(0, 1)), Tok.Op("(") };
                e.AddRange(s.Expr);
                e.Add(Tok.Op(")"));
                value = Eval(e);
            }
            v.Value = v.Type.ToStorage(value);
        }

        void SetOption(List<Tok> toks)
        {
            if (toks.Count >= 2 && toks[0].Is("NOCOUNT"))
                NoCount = toks[1].Is("ON");
            // other SET options (ANSI_*, DATEFORMAT, XACT_ABORT, IDENTITY_INSERT, TRANSACTION ISOLATION LEVEL ...) change nothing here
        }

        // ---------------- expressions ----------------

        object Eval(List<Tok> expr)
        {
            var toks = new List<Tok> { Tok.Word("SELECT") };
            toks.AddRange(expr);
            var tr = new Translator(this).Translate(toks);
            var rows = RunSql(tr, out _, out _);
            return rows.Count == 0 ? DBNull.Value : rows[0][0];
        }

        bool Truth(List<Tok> cond)
        {
            var e = new List<Tok> { Tok.Word("CASE"), Tok.Word("WHEN"), Tok.Op("(") };
            e.AddRange(cond);
            e.AddRange(new[] { Tok.Op(")"), Tok.Word("THEN"), new Tok(TokKind.Number, "1"), Tok.Word("ELSE"), new Tok(TokKind.Number, "0"), Tok.Word("END") });
            var v = Eval(e);
            return v is long l && l == 1;
        }

        // ---------------- queries ----------------

        void Query(List<Tok> toks)
        {
            var tr = new Translator(this).Translate(toks);
            RunTranslated(tr);
            if (tr.Then != null)
                foreach (var next in tr.Then)
                    RunTranslated(next);
        }

        void RunTranslated(Translated tr)
        {
            var rows = RunSql(tr, out var decl, out long affected);
            ushort cmd = tr.Kind == "INSERT" ? Tds.CmdInsert : tr.Kind == "UPDATE" ? Tds.CmdUpdate : tr.Kind == "DELETE" ? Tds.CmdDelete : Tds.CmdSelect;
            if (tr.Kind == "SELECT")
            {
                rowcount = rows.Count;
                if (tr.AssignVars != null)
                {
                    if (rows.Count > 0)
                    {
                        var last = rows[rows.Count - 1];
                        for (int i = 0; i < tr.AssignVars.Count; i++)
                        {
                            if (tr.AssignVars[i] == null) continue;
                            if (!vars.TryGetValue(tr.AssignVars[i], out var v))
                                throw new TsqlException(137, "Must declare the scalar variable \"" + tr.AssignVars[i] + "\".", 15);
                            v.Value = v.Type.ToStorage(last[i]);
                        }
                    }
                    return;
                }
                if (decl != null)
                    EmitRows(tr, decl, rows, cmd);
                return;
            }
            if (tr.Kind == "CREATE")
            {
                rowcount = affected;
                Db.Invalidate();
                RememberCreatedTable(tr);
                if (!NoCount) sink.RowCount(cmd, affected, true);
                return;
            }
            rowcount = Math.Max(0, affected);
            if (tr.Kind == "INSERT" && affected > 0 && Identity(tr.Target) != null)
            {
                using (var c = conn.CreateCommand())
                {
                    c.CommandText = "SELECT last_insert_rowid()";
                    identity = c.ExecuteScalar();
                }
            }
            if (tr.Returning)
            {
                if (tr.OutputInto != null)
                    CopyInto(tr.OutputInto, tr.OutputIntoColumns, rows);
                else if (decl != null)
                    EmitRows(tr, decl, rows, cmd);
            }
            if (!NoCount)
                sink.RowCount(cmd, rowcount, true);
        }

        void RememberCreatedTable(Translated tr)
        {
            // SELECT INTO: remember the new table's column types from what SQLite declared
            var name = tr.Toks.FirstOrDefault(t => t.Kind == TokKind.Quoted)?.Text;
            if (name == null) return;
            var cols = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
            using (var c = conn.CreateCommand())
            {
                c.CommandText = "SELECT name, type FROM pragma_table_info(" + "'" + name.Replace("'", "''") + "')";
                using (var r = c.ExecuteReader())
                    while (r.Read())
                        cols[r.GetString(0)] = SqlType.Parse(r.GetString(1)) ?? SqlType.NVarChar;
            }
            if (name.StartsWith("#") || name.StartsWith("@"))
                tempColumns[name] = cols;
            else
                SaveColumns(name, cols.Select(kv => (kv.Key, kv.Value.ToString(), false)).ToList());
        }

        void CopyInto(string table, List<string> columns, List<object[]> rows)
        {
            foreach (var row in rows)
            {
                using (var c = conn.CreateCommand())
                {
                    var names = columns != null ? string.Join(", ", columns.Select(Translator.Quote)) : null;
                    var ps = string.Join(", ", row.Select((_, i) => "@v" + i));
                    c.CommandText = "INSERT INTO " + Translator.Quote(table) + (names != null ? " (" + names + ")" : "") + " VALUES (" + ps + ")";
                    for (int i = 0; i < row.Length; i++)
                        c.Parameters.AddWithValue("@v" + i, row[i] ?? DBNull.Value);
                    c.ExecuteNonQuery();
                }
            }
        }

        string Identity(string table)
        {
            if (table == null) return null;
            Db.Load(conn);
            return Db.Identity != null && Db.Identity.TryGetValue(table, out string c) ? c : null;
        }

        /// <summary>Runs translated SQL; rows come back in storage form; decl has the declared column types (null: no result set).</summary>
        List<object[]> RunSql(Translated tr, out string[] decl, out long affected)
        {
            var rows = new List<object[]>();
            decl = null;
            // database_id is given out afresh on each query from the sorted names (master 1, the
            // others from 5 on). Creating or dropping a database renumbers the ones after it,
            // whereas in SQL Server a database keeps its id.
            if (tr.Sql.IndexOf("\"sys.databases\"", StringComparison.OrdinalIgnoreCase) >= 0)
                RefreshDatabases();
            if (tr.Sql.IndexOf("\"sys.server_principals\"", StringComparison.OrdinalIgnoreCase) >= 0)
                RefreshLogins();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = tr.Sql;
                Bind(cmd, tr.Toks);
                try
                {
                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.FieldCount > 0)
                        {
                            decl = new string[r.FieldCount];
                            bool first = true;
                            while (r.Read())
                            {
                                if (first)
                                {
                                    for (int i = 0; i < r.FieldCount; i++) decl[i] = DeclType(r, i);
                                    first = false;
                                }
                                var row = new object[r.FieldCount];
                                for (int i = 0; i < row.Length; i++)
                                    row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                                rows.Add(row);
                            }
                            if (first)
                                for (int i = 0; i < r.FieldCount; i++) decl[i] = DeclType(r, i);
                            names = Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToArray();
                        }
                        while (r.NextResult()) { }
                        affected = r.RecordsAffected;
                    }
                }
                catch (SqliteException e)
                {
                    throw Map(e);
                }
            }
            return rows;
        }

        string[] names;

        static string DeclType(SqliteDataReader r, int i)
        {
            try
            {
                string t = r.GetDataTypeName(i);
                // "INTEGER", "REAL", "TEXT", "BLOB" in capitals are SQLite's own (identity columns or a value's storage class)
                if (t == "REAL" || t == "TEXT" || t == "BLOB") return null;
                return t;
            }
            catch (Exception)
            {
                return null;
            }
        }

        void Bind(SqliteCommand cmd, List<Tok> toks)
        {
            var done = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var t in toks)
            {
                if (t.Kind != TokKind.Variable || !done.Add(t.Text)) continue;
                object value;
                string n = t.Text;
                if (n.StartsWith("@__"))
                {
                    switch (n.Substring(3).ToLowerInvariant())
                    {
                        case "identity": value = identity; break;
                        case "rowcount": value = rowcount; break;
                        // @@ERROR is always 0 here. SQL Server gives the error number of the
                        // previous statement.
                        case "error": value = 0L; break;
                        case "trancount": value = (long)TranCount; break;
                        case "spid": value = (long)spid; break;
                        // @@VERSION and @@SERVERNAME are fixed texts, not the instance's real
                        // version and machine name.
                        case "version": value = "Microsoft SQL Server 2016 (SQL Server stand-in on SQLite)"; break;
                        case "servername": value = "localhost"; break;
                        // @@FETCH_STATUS is always -1. SQL Server gives the status of the last
                        // cursor FETCH.
                        case "fetch_status": value = -1L; break;
                        // These keep the last error caught by any TRY...CATCH for the rest of the
                        // session. SQL Server's ERROR_MESSAGE(), ERROR_NUMBER() and the rest give
                        // NULL outside a CATCH block.
                        case "error_message": value = (object)errorMessage ?? DBNull.Value; break;
                        case "error_number": value = errorMessage == null ? DBNull.Value : (object)(long)errorNumber; break;
                        // Severity is always 16, state and line always 1, and the procedure always
                        // NULL. SQL Server reports the caught error's own severity, state, line
                        // and procedure name.
                        case "error_severity": value = errorMessage == null ? DBNull.Value : (object)16L; break;
                        case "error_state": value = errorMessage == null ? DBNull.Value : (object)1L; break;
                        case "error_line": value = errorMessage == null ? DBNull.Value : (object)1L; break;
                        case "error_procedure": value = DBNull.Value; break;
                        case "langid": value = 0L; break;
                        case "language": value = "us_english"; break;
                        case "max_precision": value = 38L; break;
                        // @@LOCK_TIMEOUT and @@OPTIONS are fixed, because SET statements other
                        // than NOCOUNT change nothing here.
                        case "lock_timeout": value = -1L; break;
                        case "textsize": value = 2147483647L; break;
                        case "options": value = 5496L; break;
                        default:
                            if (vars.TryGetValue(n, out var sv)) { value = sv.Value; break; }
                            throw new TsqlException(137, "Must declare the scalar variable \"@@" + n.Substring(3) + "\".", 15);
                    }
                }
                else if (vars.TryGetValue(n, out var v))
                    value = v.Value;
                else
                    throw new TsqlException(137, "Must declare the scalar variable \"" + n + "\".", 15);
                // A text value in date/time form is stored as datetime text, as a literal is, so that
                // comparing it with a datetime column compares the dates (SQL Server converts it).
                if (value is string text && SqlType.LooksLikeDateTime(text) && SqlType.TryParseDate(text, out var date))
                    value = SqlType.FormatDateTime(date);
                cmd.Parameters.AddWithValue(n, value ?? DBNull.Value);
            }
        }

        public static TsqlException Map(SqliteException e)
        {
            string m = e.Message;
            if (m.Contains("UNIQUE constraint failed"))
                return new TsqlException(2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key. (" + m + ")", 14);
            if (m.Contains("NOT NULL constraint failed"))
            {
                var col = Regex.Match(m, @"failed: (\S+)").Groups[1].Value;
                return new TsqlException(515, "Cannot insert the value NULL into column '" + col + "'; column does not allow nulls. INSERT fails.");
            }
            if (m.Contains("no such table"))
                return new TsqlException(208, "Invalid object name '" + Regex.Match(m, @"no such table: ([^\s']+)").Groups[1].Value + "'.");
            if (m.Contains("no such column"))
                return new TsqlException(207, "Invalid column name '" + Regex.Match(m, @"no such column: ([^\s']+)").Groups[1].Value + "'.");
            if (m.Contains("syntax error"))
                return new TsqlException(102, "Incorrect syntax: " + m, 15);
            // A lock wait ends after SQLite's 60-second busy timeout with error 1222. SQL Server,
            // with its default lock timeout of -1, keeps waiting.
            if (m.Contains("database is locked") || m.Contains("busy"))
                return new TsqlException(1222, "Lock request time out period exceeded.");
            if (e.InnerException is TsqlException te)
                return te;
            return new TsqlException(50000, m);
        }

        // ---------------- result sets ----------------

        void EmitRows(Translated tr, string[] decl, List<object[]> rows, ushort cmd)
        {
            int n = decl.Length;
            var colNames = new List<string>();
            var types = new List<SqlType>();
            for (int i = 0; i < n; i++)
            {
                string name = tr.Names != null && i < tr.Names.Count ? tr.Names[i] : names[i];
                if (name != null && name.StartsWith("__expr")) name = "";
                colNames.Add(name);
                SqlType hint = tr.Hints != null && i < tr.Hints.Count ? tr.Hints[i] : null;
                SqlType t = hint ?? FromDecl(decl[i], names[i], rows, i) ?? FromValues(rows, i);
                t = Fit(t, rows, i);
                types.Add(t);
            }
            var outRows = new List<object[]>(rows.Count);
            foreach (var r in rows)
            {
                var o = new object[n];
                for (int i = 0; i < n; i++)
                    o[i] = types[i].FromStorage(r[i]);
                outRows.Add(o);
            }
            sink.ResultSet(colNames, types, outRows, cmd, !NoCount);
        }

        SqlType FromDecl(string decl, string column, List<object[]> rows, int i)
        {
            if (decl == null) return null;
            // An identity column is declared INTEGER in SQLite. It is reported as int unless a
            // value falls outside the int range, and then as bigint. SQL Server reports the
            // declared type whatever the values.
            if (decl == "INTEGER")
                return rows.Any(r => r[i] is long l && (l > int.MaxValue || l < int.MinValue)) ? SqlType.BigInt : rows.Any(r => r[i] != null && !(r[i] is long)) ? null : SqlType.Int;
            var t = SqlType.Parse(decl);
            if (t == null) return null;
            if (t.Kind == Kind.Decimal || t.IsText || t.Kind == Kind.VarBinary || t.Kind == Kind.DateTime2 || t.Kind == Kind.Time)
            {
                var full = ColumnType(column, null);
                if (full != null && full.Kind == t.Kind) return full;
            }
            return t;
        }

        static SqlType FromValues(List<object[]> rows, int i)
        {
            bool anyLong = false, anyDouble = false, anyText = false, allDate = true, anyBlob = false, big = false;
            foreach (var r in rows)
            {
                var v = r[i];
                switch (v)
                {
                    case null: break;
                    case long l: anyLong = true; if (l > int.MaxValue || l < int.MinValue) big = true; break;
                    case double _: anyDouble = true; break;
                    case byte[] _: anyBlob = true; break;
                    case string s: anyText = true; if (allDate && !SqlType.LooksLikeDateTime(s)) allDate = false; break;
                }
            }
            if (anyText) return allDate && !anyLong && !anyDouble ? SqlType.DateTime : SqlType.NVarChar;
            if (anyBlob) return new SqlType(Kind.VarBinary, 8000);
            if (anyDouble) return SqlType.Float;
            if (anyLong) return big ? SqlType.BigInt : SqlType.Int;
            return SqlType.Int;
        }

        /// <summary>Checks that every value converts to the chosen type; else falls back to one that fits. Sizes text columns.</summary>
        static SqlType Fit(SqlType t, List<object[]> rows, int i)
        {
            try
            {
                foreach (var r in rows)
                    t.FromStorage(r[i]);
            }
            catch (Exception)
            {
                t = FromValues(rows, i);
            }
            if (t.IsText)
            {
                int max = 1;
                foreach (var r in rows)
                    if (r[i] != null) max = Math.Max(max, SqlType.ToText(r[i]).Length);
                // Every text result column goes to the client as nvarchar(4000) or nvarchar(max),
                // whatever its declared type or length. Binary columns likewise become
                // varbinary(8000) or varbinary(max). SQL Server sends the declared type.
                t = new SqlType(Kind.NVarChar, max > 4000 || t.Length < 0 ? -1 : 4000);
            }
            else if (t.Kind == Kind.VarBinary)
            {
                int max = 1;
                foreach (var r in rows)
                    if (r[i] is byte[] b) max = Math.Max(max, b.Length);
                t = new SqlType(Kind.VarBinary, max > 8000 || t.Length < 0 ? -1 : 8000);
            }
            return t;
        }

        // ---------------- procedures ----------------

        void ExecProc(ExecStmt e)
        {
            if (e.Dynamic != null)
            {
                string sql = SqlType.ToText(Eval(e.Dynamic));
                var save = vars;
                vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                // # tables created inside EXEC(...) stay after it ends. SQL Server drops local
                // temporary tables created in dynamic SQL when that batch finishes.
                try { RunList(Parser.ParseBatch(sql)); }
                catch (ReturnSignal) { }
                finally { vars = save; }
                return;
            }
            string name = string.Concat(e.Proc.Select(t => t.Kind == TokKind.Op ? "." : t.Text));
            if (e.Proc.Count == 1 && e.Proc[0].Kind == TokKind.Variable)
                name = SqlType.ToText(vars[e.Proc[0].Text].Value);
            string shortName = Functions.ObjectName(name);
            var args = new List<(string Name, object Value, SqlType Type, string OutVar)>();
            foreach (var a in e.Args)
            {
                if (a.Count == 0) continue;
                string pname = null;
                var expr = a;
                if (a.Count >= 3 && a[0].Kind == TokKind.Variable && a[1].IsOp("="))
                {
                    pname = a[0].Text;
                    expr = a.GetRange(2, a.Count - 2);
                }
                string outVar = null;
                if (expr.Count >= 2 && (expr[expr.Count - 1].Is("OUTPUT") || expr[expr.Count - 1].Is("OUT")))
                {
                    expr = expr.GetRange(0, expr.Count - 1);
                    if (expr.Count == 1 && expr[0].Kind == TokKind.Variable) outVar = expr[0].Text;
                }
                // DEFAULT as an argument passes NULL, so the parameter's declared default is not
                // used. In SQL Server, DEFAULT takes the parameter's default value.
                object value = expr.Count == 1 && expr[0].Is("DEFAULT") ? null : Eval(expr);
                SqlType type = outVar != null && vars.TryGetValue(outVar, out var ov) ? ov.Type : SqlType.NVarChar;
                args.Add((pname, value, type, outVar));
            }
            if (shortName.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string stmt = SqlType.ToText(args[0].Value);
                string declText = args.Count > 1 ? SqlType.ToText(args[1].Value) : null;
                var save = vars;
                var frame = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                var decls = string.IsNullOrEmpty(declText) ? new List<ParamDecl>() : ParseParamList(Lexer.Tokenize(declText));
                foreach (var d in decls) frame[d.Name] = new Var { Type = d.Type };
                for (int k = 2; k < args.Count; k++)
                {
                    var d = args[k].Name != null ? decls.FirstOrDefault(x => string.Equals(x.Name, args[k].Name, StringComparison.OrdinalIgnoreCase)) : (k - 2 < decls.Count ? decls[k - 2] : null);
                    if (d != null) frame[d.Name].Value = d.Type.ToStorage(args[k].Value);
                }
                vars = frame;
                try { RunList(Parser.ParseBatch(stmt)); }
                catch (ReturnSignal) { }
                finally { vars = save; }
                for (int k = 2; k < args.Count; k++)
                {
                    var d = args[k].Name != null ? decls.FirstOrDefault(x => string.Equals(x.Name, args[k].Name, StringComparison.OrdinalIgnoreCase)) : (k - 2 < decls.Count ? decls[k - 2] : null);
                    if (args[k].OutVar != null && d != null && vars.TryGetValue(args[k].OutVar, out var target))
                        target.Value = target.Type.ToStorage(frame[d.Name].Value);
                }
                return;
            }
            if (shortName.Equals("xp_instance_regread", StringComparison.OrdinalIgnoreCase) && args.Count > 3 && args[3].OutVar != null
                && string.Equals(SqlType.ToText(args[2].Value), "BackupDirectory", StringComparison.OrdinalIgnoreCase))
            {
                // the instance's backup folder, as SERVERPROPERTY('InstanceDefaultBackupPath') gives it
                var v = vars[args[3].OutVar];
                v.Value = v.Type.ToStorage(Functions.ServerProperty(conn, "InstanceDefaultBackupPath"));
                return;
            }
            if (shortName.Equals("sp_addrolemember", StringComparison.OrdinalIgnoreCase))
            {
                string role = SqlType.ToText(args[0].Value), member = SqlType.ToText(args[1].Value);
                long roleId = PrincipalId(role, "R") ?? throw new TsqlException(15014, "The role '" + role + "' does not exist in the current database.");
                long memberId = PrincipalId(member) ?? throw new TsqlException(15410, "User or role '" + member + "' does not exist in this database.");
                Scalar("INSERT OR IGNORE INTO __role_members VALUES (@p0, @p1)", roleId, memberId);
                return;
            }
            if (shortName.StartsWith("xp_", StringComparison.OrdinalIgnoreCase) || shortName.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase))
                return;   // other extended procedures (registry reads and the like) have nothing to report here
            var outVars = CallProcedure(name, args.Select(a => (a.Name, a.Value, a.Type)).ToList(), out int status);
            if (e.ReturnVar != null && vars.TryGetValue(e.ReturnVar, out var rv))
                rv.Value = (long)status;
            // copy OUTPUT parameters back
            int posi = 0;
            foreach (var a in args)
            {
                posi++;
                if (a.OutVar == null) continue;
                var key = a.Name ?? outVars.Keys.ElementAtOrDefault(posi - 1);
                if (key != null && outVars.TryGetValue(key, out var src) && vars.TryGetValue(a.OutVar, out var dst))
                    dst.Value = dst.Type.ToStorage(src.Value);
            }
        }

        // ---------------- DDL ----------------

        void DefineObject(List<Tok> toks)
        {
            int i = 0;
            bool alter = toks[0].Is("ALTER");
            i++;
            if (toks[i].Is("OR")) { i += 2; alter = true; }
            string what = toks[i].Upper;
            i++;
            var nameToks = new List<Tok>();
            var pre = new Translator(this).Preprocess(toks.GetRange(i, Math.Min(5, toks.Count - i)));
            string name = pre[0].Text;
            if (what == "VIEW")
            {
                int asAt = toks.FindIndex(i, t => t.Is("AS"));
                var sel = toks.GetRange(asAt + 1, toks.Count - asAt - 1);
                var tr = new Translator(this).Translate(sel);
                // Dropping the view first lets a plain CREATE VIEW replace an existing view. SQL
                // Server raises error 2714 when the name is taken.
                Exec("DROP VIEW IF EXISTS " + Translator.Quote(name));
                Exec("CREATE VIEW " + Translator.Quote(name) + " AS " + tr.Sql);
                Db.Invalidate();
                return;
            }
            if (what == "PROC" || what == "PROCEDURE")
            {
                string body = Lexer.Join(toks);
                using (var c = conn.CreateCommand())
                {
                    // INSERT OR REPLACE lets CREATE PROCEDURE silently replace a procedure of the
                    // same name. SQL Server raises error 2714 for a plain CREATE.
                    c.CommandText = "INSERT OR REPLACE INTO __procs (name, body) VALUES (@n, @b)";
                    c.Parameters.AddWithValue("@n", name);
                    c.Parameters.AddWithValue("@b", body);
                    c.ExecuteNonQuery();
                }
                Db.Invalidate();
                Db.Load(conn);
                return;
            }
            // functions and triggers are kept out: nothing in the product's statements needs them to run
        }

        void Ddl(List<Tok> raw)
        {
            var toks = new Translator(this).Preprocess(raw);
            string verb = toks[0].Upper;
            if (verb == "CREATE")
            {
                int k = 1;
                while (k < toks.Count && (toks[k].Is("UNIQUE") || toks[k].Is("CLUSTERED") || toks[k].Is("NONCLUSTERED"))) k++;
                if (toks[k].Is("TABLE")) { CreateTable(toks); return; }
                if (toks[k].Is("INDEX")) { CreateIndex(toks, toks.Take(k).Any(t => t.Is("UNIQUE")), k); return; }
                if (toks[k].Is("DATABASE")) { server.CreateDatabase(toks[k + 1].Text); return; }
                if (toks[k].Is("LOGIN")) { server.AddLogin(toks[k + 1].Text, toks.Skip(k + 2).Any(t => t.Is("WINDOWS")) ? "U" : "S"); return; }
                if (toks[k].Is("USER")) { User("CREATE", toks[k + 1].Text, toks); return; }
                return;   // SCHEMA, TYPE, STATISTICS ...: nothing to do
            }
            if (verb == "DROP")
            {
                int k = 1;
                string what = toks[k].Upper;
                k++;
                if (k + 1 < toks.Count && toks[k].Is("IF") && toks[k + 1].Is("EXISTS")) k += 2;
                var names = Parser.SplitCommas(toks.GetRange(k, toks.Count - k)).Where(p => p.Count > 0).ToList();
                foreach (var n in names)
                {
                    string name = n[0].Text;
                    switch (what)
                    {
                        case "TABLE":
                            // With or without IF EXISTS, dropping a missing table, view, procedure
                            // or index gives no error here. SQL Server raises an error (3701 for a
                            // table) unless IF EXISTS is given.
                            Exec("DROP TABLE IF EXISTS " + Translator.Quote(name));
                            Exec("DELETE FROM __columns WHERE tbl = '" + name.Replace("'", "''") + "'");
                            tempColumns.Remove(name);
                            break;
                        case "VIEW":
                            Exec("DROP VIEW IF EXISTS " + Translator.Quote(name));
                            break;
                        case "DATABASE":
                            server.DropDatabase(name);
                            break;
                        case "USER":
                            User("DROP", name, toks);
                            break;
                        case "PROC": case "PROCEDURE":
                            Exec("DELETE FROM __procs WHERE name = '" + Functions.ObjectName(name).Replace("'", "''") + "'");
                            break;
                        case "INDEX":
                            {
                                string table = n.Count >= 3 && n[1].Is("ON") ? n[2].Text : n.Count >= 3 && n[1].IsOp(".") ? n[0].Text : null;
                                string idx = n.Count >= 3 && n[1].IsOp(".") ? n[2].Text : name;
                                Exec("DROP INDEX IF EXISTS " + Translator.Quote((table ?? "") + "_" + idx));
                                break;
                            }
                    }
                }
                Db.Invalidate();
                return;
            }
            if (verb == "BACKUP")
            {
                Backup(toks);
                return;
            }
            if (verb == "WAITFOR" && toks.Count > 2 && toks[1].Is("DELAY"))
            {
                System.Threading.Thread.Sleep(SqlType.ToDateTime(Eval(toks.GetRange(2, toks.Count - 2))).TimeOfDay);
                return;
            }
            if (verb == "RESTORE")
            {
                Restore(toks);
                return;
            }
            if (verb == "DBCC" && toks.Count > 4 && toks[1].Is("CHECKIDENT") && toks[2].IsOp("("))
            {
                CheckIdent(toks);
                return;
            }
            if (verb == "DBCC" || verb == "WAITFOR")
                throw new TsqlException(40000, verb + " is not supported by this server.");
            if (verb == "ALTER" && toks.Count > 2 && toks[1].Is("USER"))
            {
                User("ALTER", toks[2].Text, toks);
                return;
            }
            if (verb == "ALTER" && toks.Count > 4 && toks[1].Is("DATABASE") && toks[3].Is("SET") && (toks[4].Is("OFFLINE") || toks[4].Is("ONLINE")))
            {
                server.SetOffline(toks[2].Text, toks[4].Is("OFFLINE"));
                return;
            }
            if (verb == "TRUNCATE")
            {
                string name = toks[2].Text;
                // Removing the sqlite_sequence row makes the next identity value 1 again, even for
                // a column declared with another seed. SQL Server's TRUNCATE TABLE restarts at the
                // column's seed.
                Exec("DELETE FROM " + Translator.Quote(name));
                Exec("DELETE FROM sqlite_sequence WHERE name = '" + name.Replace("'", "''") + "'");
                return;
            }
            if (verb == "ALTER" && toks.Count > 3 && toks[1].Is("TABLE"))
            {
                string table = toks[2].Text;
                int k = 3;
                if (toks[k].Is("WITH")) k += 2;   // WITH CHECK / NOCHECK
                if (toks[k].Is("ADD"))
                {
                    var parts = Parser.SplitCommas(toks.GetRange(k + 1, toks.Count - k - 1));
                    foreach (var part in parts)
                    {
                        if (part.Count == 0 || part[0].Is("CONSTRAINT") || part[0].Is("PRIMARY") || part[0].Is("FOREIGN") || part[0].Is("UNIQUE") || part[0].Is("CHECK") || part[0].Is("INDEX"))
                            continue;
                        var col = ColumnDef(part, out string cname, out SqlType ctype, out bool ident, forAlter: true);
                        // A column added this way keeps no IDENTITY, PRIMARY KEY or UNIQUE, nor a
                        // NOT NULL that has no default, because ColumnDef runs with forAlter. SQL
                        // Server numbers the existing rows of a new identity column and applies
                        // those constraints.
                        Exec("ALTER TABLE " + Translator.Quote(table) + " ADD COLUMN " + col);
                        int ord;
                        using (var c = conn.CreateCommand())
                        {
                            c.CommandText = "SELECT COUNT(*) FROM pragma_table_info('" + table.Replace("'", "''") + "')";
                            ord = Convert.ToInt32(c.ExecuteScalar());
                        }
                        if (table.StartsWith("#"))
                        {
                            if (tempColumns.TryGetValue(table, out var tc)) tc[cname] = ctype;
                        }
                        else
                            InsertColumnMeta(table, cname, ctype.ToString(), false, ord);
                    }
                    Db.Invalidate();
                    return;
                }
                if (toks[k].Is("DROP") && k + 1 < toks.Count && toks[k + 1].Is("COLUMN"))
                {
                    foreach (var part in Parser.SplitCommas(toks.GetRange(k + 2, toks.Count - k - 2)))
                    {
                        Exec("ALTER TABLE " + Translator.Quote(table) + " DROP COLUMN " + Translator.Quote(part[0].Text));
                        Exec("DELETE FROM __columns WHERE tbl = '" + table.Replace("'", "''") + "' AND col = '" + part[0].Text.Replace("'", "''") + "'");
                    }
                    Db.Invalidate();
                    return;
                }
                return;   // constraints, triggers on/off, ALTER COLUMN: SQLite keeps its columns as they are
            }
            // GRANT / DENY / REVOKE (any login may do anything here) and other ALTERs: nothing to do
        }

        // BACKUP DATABASE name TO DISK = 'file' [WITH ...]: a copy of the database's SQLite file at that path
        void Backup(List<Tok> toks)
        {
            int disk = toks.FindIndex(t => t.Is("DISK"));
            if (toks.Count < 3 || !toks[1].Is("DATABASE") || disk < 0 || disk + 2 >= toks.Count)
                throw new TsqlException(40000, "This BACKUP form is not supported by this server.");
            string name = toks[2].Kind == TokKind.Variable ? SqlType.ToText(Eval(new List<Tok> { toks[2] })) : toks[2].Text;
            string path = SqlType.ToText(Eval(new List<Tok> { toks[disk + 2] })).Replace('\\', '/');
            if (!server.DatabaseNames().Contains(name, StringComparer.OrdinalIgnoreCase))
                throw new TsqlException(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(path))))
                throw new TsqlException(3201, "Cannot open backup device '" + path + "'. Operating system error 3(The system cannot find the path specified.).");
            var db = server.Open(name);
            if (File.Exists(path))
                File.Delete(path);
            using (var c = OpenSqlite(db.File))
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "VACUUM INTO @path";
                cmd.Parameters.AddWithValue("@path", path);
                cmd.ExecuteNonQuery();
            }
            using (var c = OpenSqlite(path))
            using (var cmd = c.CreateCommand())
            {
                // the database it was made from, which RESTORE FILELISTONLY gives as its logical file name
                cmd.CommandText = "CREATE TABLE __backup (name TEXT); INSERT INTO __backup VALUES (@name)";
                cmd.Parameters.AddWithValue("@name", db.Name);
                cmd.ExecuteNonQuery();
            }
            sink?.Info("BACKUP DATABASE successfully processed.");
        }

        // sys.databases: the databases in the data folder, master first and the others from 5 on, all owned by sa
        void RefreshDatabases()
        {
            Exec("CREATE TEMP TABLE IF NOT EXISTS \"sys.databases\" (name nvarchar(128) COLLATE NOCASE, database_id int, state_desc nvarchar(60), owner_sid varbinary(85))");
            Exec("DELETE FROM temp.\"sys.databases\"");
            int id = 5;
            foreach (string name in server.DatabaseNames())
                Scalar("INSERT INTO temp.\"sys.databases\" VALUES (@p0, @p1, @p2, X'01')", name, string.Equals(name, "master", StringComparison.OrdinalIgnoreCase) ? 1 : id++, server.IsOffline(name) ? "OFFLINE" : "ONLINE");
        }

        // sys.server_principals: the server's logins
        void RefreshLogins()
        {
            Exec("CREATE TEMP TABLE IF NOT EXISTS \"sys.server_principals\" (name nvarchar(128) COLLATE NOCASE, principal_id int, type nchar(1), type_desc nvarchar(60))");
            Exec("DELETE FROM temp.\"sys.server_principals\"");
            foreach (var l in server.Logins())
                Scalar("INSERT INTO temp.\"sys.server_principals\" VALUES (@p0, @p1, @p2, @p3)", l.Name, l.Id, l.Type, l.Type == "U" ? "WINDOWS_LOGIN" : "SQL_LOGIN");
        }

        long? PrincipalId(string name, string type = null)
        {
            var id = Scalar("SELECT principal_id FROM __principals WHERE name = @p0 AND (type = @p1 OR @p1 IS NULL)", name, type);
            return id == null ? (long?)null : (long)id;
        }

        string LoginType(string login)
        {
            var l = server.Logins().FirstOrDefault(x => string.Equals(x.Name, login, StringComparison.OrdinalIgnoreCase));
            return l.Type ?? throw new TsqlException(15007, "'" + login + "' is not a valid login or you do not have permission.");
        }

        // CREATE USER name [FOR|FROM LOGIN login], ALTER USER name WITH LOGIN = login, DROP USER name
        void User(string verb, string name, List<Tok> toks)
        {
            int at = toks.FindIndex(t => t.Is("LOGIN"));
            string login = at < 0 ? (verb == "CREATE" ? name : null) : toks[at + (toks[at + 1].IsOp("=") ? 2 : 1)].Text;
            long? id = PrincipalId(name);
            if (verb == "CREATE" && id != null)
                throw new TsqlException(15023, "User, group, or role '" + name + "' already exists in the current database.");
            if (verb != "CREATE" && id == null)
                throw new TsqlException(15151, "Cannot " + verb.ToLowerInvariant() + " the user '" + name + "', because it does not exist or you do not have permission.");
            if (verb == "DROP")
            {
                Scalar("DELETE FROM __role_members WHERE member_principal_id = @p0", id);
                Scalar("DELETE FROM __principals WHERE principal_id = @p0", id);
            }
            else if (verb == "CREATE")
                Scalar("INSERT INTO __principals (principal_id, name, type, login) SELECT MAX(MAX(principal_id) + 1, 5), @p0, @p1, @p2 FROM __principals WHERE principal_id < 16384", name, LoginType(login), login);
            else if (login != null)
                Scalar("UPDATE __principals SET login = @p1, type = @p2 WHERE principal_id = @p0", id, login, LoginType(login));
        }

        object Scalar(string sql, params object[] args)
        {
            using (var c = conn.CreateCommand())
            {
                c.CommandText = sql;
                for (int i = 0; i < args.Length; i++)
                    c.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                return c.ExecuteScalar();
            }
        }

        // RESTORE FILELISTONLY | DATABASE name FROM DISK = 'file' [WITH ...]: the file is a copy that BACKUP wrote, and
        // restoring puts it in place as the named database (MOVE is left aside: each database is one file in the data folder)
        void Restore(List<Tok> toks)
        {
            int disk = toks.FindIndex(t => t.Is("DISK"));
            bool fileList = toks[1].Is("FILELISTONLY");
            if (disk < 0 || disk + 2 >= toks.Count || !fileList && !toks[1].Is("DATABASE"))
                throw new TsqlException(40000, "This RESTORE form is not supported by this server.");
            string path = SqlType.ToText(Eval(new List<Tok> { toks[disk + 2] })).Replace('\\', '/');
            if (!File.Exists(path))
                throw new TsqlException(3201, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
            SqliteConnection backup = null;
            string source;
            try
            {
                backup = OpenSqlite(path);
                using (var c = backup.CreateCommand())
                {
                    c.CommandText = "SELECT name FROM __backup";
                    source = (string)c.ExecuteScalar();
                }
            }
            catch (SqliteException)
            {
                backup?.Dispose();
                throw new TsqlException(3241, "The media family on device '" + path + "' is incorrectly formed. SQL Server cannot process this media family.");
            }
            using (backup)
            {
                if (fileList)
                {
                    // the database's file, and SQLite's write-ahead log as its log file
                    string file = Path.Combine(server.DataFolder, source.ToLowerInvariant() + ".db");
                    // SQL Server returns many more columns here, such as FileId, MaxSize and
                    // FileGroupName. This gives only four: the data size is the whole backup
                    // file's length and the log size is 0.
                    sink.ResultSet(new List<string> { "LogicalName", "PhysicalName", "Type", "Size" }, new List<SqlType> { SqlType.NVarChar, SqlType.NVarChar, SqlType.NVarChar, SqlType.BigInt },
                        new List<object[]> { new object[] { source, file, "D", new FileInfo(path).Length }, new object[] { source + "_log", file + "-wal", "L", 0L } }, Tds.CmdSelect, !NoCount);
                    return;
                }
                string name = toks[2].Kind == TokKind.Variable ? SqlType.ToText(Eval(new List<Tok> { toks[2] })) : toks[2].Text;
                server.Restore(name, backup);
            }
            sink?.Info("RESTORE DATABASE successfully processed.");
        }

        // DBCC CHECKIDENT (table, RESEED, n): the next row takes n + 1, or n itself when the table never had a row
        void CheckIdent(List<Tok> toks)
        {
            var args = Parser.SplitCommas(toks.GetRange(3, toks.Count - 4));
            string table = Functions.ObjectName(args[0][0].Text);
            var real = Scalar("SELECT name FROM sqlite_master WHERE type = 'table' AND name = @p0 COLLATE NOCASE", table);
            if (real == null)
                throw new TsqlException(2501, "Cannot find a table or object with the name \"" + table + "\". Check the system catalog.");
            if (Identity((string)real) == null)
                throw new TsqlException(7997, "'" + table + "' does not contain an identity column.");
            var current = Scalar("SELECT seq FROM sqlite_sequence WHERE name = @p0", real);
            if (args.Count >= 3 && args[1].Count == 1 && args[1][0].Is("RESEED"))
            {
                long seed = Convert.ToInt64(Eval(args[2]), CultureInfo.InvariantCulture);
                if (current == null)
                    Scalar("INSERT INTO sqlite_sequence (name, seq) VALUES (@p0, @p1)", real, seed - 1);
                else
                    Scalar("UPDATE sqlite_sequence SET seq = @p1 WHERE name = @p0", real, seed);
            }
            sink?.Info("Checking identity information: current identity value '" + (current ?? "NULL") + "'.");
        }

        void CreateIndex(List<Tok> toks, bool unique, int k)
        {
            string idx = toks[k + 1].Text;
            int on = toks.FindIndex(k, t => t.Is("ON"));
            string table = toks[on + 1].Text;
            int open = on + 2;
            int close = open;
            int depth = 0;
            for (; close < toks.Count; close++)
            {
                if (toks[close].IsOp("(")) depth++;
                else if (toks[close].IsOp(")") && --depth == 0) break;
            }
            var cols = Lexer.Join(toks.GetRange(open + 1, close - open - 1));
            // IF NOT EXISTS lets a second index of the same name on the same table pass silently,
            // where SQL Server raises error 1913. Only the first parenthesized column list is
            // kept, so INCLUDE columns and a WHERE filter are dropped.
            Exec("CREATE " + (unique ? "UNIQUE " : "") + "INDEX IF NOT EXISTS " + Translator.Quote(table + "_" + idx) + " ON " + Translator.Quote(table) + " (" + cols + ")");
        }

        string ColumnDef(List<Tok> part, out string name, out SqlType type, out bool identity, bool forAlter = false, bool pkHere = false)
        {
            name = part[0].Text;
            int i = 1;
            if (i < part.Count && part[i].Is("AS"))
            {
                // computed column
                var expr = new Translator(this).RewriteList(part.GetRange(i + 1, part.Count - i - 1).TakeWhile(t => !t.Is("PERSISTED")).ToList());
                type = null;
                identity = false;
                return Translator.Quote(name) + " GENERATED ALWAYS AS (" + Lexer.Join(expr) + ") VIRTUAL";
            }
            var typeToks = new List<Tok>();
            while (i < part.Count && (part[i].IsName && !IsColumnKeyword(part[i]) || part[i].IsOp(".")))
                typeToks.Add(part[i++]);
            if (i < part.Count && part[i].IsOp("("))
            {
                int depth = 0;
                do
                {
                    if (part[i].IsOp("(")) depth++;
                    else if (part[i].IsOp(")")) depth--;
                    typeToks.Add(part[i++]);
                }
                while (depth > 0 && i < part.Count);
            }
            string typeText = string.Concat(typeToks.Select(t => t.Text)).ToLowerInvariant();
            type = SqlType.Parse(typeText) ?? SqlType.NVarChar;
            identity = false;
            bool notNull = false, pk = false, unique = false;
            string def = null;
            long seed = 1;
            for (; i < part.Count; i++)
            {
                var t = part[i];
                if (t.Is("IDENTITY"))
                {
                    identity = true;
                    if (i + 1 < part.Count && part[i + 1].IsOp("("))
                    {
                        // Only the seed is read from IDENTITY(seed, increment). Every identity
                        // column counts up by one here, whatever increment is given.
                        seed = long.Parse(part[i + 2].Text, CultureInfo.InvariantCulture);
                        while (!part[i].IsOp(")")) i++;
                    }
                }
                else if (t.Is("NOT") && i + 1 < part.Count && part[i + 1].Is("NULL")) { notNull = true; i++; }
                else if (t.Is("PRIMARY")) { pk = true; i++; }
                else if (t.Is("UNIQUE")) unique = true;
                else if (t.Is("DEFAULT"))
                {
                    var expr = new List<Tok>();
                    i++;
                    if (part[i].IsOp("("))
                    {
                        int depth = 0;
                        do
                        {
                            if (part[i].IsOp("(")) depth++;
                            else if (part[i].IsOp(")")) depth--;
                            expr.Add(part[i++]);
                        }
                        while (depth > 0 && i < part.Count);
                        i--;
                    }
                    else
                    {
                        if (part[i].IsOp("-") || part[i].IsOp("+")) expr.Add(part[i++]);
                        expr.Add(part[i]);
                    }
                    var rewritten = new Translator(this).RewriteList(expr);
                    // a bit default of 'true'/'false' and date text are stored the way values are
                    if (rewritten.Count == 3 && rewritten[1].Kind == TokKind.String || rewritten.Count == 1 && rewritten[0].Kind == TokKind.String)
                    {
                        var lit = rewritten.First(x => x.Kind == TokKind.String).Text;
                        try { var sv = type.ToStorage(lit); def = sv is string ss ? "'" + ss.Replace("'", "''") + "'" : SqlType.ToText(sv); }
                        catch (TsqlException) { def = Lexer.Join(rewritten); }
                    }
                    else
                        def = "(" + Lexer.Join(rewritten) + ")";
                }
                else if (t.Is("REFERENCES") || t.Is("CHECK"))
                {
                    // foreign keys and checks are not enforced here
                    i++;
                    while (i < part.Count && !part[i].Is("NOT") && !part[i].Is("DEFAULT") && !part[i].Is("CONSTRAINT") && !part[i].Is("PRIMARY") && !part[i].Is("UNIQUE")) i++;
                    i--;
                }
            }
            var sb = new StringBuilder(Translator.Quote(name));
            if (identity && !forAlter)
            {
                // Every identity column becomes SQLite's 64-bit INTEGER PRIMARY KEY, so it is
                // always the table's key. CreateTable turns a table-level PRIMARY KEY on other
                // columns into UNIQUE. SQL Server lets an identity be a non-key column.
                sb.Append(" INTEGER PRIMARY KEY AUTOINCREMENT");
                if (seed != 1) pendingSeeds.Add(seed - 1);
                return sb.ToString();
            }
            sb.Append(' ').Append(type.Kind == Kind.Decimal ? "decimal(" + type.Precision + "," + type.Scale + ")" : typeText.Length == 0 ? "nvarchar(4000)" : typeText.Replace("(max)", "(-1)"));
            if (type.IsText || type.Kind == Kind.Guid) sb.Append(" COLLATE NOCASE");
            if (notNull && !(forAlter && def == null)) sb.Append(" NOT NULL");
            if (def != null) sb.Append(" DEFAULT ").Append(def);
            if (pk && !forAlter) sb.Append(" PRIMARY KEY");
            if (unique && !forAlter) sb.Append(" UNIQUE");
            return sb.ToString();
        }

        readonly List<long> pendingSeeds = new List<long>();

        static bool IsColumnKeyword(Tok t) => t.Is("IDENTITY") || t.Is("NOT") || t.Is("NULL") || t.Is("PRIMARY") || t.Is("UNIQUE") || t.Is("DEFAULT") || t.Is("CONSTRAINT")
            || t.Is("REFERENCES") || t.Is("CHECK") || t.Is("COLLATE") || t.Is("ROWGUIDCOL") || t.Is("SPARSE") || t.Is("FILESTREAM") || t.Is("FOREIGN");

        void CreateTable(List<Tok> raw)
        {
            var toks = raw;
            int k = toks.FindIndex(t => t.Is("TABLE"));
            string name = toks[k + 1].Text;
            bool temp = name.StartsWith("#") || name.StartsWith("@");
            int open = k + 2;
            int close = open, depth = 0;
            for (; close < toks.Count; close++)
            {
                if (toks[close].IsOp("(")) depth++;
                else if (toks[close].IsOp(")") && --depth == 0) break;
            }
            var parts = Parser.SplitCommas(toks.GetRange(open + 1, close - open - 1));
            var defs = new List<string>();
            var meta = new List<(string col, string type, bool ident)>();
            List<string> pkCols = null;
            var uniques = new List<List<string>>();
            string identityCol = null;
            pendingSeeds.Clear();
            foreach (var p in parts)
            {
                if (p.Count == 0) continue;
                var q = p;
                if (q[0].Is("CONSTRAINT")) q = q.GetRange(2, q.Count - 2);
                if (q[0].Is("PRIMARY") || q[0].Is("UNIQUE"))
                {
                    int o = q.FindIndex(t => t.IsOp("("));
                    int c = q.FindIndex(o, t => t.IsOp(")"));
                    var cols = Parser.SplitCommas(q.GetRange(o + 1, c - o - 1)).Select(x => x[0].Text).ToList();
                    if (q[0].Is("PRIMARY")) pkCols = cols; else uniques.Add(cols);
                    continue;
                }
                if (q[0].Is("FOREIGN") || q[0].Is("CHECK") || q[0].Is("INDEX") || q[0].Is("DEFAULT") || q[0].Is("PERIOD"))
                    continue;
                defs.Add(ColumnDef(q, out string cname, out SqlType ctype, out bool ident));
                if (ident) identityCol = cname;
                if (ctype != null)
                    meta.Add((cname, ctype.ToString(), ident));
            }
            if (pkCols != null)
            {
                if (identityCol != null && pkCols.Count == 1 && string.Equals(pkCols[0], identityCol, StringComparison.OrdinalIgnoreCase)) { }
                else if (identityCol != null) uniques.Add(pkCols);
                else defs.Add("PRIMARY KEY (" + string.Join(", ", pkCols.Select(Translator.Quote)) + ")");
            }
            foreach (var u in uniques)
                defs.Add("UNIQUE (" + string.Join(", ", u.Select(Translator.Quote)) + ")");
            Exec("CREATE " + (temp ? "TEMP " : "") + "TABLE " + Translator.Quote(name) + " (" + string.Join(", ", defs) + ")");
            foreach (var seed in pendingSeeds)
                Exec("INSERT INTO sqlite_sequence (name, seq) VALUES ('" + name.Replace("'", "''") + "', " + seed + ")");
            if (temp)
            {
                tempColumns[name] = meta.ToDictionary(m => m.col, m => SqlType.Parse(m.type) ?? SqlType.NVarChar, StringComparer.OrdinalIgnoreCase);
                return;
            }
            SaveColumns(name, meta);
        }

        void SaveColumns(string table, List<(string col, string type, bool ident)> meta)
        {
            Exec("DELETE FROM __columns WHERE tbl = '" + table.Replace("'", "''") + "'");
            int ord = 1;
            foreach (var m in meta)
                InsertColumnMeta(table, m.col, m.type, m.ident, ord++);
            Db.Invalidate();
        }

        void InsertColumnMeta(string table, string col, string type, bool ident, int ord)
        {
            using (var c = conn.CreateCommand())
            {
                c.CommandText = "INSERT INTO __columns (tbl, col, type, ident, ord) VALUES (@t, @c, @ty, @i, @o)";
                c.Parameters.AddWithValue("@t", table);
                c.Parameters.AddWithValue("@c", col);
                c.Parameters.AddWithValue("@ty", type);
                c.Parameters.AddWithValue("@i", ident ? 1 : 0);
                c.Parameters.AddWithValue("@o", ord);
                c.ExecuteNonQuery();
            }
        }

        // ---------------- ITranslationContext ----------------

        public SqlType ColumnType(string column, IList<string> tables)
        {
            Db.Load(conn);
            var cols = Db.Columns;
            if (tables != null)
            {
                foreach (var t in tables)
                {
                    if (tempColumns.TryGetValue(t, out var tc) && tc.TryGetValue(column, out var tt)) return tt;
                    if (cols.TryGetValue(t, out var c) && c.TryGetValue(column, out var ct)) return ct;
                }
            }
            foreach (var tc in tempColumns.Values)
                if (tc.TryGetValue(column, out var tt)) return tt;
            foreach (var c in cols.Values)
                if (c.TryGetValue(column, out var ct)) return ct;
            return null;
        }

        public bool IsTableVariable(string name) => tableVars.Contains(name);

        public SqlType VariableType(string name)
        {
            if (name.StartsWith("@@")) return SqlType.Int;
            return vars.TryGetValue(name, out var v) ? v.Type : null;
        }

        public string ObjectIdLiteral(string name)
        {
            string n = Functions.ObjectName(name);
            if (name.StartsWith("tempdb", StringComparison.OrdinalIgnoreCase) || n.StartsWith("#"))
                return tempColumns.ContainsKey(n) ? Functions.ObjectId(n).ToString(CultureInfo.InvariantCulture) : null;
            using (var c = conn.CreateCommand())
            {
                c.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE name = @n COLLATE NOCASE AND type IN ('table','view')";
                c.Parameters.AddWithValue("@n", n);
                bool exists = Convert.ToInt64(c.ExecuteScalar()) > 0;
                if (!exists)
                {
                    Db.Load(conn);
                    exists = Db.Procedures.ContainsKey(n);
                }
                return exists ? Functions.ObjectId(n).ToString(CultureInfo.InvariantCulture) : null;
            }
        }
    }
}
