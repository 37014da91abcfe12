// Stand-in for Microsoft SQL Server: turns one T-SQL query statement into SQLite's dialect.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SqlServerStandIn
{
    public interface ITranslationContext
    {
        SqlType ColumnType(string column, IList<string> tables);
        bool IsTableVariable(string name);
        SqlType VariableType(string name);
        string ObjectIdLiteral(string name);
        string DatabaseName { get; }
    }

    public sealed class Translated
    {
        public string Sql;
        public List<Tok> Toks;
        public string Kind;                 // SELECT INSERT UPDATE DELETE CREATE
        public List<string> Names;          // per select item, when the list has no *
        public List<SqlType> Hints;
        public List<string> AssignVars;     // SELECT @a = ..., in item order (null entries for plain items)
        public string Target;               // INSERT target
        public string OutputInto;           // OUTPUT ... INTO @t / table
        public List<string> OutputIntoColumns;
        public bool Returning;              // has RETURNING (OUTPUT without INTO)
        public List<Translated> Then;       // further statements (MERGE)
    }

    public sealed class Translator
    {
        readonly ITranslationContext ctx;
        List<string> tables = new List<string>();

        public Translator(ITranslationContext ctx)
        {
            this.ctx = ctx;
        }

        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AS", "FROM", "WHERE", "AND", "OR", "NOT", "THEN", "ELSE", "WHEN", "END", "CASE", "ON", "SET", "VALUES", "SELECT", "IS", "LIKE",
            "IN", "BETWEEN", "ORDER", "GROUP", "BY", "HAVING", "JOIN", "LEFT", "RIGHT", "INNER", "OUTER", "CROSS", "FULL", "UNION", "ALL", "DISTINCT",
            "INTO", "LIMIT", "OFFSET", "DESC", "ASC", "ESCAPE", "EXISTS", "TOP", "INSERT", "UPDATE", "DELETE", "OUTPUT", "WITH", "OVER",
            "PARTITION", "RETURNING", "USING", "MATCHED", "NULL", "DEFAULT", "EXCEPT", "INTERSECT", "FETCH", "NEXT", "ROWS", "ROW", "ONLY",
        };

        static readonly HashSet<string> ClauseEnds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "FROM", "INTO", "WHERE", "GROUP", "HAVING", "ORDER", "UNION", "EXCEPT", "INTERSECT", "OPTION", "FOR", "WINDOW",
        };

        static readonly HashSet<string> TableHints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NOLOCK", "READUNCOMMITTED", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "TABLOCK", "TABLOCKX", "PAGLOCK", "XLOCK", "READPAST", "NOWAIT",
            "READCOMMITTED", "SERIALIZABLE", "REPEATABLEREAD", "FORCESEEK", "READCOMMITTEDLOCK", "SNAPSHOT", "NOEXPAND",
        };

        static readonly HashSet<string> StringFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "tsql_left", "tsql_right", "substr", "ltrim", "rtrim", "trim", "upper", "lower", "replace", "replicate", "space", "str",
            "reverse", "stuff", "quotename", "datename", "format", "char", "group_concat", "concat", "concat_ws", "newid",
        };

        public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        // ---------------- entry ----------------

        public Translated Translate(List<Tok> input)
        {
            var toks = Preprocess(input);
            tables = CollectTables(toks);
            string kind = toks[0].Upper;
            if (kind == "(")
                kind = "SELECT";
            Translated r;
            switch (kind)
            {
                case "SELECT": r = TranslateSelect(toks); break;
                case "WITH": r = new Translated { Kind = FirstKindAfterCte(toks) }; r.Toks = RewriteList(toks); break;
                case "INSERT": r = TranslateInsert(toks); break;
                case "UPDATE": r = TranslateUpdate(toks); break;
                case "DELETE": r = TranslateDelete(toks); break;
                case "MERGE": r = TranslateMerge(toks); break;
                default: r = new Translated { Kind = kind, Toks = RewriteList(toks) }; break;
            }
            r.Sql = Lexer.Join(r.Toks);
            return r;
        }

        static string FirstKindAfterCte(List<Tok> toks)
        {
            int depth = 0;
            foreach (var k in toks)
            {
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                else if (depth == 0 && (k.Is("SELECT") || k.Is("INSERT") || k.Is("UPDATE") || k.Is("DELETE")))
                    return k.Upper;
            }
            return "SELECT";
        }

        List<string> CollectTables(List<Tok> toks)
        {
            var list = new List<string>();
            for (int i = 0; i + 1 < toks.Count; i++)
            {
                if ((toks[i].Is("FROM") || toks[i].Is("JOIN") || toks[i].Is("INTO") || toks[i].Is("UPDATE") || toks[i].Is("MERGE") || toks[i].Is("USING")) && toks[i + 1].IsName)
                    list.Add(toks[i + 1].Text);
            }
            return list;
        }

        // ---------------- preprocessing: names, variables, hints, literals ----------------

        public List<Tok> Preprocess(List<Tok> input)
        {
            var o = new List<Tok>();
            for (int i = 0; i < input.Count; i++)
            {
                var k = input[i];
                Tok next = i + 1 < input.Count ? input[i + 1] : null;
                Tok next2 = i + 2 < input.Count ? input[i + 2] : null;
                if (k.IsName && next != null && next.IsOp("."))
                {
                    // db..name
                    if (next2 != null && next2.IsOp(".") && (o.Count == 0 || !o[o.Count - 1].IsOp(".")))
                    {
                        // The database part of db..name is dropped, so the name resolves in the
                        // connected database. SQL Server looks it up in the named database.
                        i += 2;
                        continue;
                    }
                    if (string.Equals(k.Text, "dbo", StringComparison.OrdinalIgnoreCase) && next2 != null && next2.IsName)
                    {
                        // A database name before dbo is removed as well, so db.dbo.t reads from
                        // the connected database rather than from db, as SQL Server would.
                        if (o.Count >= 2 && o[o.Count - 1].IsOp(".") && o[o.Count - 2].IsName)
                            o.RemoveRange(o.Count - 2, 2);
                        i++;
                        continue;
                    }
                    if ((string.Equals(k.Text, "sys", StringComparison.OrdinalIgnoreCase) || string.Equals(k.Text, "INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)) && next2 != null && next2.IsName
                        && (o.Count == 0 || !o[o.Count - 1].IsOp(".")))
                    {
                        string prefix = string.Equals(k.Text, "sys", StringComparison.OrdinalIgnoreCase) ? "sys." + next2.Text.ToLowerInvariant() : "INFORMATION_SCHEMA." + next2.Text.ToUpperInvariant();
                        o.Add(Tok.Name(prefix));
                        i += 2;
                        continue;
                    }
                }
                if (k.Is("COLLATE") && next != null && next.IsName)
                {
                    // COLLATE and its collation name are dropped, so comparisons and sorts ignore
                    // the named collation. SQL Server applies it.
                    i++;
                    continue;
                }
                // Table hints such as NOLOCK are removed, together with a preceding WITH, and have
                // no effect here. SQL Server honors them.
                if (k.IsOp("(") && IsHintGroup(input, i, out int close))
                {
                    if (o.Count > 0 && o[o.Count - 1].Is("WITH"))
                        o.RemoveAt(o.Count - 1);
                    i = close;
                    continue;
                }
                // Query hints in OPTION (...) are discarded here. SQL Server applies them.
                if (k.Is("OPTION") && next != null && next.IsOp("("))
                {
                    int depth = 0, j = i + 1;
                    for (; j < input.Count; j++)
                    {
                        if (input[j].IsOp("(")) depth++;
                        else if (input[j].IsOp(")") && --depth == 0) break;
                    }
                    i = j;
                    continue;
                }
                if (k.Kind == TokKind.Variable)
                {
                    if (k.Text.StartsWith("@@"))
                    {
                        string v = k.Text.Substring(2).ToLowerInvariant();
                        // @@DATEFIRST is the constant 7 here. On SQL Server it follows SET
                        // DATEFIRST and the session language.
                        o.Add(v == "datefirst" ? new Tok(TokKind.Number, "7") : new Tok(TokKind.Variable, "@__" + v));
                        continue;
                    }
                    if (ctx.IsTableVariable(k.Text))
                    {
                        o.Add(Tok.Name(k.Text));
                        continue;
                    }
                }
                if (k.Kind == TokKind.String && SqlType.LooksLikeDateTime(k.Text) && SqlType.TryParseDate(k.Text, out var dt))
                {
                    o.Add(Tok.Str(SqlType.FormatDateTime(dt)));
                    continue;
                }
                if (k.Is("CURRENT_TIMESTAMP") && !(next != null && next.IsOp("(")))
                {
                    o.Add(Tok.Word("GETDATE"));
                    o.Add(Tok.Op("("));
                    o.Add(Tok.Op(")"));
                    continue;
                }
                if ((k.Is("CURRENT_USER") || k.Is("SYSTEM_USER") || k.Is("SESSION_USER")) && !(next != null && next.IsOp("(")))
                {
                    // These read 'sa' in every session here. SQL Server gives the login or user of
                    // the current session.
                    o.Add(Tok.Str("sa"));
                    continue;
                }
                o.Add(k);
            }
            return o;
        }

        static bool IsHintGroup(List<Tok> toks, int open, out int close)
        {
            close = -1;
            bool any = false;
            int depth = 0;
            for (int j = open; j < toks.Count; j++)
            {
                var k = toks[j];
                if (k.IsOp("(")) { depth++; if (depth > 1 && !(toks[j - 1].Is("INDEX"))) return false; continue; }
                if (k.IsOp(")")) { depth--; if (depth == 0) { close = j; return any; } continue; }
                if (depth > 1) continue;
                if (k.IsOp(",")) continue;
                if (k.Kind == TokKind.Word && TableHints.Contains(k.Text)) { any = true; continue; }
                if (k.Is("INDEX")) { any = true; continue; }
                return false;
            }
            return false;
        }

        // ---------------- SELECT ----------------

        Translated TranslateSelect(List<Tok> toks)
        {
            var r = new Translated { Kind = "SELECT" };
            if (!toks[0].Is("SELECT"))
            {
                r.Toks = RewriteList(toks);
                return r;
            }
            int i = 1;
            if (i < toks.Count && (toks[i].Is("DISTINCT") || toks[i].Is("ALL"))) i++;
            if (i < toks.Count && toks[i].Is("TOP"))
            {
                i++;
                if (toks[i].IsOp("(")) i = MatchParen(toks, i) + 1; else i++;
                if (i < toks.Count && toks[i].Is("PERCENT")) i++;
                if (i + 1 < toks.Count && toks[i].Is("WITH") && toks[i + 1].Is("TIES")) i += 2;
            }
            int listStart = i;
            int listEnd = FindAtDepth0(toks, listStart, k => k.Kind == TokKind.Word && ClauseEnds.Contains(k.Text));
            var items = Parser.SplitCommas(toks.GetRange(listStart, listEnd - listStart));
            var newList = new List<Tok>();
            r.Names = new List<string>();
            r.Hints = new List<SqlType>();
            r.AssignVars = new List<string>();
            bool star = false, anyAssign = false;
            for (int n = 0; n < items.Count; n++)
            {
                var item = items[n];
                if (item.Count == 0) throw new TsqlException(102, "Incorrect syntax near ','.", 15);
                string alias = null, assign = null;
                List<Tok> expr = item;
                if (item.Count >= 3 && item[0].Kind == TokKind.Variable && item[1].IsOp("="))
                {
                    assign = item[0].Text;
                    expr = item.GetRange(2, item.Count - 2);
                }
                else if (item.Count >= 3 && (item[0].Kind == TokKind.Quoted || (item[0].Kind == TokKind.Word && !Keywords.Contains(item[0].Text)) || item[0].Kind == TokKind.String) && item[1].IsOp("="))
                {
                    alias = item[0].Text;
                    expr = item.GetRange(2, item.Count - 2);
                }
                else if (item.Count >= 3 && item[item.Count - 2].Is("AS") && (item[item.Count - 1].IsName || item[item.Count - 1].Kind == TokKind.String))
                {
                    alias = item[item.Count - 1].Text;
                    expr = item.GetRange(0, item.Count - 2);
                }
                else if (item.Count >= 2 && (item[item.Count - 1].Kind == TokKind.Quoted || (item[item.Count - 1].Kind == TokKind.Word && !Keywords.Contains(item[item.Count - 1].Text)) || item[item.Count - 1].Kind == TokKind.String && item.Count >= 2 && !item[item.Count - 2].Kind.Equals(TokKind.Op))
                    && (item[item.Count - 2].IsOp(")") || item[item.Count - 2].IsName || item[item.Count - 2].Kind == TokKind.String || item[item.Count - 2].Kind == TokKind.Number || item[item.Count - 2].Kind == TokKind.Variable || item[item.Count - 2].Is("END"))
                    && !(item[item.Count - 2].Kind == TokKind.Word && Keywords.Contains(item[item.Count - 2].Text) && !item[item.Count - 2].Is("END") && !item[item.Count - 2].Is("NULL")))
                {
                    alias = item[item.Count - 1].Text;
                    expr = item.GetRange(0, item.Count - 1);
                }
                if (expr.Count >= 1 && expr[expr.Count - 1].IsOp("*"))
                    star = true;
                if (assign != null) anyAssign = true;
                r.AssignVars.Add(assign);
                string name = alias;
                if (name == null)
                {
                    if (expr.Count == 1 && expr[0].IsName) name = expr[0].Text;
                    else if (expr.Count == 3 && expr[0].IsName && expr[1].IsOp(".") && expr[2].IsName) name = expr[2].Text;
                    else name = "";
                }
                r.Names.Add(name);
                r.Hints.Add(assign != null ? ctx.VariableType(assign) : Infer(expr));
                if (newList.Count > 0) newList.Add(Tok.Op(","));
                newList.AddRange(expr);
                if (alias != null)
                {
                    newList.Add(Tok.Word("AS"));
                    newList.Add(Tok.Name(alias));
                }
                else if (name == "" && assign == null && !(expr.Count >= 1 && expr[expr.Count - 1].IsOp("*")))
                {
                    // SQL Server leaves an expression's column unnamed; give SQLite a distinct placeholder
                    newList.Add(Tok.Word("AS"));
                    newList.Add(Tok.Name("__expr" + n));
                }
            }
            if (star)
            {
                r.Names = null;
                r.Hints = null;
            }
            if (!anyAssign)
                r.AssignVars = null;
            var rebuilt = new List<Tok>();
            rebuilt.AddRange(toks.GetRange(0, listStart));
            rebuilt.AddRange(newList);
            var rest = toks.GetRange(listEnd, toks.Count - listEnd);
            if (rest.Count > 0 && rest[0].Is("INTO"))
            {
                // SELECT ... INTO target FROM ... => CREATE TABLE target AS SELECT ... FROM ...
                var target = rest[1];
                rest.RemoveRange(0, 2);
                rebuilt.AddRange(rest);
                var create = new List<Tok> { Tok.Word("CREATE") };
                // The table is made with CREATE TABLE AS, which carries over no IDENTITY property.
                // SQL Server's SELECT INTO copies it from an identity column of the source.
                if (target.Text.StartsWith("#") || target.Text.StartsWith("@")) create.Add(Tok.Word("TEMP"));
                create.Add(Tok.Word("TABLE"));
                create.Add(Tok.Name(target.Text));
                create.Add(Tok.Word("AS"));
                create.AddRange(rebuilt);
                r.Kind = "CREATE";
                r.Names = null;
                r.Hints = null;
                r.Toks = RewriteList(create);
                return r;
            }
            rebuilt.AddRange(rest);
            r.Toks = RewriteList(rebuilt);
            return r;
        }

        // ---------------- INSERT ----------------

        Translated TranslateInsert(List<Tok> toks)
        {
            var r = new Translated { Kind = "INSERT" };
            var t = new List<Tok>(toks);
            int i = 1;
            // TOP on INSERT is removed, so every source row is inserted. SQL Server inserts at
            // most that many rows.
            if (t[i].Is("TOP")) { int e = t[i + 1].IsOp("(") ? MatchParen(t, i + 1) : i + 1; t.RemoveRange(i, e - i + 1); }
            if (!t[i].Is("INTO")) t.Insert(i, Tok.Word("INTO"));
            i++;
            r.Target = t[i].Text;
            ExtractOutput(t, r);
            // INSERT ... SELECT: the select list may use T-SQL aliases
            int sel = FindAtDepth0(t, i + 1, k => k.Is("SELECT"));
            if (sel < t.Count)
            {
                var head = t.GetRange(0, sel);
                var ret = new List<Tok>();
                int retAt = FindAtDepth0(t, sel, k => k.Is("RETURNING"));
                var sub = TranslateSelect(t.GetRange(sel, retAt - sel));
                var body = new List<Tok>(RewriteList(head));
                body.AddRange(sub.Toks);
                body.AddRange(RewriteList(t.GetRange(retAt, t.Count - retAt)));
                r.Toks = body;
                return r;
            }
            r.Toks = RewriteList(t);
            ConvertBitValues(r.Toks, r.Target);
            return r;
        }

        /// <summary>
        /// INSERT ... (cols) VALUES (...): text or a parameter given for a bit column is stored as
        /// 1/0, as SQL Server converts 'TRUE'/'FALSE' on insert (SQLite would keep the text).
        /// </summary>
        void ConvertBitValues(List<Tok> t, string table)
        {
            int valuesAt = FindAtDepth0(t, 1, k => k.Is("VALUES"));
            int open = t.FindIndex(1, k => k.IsOp("("));
            if (valuesAt >= t.Count || open < 0 || open > valuesAt)
                return;
            var columns = Parser.SplitCommas(t.GetRange(open + 1, MatchParen(t, open) - open - 1));
            var target = new List<string> { table };
            for (int g = valuesAt + 1; g < t.Count && t[g].IsOp("("); )
            {
                int close = MatchParen(t, g);
                var values = Parser.SplitCommas(t.GetRange(g + 1, close - g - 1));
                var group = new List<Tok>();
                for (int v = 0; v < values.Count; v++)
                {
                    if (v > 0) group.Add(Tok.Op(","));
                    var value = values[v];
                    if (v < columns.Count && columns[v].Count > 0 && value.Count == 1 && (value[0].Kind == TokKind.String || value[0].Kind == TokKind.Variable) &&
                        ctx.ColumnType(columns[v][columns[v].Count - 1].Text, target)?.Kind == Kind.Bit)
                        value = Call("tsql_convert", new List<Tok> { Tok.Str("bit") }, value);
                    group.AddRange(value);
                }
                t.RemoveRange(g + 1, close - g - 1);
                t.InsertRange(g + 1, group);
                g = g + group.Count + 2;
                if (g < t.Count && t[g].IsOp(","))
                    g++;
            }
        }

        /// <summary>OUTPUT inserted.x [INTO target] => RETURNING x (the engine copies the rows INTO).</summary>
        void ExtractOutput(List<Tok> t, Translated r)
        {
            int o = FindAtDepth0(t, 1, k => k.Is("OUTPUT"));
            if (o >= t.Count)
                return;
            int end = FindAtDepth0(t, o + 1, k => k.Is("INTO") || k.Is("VALUES") || k.Is("SELECT") || k.Is("DEFAULT") || k.Is("FROM") || k.Is("WHERE") || k.IsOp(";"));
            var items = t.GetRange(o + 1, end - o - 1);
            int removeEnd = end;
            if (end < t.Count && t[end].Is("INTO"))
            {
                r.OutputInto = t[end + 1].Text;
                removeEnd = end + 2;
                if (removeEnd < t.Count && t[removeEnd].IsOp("("))
                {
                    int close = MatchParen(t, removeEnd);
                    r.OutputIntoColumns = Parser.SplitCommas(t.GetRange(removeEnd + 1, close - removeEnd - 1)).Select(c => c[0].Text).ToList();
                    removeEnd = close + 1;
                }
            }
            t.RemoveRange(o, removeEnd - o);
            var ret = new List<Tok> { Tok.Word("RETURNING") };
            for (int j = 0; j < items.Count; j++)
            {
                // The INSERTED and DELETED prefixes are simply dropped. For an UPDATE, RETURNING
                // yields the new values, so OUTPUT deleted.x gives the updated value rather than
                // the old value that SQL Server reports.
                if ((items[j].Is("INSERTED") || items[j].Is("DELETED")) && j + 1 < items.Count && items[j + 1].IsOp("."))
                {
                    j++;
                    continue;
                }
                ret.Add(items[j]);
            }
            t.AddRange(ret);
            r.Returning = true;
        }

        // ---------------- UPDATE ----------------

        sealed class FromItem
        {
            public List<Tok> Join = new List<Tok>();   // INNER JOIN / LEFT OUTER JOIN / "," / empty for the first
            public List<Tok> Table = new List<Tok>();
            public List<Tok> On;
            public string Name, Alias;
        }

        List<FromItem> ParseFrom(List<Tok> f)
        {
            var items = new List<FromItem>();
            var cur = new FromItem();
            int i = 0;
            while (i < f.Count)
            {
                // table reference
                int start = i;
                if (f[i].IsOp("(")) i = MatchParen(f, i) + 1;
                else
                {
                    i++;
                    while (i + 1 < f.Count && f[i].IsOp(".")) i += 2;
                }
                if (i < f.Count && f[i].Is("AS")) i++;
                if (i < f.Count && f[i].IsName && !IsJoinWord(f[i]) && !f[i].Is("ON")) i++;
                cur.Table = f.GetRange(start, i - start);
                cur.Name = cur.Table[0].IsName ? cur.Table[0].Text : null;
                var last = cur.Table[cur.Table.Count - 1];
                cur.Alias = cur.Table.Count > 1 && last.IsName ? last.Text : cur.Name;
                if (i < f.Count && f[i].Is("ON"))
                {
                    int s = i + 1;
                    i = FindAtDepth0(f, s, k => IsJoinWord(k) || k.IsOp(","));
                    cur.On = f.GetRange(s, i - s);
                }
                items.Add(cur);
                cur = new FromItem();
                int js = i;
                while (i < f.Count && (IsJoinWord(f[i]) || f[i].IsOp(",")))
                {
                    bool stop = f[i].Is("JOIN") || f[i].IsOp(",");
                    i++;
                    if (stop) break;
                }
                cur.Join = f.GetRange(js, i - js);
            }
            return items;
        }

        static bool IsJoinWord(Tok k) => k.Is("JOIN") || k.Is("INNER") || k.Is("LEFT") || k.Is("RIGHT") || k.Is("OUTER") || k.Is("CROSS") || k.Is("FULL");

        Translated TranslateUpdate(List<Tok> toks)
        {
            var r = new Translated { Kind = "UPDATE" };
            var t = new List<Tok>(toks);
            // TOP on UPDATE is removed, so every qualifying row is updated. SQL Server updates at
            // most that many rows.
            if (t[1].Is("TOP")) { int e = t[2].IsOp("(") ? MatchParen(t, 2) : 2; t.RemoveRange(1, e); }
            ExtractOutput(t, r);
            int setAt = FindAtDepth0(t, 1, k => k.Is("SET"));
            var target = t.GetRange(1, setAt - 1);
            int fromAt = FindAtDepth0(t, setAt + 1, k => k.Is("FROM"));
            int whereAt = FindAtDepth0(t, setAt + 1, k => k.Is("WHERE"));
            int retAt = FindAtDepth0(t, setAt + 1, k => k.Is("RETURNING"));
            int setEnd = Math.Min(Math.Min(fromAt, whereAt), retAt);
            var sets = Parser.SplitCommas(t.GetRange(setAt + 1, setEnd - setAt - 1));
            var newSets = new List<Tok>();
            foreach (var s in sets)
            {
                var a = new List<Tok>(s);
                // a.col = x  =>  col = x ; col += x => col = col + x
                if (a.Count > 2 && a[0].IsName && a[1].IsOp(".")) a.RemoveRange(0, 2);
                if (a.Count > 1 && a[1].Kind == TokKind.Op && a[1].Text.Length == 2 && a[1].Text[1] == '=' && "+-*/".IndexOf(a[1].Text[0]) >= 0)
                {
                    string op = a[1].Text.Substring(0, 1);
                    var rhs = a.GetRange(2, a.Count - 2);
                    a = new List<Tok> { a[0], Tok.Op("="), a[0], Tok.Op(op), Tok.Op("(") };
                    a.AddRange(rhs);
                    a.Add(Tok.Op(")"));
                }
                if (newSets.Count > 0) newSets.Add(Tok.Op(","));
                newSets.AddRange(a);
            }
            List<Tok> where = whereAt < t.Count ? t.GetRange(whereAt + 1, Math.Min(retAt, t.Count) - whereAt - 1) : null;
            var ret = t.GetRange(retAt, t.Count - retAt);
            var o = new List<Tok> { Tok.Word("UPDATE") };
            List<Tok> fromToks = null;
            var conds = new List<List<Tok>>();
            if (fromAt < t.Count)
            {
                var items = ParseFrom(t.GetRange(fromAt + 1, Math.Min(whereAt, retAt) - fromAt - 1));
                string tname = target.Count == 1 ? target[0].Text : null;
                int idx = tname == null ? -1 : items.FindIndex(x => string.Equals(x.Alias, tname, StringComparison.OrdinalIgnoreCase));
                if (idx < 0 && tname != null)
                    idx = items.FindIndex(x => string.Equals(x.Name, tname, StringComparison.OrdinalIgnoreCase));
                if (idx >= 0 && items[idx].Table[0].IsName)
                {
                    var ti = items[idx];
                    o.Add(Tok.Name(ti.Name));
                    if (ti.Alias != null && !string.Equals(ti.Alias, ti.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        o.Add(Tok.Word("AS"));
                        o.Add(Tok.Name(ti.Alias));
                    }
                    if (ti.On != null) conds.Add(ti.On);
                    items.RemoveAt(idx);
                    fromToks = new List<Tok>();
                    for (int n = 0; n < items.Count; n++)
                    {
                        var it = items[n];
                        bool inner = it.Join.Count == 0 || it.Join.Any(k => k.IsOp(",")) || it.Join.Any(k => k.Is("INNER") || k.Is("CROSS")) || (it.Join.Count == 1 && it.Join[0].Is("JOIN"));
                        if (fromToks.Count > 0)
                        {
                            if (inner) fromToks.Add(Tok.Op(","));
                            else fromToks.AddRange(it.Join);
                        }
                        fromToks.AddRange(it.Table);
                        if (it.On != null)
                        {
                            if (inner || fromToks.Count == it.Table.Count) conds.Add(it.On);
                            else { fromToks.Add(Tok.Word("ON")); fromToks.AddRange(it.On); }
                        }
                    }
                    if (fromToks.Count == 0) fromToks = null;
                }
                else
                {
                    o.AddRange(target);
                    fromToks = t.GetRange(fromAt + 1, Math.Min(whereAt, retAt) - fromAt - 1);
                }
            }
            else
                o.AddRange(target);
            o.Add(Tok.Word("SET"));
            o.AddRange(newSets);
            if (fromToks != null)
            {
                o.Add(Tok.Word("FROM"));
                o.AddRange(fromToks);
            }
            if (where != null) conds.Add(where);
            if (conds.Count > 0)
            {
                o.Add(Tok.Word("WHERE"));
                for (int n = 0; n < conds.Count; n++)
                {
                    if (n > 0) o.Add(Tok.Word("AND"));
                    o.Add(Tok.Op("("));
                    o.AddRange(conds[n]);
                    o.Add(Tok.Op(")"));
                }
            }
            o.AddRange(ret);
            r.Toks = RewriteList(o);
            return r;
        }

        // ---------------- DELETE ----------------

        Translated TranslateDelete(List<Tok> toks)
        {
            var r = new Translated { Kind = "DELETE" };
            var t = new List<Tok>(toks);
            // TOP on DELETE is removed, so every qualifying row is deleted. SQL Server deletes at
            // most that many rows.
            if (t[1].Is("TOP")) { int e = t[2].IsOp("(") ? MatchParen(t, 2) : 2; t.RemoveRange(1, e); }
            ExtractOutput(t, r);
            int i = 1;
            if (t[i].Is("FROM")) i++;
            int nameEnd = i + 1;
            while (nameEnd + 1 < t.Count && t[nameEnd].IsOp(".")) nameEnd += 2;
            var target = t.GetRange(i, nameEnd - i);
            int secondFrom = FindAtDepth0(t, nameEnd, k => k.Is("FROM"));
            if (secondFrom < t.Count)
            {
                int whereAt = FindAtDepth0(t, secondFrom, k => k.Is("WHERE") || k.Is("RETURNING"));
                var items = ParseFrom(t.GetRange(secondFrom + 1, whereAt - secondFrom - 1));
                string tname = target[target.Count - 1].Text;
                var ti = items.FirstOrDefault(x => string.Equals(x.Alias, tname, StringComparison.OrdinalIgnoreCase)) ?? items.FirstOrDefault(x => string.Equals(x.Name, tname, StringComparison.OrdinalIgnoreCase));
                string real = ti != null && ti.Name != null ? ti.Name : tname;
                string alias = ti != null ? ti.Alias : tname;
                var o = new List<Tok> { Tok.Word("DELETE"), Tok.Word("FROM"), Tok.Name(real), Tok.Word("WHERE"), Tok.Word("rowid"), Tok.Word("IN"), Tok.Op("("),
                    Tok.Word("SELECT"), Tok.Name(alias), Tok.Op("."), Tok.Word("rowid") };
                int retAt = FindAtDepth0(t, secondFrom, k => k.Is("RETURNING"));
                o.AddRange(t.GetRange(secondFrom, retAt - secondFrom));
                o.Add(Tok.Op(")"));
                o.AddRange(t.GetRange(retAt, t.Count - retAt));
                r.Toks = RewriteList(o);
                return r;
            }
            var d = new List<Tok> { Tok.Word("DELETE"), Tok.Word("FROM") };
            d.AddRange(t.GetRange(i, t.Count - i));
            r.Toks = RewriteList(d);
            return r;
        }

        // ---------------- MERGE (USING source ON cond WHEN MATCHED / NOT MATCHED) ----------------

        Translated TranslateMerge(List<Tok> toks)
        {
            int i = 1;
            if (toks[i].Is("INTO")) i++;
            // SQL Server accepts MERGE TOP (n), but this stub always rejects it.
            if (toks[i].Is("TOP")) throw new TsqlException(40000, "MERGE TOP is not supported by this server.");
            string table = toks[i].Text;
            i++;
            if (toks[i].Is("AS")) i++;
            string alias = table;
            if (toks[i].IsName && !toks[i].Is("USING")) { alias = toks[i].Text; i++; }
            if (!toks[i].Is("USING")) throw new TsqlException(102, "Incorrect syntax near 'MERGE'.", 15);
            int onAt = FindAtDepth0(toks, i + 1, k => k.Is("ON"));
            var source = toks.GetRange(i + 1, onAt - i - 1);
            int whenAt = FindAtDepth0(toks, onAt + 1, k => k.Is("WHEN"));
            var on = toks.GetRange(onAt + 1, whenAt - onAt - 1);
            var stmts = new List<Translated>();
            int w = whenAt;
            while (w < toks.Count && toks[w].Is("WHEN"))
            {
                int next = FindAtDepth0(toks, w + 1, k => k.Is("WHEN"));
                var clause = toks.GetRange(w + 1, next - w - 1);
                int thenAt = clause.FindIndex(k => k.Is("THEN"));
                var head = clause.GetRange(0, thenAt);
                var action = clause.GetRange(thenAt + 1, clause.Count - thenAt - 1);
                while (action.Count > 0 && action[action.Count - 1].IsOp(";")) action.RemoveAt(action.Count - 1);
                bool matched = !head.Any(k => k.Is("NOT"));
                List<Tok> extra = null;
                int andAt = head.FindIndex(k => k.Is("AND"));
                if (andAt >= 0) extra = head.GetRange(andAt + 1, head.Count - andAt - 1);
                var o = new List<Tok>();
                if (matched && action[0].Is("UPDATE"))
                {
                    // UPDATE table AS alias SET ... FROM source WHERE on [AND extra]
                    o.Add(Tok.Word("UPDATE")); o.Add(Tok.Name(alias));
                    o.AddRange(action.GetRange(1, action.Count - 1));
                    o.Add(Tok.Word("FROM")); o.Add(Tok.Name(table)); o.Add(Tok.Name(alias)); o.Add(Tok.Op(","));
                    o.AddRange(source);
                    o.Add(Tok.Word("WHERE")); o.Add(Tok.Op("(")); o.AddRange(on); o.Add(Tok.Op(")"));
                    if (extra != null) { o.Add(Tok.Word("AND")); o.Add(Tok.Op("(")); o.AddRange(extra); o.Add(Tok.Op(")")); }
                }
                else if (matched && action[0].Is("DELETE"))
                {
                    o.Add(Tok.Word("DELETE")); o.Add(Tok.Name(alias));
                    o.Add(Tok.Word("FROM")); o.Add(Tok.Name(table)); o.Add(Tok.Name(alias)); o.Add(Tok.Op(","));
                    o.AddRange(source);
                    o.Add(Tok.Word("WHERE")); o.Add(Tok.Op("(")); o.AddRange(on); o.Add(Tok.Op(")"));
                    if (extra != null) { o.Add(Tok.Word("AND")); o.Add(Tok.Op("(")); o.AddRange(extra); o.Add(Tok.Op(")")); }
                }
                else if (!matched && action[0].Is("INSERT"))
                {
                    // INSERT INTO table (cols) SELECT values FROM source WHERE NOT EXISTS (SELECT 1 FROM table alias WHERE on)
                    int valuesAt = action.FindIndex(k => k.Is("VALUES"));
                    o.Add(Tok.Word("INSERT")); o.Add(Tok.Word("INTO")); o.Add(Tok.Name(table));
                    o.AddRange(action.GetRange(1, valuesAt - 1));
                    var vals = action.GetRange(valuesAt + 2, action.Count - valuesAt - 3);
                    o.Add(Tok.Word("SELECT")); o.AddRange(vals);
                    o.Add(Tok.Word("FROM")); o.AddRange(source);
                    o.Add(Tok.Word("WHERE")); o.Add(Tok.Word("NOT")); o.Add(Tok.Word("EXISTS")); o.Add(Tok.Op("("));
                    o.Add(Tok.Word("SELECT")); o.Add(new Tok(TokKind.Number, "1")); o.Add(Tok.Word("FROM")); o.Add(Tok.Name(table)); o.Add(Tok.Name(alias));
                    o.Add(Tok.Word("WHERE")); o.AddRange(on); o.Add(Tok.Op(")"));
                    if (extra != null) { o.Add(Tok.Word("AND")); o.Add(Tok.Op("(")); o.AddRange(extra); o.Add(Tok.Op(")")); }
                }
                else
                    throw new TsqlException(40000, "This MERGE form is not supported by this server.");
                // Each clause becomes a separate statement, so no error is raised when a target
                // row matches more than one source row. SQL Server rejects a MERGE that changes
                // the same target row twice.
                stmts.Add(Translate(o));
                w = next;
            }
            // the NOT MATCHED insert runs after the updates (their rows stay matched), before any delete
            bool deletes = stmts.Any(s => s.Kind == "DELETE");
            stmts = stmts.OrderBy(s => (s.Kind == "INSERT") == deletes ? 0 : 1).ToList();
            var first = stmts[0];
            first.Then = stmts.Skip(1).ToList();
            return first;
        }

        // ---------------- expression-level rewriting ----------------

        static int MatchParen(List<Tok> t, int open)
        {
            int depth = 0;
            for (int j = open; j < t.Count; j++)
            {
                if (t[j].IsOp("(")) depth++;
                else if (t[j].IsOp(")") && --depth == 0) return j;
            }
            throw new TsqlException(102, "Incorrect syntax near '('.", 15);
        }

        static int FindAtDepth0(List<Tok> t, int start, Func<Tok, bool> pred)
        {
            int depth = 0;
            for (int j = start; j < t.Count; j++)
            {
                if (t[j].IsOp("(")) depth++;
                else if (t[j].IsOp(")")) depth--;
                else if (depth == 0 && pred(t[j])) return j;
            }
            return t.Count;
        }

        /// <summary>
        /// ISNULL becomes ifnull, which returns the replacement with its own type and length. SQL
        /// Server converts the replacement to the type of the first argument, truncating longer
        /// text.
        /// </summary>
        static readonly Dictionary<string, string> Renames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["ISNULL"] = "ifnull", ["SUBSTRING"] = "substr", ["LEN"] = "tsql_len", ["LEFT"] = "tsql_left", ["RIGHT"] = "tsql_right",
            ["COUNT_BIG"] = "count", ["STRING_AGG"] = "group_concat", ["ASCII"] = "unicode", ["NCHAR"] = "char", ["CHAR"] = "char",
            ["CEILING"] = "tsql_ceiling", ["FLOOR"] = "tsql_floor", ["POWER"] = "tsql_power", ["SQRT"] = "tsql_sqrt", ["SQUARE"] = "tsql_square",
            ["LOG"] = "tsql_log", ["LOG10"] = "tsql_log10", ["EXP"] = "tsql_exp", ["PI"] = "tsql_pi", ["SIGN"] = "sign", ["LTRIM"] = "ltrim", ["RTRIM"] = "rtrim",
        };

        static readonly HashSet<string> DatePartFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "DATEADD", "DATEDIFF", "DATEPART", "DATENAME", "DATEDIFF_BIG", "DATETRUNC" };

        /// <summary>Rewrites one parenthesis level (and, recursively, the levels inside it).</summary>
        public List<Tok> RewriteList(List<Tok> t)
        {
            var o = new List<Tok>();
            List<Tok> limit = null;
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                Tok next = i + 1 < t.Count ? t[i + 1] : null;
                if (k.IsOp("("))
                {
                    int close = MatchParen(t, i);
                    o.Add(k);
                    o.AddRange(RewriteList(t.GetRange(i + 1, close - i - 1)));
                    o.Add(t[close]);
                    i = close;
                    continue;
                }
                if (k.Is("SELECT") && next != null)
                {
                    o.Add(k);
                    int j = i + 1;
                    if (t[j].Is("DISTINCT") || t[j].Is("ALL")) { o.Add(t[j]); j++; }
                    if (j < t.Count && t[j].Is("TOP"))
                    {
                        j++;
                        if (t[j].IsOp("(")) { int c = MatchParen(t, j); limit = RewriteList(t.GetRange(j + 1, c - j - 1)); j = c + 1; }
                        else { limit = new List<Tok> { t[j] }; j++; }
                        // PERCENT is skipped, so TOP (n) PERCENT returns n rows instead of n
                        // percent of them. WITH TIES is skipped too, so rows tied with the last
                        // one are not added as they are on SQL Server.
                        if (j < t.Count && t[j].Is("PERCENT")) j++;
                        if (j + 1 < t.Count && t[j].Is("WITH") && t[j + 1].Is("TIES")) j += 2;
                    }
                    i = j - 1;
                    continue;
                }
                if (k.Is("OFFSET") && o.Count > 0)
                {
                    int rowsAt = FindAtDepth0(t, i + 1, x => x.Is("ROWS") || x.Is("ROW"));
                    if (rowsAt < t.Count)
                    {
                        var off = RewriteList(t.GetRange(i + 1, rowsAt - i - 1));
                        int j = rowsAt + 1;
                        List<Tok> fetch = null;
                        if (j < t.Count && t[j].Is("FETCH"))
                        {
                            int r2 = FindAtDepth0(t, j + 2, x => x.Is("ROWS") || x.Is("ROW"));
                            fetch = RewriteList(t.GetRange(j + 2, r2 - j - 2));
                            j = r2 + 1;
                            if (j < t.Count && t[j].Is("ONLY")) j++;
                        }
                        o.Add(Tok.Word("LIMIT"));
                        if (fetch != null) o.AddRange(fetch); else o.Add(new Tok(TokKind.Number, "-1"));
                        o.Add(Tok.Word("OFFSET"));
                        o.AddRange(off);
                        i = j - 1;
                        continue;
                    }
                }
                if (k.Kind == TokKind.Word && next != null && next.IsOp("(") && !(o.Count > 0 && o[o.Count - 1].IsOp(".")))
                {
                    int close = MatchParen(t, i + 1);
                    var inner = t.GetRange(i + 2, close - i - 2);
                    var rep = RewriteCall(k, inner);
                    if (rep != null)
                    {
                        o.AddRange(rep);
                        i = close;
                        continue;
                    }
                }
                if (k.Kind == TokKind.Word && (k.Is("GETDATE") || k.Is("GETUTCDATE")) && next == null)
                {
                    o.AddRange(Now(k.Is("GETDATE")));
                    continue;
                }
                o.Add(k);
            }
            if (limit != null)
            {
                o.Add(Tok.Word("LIMIT"));
                o.AddRange(limit);
            }
            ApplyDateArithmetic(o);
            ApplyConcat(o);
            return o;
        }

        // '+' and '-' with a datetime operand add and subtract days counted from 1900-01-01 (a datetime minus a datetime is one)
        void ApplyDateArithmetic(List<Tok> o)
        {
            for (int i = 1; i < o.Count - 1; i++)
            {
                if (o[i].IsOp("(")) { i = MatchParen(o, i); continue; }
                if (!o[i].IsOp("+") && !o[i].IsOp("-")) continue;
                int ls = OperandStart(o, i - 1), re = OperandEnd(o, i + 1);
                if (ls < 0 || re < 0 || ls > 0 && IsMulOp(o[ls - 1]) || re + 1 < o.Count && IsMulOp(o[re + 1])) continue;
                var left = o.GetRange(ls, i - ls);
                var right = o.GetRange(i + 1, re - i);
                if (!IsDateOperand(left) && !IsDateOperand(right)) continue;
                var call = Call(o[i].IsOp("+") ? "tsql_dateplus" : "tsql_dateminus", left, right);
                o.RemoveRange(ls, re - ls + 1);
                o.InsertRange(ls, call);
                i = ls;
            }
        }

        static bool IsMulOp(Tok k) => k.IsOp("*") || k.IsOp("/") || k.IsOp("%");

        static bool IsValue(Tok k) => k.Kind == TokKind.String || k.Kind == TokKind.Number || k.Kind == TokKind.Variable || k.Kind == TokKind.Quoted || k.Kind == TokKind.Word && !Keywords.Contains(k.Text);

        static int OperandStart(List<Tok> o, int j)
        {
            if (o[j].IsOp(")"))
            {
                int depth = 0;
                for (int m = j; m >= 0; m--)
                {
                    if (o[m].IsOp(")")) depth++;
                    else if (o[m].IsOp("(") && --depth == 0)
                        return m > 0 && o[m - 1].Kind == TokKind.Word && !Keywords.Contains(o[m - 1].Text) ? m - 1 : m;
                }
                return -1;
            }
            if (!IsValue(o[j])) return -1;
            while (j >= 2 && o[j - 1].IsOp(".") && o[j - 2].IsName) j -= 2;
            return j;
        }

        static int OperandEnd(List<Tok> o, int j)
        {
            if (o[j].IsOp("(")) return MatchParen(o, j);
            if (!IsValue(o[j])) return -1;
            if (o[j].Kind == TokKind.Word && j + 1 < o.Count && o[j + 1].IsOp("(")) return MatchParen(o, j + 1);
            while (j + 2 < o.Count && o[j + 1].IsOp(".") && o[j + 2].IsName) j += 2;
            return j;
        }

        bool IsDateOperand(List<Tok> e)
        {
            while (e.Count >= 2 && e[0].IsOp("(") && MatchParen(e, 0) == e.Count - 1)
                e = e.GetRange(1, e.Count - 2);
            if (e.Count == 0) return false;
            // GETDATE() as rewritten, and the results of date arithmetic and DATEADD
            if (e[0].Is("strftime") && e.Count > 2 && e[2].Kind == TokKind.String && e[2].Text.StartsWith("%Y-%m-%d")) return true;
            if (e[0].Is("tsql_dateplus") || e[0].Is("tsql_dateminus") || e[0].Is("dateadd")) return true;
            return Infer(e)?.IsDateLike == true;
        }

        static List<Tok> Now(bool local)
        {
            var l = new List<Tok> { Tok.Word("strftime"), Tok.Op("("), Tok.Str("%Y-%m-%d %H:%M:%f"), Tok.Op(","), Tok.Str("now") };
            if (local) { l.Add(Tok.Op(",")); l.Add(Tok.Str("localtime")); }
            l.Add(Tok.Op(")"));
            return l;
        }

        static List<Tok> Call(string name, params List<Tok>[] args)
        {
            var l = new List<Tok> { Tok.Word(name), Tok.Op("(") };
            for (int i = 0; i < args.Length; i++)
            {
                if (i > 0) l.Add(Tok.Op(","));
                l.AddRange(args[i]);
            }
            l.Add(Tok.Op(")"));
            return l;
        }

        static string TypeText(List<Tok> toks) => string.Concat(toks.Select(x => x.Kind == TokKind.Quoted ? x.Text : x.Text + (x.Kind == TokKind.Word && !x.Is("max") ? " " : ""))).Replace(" (", "(").Trim();

        List<Tok> RewriteCall(Tok name, List<Tok> inner)
        {
            string n = name.Upper;
            List<List<Tok>> Args() => inner.Count == 0 ? new List<List<Tok>>() : Parser.SplitCommas(inner).Select(RewriteList).ToList();
            switch (n)
            {
                // All four give local time to milliseconds from strftime. SQL Server's SYSDATETIME
                // is precise to 100 nanoseconds, and SYSDATETIMEOFFSET also carries the time-zone
                // offset.
                case "GETDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": case "SYSDATETIMEOFFSET": return Now(true);
                case "GETUTCDATE": case "SYSUTCDATETIME": return Now(false);
                case "SCOPE_IDENTITY": return new List<Tok> { new Tok(TokKind.Variable, "@__identity") };
                case "DB_NAME": return new List<Tok> { Tok.Str(ctx.DatabaseName) };
                case "DB_ID":
                    {
                        var l = new List<Tok> { Tok.Op("("), Tok.Word("SELECT"), Tok.Word("database_id"), Tok.Word("FROM"), Tok.Name("sys.databases"), Tok.Word("WHERE"), Tok.Word("name"), Tok.Op("=") };
                        l.AddRange(inner.Count == 0 ? new List<Tok> { Tok.Str(ctx.DatabaseName) } : RewriteList(inner));
                        l.Add(Tok.Op(")"));
                        return l;
                    }
                // These give 'sa' whatever the session's login. SQL Server returns the actual
                // login or user name.
                case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME": case "ORIGINAL_LOGIN": return new List<Tok> { Tok.Str("sa") };
                // SQL Server returns the workstation name the client sent at login, but here it is
                // always 'localhost'.
                case "HOST_NAME": return new List<Tok> { Tok.Str("localhost") };
                case "FN_MY_PERMISSIONS":
                    {
                        // permissions are not enforced, so every login holds these on every database
                        var l = new List<Tok> { Tok.Op("(") };
                        foreach (string permission in new[] { "CONNECT", "SELECT", "INSERT", "UPDATE", "DELETE", "EXECUTE", "ALTER", "CREATE TABLE" })
                        {
                            if (l.Count > 1) { l.Add(Tok.Word("UNION")); l.Add(Tok.Word("ALL")); }
                            l.AddRange(new[] { Tok.Word("SELECT"), Tok.Str(permission), Tok.Word("AS"), Tok.Word("permission_name") });
                        }
                        l.Add(Tok.Op(")"));
                        return l;
                    }
                // This is always the empty string here. SQL Server returns the application name
                // from the client's login.
                case "APP_NAME": return new List<Tok> { Tok.Str("") };
                case "ERROR_MESSAGE": case "ERROR_NUMBER": case "ERROR_SEVERITY": case "ERROR_STATE": case "ERROR_LINE": case "ERROR_PROCEDURE":
                    return new List<Tok> { new Tok(TokKind.Variable, "@__" + n.ToLowerInvariant()) };
                case "CAST": case "TRY_CAST":
                    {
                        int asAt = FindAtDepth0(inner, 0, x => x.Is("AS"));
                        if (asAt >= inner.Count) return null;
                        var expr = RewriteList(inner.GetRange(0, asAt));
                        string type = TypeText(inner.GetRange(asAt + 1, inner.Count - asAt - 1));
                        return Call(n == "CAST" ? "tsql_convert" : "tsql_tryconvert", new List<Tok> { Tok.Str(type) }, expr);
                    }
                case "CONVERT": case "TRY_CONVERT":
                    {
                        var parts = Parser.SplitCommas(inner);
                        string type = TypeText(parts[0]);
                        var args = new List<List<Tok>> { new List<Tok> { Tok.Str(type) }, RewriteList(parts[1]) };
                        if (parts.Count > 2) args.Add(RewriteList(parts[2]));
                        return Call(n == "CONVERT" ? "tsql_convert" : "tsql_tryconvert", args.ToArray());
                    }
                case "OBJECT_ID":
                    {
                        var parts = Parser.SplitCommas(inner);
                        if (parts[0].Count == 1 && parts[0][0].Kind == TokKind.String)
                        {
                            string lit = ctx.ObjectIdLiteral(parts[0][0].Text);
                            return new List<Tok> { lit == null ? Tok.Word("NULL") : new Tok(TokKind.Number, lit) };
                        }
                        return Call("tsql_objid", RewriteList(parts[0]));
                    }
                case "IDENT_CURRENT":
                    {
                        var a = Args();
                        return new List<Tok> { Tok.Op("("), Tok.Word("SELECT"), Tok.Word("seq"), Tok.Word("FROM"), Tok.Word("sqlite_sequence"), Tok.Word("WHERE"), Tok.Word("name"), Tok.Op("="), Tok.Word("tsql_objname"), Tok.Op("(") }
                            .Concat(a[0]).Concat(new[] { Tok.Op(")"), Tok.Op(")") }).ToList();
                    }
                case "ROUND":
                    {
                        var a = Args();
                        if (a.Count == 3) return Call("tsql_round", a.ToArray());
                        // A one-argument ROUND is accepted here and rounds to 0 places. SQL Server
                        // requires the length argument and raises an error without it.
                        if (a.Count == 1) a.Add(new List<Tok> { new Tok(TokKind.Number, "0") });
                        return Call("tsql_round", a.ToArray());
                    }
                case "STDEV": case "STDEVP": case "VAR": case "VARP":
                    return Call("tsql_" + n.ToLowerInvariant(), Args().ToArray());
                case "COUNT":
                    return null;
            }
            if (DatePartFuncs.Contains(n))
            {
                var parts = Parser.SplitCommas(inner);
                var args = new List<List<Tok>> { new List<Tok> { Tok.Str(parts[0][0].Text.ToLowerInvariant()) } };
                for (int i = 1; i < parts.Count; i++) args.Add(RewriteList(parts[i]));
                return Call(n.ToLowerInvariant(), args.ToArray());
            }
            if (Renames.TryGetValue(n, out string rn))
                return Call(rn, Args().ToArray());
            return null;
        }

        // '+' between strings is concatenation in T-SQL: make it '||' where an operand is known to be text
        void ApplyConcat(List<Tok> o)
        {
            bool chain = false;
            int depth = 0;
            for (int i = 0; i < o.Count; i++)
            {
                var k = o[i];
                if (k.IsOp("(")) { depth++; continue; }
                if (k.IsOp(")")) { depth--; continue; }
                if (depth != 0) continue;
                if (k.IsOp("+"))
                {
                    // When neither neighbor's type is known to be text, '+' stays as is and is
                    // treated as addition. SQL Server chooses concatenation or addition from the
                    // operands' actual types.
                    if (chain || IsTextBefore(o, i - 1) || IsTextAfter(o, i + 1))
                    {
                        o[i] = Tok.Op("||");
                        chain = true;
                    }
                    continue;
                }
                if (k.IsOp(".") || k.Kind == TokKind.String || k.Kind == TokKind.Number || k.Kind == TokKind.Variable || k.Kind == TokKind.Quoted)
                    continue;
                if (k.Kind == TokKind.Word && !Keywords.Contains(k.Text))
                    continue;
                if (k.Is("NULL"))
                    continue;
                chain = false;
            }
        }

        bool IsTextBefore(List<Tok> o, int i)
        {
            if (i < 0) return false;
            var k = o[i];
            if (k.Kind == TokKind.String) return true;
            if (k.Kind == TokKind.Variable) return ctx.VariableType(k.Text)?.IsText == true;
            if (k.IsName) return IsTextColumn(k.Text);
            if (k.IsOp(")"))
            {
                int depth = 0;
                for (int j = i; j >= 0; j--)
                {
                    if (o[j].IsOp(")")) depth++;
                    else if (o[j].IsOp("(") && --depth == 0)
                        return j > 0 && IsTextCall(o, j - 1);
                }
            }
            return false;
        }

        bool IsTextAfter(List<Tok> o, int i)
        {
            if (i >= o.Count) return false;
            var k = o[i];
            if (k.Kind == TokKind.String) return true;
            if (k.Kind == TokKind.Variable) return ctx.VariableType(k.Text)?.IsText == true;
            if (k.Kind == TokKind.Word && i + 1 < o.Count && o[i + 1].IsOp("(")) return IsTextCall(o, i);
            if (k.IsName)
            {
                if (i + 2 < o.Count && o[i + 1].IsOp(".") && o[i + 2].IsName) return IsTextColumn(o[i + 2].Text);
                return IsTextColumn(k.Text);
            }
            return false;
        }

        bool IsTextCall(List<Tok> o, int nameAt)
        {
            var f = o[nameAt];
            if (f.Kind != TokKind.Word) return false;
            if (StringFuncs.Contains(f.Text)) return true;
            if ((f.Is("tsql_convert") || f.Is("tsql_tryconvert")) && nameAt + 2 < o.Count && o[nameAt + 2].Kind == TokKind.String)
                return SqlType.Parse(o[nameAt + 2].Text)?.IsText == true;
            return false;
        }

        bool IsTextColumn(string name) => ctx.ColumnType(name, tables)?.IsText == true;

        // ---------------- result type inference ----------------

        public SqlType Infer(List<Tok> e)
        {
            if (e.Count == 0) return null;
            while (e.Count >= 2 && e[0].IsOp("(") && MatchParen(e, 0) == e.Count - 1)
            {
                if (e.Count > 2 && e[1].Is("SELECT"))
                {
                    // scalar subquery: the type of its one item
                    int end = FindAtDepth0(e, 2, k => k.Kind == TokKind.Word && ClauseEnds.Contains(k.Text));
                    int s = 2;
                    if (e[s].Is("TOP")) s += e[s + 1].IsOp("(") ? MatchParen(e, s + 1) - s + 1 : 2;
                    if (e[s].Is("DISTINCT")) s++;
                    return Infer(e.GetRange(s, Math.Min(end, e.Count - 1) - s));
                }
                e = e.GetRange(1, e.Count - 2);
            }
            if (e.Count == 1)
            {
                var k = e[0];
                switch (k.Kind)
                {
                    case TokKind.Number:
                        if (k.Text.Contains('e') || k.Text.Contains('E')) return SqlType.Float;
                        if (k.Text.Contains('.'))
                        {
                            int scale = k.Text.Length - k.Text.IndexOf('.') - 1;
                            return new SqlType(Kind.Decimal, 0, (byte)Math.Min(38, Math.Max(k.Text.Length - 1, scale + 1)), (byte)scale);
                        }
                        // An integer literal beyond the int range is typed bigint here. SQL Server
                        // types such a literal as decimal with scale 0.
                        return long.TryParse(k.Text, out long l) && (l > int.MaxValue) ? SqlType.BigInt : SqlType.Int;
                    case TokKind.String: return new SqlType(k.Unicode ? Kind.NVarChar : Kind.VarChar, Math.Max(1, k.Text.Length));
                    case TokKind.Variable:
                        if (k.Text.StartsWith("@@"))
                            return k.Text.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase) ? SqlType.Identity : SqlType.Int;
                        return ctx.VariableType(k.Text);
                    case TokKind.Binary: return new SqlType(Kind.VarBinary, k.Text.Length / 2);
                    case TokKind.Word:
                    case TokKind.Quoted:
                        if (k.Is("NULL")) return null;
                        return ctx.ColumnType(k.Text, tables);
                }
                return null;
            }
            if (e.Count == 3 && e[0].IsName && e[1].IsOp(".") && e[2].IsName)
                return ctx.ColumnType(e[2].Text, tables);
            if (e[0].Is("CASE"))
            {
                int then = FindAtDepth0(e, 1, k => k.Is("THEN"));
                if (then < e.Count)
                {
                    int end = FindCaseEnd(e, then + 1);
                    var r = Infer(e.GetRange(then + 1, end - then - 1));
                    if (r != null) return r;
                }
                return null;
            }
            if (e[0].Kind == TokKind.Word && e.Count >= 3 && e[1].IsOp("(") && MatchParen(e, 1) == e.Count - 1)
                return InferCall(e[0].Upper, e.GetRange(2, e.Count - 3));
            // arithmetic
            var operands = new List<List<Tok>>();
            var cur = new List<Tok>();
            int depth = 0, caseDepth = 0;
            bool concat = false, comparison = false;
            for (int i = 0; i < e.Count; i++)
            {
                var k = e[i];
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                else if (k.Is("CASE")) caseDepth++;
                else if (k.Is("END")) caseDepth--;
                if (depth == 0 && caseDepth == 0 && k.Kind == TokKind.Op && (k.Text == "+" || k.Text == "-" || k.Text == "*" || k.Text == "/" || k.Text == "%" || k.Text == "||"))
                {
                    if (k.Text == "||") concat = true;
                    if (cur.Count > 0) operands.Add(cur);
                    cur = new List<Tok>();
                    continue;
                }
                if (depth == 0 && (k.Kind == TokKind.Op && (k.Text == "=" || k.Text == "<" || k.Text == ">" || k.Text == "<>")) || k.Is("AND") || k.Is("OR"))
                    comparison = true;
                cur.Add(k);
            }
            if (cur.Count > 0) operands.Add(cur);
            if (comparison || operands.Count < 2) return null;
            var types = operands.Select(Infer).ToList();
            // Any text operand makes the result nvarchar here, even when all the operands are
            // varchar or the operator is '-' or '*'. SQL Server keeps varchar for varchar
            // concatenation and converts text to a number for arithmetic.
            if (concat || types.Any(x => x != null && x.IsText)) return SqlType.NVarChar;
            if (types.Any(x => x != null && x.IsDateLike)) return SqlType.DateTime;
            if (types.Any(x => x != null && x.Kind == Kind.Float)) return SqlType.Float;
            // real with real (or with integers) stays real, as on SQL Server
            if (types.Any(x => x != null && x.Kind == Kind.Real)) return new SqlType(Kind.Real);
            var dec = types.FirstOrDefault(x => x != null && (x.Kind == Kind.Decimal || x.Kind == Kind.Money));
            if (dec != null) return dec;
            if (types.Any(x => x != null && x.Kind == Kind.BigInt)) return SqlType.BigInt;
            if (types.All(x => x != null && (x.Kind == Kind.Int || x.Kind == Kind.SmallInt || x.Kind == Kind.TinyInt || x.Kind == Kind.Bit))) return SqlType.Int;
            return null;
        }

        static int FindCaseEnd(List<Tok> e, int start)
        {
            int depth = 0, caseDepth = 0;
            for (int j = start; j < e.Count; j++)
            {
                var k = e[j];
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                else if (depth == 0 && k.Is("CASE")) caseDepth++;
                else if (depth == 0 && k.Is("END")) { if (caseDepth == 0) return j; caseDepth--; }
                else if (depth == 0 && caseDepth == 0 && (k.Is("WHEN") || k.Is("ELSE"))) return j;
            }
            return e.Count;
        }

        SqlType InferCall(string f, List<Tok> inner)
        {
            var args = inner.Count == 0 ? new List<List<Tok>>() : Parser.SplitCommas(inner);
            switch (f)
            {
                case "CAST": case "TRY_CAST":
                    {
                        int asAt = FindAtDepth0(inner, 0, x => x.Is("AS"));
                        return asAt < inner.Count ? SqlType.Parse(TypeText(inner.GetRange(asAt + 1, inner.Count - asAt - 1))) : null;
                    }
                case "CONVERT": case "TRY_CONVERT": return SqlType.Parse(TypeText(args[0]));
                case "COUNT": case "DATEDIFF": case "DATEPART": case "YEAR": case "MONTH": case "DAY": case "LEN": case "CHARINDEX": case "DATALENGTH":
                case "ISNUMERIC": case "ISDATE": case "OBJECT_ID": case "ERROR_NUMBER": case "ERROR_SEVERITY": case "ERROR_STATE": case "ERROR_LINE": case "ASCII": case "UNICODE":
                case "ROW_NUMBER": case "RANK": case "DENSE_RANK": case "NTILE": case "PATINDEX":
                    return SqlType.Int;
                case "COUNT_BIG": case "DATEDIFF_BIG": return SqlType.BigInt;
                case "SCOPE_IDENTITY": case "IDENT_CURRENT": return SqlType.Identity;
                case "GETDATE": case "GETUTCDATE": case "EOMONTH_": case "TSQL_DATEPLUS": case "TSQL_DATEMINUS": return SqlType.DateTime;
                case "SYSDATETIME": case "SYSUTCDATETIME": return new SqlType(Kind.DateTime2, 0, 0, 7);
                case "EOMONTH": return new SqlType(Kind.Date);
                case "DATEADD": case "DATETRUNC": return args.Count >= 2 ? (Infer(args[args.Count - 1]) is SqlType dt && dt.IsDateLike ? dt : SqlType.DateTime) : SqlType.DateTime;
                case "NEWID": return new SqlType(Kind.Guid);
                // Each of these takes the type of the first argument whose type can be inferred.
                // SQL Server's COALESCE instead uses the type of highest precedence among all its
                // arguments.
                case "ISNULL": case "COALESCE": case "MAX": case "MIN": case "ABS": case "CEILING": case "FLOOR": case "NULLIF": case "SIGN":
                    foreach (var a in args)
                    {
                        var t = Infer(a);
                        if (t != null) return t;
                    }
                    return null;
                case "ROUND":
                    {
                        // ROUND of a real is a float on SQL Server.
                        var t = args.Count > 0 ? Infer(args[0]) : null;
                        return t != null && t.Kind == Kind.Real ? SqlType.Float : t;
                    }
                case "SUM":
                    {
                        var t = args.Count > 0 ? Infer(args[args.Count - 1]) : null;
                        if (t == null) return null;
                        if (t.Kind == Kind.TinyInt || t.Kind == Kind.SmallInt || t.Kind == Kind.Bit) return SqlType.Int;
                        if (t.Kind == Kind.Real) return SqlType.Float;
                        if (t.Kind == Kind.Decimal) return new SqlType(Kind.Decimal, 0, 38, t.Scale);
                        return t;
                    }
                case "AVG":
                    {
                        var t = args.Count > 0 ? Infer(args[args.Count - 1]) : null;
                        if (t == null) return null;
                        if (t.Kind == Kind.TinyInt || t.Kind == Kind.SmallInt || t.Kind == Kind.Bit) return SqlType.Int;
                        if (t.Kind == Kind.Real) return SqlType.Float;
                        if (t.Kind == Kind.Decimal) return new SqlType(Kind.Decimal, 0, 38, Math.Max((byte)6, t.Scale));
                        return t;
                    }
                case "STDEV": case "STDEVP": case "VAR": case "VARP": case "POWER": case "SQRT": case "SQUARE": case "LOG": case "LOG10": case "EXP": case "PI": case "RAND":
                    return SqlType.Float;
                case "IIF": return args.Count > 1 ? Infer(args[1]) ?? (args.Count > 2 ? Infer(args[2]) : null) : null;
                // All of these are typed nvarchar here. SQL Server keeps varchar for varchar input
                // to UPPER, LOWER, SUBSTRING, REPLACE and similar functions.
                case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM": case "SUBSTRING": case "LEFT": case "RIGHT": case "REPLACE": case "STRING_AGG":
                case "CONCAT": case "DATENAME": case "FORMAT": case "REPLICATE": case "SPACE": case "STR": case "STUFF": case "REVERSE": case "QUOTENAME": case "CHAR": case "NCHAR":
                case "DB_NAME": case "SUSER_SNAME": case "USER_NAME": case "HOST_NAME": case "APP_NAME": case "ERROR_MESSAGE": case "ERROR_PROCEDURE": case "CONCAT_WS":
                    return SqlType.NVarChar;
                default: return null;
            }
        }
    }
}
