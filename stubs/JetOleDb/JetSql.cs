// Stands in for the Jet OLE DB provider's SQL engine: turns a Jet statement into SQLite ones and
// registers the Jet functions the SQL calls (Now, Date, CDate, CStr, DateAdd, DateDiff, Weekday,
// Mid, Format, Int; IIf is SQLite's own). Dates are kept as sortable text "yyyy-MM-dd HH:mm:ss",
// True as -1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

internal static class JetSql
{
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    internal static string Text(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss", Inv);

    // "Provider=...; Data Source = C:\dir\a.mdb;" gives the file, with the separators of this system.
    internal static string DataSource(string connectionString)
    {
        foreach (string part in (connectionString ?? "").Split(';'))
        {
            int eq = part.IndexOf('=');
            if (eq > 0 && string.Equals(part.Substring(0, eq).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
                return part.Substring(eq + 1).Trim().Trim('"').Replace('\\', Path.DirectorySeparatorChar);
        }
        return "";
    }

    internal static void RegisterFunctions()
    {
        foreach (Type t in typeof(JetSql).GetNestedTypes(BindingFlags.NonPublic).Where(t => t.IsSubclassOf(typeof(SqliteFunction))))
            SqliteFunction.RegisterFunction(t);
    }

    internal static List<string> Translate(string sql, List<string> names)
    {
        List<string> t = Tokenize(sql);
        for (int i = 0; i < t.Count; i++)
        {
            string s = t[i];
            // In Jet, + joins text whatever its operands are. Here it becomes || only when a
            // neighbouring token is a quoted literal, so + between two text columns stays numeric
            // addition in SQLite.
            if (s == "+" && (Near(t, i, -1).StartsWith("'") || Near(t, i, 1).StartsWith("'")))
                t[i] = "||";
            else if (s[0] == '#')
                t[i] = "'" + Text(ToDate(s.Trim('#'))) + "'";
            else if (s[0] == '@')
            {
                int k = names.FindIndex(n => string.Equals(n, s, StringComparison.OrdinalIgnoreCase));
                if (k < 0)
                    names.Add(s);
                t[i] = "@p" + (k < 0 ? names.Count - 1 : k);
            }
            else if ((Is(s, "true") || Is(s, "false")) && Near(t, i, -1) != ".")
                t[i] = Is(s, "true") ? "-1" : "0";
        }
        return Statement(t);
    }

    // Jet DDL and multi-table UPDATE in SQLite terms. Jet index names are per table; a Memo column
    // becomes text, so its values keep text affinity.
    private static List<string> Statement(List<string> t)
    {
        List<int> w = Enumerable.Range(0, t.Count).Where(i => !char.IsWhiteSpace(t[i][0])).ToList();
        Func<int, string> W = k => k < w.Count ? t[w[k]].ToUpperInvariant() : "";
        Func<int, string> Rest = k => k < w.Count ? string.Concat(t.Skip(w[k])) : "";
        if (W(0) == "ALTER" || W(0) == "CREATE")
            t = t.Select(s => Is(s, "memo") ? "text" : s).ToList();
        if (W(0) == "ALTER" && W(1) == "TABLE")
        {
            string table = t[w[2]];
            int c = W(4) == "COLUMN" ? 5 : 4;
            if (W(3) == "ALTER")
                return W(c + 1) == "COUNTER"
                    ? new List<string> { "DELETE FROM sqlite_sequence WHERE name = '" + Name(table) + "' COLLATE NOCASE" }
                    : new List<string>();
            if (W(3) == "DROP" && W(4) == "CONSTRAINT")
                return new List<string> { "DROP INDEX " + Index(table, t[w[5]]) };
            string op = W(3) == "ADD" ? " ADD COLUMN " : " DROP COLUMN ";
            return SplitTop(t, w[c]).Select(part => "ALTER TABLE " + table + op + part).ToList();
        }
        if (W(0) == "DROP" && W(1) == "INDEX" && W(3) == "ON")
            return new List<string> { "DROP INDEX " + Index(t[w[4]], t[w[2]]) };
        if (W(0) == "CREATE" && W(1) == "INDEX")
            t[w[2]] = Index(t[w[4]], t[w[2]]);
        if (W(0) == "CREATE" && W(1) == "TABLE")
            for (int k = 0; k < w.Count; k++)
                if (W(k) == "COUNTER")
                {
                    int end = W(k + 1) == "(" ? w.FindIndex(k, i => t[i] == ")") : k;
                    if (W(end + 1) == "PRIMARY" && W(end + 2) == "KEY")
                        end += 2;
                    for (int i = w[k] + 1; i <= w[end]; i++)
                        t[i] = "";
                    t[w[k]] = "INTEGER PRIMARY KEY AUTOINCREMENT";
                }
        int set = Enumerable.Range(0, w.Count).FirstOrDefault(k => W(k) == "SET");
        int comma = Enumerable.Range(1, set).FirstOrDefault(k => W(k) == ",");
        if (W(0) == "UPDATE" && comma > 0)
        {
            // UPDATE a X, b Y SET X.f = ... WHERE ...  =>  UPDATE a AS X SET f = ... FROM b Y WHERE ...
            int where = Enumerable.Range(set, w.Count - set).FirstOrDefault(k => W(k) == "WHERE");
            string target = t[w[1]] + " AS " + t[w[2]];
            string from = string.Concat(t.Skip(w[comma] + 1).Take(w[set] - w[comma] - 1));
            string assign = string.Join(",", SplitTop(t, w[set] + 1, where > 0 ? w[where] : t.Count)
                .Select(a => a.Contains('=') && a.IndexOf('.') >= 0 && a.IndexOf('.') < a.IndexOf('=') ? a.Substring(a.IndexOf('.') + 1) : a));
            return new List<string> { "UPDATE " + target + " SET " + assign + " FROM " + from + " " + (where > 0 ? Rest(where) : "") };
        }
        return new List<string> { string.Concat(t) };
    }

    // The tokens from..to split at commas outside parentheses.
    private static List<string> SplitTop(List<string> t, int from, int to = -1)
    {
        var parts = new List<string> { "" };
        int depth = 0;
        for (int i = from; i < (to < 0 ? t.Count : to); i++)
        {
            depth += t[i] == "(" ? 1 : t[i] == ")" ? -1 : 0;
            if (t[i] == "," && depth == 0)
                parts.Add("");
            else
                parts[parts.Count - 1] += t[i];
        }
        return parts.Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
    }

    private static string Name(string ident) => ident.Trim('[', ']');

    private static string Index(string table, string index) => "[" + Name(table) + "_" + Name(index) + "]";

    private static bool Is(string s, string word) => string.Equals(s, word, StringComparison.OrdinalIgnoreCase);

    private static string Near(List<string> t, int i, int step)
    {
        for (i += step; i >= 0 && i < t.Count; i += step)
            if (!char.IsWhiteSpace(t[i][0]))
                return t[i];
        return "";
    }

    // Tokens: 'text', #date#, [name], @param, words, numbers, runs of white space, single characters.
    private static List<string> Tokenize(string sql)
    {
        var t = new List<string>();
        for (int i = 0, j; i < sql.Length; i = j)
        {
            char c = sql[i];
            j = i + 1;
            if (c == '\'')
            {
                while (j < sql.Length && (sql[j] != '\'' || (j + 1 < sql.Length && sql[j + 1] == '\'' && ++j > 0)))
                    j++;
                j++;
            }
            else if (c == '#' || c == '[')
            {
                j = sql.IndexOf(c == '#' ? '#' : ']', j) + 1;
                if (j == 0)
                    j = sql.Length;
            }
            else if (char.IsWhiteSpace(c))
                while (j < sql.Length && char.IsWhiteSpace(sql[j]))
                    j++;
            else if (char.IsLetterOrDigit(c) || c == '_' || c == '@')
                while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_'))
                    j++;
            t.Add(sql.Substring(i, Math.Min(j, sql.Length) - i));
        }
        return t;
    }

    private static bool Null(object v) => v == null || v is DBNull;

    // A Jet date from text: sortable, US (as in #literals#) or this system's form.
    private static DateTime ToDate(object v)
    {
        if (v is DateTime d)
            return d;
        string s = Convert.ToString(v, Inv);
        if (DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d) || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d))
            return d;
        throw new FormatException("Data type mismatch in criteria expression: " + s);
    }

    private static bool IsDateText(object v, out DateTime d) =>
        DateTime.TryParseExact(v as string ?? "", "yyyy-MM-dd HH:mm:ss", Inv, DateTimeStyles.None, out d);

    [SqliteFunction(Name = "Now", Arguments = 0, FuncType = FunctionType.Scalar)]
    private class Now : SqliteFunction
    {
        public override object Invoke(object[] a) => Text(DateTime.Now);
    }

    [SqliteFunction(Name = "Date", Arguments = 0, FuncType = FunctionType.Scalar)]
    private class Today : SqliteFunction
    {
        public override object Invoke(object[] a) => Text(DateTime.Today);
    }

    [SqliteFunction(Name = "CDate", Arguments = 1, FuncType = FunctionType.Scalar)]
    private class CDate : SqliteFunction
    {
        public override object Invoke(object[] a) => Null(a[0]) ? null : Text(ToDate(a[0]));
    }

    // A date at midnight shows its date only, as Jet's CStr does.
    [SqliteFunction(Name = "CStr", Arguments = 1, FuncType = FunctionType.Scalar)]
    private class CStr : SqliteFunction
    {
        /// <summary>
        /// Jet's CStr writes a date in the system's short date form. This stub writes yyyy-MM-dd at
        /// midnight, and otherwise the stored yyyy-MM-dd HH:mm:ss text unchanged.
        /// </summary>
        public override object Invoke(object[] a) =>
            Null(a[0]) ? null : IsDateText(a[0], out DateTime d) && d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy-MM-dd", Inv) : Convert.ToString(a[0], Inv);
    }

    [SqliteFunction(Name = "DateAdd", Arguments = 3, FuncType = FunctionType.Scalar)]
    private class DateAdd : SqliteFunction
    {
        public override object Invoke(object[] a)
        {
            if (Null(a[1]) || Null(a[2]))
                return null;
            DateTime d = ToDate(a[2]);
            int n = Convert.ToInt32(a[1], Inv);
            // Jet's DateAdd also takes intervals such as "yyyy", "m", "h" and "s". This stub adds
            // minutes for "n" and days for every other interval, so DateAdd('h', 2, ...) moves the
            // date by two days.
            return Text(Is(Convert.ToString(a[0]), "n") ? d.AddMinutes(n) : d.AddDays(n));
        }
    }

    // Counts the minute ('n') or day boundaries between the two dates.
    [SqliteFunction(Name = "DateDiff", Arguments = 3, FuncType = FunctionType.Scalar)]
    private class DateDiff : SqliteFunction
    {
        public override object Invoke(object[] a)
        {
            if (Null(a[1]) || Null(a[2]))
                return null;
            // Every interval but "n" counts day boundaries, unlike Jet's DateDiff, which also
            // counts hours, months, years and others. For example, "h" from 2024-05-06 23:00 to
            // 2024-05-07 01:00 gives 1 here, where Jet gives 2.
            long unit = Is(Convert.ToString(a[0]), "n") ? TimeSpan.TicksPerMinute : TimeSpan.TicksPerDay;
            return ToDate(a[2]).Ticks / unit - ToDate(a[1]).Ticks / unit;
        }
    }

    // 1 = Sunday.
    [SqliteFunction(Name = "Weekday", Arguments = 1, FuncType = FunctionType.Scalar)]
    private class Weekday : SqliteFunction
    {
        public override object Invoke(object[] a) => Null(a[0]) ? null : (object)((long)ToDate(a[0]).DayOfWeek + 1);
    }

    /// <summary>
    /// Registered with exactly three arguments, unlike Jet's Mid, whose length argument is
    /// optional.
    /// </summary>
    [SqliteFunction(Name = "Mid", Arguments = 3, FuncType = FunctionType.Scalar)]
    private class Mid : SqliteFunction
    {
        public override object Invoke(object[] a)
        {
            if (Null(a[0]))
                return null;
            string s = Convert.ToString(a[0], Inv);
            int start = Math.Min(Convert.ToInt32(a[1]) - 1, s.Length);
            return s.Substring(start, Math.Min(Convert.ToInt32(a[2]), s.Length - start));
        }
    }

    // A date format of yyyy, m(m) (month) and d(d).
    [SqliteFunction(Name = "Format", Arguments = 2, FuncType = FunctionType.Scalar)]
    private class Format : SqliteFunction
    {
        /// <summary>
        /// Only 'm' is remapped, so Jet's 'nn' for minutes comes out as literal text. A value that
        /// is not a date throws FormatException, whereas Jet's Format also formats numbers and
        /// text.
        /// </summary>
        public override object Invoke(object[] a) =>
            Null(a[0]) ? null : ToDate(a[0]).ToString(Convert.ToString(a[1]).Replace('m', 'M'), Inv);
    }

    [SqliteFunction(Name = "Int", Arguments = 1, FuncType = FunctionType.Scalar)]
    private class Int : SqliteFunction
    {
        public override object Invoke(object[] a) => Null(a[0]) ? null : (object)(long)Math.Floor(Convert.ToDouble(a[0], Inv));
    }
}
