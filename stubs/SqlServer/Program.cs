// Stand-in for SQL Server for this project: TDS on loopback handed to SQLite.
//
// The program's SQL Server path (System.Data.SqlClient, TDS 7.4) connects here instead of to a
// real server. Every statement is mapped to SQLite's dialect (Dialect.cs) and run on one SQLite
// file per catalog: <data>/<Initial Catalog>.sqlite. A catalog that does not exist yet is made
// by running the schema file into a new file.
//
//   dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port 14330 --data <folder>
//          --schema <file.sql> --user <login> --password <pw>
//
// It prints "listening on 127.0.0.1:<port>" when ready. Only that SQL login is accepted
// (others get error 18456). Served: PRELOGIN (no encryption, no MARS), LOGIN7, SQL batches,
// RPC sp_executesql (Parameters.AddWithValue), transaction requests (begin, commit, rollback),
// connection reset of pooled connections, attention. Result column types come from the
// declared column type (bigint, int, smallint, tinyint, bit, decimal(p,s), float, nvarchar,
// ntext, varbinary, datetime), and for expressions from the values (int when all fit, as
// COUNT(*) is int on SQL Server). Errors are ERROR tokens: 2627 duplicate key, 515 NULL into a
// NOT NULL column, 208 unknown table, 207 unknown column, 102 syntax error, 50000 otherwise;
// the connection stays usable. sys.tables and sys.columns are tables of an attached in-memory
// database, filled from the SQLite schema whenever a statement names them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using SQLitePCL;

/// <summary>
/// Main starts one background thread per accepted TCP client, and each thread runs a Session that
/// owns its own SQLite connection for the whole login. A Session rebuilds each TDS message from its
/// packets and answers PRELOGIN and LOGIN7. It then passes batches, sp_executesql calls and
/// transaction requests to Execute, which translates the SQL through Dialect, prepares and steps
/// each statement, binds parameters by name from the RPC dictionary, and reads all rows before Col
/// chooses the column types. W builds the replies, and the final DONE has its "more" bit cleared
/// afterwards. OpenCatalog holds a lock while it builds a new catalog in a temporary file and moves
/// it into place, so two logins never build the same file at once.
/// </summary>
static class Program
{
    public static string DataDir, SchemaFile, User, Password;
    static readonly object CreateLock = new object();
    static readonly delegate_function_scalar StrFunction = Str, TypeIdFunction = TypeId;

    static int Main(string[] args)
    {
        int port = 14330;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string v = args[i + 1];
            switch (args[i])
            {
                case "--port": port = int.Parse(v, CultureInfo.InvariantCulture); break;
                case "--data": DataDir = v; break;
                case "--schema": SchemaFile = v; break;
                case "--user": User = v; break;
                case "--password": Password = v; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        if (DataDir == null || SchemaFile == null || User == null || Password == null)
        {
            Console.Error.WriteLine("usage: SqlServer --port N --data <folder> --schema <file.sql> --user <login> --password <pw>");
            return 2;
        }
        Directory.CreateDirectory(DataDir);
        Batteries_V2.Init();
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        Console.Out.Flush();
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    /// <summary>Opens the catalog's SQLite file, creating it from the schema file first if needed.</summary>
    public static sqlite3 OpenCatalog(string name)
    {
        lock (CreateLock)
        {
            // Catalog names are not case-sensitive on SQL Server: reuse a file of any casing.
            string file = Path.Combine(DataDir, name + ".sqlite");
            foreach (string f in Directory.GetFiles(DataDir, "*.sqlite"))
                if (string.Equals(Path.GetFileName(f), name + ".sqlite", StringComparison.OrdinalIgnoreCase)) file = f;
            if (!File.Exists(file))
            {
                string tmp = file + ".new";
                File.Delete(tmp);
                sqlite3 db = Open(tmp);
                try
                {
                    foreach (string stmt in Dialect.Translate(File.ReadAllText(SchemaFile)))
                        if (raw.sqlite3_exec(db, stmt, out string err) != raw.SQLITE_OK)
                            throw new Exception("schema " + SchemaFile + ": " + err + " in: " + stmt);
                }
                finally { db.Dispose(); }
                File.Move(tmp, file);
            }
            return Open(file);
        }
    }

    static sqlite3 Open(string path)
    {
        int rc = raw.sqlite3_open_v2(path, out sqlite3 db, raw.SQLITE_OPEN_READWRITE | raw.SQLITE_OPEN_CREATE, null);
        if (rc != raw.SQLITE_OK) throw new Exception("cannot open " + path + ": " + raw.sqlite3_errstr(rc).utf8_to_string());
        raw.sqlite3_busy_timeout(db, 10000);
        const int utf8Deterministic = 0x801;
        raw.sqlite3_create_function(db, "str", -1, utf8Deterministic, null, StrFunction);
        raw.sqlite3_create_function(db, "sqltypeid", 1, utf8Deterministic, null, TypeIdFunction);
        // These catalog views have only name and object_id, and object_id, name, system_type_id
        // and column_id, with object_id taken from the sqlite_master rowid; SQL Server's
        // sys.tables and sys.columns carry many more columns, such as schema_id or max_length.
        raw.sqlite3_exec(db, "PRAGMA journal_mode=WAL; ATTACH ':memory:' AS sys;" +
            "CREATE TABLE sys.tables(name nvarchar(128) COLLATE NOCASE, object_id int);" +
            "CREATE TABLE sys.columns(object_id int, name nvarchar(128) COLLATE NOCASE, system_type_id tinyint, column_id int);");
        return db;
    }

    public static void RefreshSys(sqlite3 db) => raw.sqlite3_exec(db,
        "DELETE FROM sys.tables; DELETE FROM sys.columns;" +
        "INSERT INTO sys.tables SELECT name, rowid FROM main.sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%';" +
        "INSERT INTO sys.columns SELECT m.rowid, p.name, sqltypeid(p.type), p.cid + 1" +
        " FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type='table' AND m.name NOT LIKE 'sqlite%';");

    /// <summary>T-SQL STR(x [, length [, decimals]]): right-aligned in 10 characters by default.</summary>
    static void Str(sqlite3_context ctx, object user, sqlite3_value[] a)
    {
        if (a.Length == 0 || raw.sqlite3_value_type(a[0]) == raw.SQLITE_NULL) { raw.sqlite3_result_null(ctx); return; }
        double v = raw.sqlite3_value_double(a[0]);
        int len = a.Length > 1 ? (int)raw.sqlite3_value_int64(a[1]) : 10;
        int dec = a.Length > 2 ? Math.Clamp((int)raw.sqlite3_value_int64(a[2]), 0, 16) : 0;
        string s = Math.Round(v, dec, MidpointRounding.AwayFromZero).ToString("F" + dec, CultureInfo.InvariantCulture);
        raw.sqlite3_result_text(ctx, s.Length > len ? new string('*', len) : s.PadLeft(len));
    }

    /// <summary>SQL Server's system_type_id for a declared column type (for sys.columns).</summary>
    static void TypeId(sqlite3_context ctx, object user, sqlite3_value[] a)
    {
        string t = (raw.sqlite3_value_text(a[0]).utf8_to_string() ?? "").ToLowerInvariant();
        int p = t.IndexOf('(');
        if (p >= 0) t = t.Substring(0, p);
        int id = t.Trim() switch
        {
            "int" or "integer" => 56, "bigint" => 127, "smallint" => 52, "tinyint" or "byte" => 48,
            "decimal" => 106, "numeric" => 108, "float" => 62, "real" => 59, "money" => 60,
            "nvarchar" => 231, "varchar" => 167, "nchar" => 239, "char" => 175, "ntext" => 99, "text" => 35,
            "datetime" => 61, "smalldatetime" => 58, "date" => 40, "bit" => 104,
            "varbinary" => 165, "binary" => 173, "image" => 34, _ => 231
        };
        raw.sqlite3_result_int64(ctx, id);
    }
}

/// <summary>One client connection: TDS messages in, SQLite statements run, TDS tokens out.</summary>
sealed class Session
{
    sealed class Msg { public byte Type, Status; public byte[] Data; }

    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly byte[] Descriptor = { 1, 0, 0, 0, 0, 0, 0, 0 };
    const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
    const int TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;

    readonly TcpClient client;
    readonly NetworkStream net;
    int packetSize = 4096;
    byte packetId;
    sqlite3 db;

    public Session(TcpClient c) { client = c; client.NoDelay = true; net = c.GetStream(); }

    public void Run()
    {
        try
        {
            Msg m = Read();
            if (m == null || m.Type != 0x12) return;
            Send(Prelogin());
            m = Read();
            if (m == null || m.Type != 0x10 || !Login(m.Data)) return;
            while ((m = Read()) != null)
            {
                // A pooled connection handed out again: nothing of the last user's transaction stays.
                if ((m.Status & 0x08) != 0 && raw.sqlite3_get_autocommit(db) == 0) raw.sqlite3_exec(db, "ROLLBACK");
                switch (m.Type)
                {
                    case 0x01:
                        int h = AllHeaders(m.Data);
                        Execute(Encoding.Unicode.GetString(m.Data, h, m.Data.Length - h), null, false);
                        break;
                    case 0x03: Rpc(m.Data); break;
                    case 0x0E: Transaction(m.Data); break;
                    case 0x06: var w = new W(); w.Done(TokDone, 0x20, 0, 0); Send(w); break;
                    default: return;
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db?.Dispose(); client.Close(); }
    }

    // ---- packets ----

    Msg Read()
    {
        var body = new MemoryStream();
        var h = new byte[8];
        Msg m = null;
        while (true)
        {
            if (!Fill(h, 8)) return null;
            var data = new byte[((h[2] << 8) | h[3]) - 8];
            if (!Fill(data, data.Length)) return null;
            m ??= new Msg { Type = h[0], Status = h[1] };
            body.Write(data, 0, data.Length);
            if ((h[1] & 0x01) != 0) { m.Data = body.ToArray(); return m; }
        }
    }

    bool Fill(byte[] b, int n)
    {
        for (int o = 0; o < n;)
        {
            int r = net.Read(b, o, n - o);
            if (r <= 0) return false;
            o += r;
        }
        return true;
    }

    void Send(W w)
    {
        byte[] p = w.ToArray();
        int max = packetSize - 8, off = 0;
        do
        {
            int n = Math.Min(max, p.Length - off);
            var pkt = new byte[n + 8];
            pkt[0] = 0x04; // reply; status EOM on the last packet; length big-endian; SPID; packet id
            pkt[1] = (byte)(off + n >= p.Length ? 1 : 0);
            pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
            pkt[5] = 0x33; pkt[6] = ++packetId;
            Buffer.BlockCopy(p, off, pkt, 8, n);
            net.Write(pkt, 0, pkt.Length);
            off += n;
        } while (off < p.Length);
    }

    static int AllHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

    // ---- login ----

    static W Prelogin()
    {
        // Options VERSION 15.0.2000, ENCRYPTION NOT_SUP (else the client starts TLS), INSTOPT, MARS off.
        var w = new W();
        w.Raw(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 });
        return w;
    }

    bool Login(byte[] d)
    {
        string Field(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
        int requested = BitConverter.ToInt32(d, 8);
        string user = Field(40), catalog = Field(68);
        var pw = new byte[BitConverter.ToUInt16(d, 46) * 2];
        Buffer.BlockCopy(d, BitConverter.ToUInt16(d, 44), pw, 0, pw.Length);
        for (int i = 0; i < pw.Length; i++) { int b = pw[i] ^ 0xA5; pw[i] = (byte)((b << 4) | (b >> 4)); }
        string password = Encoding.Unicode.GetString(pw);

        var w = new W();
        if (!string.Equals(user, Program.User, StringComparison.OrdinalIgnoreCase) || password != Program.Password)
            return LoginFailed(w, 18456, "Login failed for user '" + user + "'.");
        // An empty catalog opens a file named master, built from the project's schema file like
        // any other catalog; on SQL Server an empty catalog means the login's default database.
        if (catalog == "") catalog = "master";
        // Names with other characters, such as a space or a dot, are refused here with 4060,
        // though SQL Server accepts them as delimited identifiers.
        if (!Regex.IsMatch(catalog, "^[A-Za-z0-9_-]+$"))
            return LoginFailed(w, 4060, "Cannot open database \"" + catalog + "\" requested by the login. The login failed.");
        try { db = Program.OpenCatalog(catalog); }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            return LoginFailed(w, 4060, "Cannot open database \"" + catalog + "\": " + e.Message);
        }
        int size = requested <= 0 ? 4096 : Math.Clamp(requested, 512, 32767);
        w.EnvString(1, catalog, "master");
        w.EnvBytes(7, Collation, new byte[0]);
        const string prog = "SQLite stand-in";
        w.U8(0xAD); w.U16(10 + prog.Length * 2); w.U8(1); w.Raw(new byte[] { 0x74, 0, 0, 4 });
        w.BString(prog); w.U8(15); w.U8(0); w.U8(0x07); w.U8(0xD0);
        w.EnvString(4, size.ToString(CultureInfo.InvariantCulture), "4096");
        w.Done(TokDone, 0, 0, 0);
        Send(w);
        packetSize = size;
        return true;
    }

    bool LoginFailed(W w, int number, string message)
    {
        w.Error(number, message, 14);
        w.Done(TokDone, DoneError, 0, 0);
        Send(w);
        return false;
    }

    // ---- requests ----

    void Rpc(byte[] d)
    {
        var r = new Reader(d, AllHeaders(d));
        string stmt = null, proc = null;
        var prms = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        try
        {
            int nameLen = r.U16();
            if (nameLen != 0xFFFF) proc = r.Str(nameLen);
            else { int id = r.U16(); proc = id == 10 ? "sp_executesql" : "#" + id; }
            r.U16(); // option flags
            for (int i = 0; r.Pos < d.Length && d[r.Pos] != 0x80 && d[r.Pos] != 0xFF; i++)
            {
                string name = r.Str(r.U8());
                // The status flags are read and ignored, so an output parameter is treated as an
                // input and no RETURNVALUE token is sent back, unlike SQL Server.
                r.U8(); // status flags
                object v = r.Value();
                if (i == 0) stmt = v as string;
                else if (i > 1) prms[name] = v; // i == 1 is the parameter declaration list
            }
        }
        catch (Exception e)
        {
            SendError(true, 8016, "Could not read the RPC request: " + e.Message);
            return;
        }
        // Only sp_executesql runs; every other procedure gets error 2812 here, including ones SQL
        // Server has built in, such as sp_prepexec.
        if (!string.Equals(proc, "sp_executesql", StringComparison.OrdinalIgnoreCase) || stmt == null)
        {
            SendError(true, 2812, "Could not find stored procedure '" + proc + "'.");
            return;
        }
        Execute(stmt, prms, true);
    }

    void Transaction(byte[] d)
    {
        var r = new Reader(d, AllHeaders(d));
        int type = r.U16();
        // Only begin (5), commit (7) and rollback (8) are handled; a savepoint request or any
        // other type gets error 50000 here, whereas SQL Server carries it out.
        string sql = type == 5 ? "BEGIN" : type == 7 ? "COMMIT" : type == 8 ? "ROLLBACK" : null;
        if (sql == null) { SendError(false, 50000, "Transaction request " + type + " is not supported."); return; }
        if (raw.sqlite3_exec(db, sql, out string err) != raw.SQLITE_OK) { SendError(false, 3902, err); return; }
        var w = new W();
        if (type == 5) w.EnvBytes(8, Descriptor, new byte[0]);
        else w.EnvBytes(type == 7 ? 9 : 10, new byte[0], Descriptor);
        w.Done(TokDone, 0, 0, 0);
        Send(w);
    }

    void SendError(bool rpc, int number, string message)
    {
        var w = new W();
        w.Error(number, message);
        w.Done(rpc ? TokDoneProc : TokDone, DoneError, 0, 0);
        Send(w);
    }

    /// <summary>Runs each statement of a batch (or of sp_executesql) and sends the results.</summary>
    void Execute(string sql, Dictionary<string, object> prms, bool rpc)
    {
        var w = new W();
        int lastDone = -1;
        bool ok = true;
        try
        {
            // The batch stops at the first failing statement, after the statements before it have
            // run; SQL Server goes on to the next statement after a statement-level error such as
            // a duplicate key.
            foreach (string stmt in Dialect.Translate(sql))
                if (!(ok = Run(stmt, prms, rpc, w, ref lastDone))) break;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
            w = new W();
            ok = Fail(w, rpc, 50000, e.Message);
        }
        if (rpc)
        {
            w.U8(0x79); w.U32(0); // RETURNSTATUS
            w.Done(TokDoneProc, ok ? 0 : DoneError, 0, 0);
        }
        else if (ok)
        {
            if (lastDone >= 0) w.Patch16(lastDone, w.Get16(lastDone) & ~DoneMore);
            else w.Done(TokDone, 0, 0, 0);
        }
        Send(w);
    }

    bool Run(string sql, Dictionary<string, object> prms, bool rpc, W w, ref int lastDone)
    {
        if (Regex.IsMatch(sql, @"\bsys\s*\.", RegexOptions.IgnoreCase)) Program.RefreshSys(db);
        int done = rpc ? TokDoneInProc : TokDone;
        while (sql.Trim().Length > 0)
        {
            if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st, out string tail) != raw.SQLITE_OK)
                return Fail(w, rpc);
            sql = tail ?? "";
            using (st)
            {
                if (st.IsInvalid) continue; // only comments
                for (int i = 1; i <= raw.sqlite3_bind_parameter_count(st); i++)
                {
                    string name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
                    if (name == null || prms == null || !prms.TryGetValue(name, out object v))
                        return Fail(w, rpc, 137, "Must declare the scalar variable \"" + name + "\".");
                    Bind(st, i, v);
                }
                int n = raw.sqlite3_column_count(st), rc;
                if (n > 0)
                {
                    var rows = new List<object[]>();
                    while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
                    {
                        var row = new object[n];
                        for (int i = 0; i < n; i++) row[i] = ColumnValue(st, i);
                        rows.Add(row);
                    }
                    if (rc != raw.SQLITE_DONE) return Fail(w, rpc);
                    var cols = new Col[n];
                    for (int i = 0; i < n; i++)
                        cols[i] = Col.Decide(raw.sqlite3_column_name(st, i).utf8_to_string() ?? "",
                                             raw.sqlite3_column_decltype(st, i).utf8_to_string(), rows, i);
                    WriteResult(w, cols, rows);
                    lastDone = w.Done(done, DoneMore | DoneCount, 0xC1, rows.Count);
                }
                else
                {
                    if (raw.sqlite3_step(st) != raw.SQLITE_DONE) return Fail(w, rpc);
                    string verb = Regex.Match(raw.sqlite3_sql(st).utf8_to_string() ?? "", @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
                    int cmd = verb == "INSERT" || verb == "REPLACE" ? 0xC3 : verb == "DELETE" ? 0xC4 : verb == "UPDATE" ? 0xC5 : 0;
                    lastDone = cmd == 0 ? w.Done(done, DoneMore, 0, 0) : w.Done(done, DoneMore | DoneCount, cmd, raw.sqlite3_changes(db));
                }
            }
        }
        return true;
    }

    bool Fail(W w, bool rpc)
    {
        string msg = raw.sqlite3_errmsg(db).utf8_to_string() ?? "error";
        int ext = raw.sqlite3_extended_errcode(db);
        int number = 50000;
        Match m;
        // A UNIQUE violation (2067) is also reported as 2627 here; SQL Server gives 2601 for a
        // duplicate in a unique index and keeps 2627 for PRIMARY KEY and UNIQUE constraints. The
        // messages also omit the constraint and object names that SQL Server puts in them.
        if (ext == 1555 || ext == 2067) { number = 2627; msg = "Violation of PRIMARY KEY constraint. Cannot insert duplicate key (" + msg + ")."; }
        else if (ext == 1299) { number = 515; msg = "Cannot insert the value NULL into column (" + msg + ")."; }
        else if (msg.StartsWith("no such table: ")) { number = 208; msg = "Invalid object name '" + msg.Substring(15) + "'."; }
        else if (msg.StartsWith("no such column: ")) { number = 207; msg = "Invalid column name '" + msg.Substring(16) + "'."; }
        else if ((m = Regex.Match(msg, "near \"(.*)\": syntax error")).Success) { number = 102; msg = "Incorrect syntax near '" + m.Groups[1].Value + "'."; }
        else if (msg.Contains("syntax error") || msg.Contains("incomplete input")) { number = 102; msg = "Incorrect syntax: " + msg; }
        return Fail(w, rpc, number, msg);
    }

    static bool Fail(W w, bool rpc, int number, string msg)
    {
        w.Error(number, msg);
        if (!rpc) w.Done(TokDone, DoneError, 0, 0);
        return false;
    }

    static void Bind(sqlite3_stmt st, int i, object v)
    {
        switch (v)
        {
            case null: raw.sqlite3_bind_null(st, i); break;
            case long l: raw.sqlite3_bind_int64(st, i, l); break;
            case double f: raw.sqlite3_bind_double(st, i, f); break;
            case byte[] b: raw.sqlite3_bind_blob(st, i, b); break;
            case decimal m: raw.sqlite3_bind_text(st, i, m.ToString(CultureInfo.InvariantCulture)); break;
            case DateTime t: raw.sqlite3_bind_text(st, i, t.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)); break;
            default: raw.sqlite3_bind_text(st, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
        }
    }

    static object ColumnValue(sqlite3_stmt st, int i)
    {
        switch (raw.sqlite3_column_type(st, i))
        {
            case raw.SQLITE_INTEGER: return raw.sqlite3_column_int64(st, i);
            case raw.SQLITE_FLOAT: return raw.sqlite3_column_double(st, i);
            case raw.SQLITE_TEXT: return raw.sqlite3_column_text(st, i).utf8_to_string();
            case raw.SQLITE_BLOB: return raw.sqlite3_column_blob(st, i).ToArray();
            default: return null;
        }
    }

    static void WriteResult(W w, Col[] cols, List<object[]> rows)
    {
        w.U8(0x81); w.U16(cols.Length);
        foreach (Col c in cols)
        {
            w.U32(0); w.U16(0x0001); // user type; nullable
            switch (c.Kind)
            {
                case 'i': w.U8(0x26); w.U8(c.Size); break;
                case 'b': w.U8(0x68); w.U8(1); break;
                case 'd': w.U8(0x6A); w.U8(17); w.U8(c.Precision); w.U8(c.Scale); break;
                case 'f': w.U8(0x6D); w.U8(8); break;
                case 't': w.U8(0x6F); w.U8(8); break;
                case 's': w.U8(0xE7); w.U16(c.Plp ? 0xFFFF : c.Size * 2); w.Raw(Collation); break;
                case 'x': w.U8(0xA5); w.U16(c.Plp ? 0xFFFF : c.Size); break;
            }
            w.BString(c.Name.Length > 128 ? c.Name.Substring(0, 128) : c.Name);
        }
        foreach (object[] row in rows)
        {
            w.U8(0xD1);
            for (int i = 0; i < cols.Length; i++) WriteValue(w, cols[i], row[i]);
        }
    }

    static void WriteValue(W w, Col c, object v)
    {
        switch (c.Kind)
        {
            case 'i' when v != null:
                long l = Col.ToLong(v);
                w.U8(c.Size);
                for (int k = 0; k < c.Size; k++) w.U8((int)(l >> (8 * k)));
                break;
            case 'b' when v != null: w.U8(1); w.U8(Col.ToLong(v) != 0 ? 1 : 0); break;
            case 'f' when v != null: w.U8(8); w.Raw(BitConverter.GetBytes(Col.ToDouble(v))); break;
            case 'd' when v != null:
                decimal m = Math.Round(Col.ToDecimal(v), c.Scale, MidpointRounding.AwayFromZero);
                var digits = (BigInteger)decimal.Truncate(Math.Abs(m) * Pow10(c.Scale));
                var bytes = new byte[16];
                digits.ToByteArray(isUnsigned: true).CopyTo(bytes, 0);
                w.U8(17); w.U8(m < 0 ? 0 : 1); w.Raw(bytes);
                break;
            case 't' when v != null:
                DateTime t = Col.ToDate(v);
                w.U8(8);
                w.U32((t.Date - new DateTime(1900, 1, 1)).Days);
                w.U32(Math.Min(25919999, (long)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3)));
                break;
            case 'i': case 'b': case 'f': case 'd': case 't': w.U8(0); break; // NULL
            default:
                byte[] b = v == null ? null : v as byte[] ?? Encoding.Unicode.GetBytes(Col.ToText(v));
                if (c.Plp)
                {
                    if (b == null) { w.U64(ulong.MaxValue); break; }
                    w.U64((ulong)b.Length);
                    if (b.Length > 0) { w.U32(b.Length); w.Raw(b); }
                    w.U32(0);
                }
                else if (b == null) w.U16(0xFFFF);
                else { w.U16(b.Length); w.Raw(b); }
                break;
        }
    }

    static decimal Pow10(int n) { decimal p = 1; while (n-- > 0) p *= 10; return p; }
}

/// <summary>The TDS type of one result column.</summary>
sealed class Col
{
    public string Name;
    public char Kind;    // i int (Size 1/2/4/8), b bit, d decimal, f float, t datetime, s nvarchar, x varbinary
    public int Size;     // bytes for ints, characters for s, bytes for x
    public int Precision = 18, Scale;
    public bool Plp;     // nvarchar(max) / varbinary(max)

    public static Col Decide(string name, string decl, List<object[]> rows, int i)
    {
        Col c = FromDecl(decl);
        if (c == null || !rows.TrueForAll(r => c.Fits(r[i]))) c = FromValues(rows, i);
        c.Name = name;
        if (c.Kind == 's' || c.Kind == 'x')
        {
            int longest = 1;
            foreach (var r in rows)
                if (r[i] != null) longest = Math.Max(longest, c.Kind == 'x' ? ((byte[])r[i]).Length : ToText(r[i]).Length);
            c.Size = Math.Max(c.Size, longest);
            c.Plp |= c.Size > (c.Kind == 's' ? 4000 : 8000);
        }
        return c;
    }

    static Col FromDecl(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        string t = decl.Trim().ToLowerInvariant();
        var args = new List<int>();
        int p = t.IndexOf('(');
        if (p >= 0)
        {
            foreach (string a in t.Substring(p + 1).TrimEnd(')').Split(','))
                if (int.TryParse(a.Trim(), out int n)) args.Add(n);
            t = t.Substring(0, p).Trim();
        }
        int Arg(int k, int dflt) => k < args.Count ? args[k] : dflt;
        switch (t)
        {
            case "bigint": return new Col { Kind = 'i', Size = 8 };
            case "int": case "integer": return new Col { Kind = 'i', Size = 4 };
            case "smallint": return new Col { Kind = 'i', Size = 2 };
            case "tinyint": case "byte": return new Col { Kind = 'i', Size = 1 };
            case "bit": return new Col { Kind = 'b' };
            case "decimal": case "numeric": return new Col { Kind = 'd', Precision = Math.Clamp(Arg(0, 18), 1, 38), Scale = Math.Clamp(Arg(1, 0), 0, 38) };
            // A real column is sent as an 8-byte float here, while SQL Server sends real as a
            // 4-byte value.
            case "float": case "real": return new Col { Kind = 'f' };
            // Only datetime is typed from its declaration; date, smalldatetime and money fall
            // through to null below and are typed from the stored values (text becomes nvarchar,
            // numbers int or float), whereas SQL Server would send their own types.
            case "datetime": return new Col { Kind = 't' };
            case "varbinary": return new Col { Kind = 'x', Size = Math.Max(1, Arg(0, 1)), Plp = Arg(0, 0) < 0 };
        }
        if (t.Contains("char") || t.Contains("text"))
            return new Col { Kind = 's', Size = Math.Max(1, Arg(0, t.Contains("text") ? 1 : 4000)), Plp = t.Contains("text") || Arg(0, 0) < 0 };
        return null;
    }

    static Col FromValues(List<object[]> rows, int i)
    {
        bool text = false, real = false, blob = false, integer = false, big = false;
        foreach (var r in rows)
            switch (r[i])
            {
                case long l: integer = true; big |= l < int.MinValue || l > int.MaxValue; break;
                case double _: real = true; break;
                case byte[] _: blob = true; break;
                case string _: text = true; break;
            }
        if (blob && !text && !real && !integer) return new Col { Kind = 'x', Size = 1 };
        // An expression with no rows or only NULLs, for example MAX(x) over an empty table, comes
        // back here as nvarchar(1), whereas SQL Server would send the expression's own type.
        if (text || blob || !(real || integer)) return new Col { Kind = 's', Size = 1 };
        if (real) return new Col { Kind = 'f' };
        return new Col { Kind = 'i', Size = big ? 8 : 4 };
    }

    /// <summary>Whether a stored value can be sent as this type (SQLite does not enforce column types).</summary>
    bool Fits(object v)
    {
        long max = Size == 1 ? byte.MaxValue : Size == 2 ? short.MaxValue : Size == 4 ? int.MaxValue : long.MaxValue;
        return v == null || Kind switch
        {
            'i' => TryLong(v, out long l) && l >= (Size == 1 ? 0 : -max - 1) && l <= max,
            'b' => TryLong(v, out _),
            'd' => TryDecimal(v, out decimal m) && Math.Abs(m) < 1e26m,
            'f' => v is double || TryDecimal(v, out _),
            't' => v is string s && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out _),
            'x' => v is byte[],
            _ => !(v is byte[])
        };
    }

    static bool TryLong(object v, out long l)
    {
        l = 0;
        switch (v)
        {
            case long x: l = x; return true;
            case double d when d == Math.Floor(d) && Math.Abs(d) < 9e18: l = (long)d; return true;
            case string s: return long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l);
            default: return false;
        }
    }

    static bool TryDecimal(object v, out decimal m)
    {
        m = 0;
        switch (v)
        {
            case long l: m = l; return true;
            case double d when Math.Abs(d) < 1e26: m = (decimal)d; return true;
            case string s: return decimal.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out m);
            default: return false;
        }
    }

    public static long ToLong(object v) { TryLong(v, out long l); return l; }
    public static decimal ToDecimal(object v) { TryDecimal(v, out decimal m); return m; }
    public static double ToDouble(object v) => v is double d ? d : (double)ToDecimal(v);
    public static DateTime ToDate(object v) => DateTime.Parse((string)v, CultureInfo.InvariantCulture);
    public static string ToText(object v) => v is byte[] b ? "0x" + Convert.ToHexString(b) : Convert.ToString(v, CultureInfo.InvariantCulture);
}

/// <summary>Reads the values of an RPC request.</summary>
sealed class Reader
{
    readonly byte[] d;
    public int Pos;
    public Reader(byte[] data, int pos) { d = data; Pos = pos; }

    public int U8() => d[Pos++];
    public int U16() { int v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
    public long I64() { long v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(d, Pos, b, 0, n); Pos += n; return b; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

    byte[] Plp()
    {
        long total = I64();
        if (total == -1) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Bytes(n), 0, n);
        return ms.ToArray();
    }

    /// <summary>One TYPE_INFO plus value, as SqlClient sends them for AddWithValue.</summary>
    public object Value()
    {
        int type = U8();
        switch (type)
        {
            case 0x26: // INTN
            {
                U8();
                int n = U8();
                return n == 0 ? null : n == 1 ? (long)U8() : n == 2 ? (long)(short)U16() : n == 4 ? (long)I32() : (object)I64();
            }
            case 0x68: // BITN
            {
                U8();
                return U8() == 0 ? null : (object)(long)(U8() != 0 ? 1 : 0);
            }
            case 0x6D: // FLTN
            {
                U8();
                return U8() == 0 ? null : (object)BitConverter.Int64BitsToDouble(I64());
            }
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN
            {
                U8(); U8();
                int scale = U8(), n = U8();
                if (n == 0) return null;
                bool positive = U8() == 1;
                decimal m = (decimal)new BigInteger(Bytes(n - 1), isUnsigned: true);
                for (int k = 0; k < scale; k++) m /= 10;
                return positive ? m : -m;
            }
            case 0x6F: // DATETIMN
            {
                U8();
                if (U8() == 0) return null;
                int days = I32();
                return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds((uint)I32() / 0.3);
            }
            case 0xE7: case 0xA5: // NVARCHAR, VARBINARY (PLP when max)
            {
                int max = U16();
                if (type == 0xE7) Bytes(5); // collation
                byte[] b;
                if (max == 0xFFFF) b = Plp();
                else { int n = U16(); b = n == 0xFFFF ? null : Bytes(n); }
                return b == null || type == 0xA5 ? b : (object)Encoding.Unicode.GetString(b);
            }
            case 0x63: // NTEXT (a statement above 4000 characters)
            {
                I32(); Bytes(5);
                int n = I32();
                return n == -1 ? null : Encoding.Unicode.GetString(Bytes(n));
            }
            // Any other parameter type, such as uniqueidentifier, money or datetime2, throws here
            // and makes Rpc answer with error 8016, while SQL Server accepts these types.
            default: throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }
    }
}

/// <summary>Builds a TDS token stream (little-endian).</summary>
sealed class W
{
    readonly MemoryStream m = new MemoryStream();

    public void U8(int v) => m.WriteByte((byte)v);
    public void U16(int v) { U8(v); U8(v >> 8); }
    public void U32(long v) { for (int i = 0; i < 4; i++) U8((int)(v >> (8 * i))); }
    public void U64(ulong v) { for (int i = 0; i < 8; i++) U8((int)(v >> (8 * i))); }
    public void Raw(byte[] b) => m.Write(b, 0, b.Length);
    public void BString(string s) { U8(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public byte[] ToArray() => m.ToArray();
    public int Get16(int pos) { var b = m.GetBuffer(); return b[pos] | (b[pos + 1] << 8); }
    public void Patch16(int pos, int v) { var b = m.GetBuffer(); b[pos] = (byte)v; b[pos + 1] = (byte)(v >> 8); }

    /// <summary>Writes DONE, DONEPROC or DONEINPROC and returns the position of its status.</summary>
    public int Done(int token, int status, int cmd, long count)
    {
        U8(token);
        int pos = (int)m.Position;
        U16(status); U16(cmd); U64((ulong)count);
        return pos;
    }

    public void EnvString(int type, string now, string before)
    {
        U8(0xE3); U16(3 + 2 * (now.Length + before.Length)); U8(type); BString(now); BString(before);
    }

    public void EnvBytes(int type, byte[] now, byte[] before)
    {
        U8(0xE3); U16(3 + now.Length + before.Length); U8(type);
        U8(now.Length); Raw(now); U8(before.Length); Raw(before);
    }

    public void Error(int number, string msg, int cls = 16)
    {
        if (msg.Length > 2000) msg = msg.Substring(0, 2000);
        const string server = "SqlServer";
        U8(0xAA); U16(4 + 1 + 1 + 2 + 2 * msg.Length + 1 + 2 * server.Length + 1 + 4);
        U32(number); U8(1); U8(cls);
        U16(msg.Length); Raw(Encoding.Unicode.GetBytes(msg));
        BString(server); BString("");
        U32(1);
    }
}
