// Part of the SQL Server stand-in (see Program.cs): turns the T-SQL that this project sends
// into SQLite SQL. Only the constructs the project's code (and its schema file) use are mapped:
// N'..' literals, TOP n [PERCENT], GETDATE(), nvarchar(max), "alias = expr" select items,
// '+' between text operands, and COLLATE NOCASE on text columns in CREATE/ALTER TABLE.
// [brackets], CAST(x AS int), LEFT/RIGHT JOIN and @name parameters are native to SQLite;
// STR() is a function registered on every connection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

static class Dialect
{
    sealed class Tok
    {
        public string Pre, Text; // Pre: the whitespace before the token (comments become a space)
        public char K;           // w word, s string, q quoted name, n number, p punctuation
        public Tok(char k, string text, string pre) { K = k; Text = text; Pre = pre; }
        public bool Is(string s) => (K == 'w' || K == 'p') && string.Equals(Text, s, StringComparison.OrdinalIgnoreCase);
    }

    static readonly HashSet<string> TextTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "char", "varchar", "nchar", "nvarchar", "text", "ntext" };
    static readonly HashSet<string> MaxTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "varchar", "nvarchar", "varbinary" };
    static readonly HashSet<string> TextFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "str", "ltrim", "rtrim", "upper", "lower", "substring", "replace" };
    static readonly string[] SelectListEnd = { "from", "into", "where", "group", "order", "union", "having" };
    static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "select", "from", "where", "and", "or", "not", "in", "on", "as", "values", "exists", "when", "then", "else", "like", "is", "set", "by", "join", "into", "having", "case" };

    /// <summary>Splits a batch at top-level semicolons and maps each statement.</summary>
    public static List<string> Translate(string sql)
    {
        var result = new List<string>();
        var cur = new List<Tok>();
        int depth = 0;
        foreach (var t in Tokenize(sql))
        {
            if (t.Is("(")) depth++;
            else if (t.Is(")")) depth--;
            if (t.Is(";") && depth <= 0) { Add(result, cur); cur = new List<Tok>(); depth = 0; }
            else cur.Add(t);
        }
        Add(result, cur);
        return result;
    }

    static void Add(List<string> result, List<Tok> t)
    {
        if (t.Count == 0) return;
        Map(t);
        result.Add(Join(t, 0, t.Count).Trim());
    }

    static string Join(List<Tok> t, int a, int b)
    {
        var sb = new StringBuilder();
        for (int i = a; i < b; i++) sb.Append(t[i].Pre).Append(t[i].Text);
        return sb.ToString();
    }

    static void Map(List<Tok> t)
    {
        for (int i = 0; i + 2 < t.Count; i++)
            if (t[i].Is("getdate") && t[i + 1].Is("(") && t[i + 2].Is(")"))
            {
                t[i].Text = "datetime('now','localtime')";
                t.RemoveRange(i + 1, 2);
            }
        // nvarchar(max) -> nvarchar(-1): SQLite wants a number there; -1 tells "max" to the result code.
        for (int i = 0; i + 3 < t.Count; i++)
            if (t[i].K == 'w' && MaxTypes.Contains(t[i].Text) && t[i + 1].Is("(") && t[i + 2].Is("max") && t[i + 3].Is(")"))
                t[i + 2].Text = "-1";
        if (t.Count > 2 && (t[0].Is("create") || t[0].Is("alter")) && t[1].Is("table")) Collate(t);
        Plus(t, 0, t.Count);
        for (int i = t.Count - 1; i >= 0; i--)
            if (t[i].Is("select")) Select(t, i);
    }

    /// <summary>Text columns compare case-insensitively, as under SQL Server's default collation.</summary>
    static void Collate(List<Tok> t)
    {
        for (int i = 2; i < t.Count; i++)
        {
            if (t[i].K != 'w' || !TextTypes.Contains(t[i].Text)) continue;
            Tok name = t[i - 1], before = t[i - 2];
            bool columnDef = (name.K == 'w' || name.K == 'q') &&
                             (before.Is("(") || before.Is(",") || before.Is("add") || before.Is("column"));
            if (!columnDef) continue;
            int j = i + 1;
            if (j < t.Count && t[j].Is("(")) j = Match(t, j) + 1;
            if (j < t.Count && t[j].Is("collate")) { if (j + 1 < t.Count) t[j + 1].Text = "NOCASE"; }
            else t.Insert(j, new Tok('w', "COLLATE NOCASE", " "));
        }
    }

    /// <summary>"alias = expr" items become "expr AS alias"; TOP n becomes LIMIT n.</summary>
    static void Select(List<Tok> t, int s)
    {
        int end = ScopeEnd(t, s);
        int i = s + 1;
        if (i < end && (t[i].Is("distinct") || t[i].Is("all"))) i++;
        int topAt = -1, topEnd = i;
        string count = null;
        bool percent = false;
        if (i < end && t[i].Is("top"))
        {
            topAt = i;
            int a = i + 1;
            if (a < end && t[a].Is("(")) { topEnd = Match(t, a) + 1; count = Join(t, a, topEnd); }
            else { topEnd = a + 1; count = a < end ? t[a].Text : "0"; }
            if (topEnd < end && t[topEnd].Is("percent")) { percent = true; topEnd++; }
        }

        var items = new List<(int a, int b)>();
        int depth = 0, start = topEnd, j = topEnd;
        for (; j < end; j++)
        {
            if (t[j].Is("(")) depth++;
            else if (t[j].Is(")")) depth--;
            else if (depth == 0 && t[j].Is(",")) { items.Add((start, j)); start = j + 1; }
            else if (depth == 0 && SelectListEnd.Any(t[j].Is)) break;
        }
        items.Add((start, j));
        for (int k = items.Count - 1; k >= 0; k--)
        {
            var (a, b) = items[k];
            if (b - a < 3 || !t[a + 1].Is("=")) continue;
            Tok alias = t[a];
            if (!(alias.K == 'q' || (alias.K == 'w' && !alias.Text.StartsWith("@")))) continue;
            t.Insert(b, new Tok('w', "AS", " "));
            t.Insert(b + 1, new Tok(alias.K, alias.Text, " "));
            t[a + 2].Pre = alias.Pre;
            t.RemoveRange(a, 2);
        }

        if (topAt < 0) return;
        string pre = t[topAt].Pre;
        t.RemoveRange(topAt, topEnd - topAt);
        end -= topEnd - topAt;
        if (topAt < t.Count) t[topAt].Pre = pre + t[topAt].Pre;
        string limit = percent
            ? "LIMIT (SELECT CAST(COUNT(*) * (" + count + ") / 100.0 + 0.9999999 AS INTEGER) FROM (" + Join(t, s, end) + "))"
            : "LIMIT " + count;
        t.Insert(end, new Tok('w', limit, " "));
    }

    /// <summary>
    /// In T-SQL '+' joins text; in SQLite it only adds. A chain "a + b + c" becomes "a || b || c"
    /// when one of its operands is a text literal, a text function such as STR(), or a
    /// parenthesised text expression.
    /// </summary>
    static void Plus(List<Tok> t, int from, int to)
    {
        for (int i = from; i < to; i++)
            if (t[i].Is("(")) { int m = Match(t, i); Plus(t, i + 1, Math.Min(m, to)); i = m; }
        int j = from;
        while (j < to)
        {
            int e = Operand(t, j, to);
            if (e < 0) { j++; continue; }
            bool text = IsText(t, j, e);
            var ops = new List<int>();
            while (e < to && t[e].Is("+"))
            {
                int e2 = Operand(t, e + 1, to);
                if (e2 < 0) break;
                ops.Add(e);
                text |= IsText(t, e + 1, e2);
                e = e2;
            }
            if (text) foreach (int o in ops) t[o].Text = "||";
            j = e;
        }
    }

    static int Operand(List<Tok> t, int i, int to)
    {
        if (i >= to) return -1;
        Tok x = t[i];
        if (x.K == 's' || x.K == 'n') return i + 1;
        if (x.Is("(")) return Math.Min(Match(t, i) + 1, to);
        if (x.K != 'w' && x.K != 'q') return -1;
        int e = i + 1;
        if (x.K == 'w' && !Keywords.Contains(x.Text) && e < to && t[e].Is("(")) return Math.Min(Match(t, e) + 1, to);
        while (e + 1 < to && t[e].Is(".") && (t[e + 1].K == 'w' || t[e + 1].K == 'q')) e += 2;
        return e;
    }

    static bool IsText(List<Tok> t, int a, int b)
    {
        if (t[a].K == 's') return true;
        if (t[a].K == 'w' && TextFunctions.Contains(t[a].Text) && b > a + 1 && t[a + 1].Is("(")) return true;
        if (!t[a].Is("(")) return false;
        if (b - a == 3 && t[a + 1].K == 's') return true;
        int depth = 0;
        for (int k = a + 1; k < b - 1; k++)
        {
            if (t[k].Is("(")) depth++;
            else if (t[k].Is(")")) depth--;
            else if (depth == 0 && t[k].Text == "||") return true;
        }
        return false;
    }

    static int Match(List<Tok> t, int open)
    {
        int depth = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].Is("(")) depth++;
            else if (t[i].Is(")") && --depth == 0) return i;
        }
        return t.Count - 1;
    }

    /// <summary>Index of the ")" closing the group that holds position i, or the statement end.</summary>
    static int ScopeEnd(List<Tok> t, int i)
    {
        int depth = 0;
        for (int j = i; j < t.Count; j++)
        {
            if (t[j].Is("(")) depth++;
            else if (t[j].Is(")") && depth-- == 0) return j;
        }
        return t.Count;
    }

    static List<Tok> Tokenize(string s)
    {
        var list = new List<Tok>();
        var pre = new StringBuilder();
        int i = 0;
        while (i < s.Length)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { pre.Append(c); i++; continue; }
            if (c == '-' && At(s, i + 1) == '-') { while (i < s.Length && s[i] != '\n') i++; pre.Append(' '); continue; }
            if (c == '/' && At(s, i + 1) == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? s.Length : e + 2; pre.Append(' '); continue; }
            int st = i;
            char k;
            if ((c == 'N' || c == 'n') && At(s, i + 1) == '\'') { st = ++i; c = '\''; } // N'..' is plain text in SQLite
            if (c == '\'') { i = Close(s, i, '\''); k = 's'; }
            else if (c == '[') { i = Close(s, i, ']'); k = 'q'; }
            else if (c == '"') { i = Close(s, i, '"'); k = 'q'; }
            else if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(s, i + 1))))
            {
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                k = 'n';
            }
            else if (IsWordChar(c)) { while (i < s.Length && IsWordChar(s[i])) i++; k = 'w'; }
            else { i++; k = 'p'; } // one character each; "<>" etc. come out unchanged
            list.Add(new Tok(k, s.Substring(st, i - st), pre.ToString()));
            pre.Clear();
        }
        return list;
    }

    static int Close(string s, int i, char q)
    {
        for (i++; i < s.Length; i++)
        {
            if (s[i] != q) continue;
            if (At(s, i + 1) == q) { i++; continue; }
            return i + 1;
        }
        return s.Length;
    }

    static char At(string s, int i) => i < s.Length ? s[i] : '\0';
    static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';
}
