// Stand-in for Microsoft SQL Server: T-SQL tokenizer.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    public enum TokKind { Word, Quoted, String, Number, Variable, Op, Binary }

    public sealed class Tok
    {
        public TokKind Kind;
        public string Text;    // as written (for Word: the word; Quoted: the name; String: the content; Op: the operator)
        public bool Unicode;   // N'...'

        public Tok(TokKind kind, string text, bool unicode = false)
        {
            Kind = kind; Text = text; Unicode = unicode;
        }

        public bool Is(string word) => (Kind == TokKind.Word) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => Kind == TokKind.Op && Text == op;
        public bool IsName => Kind == TokKind.Word || Kind == TokKind.Quoted;
        public string Upper => Text.ToUpperInvariant();

        public static Tok Word(string w) => new Tok(TokKind.Word, w);
        public static Tok Op(string o) => new Tok(TokKind.Op, o);
        public static Tok Str(string s) => new Tok(TokKind.String, s);
        public static Tok Name(string s) => new Tok(TokKind.Quoted, s);

        /// <summary>The token as SQLite text.</summary>
        public string Sql()
        {
            switch (Kind)
            {
                case TokKind.Quoted: return "\"" + Text.Replace("\"", "\"\"") + "\"";
                case TokKind.String: return "'" + Text.Replace("'", "''") + "'";
                case TokKind.Binary: return "X'" + Text + "'";
                default: return Text;
            }
        }

        public override string ToString() => Sql();
    }

    public static class Lexer
    {
        public static List<Tok> Tokenize(string sql)
        {
            var list = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    continue;
                }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int depth = 1; i += 2;
                    // An unclosed block comment quietly swallows the rest of the batch here, while
                    // SQL Server fails the batch with error 113, missing end comment mark.
                    while (i < n && depth > 0)
                    {
                        if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { depth++; i += 2; }
                        else if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    }
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'')
                {
                    i++;
                    list.Add(new Tok(TokKind.String, ReadQuoted(sql, ref i, '\''), true));
                    continue;
                }
                if (c == '\'')
                {
                    list.Add(new Tok(TokKind.String, ReadQuoted(sql, ref i, '\'')));
                    continue;
                }
                if (c == '[')
                {
                    string name = ReadQuoted(sql, ref i, ']');
                    // As SQL Server, an empty delimited name fails the whole batch.
                    if (name.Length == 0)
                        throw new TsqlException(1038, "An object or column name is missing or empty.", 15);
                    list.Add(new Tok(TokKind.Quoted, name));
                    continue;
                }
                if (c == '"')
                {
                    // SQL Server reads a double-quoted run as a string literal when
                    // QUOTED_IDENTIFIER is OFF; this stub always makes it a delimited name,
                    // whatever that setting is.
                    list.Add(new Tok(TokKind.Quoted, ReadQuoted(sql, ref i, '"')));
                    continue;
                }
                if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    int s = i + 2; i = s;
                    while (i < n && Uri.IsHexDigit(sql[i])) i++;
                    string hex = sql.Substring(s, i - s);
                    if (hex.Length % 2 == 1) hex = "0" + hex;
                    list.Add(new Tok(TokKind.Binary, hex));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int s = i;
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '-' || sql[i + 1] == '+') && i + 2 < n && char.IsDigit(sql[i + 2]))))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    list.Add(new Tok(TokKind.Number, sql.Substring(s, i - s)));
                    continue;
                }
                if (c == '@')
                {
                    int s = i; i++;
                    if (i < n && sql[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    list.Add(new Tok(TokKind.Variable, sql.Substring(s, i - s)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    int s = i;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$' || sql[i] == '@')) i++;
                    string w = sql.Substring(s, i - s);
                    list.Add(w.StartsWith("#") ? new Tok(TokKind.Quoted, w) : new Tok(TokKind.Word, w));
                    continue;
                }
                // operators
                string two = i + 1 < n ? sql.Substring(i, 2) : null;
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "+=" || two == "-=" || two == "*=" || two == "/=" || two == "||" || two == "::")
                {
                    list.Add(new Tok(TokKind.Op, two));
                    i += 2;
                    continue;
                }
                list.Add(new Tok(TokKind.Op, c.ToString()));
                i++;
            }
            return list;
        }

        static string ReadQuoted(string sql, ref int i, char close)
        {
            var sb = new StringBuilder();
            i++;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == close)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == close)
                    {
                        sb.Append(close);
                        i += 2;
                        continue;
                    }
                    i++;
                    return sb.ToString();
                }
                sb.Append(c);
                i++;
            }
            throw new TsqlException(105, "Unclosed quotation mark after the character string '" + sb + "'.", 15);
        }

        /// <summary>Joins tokens back into SQLite text.</summary>
        public static string Join(IEnumerable<Tok> toks)
        {
            var sb = new StringBuilder();
            Tok prev = null;
            foreach (var t in toks)
            {
                bool noSpace = prev == null || prev.IsOp(".") || t.IsOp(".") || t.IsOp(",") || t.IsOp(")") || prev.IsOp("(") || (t.IsOp("(") && prev.Kind == TokKind.Word);
                if (!noSpace)
                    sb.Append(' ');
                sb.Append(t.Sql());
                prev = t;
            }
            return sb.ToString();
        }
    }
}
