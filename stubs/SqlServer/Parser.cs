// Stand-in for Microsoft SQL Server: splits a T-SQL batch into statements (control flow, declarations, queries).
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    public abstract class Stmt { }
    public sealed class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    public sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    public sealed class WhileStmt : Stmt { public List<Tok> Cond; public Stmt Body; }
    public sealed class DeclareStmt : Stmt { public string Name; public List<Tok> Type; public List<Tok> Init; public List<Tok> TableDef; }
    public sealed class SetVarStmt : Stmt { public string Name; public string Op; public List<Tok> Expr; }
    public sealed class SetOptionStmt : Stmt { public List<Tok> Toks; }
    public sealed class QueryStmt : Stmt { public List<Tok> Toks; }
    public sealed class ExecStmt : Stmt { public string ReturnVar; public List<Tok> Proc; public List<List<Tok>> Args = new List<List<Tok>>(); public List<Tok> Dynamic; }
    public sealed class ReturnStmt : Stmt { public List<Tok> Expr; }
    public sealed class TranStmt : Stmt { public string Verb; public string Name; }
    public sealed class DdlStmt : Stmt { public List<Tok> Toks; }
    public sealed class ProcDefStmt : Stmt { public string Name; public List<Tok> Toks; }
    public sealed class PrintStmt : Stmt { public List<Tok> Expr; }
    public sealed class RaiseStmt : Stmt { public List<List<Tok>> Args = new List<List<Tok>>(); public bool Throw; }
    public sealed class TryStmt : Stmt { public BlockStmt Try = new BlockStmt(), Catch = new BlockStmt(); }
    public sealed class UseStmt : Stmt { public string Database; }
    public sealed class LoopCtlStmt : Stmt { public bool Break; }
    public sealed class NoopStmt : Stmt { }

    public sealed class Parser
    {
        readonly List<Tok> t;
        int p;

        static readonly HashSet<string> StatementStarts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "WHILE", "RETURN", "EXEC", "EXECUTE",
            "PRINT", "RAISERROR", "THROW", "CREATE", "DROP", "ALTER", "TRUNCATE", "COMMIT", "ROLLBACK", "SAVE", "USE", "MERGE", "BREAK",
            "CONTINUE", "GOTO", "WITH", "GRANT", "DENY", "REVOKE", "BACKUP", "RESTORE", "DBCC", "WAITFOR",
        };

        public Parser(List<Tok> toks)
        {
            t = toks;
        }

        public static List<Stmt> ParseBatch(string sql)
        {
            var parser = new Parser(Lexer.Tokenize(sql));
            var list = new List<Stmt>();
            while (true)
            {
                parser.SkipSemis();
                if (parser.AtEnd)
                    break;
                list.Add(parser.Statement());
            }
            return list;
        }

        bool AtEnd => p >= t.Count;
        Tok Cur => p < t.Count ? t[p] : null;
        Tok Peek(int k = 1) => p + k < t.Count ? t[p + k] : null;
        bool CurIs(string w) => Cur != null && Cur.Is(w);

        void SkipSemis()
        {
            while (!AtEnd && Cur.IsOp(";"))
                p++;
        }

        /// <summary>
        /// Every syntax error here is 102 with the token's text, while SQL Server reports a
        /// misplaced reserved keyword as error 156, Incorrect syntax near the keyword, which this
        /// stub never raises.
        /// </summary>
        TsqlException Syntax(Tok near) => new TsqlException(102, "Incorrect syntax near '" + (near == null ? "end of batch" : near.Text) + "'.", 15);

        void Expect(string word)
        {
            if (!CurIs(word))
                throw Syntax(Cur);
            p++;
        }

        Stmt Statement()
        {
            SkipSemis();
            Tok c = Cur;
            if (c == null)
                throw Syntax(null);
            if (c.Kind == TokKind.Word && Peek() != null && Peek().IsOp(":") && !StatementStarts.Contains(c.Text))
            {
                p += 2;   // label
                return new NoopStmt();
            }
            if (c.Kind != TokKind.Word)
            {
                if (c.IsOp("("))
                    return new QueryStmt { Toks = ReadQuery() };
                throw Syntax(c);
            }
            switch (c.Upper)
            {
                case "BEGIN":
                    {
                        var n = Peek();
                        if (n != null && (n.Is("TRAN") || n.Is("TRANSACTION") || n.Is("DISTRIBUTED")))
                        {
                            p += 2;
                            // BEGIN DISTRIBUTED TRAN gives the same BEGIN verb as a local
                            // transaction, so nothing after this tells the two apart, unlike SQL
                            // Server, which starts a distributed transaction for it.
                            if (n.Is("DISTRIBUTED")) p++;
                            return new TranStmt { Verb = "BEGIN", Name = ReadTranName() };
                        }
                        if (n != null && n.Is("TRY"))
                        {
                            p += 2;
                            var ts = new TryStmt();
                            while (!(CurIs("END") && Peek() != null && Peek().Is("TRY")))
                            {
                                SkipSemis();
                                if (AtEnd) throw Syntax(null);
                                if (CurIs("END") && Peek() != null && Peek().Is("TRY")) break;
                                ts.Try.Body.Add(Statement());
                                SkipSemis();
                            }
                            p += 2;
                            SkipSemis();
                            Expect("BEGIN");
                            Expect("CATCH");
                            while (true)
                            {
                                SkipSemis();
                                if (AtEnd) throw Syntax(null);
                                if (CurIs("END") && Peek() != null && Peek().Is("CATCH")) break;
                                ts.Catch.Body.Add(Statement());
                            }
                            p += 2;
                            return ts;
                        }
                        p++;
                        var block = new BlockStmt();
                        while (true)
                        {
                            SkipSemis();
                            if (AtEnd) throw Syntax(null);
                            if (CurIs("END")) { p++; break; }
                            block.Body.Add(Statement());
                        }
                        return block;
                    }
                case "IF":
                    {
                        p++;
                        var s = new IfStmt { Cond = ReadExpr() };
                        s.Then = Statement();
                        int save = p;
                        SkipSemis();
                        if (CurIs("ELSE"))
                        {
                            p++;
                            s.Else = Statement();
                        }
                        else
                            p = save;
                        return s;
                    }
                case "WHILE":
                    {
                        p++;
                        var s = new WhileStmt { Cond = ReadExpr() };
                        s.Body = Statement();
                        return s;
                    }
                case "DECLARE":
                    {
                        p++;
                        var block = new BlockStmt();
                        while (true)
                        {
                            if (Cur == null || Cur.Kind != TokKind.Variable)
                                throw Syntax(Cur);
                            var d = new DeclareStmt { Name = Cur.Text };
                            p++;
                            if (CurIs("AS")) p++;
                            if (CurIs("TABLE"))
                            {
                                p++;
                                d.TableDef = ReadParens();
                            }
                            else if (CurIs("CURSOR"))
                                throw new TsqlException(40000, "Cursors are not supported by this server.");
                            else
                            {
                                d.Type = ReadType();
                                if (Cur != null && Cur.IsOp("="))
                                {
                                    p++;
                                    d.Init = ReadExpr(stopAtComma: true);
                                }
                            }
                            block.Body.Add(d);
                            if (Cur != null && Cur.IsOp(","))
                            {
                                p++;
                                continue;
                            }
                            break;
                        }
                        return block.Body.Count == 1 ? block.Body[0] : block;
                    }
                case "SET":
                    {
                        p++;
                        if (Cur != null && Cur.Kind == TokKind.Variable && !Cur.Text.StartsWith("@@"))
                        {
                            var s = new SetVarStmt { Name = Cur.Text };
                            p++;
                            if (Cur == null || Cur.Kind != TokKind.Op)
                                throw Syntax(Cur);
                            s.Op = Cur.Text;
                            p++;
                            s.Expr = ReadExpr();
                            return s;
                        }
                        return new SetOptionStmt { Toks = ReadUntilStatementStart() };
                    }
                case "SELECT": case "INSERT": case "UPDATE": case "DELETE": case "WITH": case "MERGE":
                    return new QueryStmt { Toks = ReadQuery() };
                case "EXEC": case "EXECUTE":
                    return ReadExec();
                case "RETURN":
                    {
                        p++;
                        var e = ReadExpr();
                        return new ReturnStmt { Expr = e.Count == 0 ? null : e };
                    }
                case "COMMIT": case "ROLLBACK": case "SAVE":
                    {
                        string verb = c.Upper;
                        p++;
                        if (CurIs("TRAN") || CurIs("TRANSACTION") || CurIs("WORK")) p++;
                        return new TranStmt { Verb = verb, Name = ReadTranName() };
                    }
                case "PRINT":
                    p++;
                    return new PrintStmt { Expr = ReadExpr() };
                case "RAISERROR":
                    {
                        p++;
                        var inner = ReadParens();
                        var r = new RaiseStmt { Args = SplitCommas(inner) };
                        // The RAISERROR options after WITH, such as LOG, NOWAIT or SETERROR, are
                        // stepped over and kept nowhere in the statement, while SQL Server acts on
                        // them.
                        if (CurIs("WITH")) { p++; while (Cur != null && (Cur.Kind == TokKind.Word && !StatementStarts.Contains(Cur.Text) || Cur.IsOp(","))) p++; }
                        return r;
                    }
                case "THROW":
                    {
                        p++;
                        var args = ReadUntilStatementStart();
                        return new RaiseStmt { Throw = true, Args = args.Count == 0 ? new List<List<Tok>>() : SplitCommas(args) };
                    }
                case "USE":
                    p++;
                    {
                        var name = Cur.Text;
                        p++;
                        return new UseStmt { Database = name };
                    }
                case "BREAK": p++; return new LoopCtlStmt { Break = true };
                case "CONTINUE": p++; return new LoopCtlStmt { Break = false };
                case "CREATE": case "ALTER":
                    {
                        int k = 1;
                        if (Peek(k) != null && Peek(k).Is("OR")) k += 2;
                        var what = Peek(k);
                        // SQL Server rejects CREATE or ALTER of a procedure, function, trigger or
                        // view that is not the first statement of its batch (error 111); this stub
                        // takes it anywhere and swallows every later token of the batch as its
                        // body.
                        if (what != null && (what.Is("PROCEDURE") || what.Is("PROC") || what.Is("FUNCTION") || what.Is("TRIGGER") || what.Is("VIEW")))
                        {
                            // the rest of the batch is the body
                            var all = t.GetRange(p, t.Count - p);
                            p = t.Count;
                            return new ProcDefStmt { Toks = all };
                        }
                        return new DdlStmt { Toks = ReadUntilStatementStart(first: true) };
                    }
                case "DROP": case "TRUNCATE": case "GRANT": case "DENY": case "REVOKE": case "BACKUP": case "RESTORE": case "DBCC": case "WAITFOR":
                    return new DdlStmt { Toks = ReadUntilStatementStart(first: true) };
                case "GOTO":
                    // SQL Server runs GOTO and jumps to its label; this stub refuses it, and
                    // labels themselves parse only to no-ops.
                    throw new TsqlException(40000, "GOTO is not supported by this server.");
                default:
                    // a bare procedure name as the first statement of a batch
                    if (p == 0)
                    {
                        t.Insert(0, Tok.Word("EXEC"));
                        return ReadExec();
                    }
                    throw Syntax(c);
            }
        }

        string ReadTranName()
        {
            if (Cur != null && (Cur.Kind == TokKind.Word && !StatementStarts.Contains(Cur.Text) || Cur.Kind == TokKind.Variable || Cur.Kind == TokKind.Quoted))
            {
                string n = Cur.Text;
                p++;
                return n;
            }
            return null;
        }

        Stmt ReadExec()
        {
            p++;
            var s = new ExecStmt();
            if (Cur != null && Cur.IsOp("("))
            {
                s.Dynamic = ReadParens();
                if (CurIs("AS") || CurIs("AT")) ReadUntilStatementStart();
                return s;
            }
            if (Cur != null && Cur.Kind == TokKind.Variable && Peek() != null && Peek().IsOp("="))
            {
                s.ReturnVar = Cur.Text;
                p += 2;
            }
            s.Proc = new List<Tok>();
            while (Cur != null && (Cur.IsName || Cur.IsOp(".")))
            {
                s.Proc.Add(Cur);
                p++;
                if (!(Cur != null && Cur.IsOp(".")) && !(s.Proc.Last().IsOp(".")))
                    break;
            }
            if (s.Proc.Count == 0 && Cur != null && Cur.Kind == TokKind.Variable)
            {
                s.Proc.Add(Cur);
                p++;
            }
            var args = ReadUntilStatementStart();
            if (args.Count > 0)
                s.Args = SplitCommas(args);
            return s;
        }

        List<Tok> ReadType()
        {
            var list = new List<Tok>();
            while (Cur != null && Cur.IsName)
            {
                list.Add(Cur);
                p++;
                if (!(Cur != null && Cur.IsOp("."))) break;
                list.Add(Cur);
                p++;
            }
            if (Cur != null && Cur.IsOp("("))
            {
                list.Add(Cur);
                list.AddRange(ReadParens());
                list.Add(Tok.Op(")"));
            }
            return list;
        }

        /// <summary>Reads "( ... )" and returns the inner tokens.</summary>
        List<Tok> ReadParens()
        {
            if (Cur == null || !Cur.IsOp("("))
                throw Syntax(Cur);
            int depth = 0, start = p + 1;
            for (; p < t.Count; p++)
            {
                if (t[p].IsOp("(")) depth++;
                else if (t[p].IsOp(")"))
                {
                    depth--;
                    if (depth == 0)
                    {
                        var inner = t.GetRange(start, p - start);
                        p++;
                        return inner;
                    }
                }
            }
            throw Syntax(null);
        }

        public static List<List<Tok>> SplitCommas(List<Tok> toks)
        {
            var result = new List<List<Tok>>();
            var cur = new List<Tok>();
            int depth = 0, caseDepth = 0;
            foreach (var k in toks)
            {
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                else if (k.Is("CASE")) caseDepth++;
                else if (k.Is("END") && caseDepth > 0) caseDepth--;
                if (k.IsOp(",") && depth == 0 && caseDepth == 0)
                {
                    result.Add(cur);
                    cur = new List<Tok>();
                    continue;
                }
                cur.Add(k);
            }
            result.Add(cur);
            return result;
        }

        /// <summary>An expression: up to the next statement at parenthesis depth 0 (and outside CASE).</summary>
        List<Tok> ReadExpr(bool stopAtComma = false)
        {
            var list = new List<Tok>();
            int depth = 0, caseDepth = 0;
            while (!AtEnd)
            {
                var k = Cur;
                if (depth == 0 && caseDepth == 0)
                {
                    if (k.IsOp(";") || (stopAtComma && k.IsOp(",")))
                        break;
                    if (k.Kind == TokKind.Word && StatementStarts.Contains(k.Text) && list.Count > 0 && !(k.Is("WITH") && Peek() != null && Peek().IsOp("(")))
                        break;
                    if (k.Kind == TokKind.Word && StatementStarts.Contains(k.Text) && list.Count == 0 && !k.Is("SELECT"))
                        break;
                    if (k.IsOp(")"))
                        break;
                }
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                else if (k.Is("CASE")) caseDepth++;
                else if (k.Is("END") && caseDepth > 0) caseDepth--;
                list.Add(k);
                p++;
            }
            return list;
        }

        List<Tok> ReadUntilStatementStart(bool first = false)
        {
            var list = new List<Tok>();
            int depth = 0;
            while (!AtEnd)
            {
                var k = Cur;
                if (depth == 0)
                {
                    if (k.IsOp(";"))
                        break;
                    if (k.Kind == TokKind.Word && StatementStarts.Contains(k.Text) && !(first && list.Count == 0) && !(k.Is("WITH") && Peek() != null && Peek().IsOp("(")) && !(k.Is("SET") && list.Count > 0 && list[0].Is("ALTER")))
                    {
                        // "ALTER TABLE x ADD c int NOT NULL DEFAULT 0", "DROP TABLE IF EXISTS x": not statements
                        // "... WITH ROLLBACK IMMEDIATE", and the permissions of GRANT/DENY/REVOKE before their TO/FROM: not statements either
                        if (!(list.Count > 0 && (list[0].Is("ALTER") || list[0].Is("CREATE")) && (k.Is("WITH") || k.Is("SET")))
                            && !(list.Count > 0 && (list[0].Is("BACKUP") || list[0].Is("RESTORE")) && k.Is("WITH"))
                            && !(k.Is("ROLLBACK") && list.Count > 0 && list[list.Count - 1].Is("WITH"))
                            && !(list.Count > 0 && (list[0].Is("GRANT") || list[0].Is("DENY") || list[0].Is("REVOKE")) && !list.Any(x => x.Is("TO") || x.Is("FROM"))))
                            break;
                    }
                }
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                list.Add(k);
                p++;
            }
            return list;
        }

        /// <summary>A SELECT/INSERT/UPDATE/DELETE/WITH/MERGE statement up to where the next statement begins.</summary>
        List<Tok> ReadQuery()
        {
            var list = new List<Tok>();
            int depth = 0, caseDepth = 0;
            string kind = Cur.Upper;
            bool seenSelect = kind == "SELECT", seenSet = false, cteDone = kind != "WITH", seenValuesOrSelect = false, mergeMode = kind == "MERGE";
            while (!AtEnd)
            {
                var k = Cur;
                if (depth == 0 && caseDepth == 0 && list.Count > 0)
                {
                    if (k.IsOp(";"))
                        break;
                    if (k.Kind == TokKind.Word && StatementStarts.Contains(k.Text))
                    {
                        Tok prev = list[list.Count - 1];
                        bool cont = false;
                        switch (k.Upper)
                        {
                            case "SELECT":
                                cont = prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")
                                    || ((kind == "INSERT") && !seenValuesOrSelect)
                                    || (kind == "WITH" && prev.IsOp(")") && !cteDone);
                                if (cont && kind == "INSERT") seenValuesOrSelect = true;
                                if (cont && kind == "WITH" && !cteDone) { cteDone = true; kind = "SELECT"; }
                                break;
                            case "INSERT": case "UPDATE": case "DELETE": case "MERGE":
                                cont = (kind == "WITH" && prev.IsOp(")") && !cteDone) || (mergeMode && prev.Is("THEN"));
                                if (cont && kind == "WITH") { cteDone = true; kind = k.Upper; mergeMode = k.Is("MERGE"); }
                                break;
                            case "SET":
                                cont = (kind == "UPDATE" || mergeMode) && (!seenSet || mergeMode);
                                seenSet = true;
                                break;
                            case "WITH":
                                cont = Peek() != null && Peek().IsOp("(");
                                break;
                            case "EXEC": case "EXECUTE":
                                cont = kind == "INSERT" && !seenValuesOrSelect;
                                if (cont) seenValuesOrSelect = true;
                                break;
                            case "DELETE_": break;
                        }
                        if (!cont)
                            break;
                    }
                    if (k.Is("VALUES") && kind == "INSERT") seenValuesOrSelect = true;
                }
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) { if (depth == 0) break; depth--; }
                else if (k.Is("CASE")) caseDepth++;
                else if (k.Is("END") && caseDepth > 0) caseDepth--;
                list.Add(k);
                p++;
            }
            return list;
        }
    }
}
