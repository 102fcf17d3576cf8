// Stand-in for System.Data.OleDb (see OleDbConnection.cs): the Jet functions the program's SQL calls, as SQLite functions.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetFunctions
    {
        private static bool registered;

        /// <summary>
        /// Dates are kept as text in this form, which sorts and compares as dates do.
        /// </summary>
        public static string FormatDate(DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static void Register()
        {
            if (registered)
                return;
            registered = true;
            foreach (Type t in typeof(JetFunctions).GetNestedTypes(Reflection.BindingFlags.NonPublic))
                SqliteFunction.RegisterFunction(t);
        }

        private static object Date(object v)
        {
            if (v == null || v is DBNull)
                return null;
            if (v is DateTime)
                return v;
            DateTime d;
            return DateTime.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? (object)d : null;
        }

        private static object Text(object d)
        {
            return d == null ? null : FormatDate((DateTime)d);
        }

        private static DateTime Add(string interval, double n, DateTime d)
        {
            // Any interval but "yyyy" adds days, unlike Jet's DateAdd, where "m" adds months and
            // "h" adds hours.
            return interval.ToLowerInvariant() == "yyyy" ? d.AddYears((int)n) : d.AddDays(n);
        }

        [SqliteFunction(Name = "jet_isnull", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class IsNull : SqliteFunction
        {
            public override object Invoke(object[] args) { return args[0] == null || args[0] is DBNull ? 1 : 0; }
        }

        [SqliteFunction(Name = "jet_date", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class Today : SqliteFunction
        {
            public override object Invoke(object[] args) { return FormatDate(DateTime.Today); }
        }

        [SqliteFunction(Name = "jet_now", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class Now : SqliteFunction
        {
            public override object Invoke(object[] args) { return FormatDate(DateTime.Now); }
        }

        [SqliteFunction(Name = "jet_year", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Year : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object d = Date(args[0]);
                return d == null ? null : (object)((DateTime)d).Year;
            }
        }

        [SqliteFunction(Name = "jet_cdate", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class CDate : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                DateTime d;
                string s = Convert.ToString(args[0], CultureInfo.InvariantCulture);
                if (DateTime.TryParseExact(s, "MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    return FormatDate(d);
                return Text(Date(args[0]));
            }
        }

        [SqliteFunction(Name = "jet_dateadd", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class DateAdd : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object d = Date(args[2]);
                return d == null ? null : FormatDate(Add(Convert.ToString(args[0]), Convert.ToDouble(args[1]), (DateTime)d));
            }
        }

        [SqliteFunction(Name = "jet_datediff", Arguments = 3, FuncType = FunctionType.Scalar)]
        private class DateDiff : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                // The interval in args[0] is ignored, and the result is always whole days, unlike
                // Jet's DateDiff.
                object a = Date(args[1]), b = Date(args[2]);
                if (a == null || b == null)
                    return null;
                return (long)(((DateTime)b).Date - ((DateTime)a).Date).TotalDays;
            }
        }

        /// <summary>
        /// Format(date, "yyyy-mm-dd"): in Jet "mm" is the month unless it follows hours.
        /// </summary>
        [SqliteFunction(Name = "jet_format", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Format : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object d = Date(args[0]);
                // A value that is not a date comes back unformatted, unlike Jet's Format, which
                // also formats numbers.
                if (d == null)
                    return args[0];
                string f = Convert.ToString(args[1]).Replace("mm", "MM").Replace("h:MM", "h:mm").Replace("nn", "mm");
                return ((DateTime)d).ToString(f, CultureInfo.InvariantCulture);
            }
        }

        [SqliteFunction(Name = "jet_val", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Val : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                string s = Convert.ToString(args[0], CultureInfo.InvariantCulture).Trim();
                int n = 0;
                // Reading stops at the first other character, such as a space, unlike Jet's Val,
                // which skips blanks.
                while (n < s.Length && (char.IsDigit(s[n]) || s[n] == '.' || (n == 0 && s[n] == '-')))
                    n++;
                double v;
                return double.TryParse(s.Substring(0, n), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
            }
        }

        [SqliteFunction(Name = "jet_left", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Left : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull)
                    return null;
                string s = Convert.ToString(args[0], CultureInfo.InvariantCulture);
                int n = Convert.ToInt32(args[1]);
                return s.Length <= n ? s : s.Substring(0, n);
            }
        }
    }
}
