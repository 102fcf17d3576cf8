// Stand-in for System.Data.OleDb (see OleDbConnection.cs): rewrites the Jet SQL the program sends into SQLite SQL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        private const RegexOptions CI = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private static readonly string[] Functions = { "isnull", "datediff", "dateadd", "format", "cdate", "date", "now", "year", "val", "left" };

        /// <summary>
        /// Jet SQL to SQLite SQL; the distinct @name markers become @p0, @p1, ... in order of first appearance.
        /// </summary>
        public static string Translate(string sql, out List<string> names)
        {
            List<string> literals = new List<string>();
            StringBuilder sb = new StringBuilder();
            // string literals are set aside; "..." is a string in Jet
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    int j = i + 1;
                    StringBuilder lit = new StringBuilder();
                    while (j < sql.Length)
                    {
                        if (sql[j] == c)
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == c) { lit.Append(c); j += 2; continue; }
                            break;
                        }
                        lit.Append(sql[j++]);
                    }
                    literals.Add("'" + lit.ToString().Replace("'", "''") + "'");
                    sb.Append('\u0001').Append(literals.Count - 1).Append('\u0002');
                    i = j;
                }
                else if (c == '#' && Regex.IsMatch(sql.Substring(i), @"^#[^#\r\n]{6,30}#"))
                {
                    int j = sql.IndexOf('#', i + 1);
                    DateTime d;
                    string text = sql.Substring(i + 1, j - i - 1);
                    literals.Add(DateTime.TryParse(text, out d) ? "'" + JetFunctions.FormatDate(d) + "'" : "'" + text + "'");
                    sb.Append('\u0001').Append(literals.Count - 1).Append('\u0002');
                    i = j;
                }
                else
                    sb.Append(c);
            }
            string s = sb.ToString();

            List<string> found = new List<string>();
            s = Regex.Replace(s, @"@(\w+)", m =>
            {
                string key = m.Groups[1].Value.ToLowerInvariant();
                int k = found.IndexOf(key);
                if (k < 0) { found.Add(key); k = found.Count - 1; }
                return "@p" + k;
            });
            names = found.ConvertAll(n => "@p" + found.IndexOf(n));

            s = Regex.Replace(s, @"\bdelete\s+\*\s+from\b", "DELETE FROM", CI);
            s = Regex.Replace(s, @"(=|<>)\s*yes\b", "$1 1", CI);
            s = Regex.Replace(s, @"(=|<>)\s*no\b", "$1 0", CI);
            s = Regex.Replace(s, @"(?<![\w\.\[])left\s*\(([^,()]+)\+([^,()]+),", "left($1||$2,", CI);
            s = Regex.Replace(s, @"(?<![\w\.\[])len\s*\(", "length(", CI);
            foreach (string f in Functions)
                s = Regex.Replace(s, @"(?<![\w\.\[])" + f + @"\s*\(", "jet_" + f + "(", CI);
            // a RIGHT JOIN in a union branch gives wrong rows in this SQLite: swap it for the same LEFT JOIN
            s = Regex.Replace(s, @"\bfrom\s+(\[?\w+\]?)\s+(?:as\s+)?(\w+)\s+right\s+join\s+(\[?\w+\]?)\s+(?:as\s+)?(\w+)\s+on\b", "from $3 $4 left join $1 $2 on", CI);
            s = Regex.Replace(s, @"\bunion\s+all\s*\(\s*select\b", "union all select * from (select", CI);
            s = UpdateJoin(s);
            s = Top(s);

            return Regex.Replace(s, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>
        /// UPDATE a x INNER JOIN b y ON c SET x.f=... WHERE w  =>  UPDATE a AS x SET f=... FROM b AS y WHERE (c) AND (w)
        /// </summary>
        private static string UpdateJoin(string s)
        {
            Match m = Regex.Match(s, @"^\s*update\s+(\[?[\w]+\]?)\s+(?:as\s+)?(\w+)\s+inner\s+join\s+(\[?[\w]+\]?)\s+(?:as\s+)?(\w+)\s+on\s+(.*?)\s+set\s+(.*?)(?:\s+where\s+(.*))?$", CI);
            if (!m.Success)
                return s;
            string alias = m.Groups[2].Value;
            string set = Regex.Replace(m.Groups[6].Value, @"(^|,)\s*" + alias + @"\.(\[?\w+\]?)\s*=", "$1$2=", CI);
            string where = "(" + m.Groups[5].Value + ")" + (m.Groups[7].Success ? " AND (" + m.Groups[7].Value + ")" : "");
            return string.Format("UPDATE {0} AS {1} SET {2} FROM {3} AS {4} WHERE {5}", m.Groups[1].Value, alias, set, m.Groups[3].Value, m.Groups[4].Value, where);
        }

        /// <summary>
        /// SELECT TOP n ... => SELECT ... LIMIT n at the end of that select (before its closing parenthesis); TOP 100 PERCENT is dropped.
        /// </summary>
        private static string Top(string s)
        {
            Regex top = new Regex(@"\bselect\s+(distinct\s+)?top\s+(100\s+percent|\d+)\s", CI);
            Match m;
            while ((m = top.Match(s)).Success)
            {
                string n = m.Groups[2].Value;
                int start = m.Index + m.Length;
                int depth = 0, end = s.Length;
                for (int i = start; i < s.Length; i++)
                {
                    if (s[i] == '(') depth++;
                    else if (s[i] == ')' && --depth < 0) { end = i; break; }
                    else if (depth == 0 && Regex.IsMatch(s.Substring(i), @"^\bunion\b", CI)) { end = i; break; }
                }
                string head = "select " + m.Groups[1].Value + " ";
                string body = s.Substring(start, end - start);
                string limit = n.ToLowerInvariant().Contains("percent") ? "" : " LIMIT " + n + " ";
                s = s.Substring(0, m.Index) + head + body + limit + s.Substring(end);
            }
            return s;
        }
    }
}
