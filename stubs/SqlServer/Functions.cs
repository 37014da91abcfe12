// Stand-in for Microsoft SQL Server: T-SQL built-in functions registered on each SQLite connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Registers scalar and aggregate functions named after T-SQL built-ins on a SQLite connection,
    /// so that T-SQL queries can run against SQLite. Some of these functions carry a tsql_ prefix.
    /// Date part names go through Part to one canonical name. The date functions read values
    /// through D and write them back with SqlType's formatting. Casts go through ConvertTo and
    /// SqlType's type parsing, and most functions give null on a null argument.
    /// </summary>
    public static class Functions
    {
        static bool IsNull(object v) => v == null || v is DBNull;

        static string Part(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                // iso_week, isowk and isoww fall into the Sunday-based week here, so
                // DATEPART(iso_week, ...) equals DATEPART(week, ...), unlike SQL Server, which
                // gives the ISO 8601 week number.
                case "week": case "wk": case "ww": case "iso_week": case "isowk": case "isoww": return "week";
                case "weekday": case "dw": case "w": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
                case "microsecond": case "mcs": return "microsecond";
                case "nanosecond": case "ns": return "nanosecond";
                default: throw new TsqlException(155, "'" + p + "' is not a recognized datepart option.", 15);
            }
        }

        // a datetime operand of '+' or '-' as days from 1900-01-01; a number is days already
        static double Days(object v) => v is string ? (SqlType.ToDateTime(v) - new DateTime(1900, 1, 1)).TotalDays : Convert.ToDouble(v, CultureInfo.InvariantCulture);

        // a default instance's folders: the data folder holds the databases (and their logs), backups go to Backup in it
        public static object ServerProperty(SqliteConnection c, string p)
        {
            string data = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(c.DataSource));
            switch ((p ?? "").ToLowerInvariant())
            {
                case "instancedefaultdatapath": case "instancedefaultlogpath": return data;
                case "instancedefaultbackuppath": return System.IO.Directory.CreateDirectory(System.IO.Path.Combine(data, "Backup")).FullName;
                // Any other property name gives null in this stub, unlike SQL Server, which also
                // answers names such as ProductVersion and Edition; asking for the backup path
                // creates the Backup folder.
                default: return null;
            }
        }

        static DateTime D(object v) => SqlType.ToDateTime(v is long l ? (object)(double)l : v);

        public static object DateAdd(string part, object n, object d)
        {
            if (IsNull(n) || IsNull(d)) return null;
            double num = Convert.ToDouble(n, CultureInfo.InvariantCulture);
            int k = (int)Math.Truncate(num);
            DateTime t = D(d);
            DateTime r;
            switch (Part(part))
            {
                case "year": r = t.AddYears(k); break;
                case "quarter": r = t.AddMonths(3 * k); break;
                case "month": r = t.AddMonths(k); break;
                case "dayofyear": case "day": case "weekday": r = t.AddDays(k); break;
                case "week": r = t.AddDays(7 * k); break;
                case "hour": r = t.AddHours(k); break;
                case "minute": r = t.AddMinutes(k); break;
                case "second": r = t.AddSeconds(k); break;
                case "millisecond": r = t.AddMilliseconds(k); break;
                case "microsecond": r = t.AddTicks(10L * k); break;
                default: r = t.AddTicks(k / 100); break;
            }
            if (d is string s && s.Length == 10 && s[4] == '-')
                return r.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            return SqlType.FormatDateTime(r);
        }

        public static object DateDiff(string part, object a, object b)
        {
            if (IsNull(a) || IsNull(b)) return null;
            DateTime x = D(a), y = D(b);
            switch (Part(part))
            {
                case "year": return (long)(y.Year - x.Year);
                case "quarter": return (long)((y.Year * 4 + (y.Month - 1) / 3) - (x.Year * 4 + (x.Month - 1) / 3));
                case "month": return (long)((y.Year * 12 + y.Month) - (x.Year * 12 + x.Month));
                case "dayofyear": case "day": case "weekday": return (long)(y.Date - x.Date).TotalDays;
                case "week":
                    {
                        // weeks start on Sunday
                        DateTime sx = x.Date.AddDays(-(int)x.DayOfWeek), sy = y.Date.AddDays(-(int)y.DayOfWeek);
                        return (long)((sy - sx).TotalDays / 7);
                    }
                case "hour": return (long)Math.Floor((Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)).TotalHours + 0.5);
                case "minute": return (long)Math.Floor((Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)).TotalMinutes + 0.5);
                case "second": return (long)Math.Floor((Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)).TotalSeconds + 0.5);
                case "millisecond": return (long)Math.Floor((Trunc(y, TimeSpan.TicksPerMillisecond) - Trunc(x, TimeSpan.TicksPerMillisecond)).TotalMilliseconds + 0.5);
                case "microsecond": return (y - x).Ticks / 10;
                default: return (y - x).Ticks * 100;
            }
        }

        static DateTime Trunc(DateTime d, long unit) => new DateTime(d.Ticks - d.Ticks % unit);

        public static object DatePart(string part, object d)
        {
            if (IsNull(d)) return null;
            DateTime t = D(d);
            switch (Part(part))
            {
                case "year": return (long)t.Year;
                case "quarter": return (long)((t.Month - 1) / 3 + 1);
                case "month": return (long)t.Month;
                case "dayofyear": return (long)t.DayOfYear;
                case "day": return (long)t.Day;
                case "week": return (long)((t.DayOfYear - 1 + (int)new DateTime(t.Year, 1, 1).DayOfWeek) / 7 + 1);
                // Sunday is always 1 here, whatever SET DATEFIRST says, unlike SQL Server, where
                // DATEFIRST shifts both weekday and week numbers.
                case "weekday": return (long)t.DayOfWeek + 1;
                case "hour": return (long)t.Hour;
                case "minute": return (long)t.Minute;
                case "second": return (long)t.Second;
                case "millisecond": return (long)t.Millisecond;
                case "microsecond": return (t.Ticks % TimeSpan.TicksPerSecond) / 10;
                default: return (t.Ticks % TimeSpan.TicksPerSecond) * 100;
            }
        }

        public static object DateName(string part, object d)
        {
            if (IsNull(d)) return null;
            DateTime t = D(d);
            switch (Part(part))
            {
                case "month": return t.ToString("MMMM", CultureInfo.InvariantCulture);
                case "weekday": return t.ToString("dddd", CultureInfo.InvariantCulture);
                default: return Convert.ToString(DatePart(part, d), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>CAST / CONVERT to a T-SQL type, with CONVERT's date styles for text.</summary>
        public static object ConvertTo(string typeName, object v, object style, bool tryOnly)
        {
            if (IsNull(v)) return null;
            var type = SqlType.Parse(typeName);
            if (type == null) throw new TsqlException(243, "Type " + typeName + " is not a defined system type.");
            try
            {
                if (type.IsText)
                {
                    string s;
                    if (v is string str && !IsNull(style) && SqlType.LooksLikeDateTime(str))
                        s = FormatDate(D(str), Convert.ToInt32(style, CultureInfo.InvariantCulture));
                    else if (v is double dbl)
                        s = FormatFloat(dbl, IsNull(style) ? 0 : Convert.ToInt32(style, CultureInfo.InvariantCulture));
                    else if (v is byte[] bytes)
                        s = type.Kind == Kind.NVarChar || type.Kind == Kind.NText ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
                    else
                        s = SqlType.ToText(v);
                    if (type.Length > 0 && s.Length > type.Length)
                        s = s.Substring(0, type.Length);
                    return s;
                }
                if (type.Kind == Kind.Int || type.Kind == Kind.BigInt || type.Kind == Kind.SmallInt || type.Kind == Kind.TinyInt)
                {
                    // A string cast to tinyint, smallint or int comes back as any long that
                    // parses, with no range check, unlike SQL Server, which fails on '300' as
                    // tinyint with an overflow error.
                    if (v is string si)
                    {
                        si = si.Trim();
                        if (!long.TryParse(si, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long li))
                            throw new TsqlException(245, "Conversion failed when converting the varchar value '" + si + "' to data type " + type + ".");
                        return li;
                    }
                }
                if ((type.IsDateLike || type.Kind == Kind.Time) && v is string sd && !IsNull(style))
                {
                    int st = Convert.ToInt32(style, CultureInfo.InvariantCulture);
                    if (TryParseStyled(sd, st, out DateTime styled))
                        return type.ToStorage(styled);
                }
                if (type.Kind == Kind.Decimal && v is string sdec)
                {
                    if (!decimal.TryParse(sdec.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal dec))
                        throw new TsqlException(8114, "Error converting data type varchar to numeric.");
                    // Gives a double rounded to the type's scale, not an exact decimal, and never
                    // checks the precision, unlike SQL Server, which raises an overflow when there
                    // are too many digits.
                    return (double)Math.Round(dec, type.Scale);
                }
                return type.ToStorage(v);
            }
            catch (Exception) when (tryOnly)
            {
                return null;
            }
        }

        static string FormatFloat(double d, int style)
        {
            if (style == 0)
            {
                // SQL Server's default shows up to 6 significant digits
                if (Math.Abs(d) >= 1e6 && Math.Abs(d) < 1e15 && d == Math.Floor(d) && Math.Abs(d) < 1e6) return d.ToString("0", CultureInfo.InvariantCulture);
                string g = d.ToString("G6", CultureInfo.InvariantCulture);
                return g.Replace("E+0", "e+00").Replace("E-0", "e-00").Replace("E+", "e+").Replace("E-", "e-");
            }
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        static bool TryParseStyled(string s, int style, out DateTime d)
        {
            string[] f;
            switch (style)
            {
                case 101: f = new[] { "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss" }; break;
                case 103: f = new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm" }; break;
                case 104: f = new[] { "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss" }; break;
                case 105: f = new[] { "dd-MM-yyyy", "dd-MM-yyyy HH:mm:ss" }; break;
                case 112: f = new[] { "yyyyMMdd" }; break;
                default: return SqlType.TryParseDate(s, out d);
            }
            return DateTime.TryParseExact(s.Trim(), f, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) || SqlType.TryParseDate(s, out d);
        }

        static string FormatDate(DateTime d, int style)
        {
            var c = CultureInfo.InvariantCulture;
            switch (style)
            {
                case 1: return d.ToString("MM/dd/yy", c);
                case 101: return d.ToString("MM/dd/yyyy", c);
                case 2: return d.ToString("yy.MM.dd", c);
                case 102: return d.ToString("yyyy.MM.dd", c);
                case 3: return d.ToString("dd/MM/yy", c);
                case 103: return d.ToString("dd/MM/yyyy", c);
                case 4: return d.ToString("dd.MM.yy", c);
                case 104: return d.ToString("dd.MM.yyyy", c);
                case 5: return d.ToString("dd-MM-yy", c);
                case 105: return d.ToString("dd-MM-yyyy", c);
                case 106: return d.ToString("dd MMM yyyy", c);
                case 107: return d.ToString("MMM dd, yyyy", c);
                case 8: case 108: case 24: return d.ToString("HH:mm:ss", c);
                case 110: return d.ToString("MM-dd-yyyy", c);
                case 111: return d.ToString("yyyy/MM/dd", c);
                case 112: return d.ToString("yyyyMMdd", c);
                case 20: case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", c);
                case 21: case 121: case 25: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", c);
                case 23: return d.ToString("yyyy-MM-dd", c);
                case 126: case 127: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", c);
                case 113: case 13: return d.ToString("dd MMM yyyy HH:mm:ss:fff", c);
                case 114: case 14: return d.ToString("HH:mm:ss:fff", c);
                default: return d.ToString("MMM d yyyy h:mmtt", c);
            }
        }

        // name -> object id of the tables, views and procedures (stable across connections)
        public static long ObjectId(string name)
        {
            unchecked
            {
                int h = 17;
                foreach (char ch in name.ToLowerInvariant()) h = h * 31 + ch;
                return Math.Abs((long)h) % 2000000000 + 1000;
            }
        }

        public static string ObjectName(string name)
        {
            if (name == null) return null;
            var parts = name.Split('.');
            return parts[parts.Length - 1].Trim('[', ']', '"');
        }

        public static void Register(SqliteConnection c)
        {
            c.CreateFunction("dateadd", (string p, object n, object d) => DateAdd(p, n, d));
            c.CreateFunction("datediff", (string p, object a, object b) => DateDiff(p, a, b));
            c.CreateFunction("datediff_big", (string p, object a, object b) => DateDiff(p, a, b));
            c.CreateFunction("datepart", (string p, object d) => DatePart(p, d));
            c.CreateFunction("datename", (string p, object d) => DateName(p, d));
            c.CreateFunction("datetrunc", (string p, object d) =>
            {
                if (IsNull(d)) return null;
                var t = D(d);
                // Only year, month, day, hour, minute and second truncate here; quarter, week,
                // millisecond and every other accepted part return the value unchanged, unlike SQL
                // Server's DATETRUNC.
                switch (Part(p))
                {
                    case "year": t = new DateTime(t.Year, 1, 1); break;
                    case "month": t = new DateTime(t.Year, t.Month, 1); break;
                    case "day": t = t.Date; break;
                    case "hour": t = Trunc(t, TimeSpan.TicksPerHour); break;
                    case "minute": t = Trunc(t, TimeSpan.TicksPerMinute); break;
                    case "second": t = Trunc(t, TimeSpan.TicksPerSecond); break;
                }
                return (object)SqlType.FormatDateTime(t);
            });
            c.CreateFunction("year", (object d) => DatePart("year", d));
            c.CreateFunction("month", (object d) => DatePart("month", d));
            c.CreateFunction("day", (object d) => DatePart("day", d));
            // Only the one-argument form exists here, unlike SQL Server's EOMONTH, which also
            // takes a number of months to add.
            c.CreateFunction("eomonth", (object d) =>
            {
                if (IsNull(d)) return null;
                var t = D(d);
                return (object)new DateTime(t.Year, t.Month, DateTime.DaysInMonth(t.Year, t.Month)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            });
            c.CreateFunction("tsql_convert", (string t, object v) => ConvertTo(t, v, null, false));
            c.CreateFunction("tsql_convert", (string t, object v, object s) => ConvertTo(t, v, s, false));
            c.CreateFunction("tsql_tryconvert", (string t, object v) => ConvertTo(t, v, null, true));
            c.CreateFunction("tsql_tryconvert", (string t, object v, object s) => ConvertTo(t, v, s, true));
            c.CreateFunction("tsql_len", (object v) => IsNull(v) ? null : (object)(long)SqlType.ToText(v).TrimEnd(' ').Length);
            // Counts text at two bytes per character and any value that is not text or bytes as 8,
            // unlike SQL Server, where varchar counts one byte per character and an int counts 4.
            c.CreateFunction("datalength", (object v) => IsNull(v) ? null : v is byte[] b ? (object)(long)b.Length : v is string s ? (long)s.Length * 2 : (long)8);
            c.CreateFunction("charindex", (object f, object s) => IsNull(f) || IsNull(s) ? null : (object)(long)(SqlType.ToText(s).IndexOf(SqlType.ToText(f), StringComparison.OrdinalIgnoreCase) + 1));
            c.CreateFunction("charindex", (object f, object s, object start) =>
            {
                if (IsNull(f) || IsNull(s)) return null;
                string str = SqlType.ToText(s);
                int st = Math.Max(0, Convert.ToInt32(start) - 1);
                if (st > str.Length) return (object)0L;
                return (long)(str.IndexOf(SqlType.ToText(f), st, StringComparison.OrdinalIgnoreCase) + 1);
            });
            c.CreateFunction("tsql_left", (object s, object n) => IsNull(s) || IsNull(n) ? null : (object)new string(SqlType.ToText(s).Take(Math.Max(0, Convert.ToInt32(n))).ToArray()));
            c.CreateFunction("tsql_right", (object s, object n) =>
            {
                if (IsNull(s) || IsNull(n)) return null;
                string str = SqlType.ToText(s);
                int k = Math.Min(str.Length, Math.Max(0, Convert.ToInt32(n)));
                return (object)str.Substring(str.Length - k);
            });
            c.CreateFunction("replicate", (object s, object n) => IsNull(s) || IsNull(n) ? null : (object)string.Concat(Enumerable.Repeat(SqlType.ToText(s), Math.Max(0, Convert.ToInt32(n)))));
            c.CreateFunction("space", (object n) => IsNull(n) ? null : (object)new string(' ', Math.Max(0, Convert.ToInt32(n))));
            c.CreateFunction("reverse", (object s) => IsNull(s) ? null : (object)new string(SqlType.ToText(s).Reverse().ToArray()));
            c.CreateFunction("quotename", (object s) => IsNull(s) ? null : (object)("[" + SqlType.ToText(s).Replace("]", "]]") + "]"));
            c.CreateFunction("stuff", (object s, object start, object len, object rep) =>
            {
                if (IsNull(s) || IsNull(start) || IsNull(len)) return null;
                string str = SqlType.ToText(s);
                int st = Convert.ToInt32(start) - 1, l = Convert.ToInt32(len);
                if (st < 0 || st > str.Length || l < 0) return null;
                return (object)(str.Substring(0, st) + (IsNull(rep) ? "" : SqlType.ToText(rep)) + str.Substring(Math.Min(str.Length, st + l)));
            });
            c.CreateFunction("str", (object v) => IsNull(v) ? null : (object)Math.Round(Convert.ToDouble(v)).ToString(CultureInfo.InvariantCulture).PadLeft(10));
            c.CreateFunction("str", (object v, object len) => IsNull(v) ? null : (object)Math.Round(Convert.ToDouble(v)).ToString(CultureInfo.InvariantCulture).PadLeft(Convert.ToInt32(len)));
            c.CreateFunction("str", (object v, object len, object dec) => IsNull(v) ? null : (object)Convert.ToDouble(v).ToString("F" + Convert.ToInt32(dec), CultureInfo.InvariantCulture).PadLeft(Convert.ToInt32(len)));
            c.CreateFunction("newid", () => Guid.NewGuid().ToString("D").ToUpperInvariant(), false);
            c.CreateFunction("tsql_dateplus", (object a, object b) => IsNull(a) || IsNull(b) ? null : (object)SqlType.FormatDateTime(SqlType.ToDateTime(Days(a) + Days(b))));
            c.CreateFunction("tsql_dateminus", (object a, object b) => IsNull(a) || IsNull(b) ? null : (object)SqlType.FormatDateTime(SqlType.ToDateTime(Days(a) - Days(b))));
            c.CreateFunction("serverproperty", (string p) => ServerProperty(c, p));
            // text compares without regard to case here, as under this collation
            c.CreateFunction("databasepropertyex", (object db, string p) => string.Equals(p, "Collation", StringComparison.OrdinalIgnoreCase) ? "SQL_Latin1_General_CP1_CI_AS" : null);
            c.CreateFunction("isnumeric", (object v) => IsNull(v) ? 0L : v is long || v is double ? 1L : double.TryParse(SqlType.ToText(v), NumberStyles.Any, CultureInfo.InvariantCulture, out _) ? 1L : 0L);
            c.CreateFunction("isdate", (object v) => IsNull(v) ? 0L : v is string s && SqlType.TryParseDate(s, out _) ? 1L : 0L);
            c.CreateFunction("tsql_ceiling", (object v) => IsNull(v) ? null : v is long ? v : (object)Math.Ceiling(Convert.ToDouble(v)));
            c.CreateFunction("tsql_floor", (object v) => IsNull(v) ? null : v is long ? v : (object)Math.Floor(Convert.ToDouble(v)));
            c.CreateFunction("tsql_power", (object a, object b) => IsNull(a) || IsNull(b) ? null : a is long la && b is long lb && lb >= 0 ? (object)(long)Math.Pow(la, lb) : Math.Pow(Convert.ToDouble(a), Convert.ToDouble(b)));
            c.CreateFunction("tsql_sqrt", (object a) => IsNull(a) ? null : (object)Math.Sqrt(Convert.ToDouble(a)));
            c.CreateFunction("tsql_square", (object a) => IsNull(a) ? null : (object)(Convert.ToDouble(a) * Convert.ToDouble(a)));
            c.CreateFunction("tsql_log", (object a) => IsNull(a) ? null : (object)Math.Log(Convert.ToDouble(a)));
            c.CreateFunction("tsql_log", (object a, object b) => IsNull(a) ? null : (object)Math.Log(Convert.ToDouble(a), Convert.ToDouble(b)));
            c.CreateFunction("tsql_log10", (object a) => IsNull(a) ? null : (object)Math.Log10(Convert.ToDouble(a)));
            c.CreateFunction("tsql_exp", (object a) => IsNull(a) ? null : (object)Math.Exp(Convert.ToDouble(a)));
            c.CreateFunction("tsql_pi", () => Math.PI);
            c.CreateFunction("tsql_round", (object v, object n) => Round(v, n, null));
            c.CreateFunction("tsql_round", (object v, object n, object f) => Round(v, n, f));
            c.CreateFunction("format", (object v, object fmt) =>
            {
                if (IsNull(v) || IsNull(fmt)) return null;
                string f = SqlType.ToText(fmt);
                if (v is string s && SqlType.LooksLikeDateTime(s)) return (object)D(s).ToString(f, CultureInfo.InvariantCulture);
                if (v is long l) return l.ToString(f, CultureInfo.InvariantCulture);
                if (v is double d) return d.ToString(f, CultureInfo.InvariantCulture);
                return SqlType.ToText(v);
            });
            c.CreateFunction("format", (object v, object fmt, object culture) =>
            {
                if (IsNull(v) || IsNull(fmt)) return null;
                // Ignores the culture argument and always uses the invariant culture, unlike SQL
                // Server's FORMAT, which formats for the named culture.
                var ci = CultureInfo.InvariantCulture;
                string f = SqlType.ToText(fmt);
                if (v is string s && SqlType.LooksLikeDateTime(s)) return (object)D(s).ToString(f, ci);
                if (v is long l) return l.ToString(f, ci);
                if (v is double d) return d.ToString(f, ci);
                return SqlType.ToText(v);
            });
            // Every name gets an id, whether or not such an object exists, unlike SQL Server's
            // OBJECT_ID, which gives null for an unknown name.
            c.CreateFunction("tsql_objid", (object n) => IsNull(n) ? null : (object)ObjectId(ObjectName(SqlType.ToText(n))));
            c.CreateFunction("tsql_objname", (object n) => IsNull(n) ? null : ObjectName(SqlType.ToText(n)));
            c.CreateFunction("tsql_bit", (object v) => IsNull(v) ? null : (object)(Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0 ? 1L : 0L));

            RegisterStat(c, "tsql_stdev", (n, v) => n < 2 ? (double?)null : Math.Sqrt(Math.Max(0, v / (n - 1))));
            RegisterStat(c, "tsql_stdevp", (n, v) => n < 1 ? (double?)null : Math.Sqrt(Math.Max(0, v / n)));
            RegisterStat(c, "tsql_var", (n, v) => n < 2 ? (double?)null : v / (n - 1));
            RegisterStat(c, "tsql_varp", (n, v) => n < 1 ? (double?)null : v / n);
        }

        // final gets the count and the sum of squared deviations from the mean
        static void RegisterStat(SqliteConnection c, string name, Func<long, double, double?> final)
        {
            c.CreateAggregate<object, (long n, double s, double ss), object>(name, (0L, 0.0, 0.0),
                (acc, v) =>
                {
                    if (IsNull(v)) return acc;
                    double x = Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    return (acc.n + 1, acc.s + x, acc.ss + x * x);
                },
                acc =>
                {
                    double dev = acc.n == 0 ? 0 : acc.ss - acc.s * acc.s / acc.n;
                    var r = final(acc.n, dev);
                    return r.HasValue ? (object)r.Value : null;
                });
        }

        static object Round(object v, object n, object f)
        {
            if (IsNull(v) || IsNull(n)) return null;
            int digits = Convert.ToInt32(n);
            bool truncate = !IsNull(f) && Convert.ToInt32(f) != 0;
            if (v is long l)
            {
                if (digits >= 0) return l;
                long p = (long)Math.Pow(10, -digits);
                return truncate ? l / p * p : (long)(Math.Round((double)l / p, MidpointRounding.AwayFromZero) * p);
            }
            double d = Convert.ToDouble(v, CultureInfo.InvariantCulture);
            if (digits < 0)
            {
                double p = Math.Pow(10, -digits);
                return truncate ? Math.Truncate(d / p) * p : Math.Round(d / p, MidpointRounding.AwayFromZero) * p;
            }
            if (truncate)
            {
                double p = Math.Pow(10, digits);
                return Math.Truncate(d * p) / p;
            }
            return (double)Math.Round((decimal)d, Math.Min(digits, 28), MidpointRounding.AwayFromZero);
        }
    }
}
