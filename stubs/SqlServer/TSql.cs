// Stand-in for SQL Server: translates the T-SQL that EF and the app send into SQLite, and runs the app's stored procedures from a table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace Stubs.SqlServer
{
    public static class TSql
    {
        const string Stamp = "'%Y-%m-%d %H:%M:%f'";

        /// <summary>Splits a batch into statements and translates each one.</summary>
        public static List<string> Translate(string sql)
        {
            var result = new List<string>();
            foreach (var statement in Split(Lex(sql)))
            {
                int i = 0;
                var text = Scope(statement, ref i).Trim();
                if (text.Length > 0) result.Add(text);
            }
            return result;
        }

        static List<string> Lex(string s)
        {
            var t = new List<string>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i], d = i + 1 < n ? s[i + 1] : '\0';
                int start = i;
                if (char.IsWhiteSpace(c)) { while (i < n && char.IsWhiteSpace(s[i])) i++; }
                else if (c == '-' && d == '-') { while (i < n && s[i] != '\n') i++; t.Add(" "); continue; }
                else if (c == '/' && d == '*') { i = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = i < 0 ? n : i + 2; t.Add(" "); continue; }
                else if (c == '\'' || ((c == 'N' || c == 'n') && d == '\''))
                {
                    i = c == '\'' ? i + 1 : i + 2;
                    while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') i += 2; else { i++; break; } } else i++; }
                }
                else if (c == '[') { i = s.IndexOf(']', i); i = i < 0 ? n : i + 1; }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '.' && char.IsDigit(d))
                { i++; while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$' || (s[i] == '.' && char.IsDigit(s[start])))) i++; }
                else if ((c == '<' || c == '>' || c == '!') && (d == '=' || d == '>')) i += 2;
                else i++;
                t.Add(s.Substring(start, i - start));
            }
            return t;
        }

        static bool Word(string t, string w) => string.Equals(t, w, StringComparison.OrdinalIgnoreCase);
        static bool Blank(string t) => t.Length > 0 && char.IsWhiteSpace(t[0]);
        static int Next(List<string> t, int i) { while (i < t.Count && Blank(t[i])) i++; return i; }
        static string At(List<string> t, int i) => i < t.Count ? t[i] : "";

        /// <summary>EF sends several statements without ';': a new one starts at INSERT/UPDATE/DELETE, or at a SELECT after an UPDATE, DELETE or INSERT..VALUES.</summary>
        static List<List<string>> Split(List<string> tokens)
        {
            var all = new List<List<string>>();
            var cur = new List<string>();
            string kind = null;
            bool values = false;
            int depth = 0;
            foreach (var tok in tokens)
            {
                if (depth == 0 && tok == ";") { all.Add(cur); cur = new List<string>(); kind = null; values = false; continue; }
                if (depth == 0 && kind != null &&
                    (Word(tok, "INSERT") || Word(tok, "UPDATE") || Word(tok, "DELETE") ||
                     Word(tok, "SELECT") && (kind == "UPDATE" || kind == "DELETE" || kind == "INSERT" && values)))
                { all.Add(cur); cur = new List<string>(); kind = null; values = false; }
                if (kind == null && !Blank(tok)) kind = tok.ToUpperInvariant();
                if (Word(tok, "VALUES") || Word(tok, "DEFAULT")) values = true;
                if (tok == "(") depth++;
                if (tok == ")") depth--;
                cur.Add(tok);
            }
            all.Add(cur);
            return all;
        }

        /// <summary>Translates tokens up to the ')' closing this scope; a TOP in this scope's SELECT becomes LIMIT at its end.</summary>
        static string Scope(List<string> t, ref int i)
        {
            var sb = new StringBuilder();
            string limit = null;
            while (i < t.Count && t[i] != ")")
            {
                string tok = t[i];
                int j = Next(t, i + 1);
                if (tok == "(") { i++; sb.Append('(').Append(Scope(t, ref i)).Append(')'); i++; }
                else if (Word(tok, "SELECT"))
                {
                    sb.Append(tok);
                    i++;
                    if (Word(At(t, j), "DISTINCT")) { sb.Append(" DISTINCT"); i = j + 1; j = Next(t, i); }
                    if (Word(At(t, j), "TOP"))
                    {
                        i = Next(t, j + 1);
                        if (At(t, i) == "(") { i++; limit = Scope(t, ref i); i++; }
                        else limit = t[i++];
                    }
                }
                else if (Word(tok, "OFFSET"))
                {
                    // OFFSET n ROWS [FETCH NEXT m ROWS ONLY] -> LIMIT m OFFSET n
                    i++;
                    string offset = UntilRows(t, ref i), fetch = "-1";
                    if (Word(At(t, Next(t, i)), "FETCH"))
                    {
                        i = Next(t, Next(t, i) + 1) + 1; // past NEXT/FIRST
                        fetch = UntilRows(t, ref i);
                        i = Next(t, i) + 1; // past ONLY
                    }
                    sb.Append(" LIMIT ").Append(fetch).Append(" OFFSET ").Append(offset).Append(' ');
                }
                else if ((Word(tok, "[dbo]") || Word(tok, "dbo")) && At(t, i + 1) == ".") i += 2;
                else if (tok.StartsWith("N'", StringComparison.OrdinalIgnoreCase)) { sb.Append(tok.Substring(1)); i++; }
                else if (Word(tok, "INSERT") && !Word(At(t, j), "INTO")) { sb.Append("INSERT INTO"); i++; }
                else if (Word(tok, "DELETE") && !Word(At(t, j), "FROM")) { sb.Append("DELETE FROM"); i++; }
                else if (Word(tok, "@@ROWCOUNT")) { sb.Append("changes()"); i++; }
                else if (At(t, j) == "(" && Function(tok.ToUpperInvariant(), t, ref i, sb)) { }
                else { sb.Append(tok); i++; }
            }
            if (limit != null) sb.Append(" LIMIT ").Append(limit);
            return sb.ToString();
        }

        /// <summary>Translates the tokens up to ROWS (or ROW) at this depth, and steps past it.</summary>
        static string UntilRows(List<string> t, ref int i)
        {
            int start = i, depth = 0;
            while (i < t.Count && !(depth == 0 && (Word(t[i], "ROWS") || Word(t[i], "ROW"))))
            {
                if (t[i] == "(") depth++;
                if (t[i] == ")") depth--;
                i++;
            }
            var part = t.GetRange(start, i - start);
            i++;
            int k = 0;
            return Scope(part, ref k).Trim();
        }

        /// <summary>Rewrites the T-SQL functions that SQLite lacks; false leaves the call as it is.</summary>
        static bool Function(string name, List<string> t, ref int i, StringBuilder sb)
        {
            switch (name)
            {
                case "GETDATE": case "SYSDATETIME": case "SCOPE_IDENTITY": case "DATEADD": case "CAST": case "CONVERT": break;
                default: return false;
            }
            // arguments: split the parenthesised tokens at top-level commas (and at AS for CAST)
            i = Next(t, i + 1) + 1;
            var args = new List<List<string>> { new List<string>() };
            for (int depth = 0; i < t.Count && (depth > 0 || t[i] != ")"); i++)
            {
                if (t[i] == "(") depth++;
                if (t[i] == ")") depth--;
                if (depth == 0 && (t[i] == "," || name == "CAST" && Word(t[i], "AS"))) args.Add(new List<string>());
                else args[args.Count - 1].Add(t[i]);
            }
            i++;
            var a = args.Select(x => { int k = 0; return Scope(x, ref k).Trim(); }).ToList();
            switch (name)
            {
                // GETDATE and SYSDATETIME give local time as text with fractional seconds, whereas
                // SQL Server returns datetime and datetime2 values.
                case "GETDATE": case "SYSDATETIME": sb.Append("strftime(" + Stamp + ",'now','localtime')"); break;
                // SCOPE_IDENTITY becomes SQLite's last_insert_rowid(), which gives the rowid of
                // the connection's latest insert.
                case "SCOPE_IDENTITY": sb.Append("last_insert_rowid()"); break;
                case "DATEADD": // only the day part is sent (DATEADD(day, 30, GETDATE()))
                    // Any datepart other than day, dd or d throws here, whereas SQL Server's
                    // DATEADD accepts all of its dateparts.
                    if (!new[] { "day", "dd", "d" }.Contains(a[0].ToLowerInvariant())) throw new NotSupportedException("DATEADD(" + a[0] + ", ...) is not supported by the SQL Server stand-in.");
                    sb.Append("strftime(" + Stamp + ", ").Append(a[2]).Append(", (").Append(a[1]).Append(") || ' days')");
                    break;
                default: // CAST(x AS type), CONVERT(type, x[, style])
                    // A third CONVERT argument (the style) is split off into a[2] but never used,
                    // whereas SQL Server uses the style to choose the format.
                    string type = name == "CAST" ? a[1] : a[0], value = name == "CAST" ? a[0] : a[1];
                    var bare = type.ToLowerInvariant();
                    // A target type starting with date or smalldatetime becomes the same timestamp
                    // text that GETDATE gives, time of day included, whereas SQL Server's date
                    // type holds no time.
                    if (bare.StartsWith("date") || bare.StartsWith("smalldatetime")) sb.Append("strftime(" + Stamp + ", ").Append(value).Append(')');
                    else sb.Append("CAST(").Append(value).Append(" AS ").Append(type.Replace("(max)", "").Replace("(MAX)", "")).Append(')');
                    break;
            }
            return true;
        }
    }

    /// <summary>
    /// The app's stored procedures live in the table __procedures(name, tablename, kind, keycolumn): kind insert runs
    /// INSERT of the parameters and returns the table's INTEGER PRIMARY KEY (its identity) named after it; update sets
    /// every parameter but the key where keycolumn = @keycolumn; delete deletes where keycolumn = @keycolumn.
    /// </summary>
    static class Procedures
    {
        /// <summary>
        /// Builds plain insert, update or delete statements from the procedure's __procedures row
        /// and the command's parameter names, and any other kind throws. SQL Server instead runs
        /// the procedure's own stored body.
        /// </summary>
        internal static List<string> Statements(SqliteConnection connection, string commandText, List<string> parameters)
        {
            var name = commandText.Replace("[dbo].", "").Replace("dbo.", "").Trim('[', ']', ' ');
            string table, kind, key;
            using (var c = new SqliteCommand("SELECT tablename, kind, keycolumn FROM __procedures WHERE name = @n", connection))
            {
                c.Parameters.Add(new SqliteParameter("@n", name));
                using (var r = c.ExecuteReader())
                {
                    if (!r.Read()) throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
                    table = r.GetString(0); kind = r.GetString(1); key = r.GetString(2);
                }
            }
            string identity = null;
            using (var c = new SqliteCommand("PRAGMA table_info([" + table + "])", connection))
            using (var r = c.ExecuteReader())
                while (r.Read())
                    if (Convert.ToInt32(r["pk"]) == 1 && string.Equals(Convert.ToString(r["type"]), "INTEGER", StringComparison.OrdinalIgnoreCase)) identity = Convert.ToString(r["name"]);
            var sets = parameters.Where(p => !p.Equals(key, StringComparison.OrdinalIgnoreCase) && !p.Equals(identity, StringComparison.OrdinalIgnoreCase));
            switch (kind)
            {
                case "insert":
                    var list = new List<string> { parameters.Count == 0 ? "INSERT INTO [" + table + "] DEFAULT VALUES"
                        : "INSERT INTO [" + table + "] (" + string.Join(", ", parameters.Select(p => "[" + p + "]")) + ") VALUES (" + string.Join(", ", parameters.Select(p => "@" + p)) + ")" };
                    if (identity != null) list.Add("SELECT [" + identity + "] AS [" + identity + "] FROM [" + table + "] WHERE rowid = last_insert_rowid()");
                    return list;
                case "update":
                    return new List<string> { "UPDATE [" + table + "] SET " + string.Join(", ", sets.Select(p => "[" + p + "] = @" + p)) + " WHERE [" + key + "] = @" + key };
                case "delete":
                    return new List<string> { "DELETE FROM [" + table + "] WHERE [" + key + "] = @" + key };
                default: throw new InvalidOperationException("Unknown procedure kind '" + kind + "' for '" + name + "'.");
            }
        }
    }
}
