// Stand-in for Microsoft SQL Server: T-SQL data types and their TDS encoding (TYPE_INFO and values).
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    public enum Kind
    {
        Int, BigInt, SmallInt, TinyInt, Bit, Float, Real, Decimal, Money, SmallMoney,
        DateTime, SmallDateTime, DateTime2, Date, Time, DateTimeOffset,
        NVarChar, VarChar, NText, VarBinary, Guid, Null,
    }

    /// <summary>A T-SQL type as the stand-in sends and receives it.</summary>
    public sealed class SqlType
    {
        public Kind Kind;
        public int Length;      // characters or bytes; -1 = max
        public byte Precision = 18;
        public byte Scale;

        public SqlType(Kind kind, int length = 0, byte precision = 18, byte scale = 0)
        {
            Kind = kind; Length = length; Precision = precision; Scale = scale;
        }

        public static readonly SqlType Int = new SqlType(Kind.Int);
        public static readonly SqlType BigInt = new SqlType(Kind.BigInt);
        public static readonly SqlType Float = new SqlType(Kind.Float);
        public static readonly SqlType NVarChar = new SqlType(Kind.NVarChar, 4000);
        public static readonly SqlType DateTime = new SqlType(Kind.DateTime);
        public static readonly SqlType Identity = new SqlType(Kind.Decimal, 0, 38, 0);

        public bool IsText => Kind == Kind.NVarChar || Kind == Kind.VarChar || Kind == Kind.NText;
        public bool IsDateLike => Kind == Kind.DateTime || Kind == Kind.SmallDateTime || Kind == Kind.DateTime2 || Kind == Kind.Date || Kind == Kind.DateTimeOffset;

        /// <summary>Parses a T-SQL type name such as "nvarchar(50)", "decimal(10, 2)", "int". Null when unknown.</summary>
        public static SqlType Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            string t = text.Trim().Trim('[', ']', '"').ToLowerInvariant();
            string name = t, args = null;
            int p = t.IndexOf('(');
            if (p >= 0)
            {
                name = t.Substring(0, p).Trim().Trim('[', ']', '"');
                args = t.Substring(p + 1).TrimEnd(')', ' ');
            }
            if (name.StartsWith("dbo.") || name.StartsWith("sys."))
                name = name.Substring(4);
            int length = 1;
            byte prec = 18, scale = 0;
            if (args != null)
            {
                var parts = args.Split(',');
                if (parts[0].Trim() == "max")
                    length = -1;
                else if (int.TryParse(parts[0].Trim(), out int a))
                {
                    length = a < 0 ? -1 : a;
                    prec = (byte)Math.Max(1, Math.Min(38, a));
                }
                if (parts.Length > 1 && byte.TryParse(parts[1].Trim(), out byte b))
                    scale = b;
            }
            // Besides T-SQL names, this stub also accepts boolean, double without precision,
            // string and blob, which SQL Server rejects as unknown types. It turns xml and
            // sql_variant into nvarchar(max). It turns char, nchar and binary into their
            // variable-length forms, which get no padding, whereas SQL Server pads fixed-length
            // values. It turns timestamp and rowversion into a plain varbinary(8) that is never
            // filled in automatically, unlike SQL Server.
            switch (name)
            {
                case "int": case "integer": return new SqlType(Kind.Int);
                case "bigint": return new SqlType(Kind.BigInt);
                case "smallint": return new SqlType(Kind.SmallInt);
                case "tinyint": return new SqlType(Kind.TinyInt);
                case "bit": case "boolean": return new SqlType(Kind.Bit);
                case "float": case "double": case "double precision":
                    return args != null && length <= 24 ? new SqlType(Kind.Real) : new SqlType(Kind.Float);
                case "real": return new SqlType(Kind.Real);
                case "decimal": case "numeric": case "dec": return new SqlType(Kind.Decimal, 0, args == null ? (byte)18 : prec, scale);
                case "money": return new SqlType(Kind.Money, 0, 19, 4);
                case "smallmoney": return new SqlType(Kind.SmallMoney, 0, 10, 4);
                case "datetime": return new SqlType(Kind.DateTime);
                case "smalldatetime": return new SqlType(Kind.SmallDateTime);
                case "datetime2": return new SqlType(Kind.DateTime2, 0, 0, args == null ? (byte)7 : (byte)Math.Min(7, length));
                case "date": return new SqlType(Kind.Date);
                case "time": return new SqlType(Kind.Time, 0, 0, args == null ? (byte)7 : (byte)Math.Min(7, length));
                case "datetimeoffset": return new SqlType(Kind.DateTimeOffset, 0, 0, args == null ? (byte)7 : (byte)Math.Min(7, length));
                case "nvarchar": case "nchar": case "sysname": case "national char varying": case "xml": case "sql_variant":
                    return new SqlType(Kind.NVarChar, name == "xml" || name == "sql_variant" ? -1 : name == "sysname" ? 128 : length);
                case "varchar": case "char": case "character": case "text": case "string":
                    return new SqlType(Kind.VarChar, name == "text" ? -1 : length);
                case "ntext": return new SqlType(Kind.NText, -1);
                case "varbinary": case "binary": case "image": case "blob": case "timestamp": case "rowversion":
                    return new SqlType(Kind.VarBinary, name == "image" || name == "blob" ? -1 : name == "timestamp" || name == "rowversion" ? 8 : length);
                case "uniqueidentifier": return new SqlType(Kind.Guid);
                default: return null;
            }
        }

        public override string ToString()
        {
            switch (Kind)
            {
                case Kind.Decimal: return "decimal(" + Precision + "," + Scale + ")";
                case Kind.NVarChar: return "nvarchar(" + (Length < 0 ? "max" : Length.ToString()) + ")";
                case Kind.VarChar: return "varchar(" + (Length < 0 ? "max" : Length.ToString()) + ")";
                case Kind.VarBinary: return "varbinary(" + (Length < 0 ? "max" : Length.ToString()) + ")";
                case Kind.Guid: return "uniqueidentifier";
                default: return Kind.ToString().ToLowerInvariant();
            }
        }

        // ---------- value conversion: SQLite storage <-> .NET ----------

        public const string DateTimeStorage = "yyyy-MM-dd HH:mm:ss.fff";

        static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss",
            "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK",
            "yyyy-MM-ddTHH:mm:ssK", "yyyy-MM-dd HH:mm:ss.FFFFFFF zzz", "HH:mm:ss.FFFFFFF", "HH:mm:ss", "HH:mm",
            "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "dd MMM yyyy", "dd MMM yyyy HH:mm:ss", "MMM dd yyyy h:mmtt", "MMM  d yyyy h:mmtt",
        };

        public static bool TryParseDate(string s, out System.DateTime value)
        {
            s = s.Trim();
            if (System.DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out value))
            {
                if (value.Year == 1 && value.Month == 1 && value.Day == 1 && s.Length <= 16 && s.Contains(':') && !s.Contains('-'))
                    value = new System.DateTime(1900, 1, 1) + value.TimeOfDay;
                return true;
            }
            return System.DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out value);
        }

        public static bool LooksLikeDateTime(string s)
        {
            if (s.Length < 16 || s.Length > 30 || s[4] != '-' || s[7] != '-' || !(s[10] == ' ' || s[10] == 'T'))
                return false;
            return TryParseDate(s, out _);
        }

        public static string FormatDateTime(System.DateTime d) => d.ToString(DateTimeStorage, CultureInfo.InvariantCulture);

        /// <summary>Converts a .NET value (from a parameter or a computation) to what SQLite stores for this type.</summary>
        public object ToStorage(object v)
        {
            if (v == null || v is DBNull)
                return DBNull.Value;
            try
            {
                switch (Kind)
                {
                    // All four integer kinds are stored as a long with no range check. For
                    // example, 300 stored as tinyint or 3000000000 as int is accepted here, where
                    // SQL Server raises arithmetic overflow error 8115. Only values outside the
                    // long range reach the 8115 handler below.
                    case Kind.Int: case Kind.BigInt: case Kind.SmallInt: case Kind.TinyInt:
                        if (v is string si)
                            return long.Parse(si.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture);
                        if (v is double dd)
                            return (long)Math.Truncate(dd);
                        if (v is decimal dm)
                            return (long)Math.Truncate(dm);
                        if (v is bool b0)
                            return b0 ? 1L : 0L;
                        return Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    case Kind.Bit:
                        if (v is bool b)
                            return b ? 1L : 0L;
                        if (v is string sb)
                        {
                            sb = sb.Trim();
                            if (sb.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                            if (sb.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                            return double.Parse(sb, CultureInfo.InvariantCulture) != 0 ? 1L : 0L;
                        }
                        return Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0 ? 1L : 0L;
                    // Decimal, money and smallmoney are kept as a double, rounded to the scale (or
                    // to 4 places), with no precision check. Digits beyond about 15 significant
                    // figures are lost, and decimal(5,2) takes 123456. SQL Server keeps decimal
                    // exact to 38 digits and raises an overflow error for values beyond the
                    // declared precision.
                    case Kind.Float: case Kind.Real: case Kind.Decimal: case Kind.Money: case Kind.SmallMoney:
                        if (v is string sf)
                            return double.Parse(sf.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture);
                        if (v is bool bf)
                            return bf ? 1.0 : 0.0;
                        double d = Convert.ToDouble(v, CultureInfo.InvariantCulture);
                        if (Kind != Kind.Float && Kind != Kind.Real)
                            d = Math.Round(d, Kind == Kind.Decimal ? Scale : 4);
                        return d;
                    // Every date-and-time kind is stored to the millisecond with no range check,
                    // and the offset of a datetimeoffset is dropped, so reading it back gives
                    // offset zero. SQL Server rounds datetime to 1/300 second and smalldatetime to
                    // the minute, and it keeps datetime2 to 100 ns and the offset as given. It
                    // also raises an out-of-range error for datetime before 1753 and for
                    // smalldatetime outside 1900 to 2079.
                    case Kind.DateTime: case Kind.SmallDateTime: case Kind.DateTime2: case Kind.DateTimeOffset:
                        return FormatDateTime(ToDateTime(v));
                    case Kind.Date:
                        return ToDateTime(v).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    case Kind.Time:
                        if (v is TimeSpan ts)
                            return new System.DateTime(ts.Ticks % TimeSpan.TicksPerDay).ToString("HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                        return ToDateTime(v).ToString("HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                    case Kind.Guid:
                        if (v is System.Guid g)
                            return g.ToString("D").ToUpperInvariant();
                        if (v is byte[] gb && gb.Length == 16)
                            return new System.Guid(gb).ToString("D").ToUpperInvariant();
                        return System.Guid.Parse(v.ToString().Trim()).ToString("D").ToUpperInvariant();
                    case Kind.VarBinary:
                        if (v is byte[])
                            return v;
                        if (v is string sbin)
                            return Encoding.Unicode.GetBytes(sbin);
                        // BitConverter gives the machine's byte order, which is low byte first on
                        // common hardware. SQL Server converts a bigint to varbinary high byte
                        // first, so CAST(1 AS varbinary(8)) there is 0x0000000000000001.
                        if (v is long lb)
                            return BitConverter.GetBytes(lb);
                        return v;
                    // Text is stored whole, whatever Length says. SQL Server raises a "String or
                    // binary data would be truncated" error when a value exceeds the column
                    // length.
                    default:
                        return ToText(v);
                }
            }
            catch (FormatException)
            {
                // Every format failure here gets number 245, and the message leaves out the source
                // type. SQL Server uses other numbers for some targets, such as 8114 for a failed
                // conversion to float or decimal.
                throw new TsqlException(245, "Conversion failed when converting the value '" + ToText(v) + "' to data type " + this + ".");
            }
            catch (OverflowException)
            {
                throw new TsqlException(8115, "Arithmetic overflow error converting expression to data type " + this + ".");
            }
        }

        public static string ToText(object v)
        {
            switch (v)
            {
                case null: return null;
                case string s: return s;
                case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                case float f: return f.ToString("R", CultureInfo.InvariantCulture);
                case decimal m: return m.ToString(CultureInfo.InvariantCulture);
                case System.DateTime dt: return FormatDateTime(dt);
                case bool b: return b ? "1" : "0";
                case byte[] bytes: return "0x" + BitConverter.ToString(bytes).Replace("-", "");
                case System.Guid g: return g.ToString("D").ToUpperInvariant();
                case IFormattable fo: return fo.ToString(null, CultureInfo.InvariantCulture);
                default: return v.ToString();
            }
        }

        public static System.DateTime ToDateTime(object v)
        {
            switch (v)
            {
                case System.DateTime dt: return dt;
                case DateTimeOffset dto: return dto.DateTime;
                case string s:
                    if (TryParseDate(s, out var r))
                        return r;
                    throw new TsqlException(241, "Conversion failed when converting date and/or time from character string.");
                case long l: return new System.DateTime(1900, 1, 1).AddDays(l);
                case double d: return new System.DateTime(1900, 1, 1).AddDays(d);
                case TimeSpan ts: return new System.DateTime(1900, 1, 1) + ts;
                default: throw new TsqlException(241, "Conversion failed when converting date and/or time.");
            }
        }

        /// <summary>Converts a value read from SQLite to the .NET value this type sends.</summary>
        public object FromStorage(object v)
        {
            if (v == null || v is DBNull)
                return null;
            switch (Kind)
            {
                // These casts are unchecked, so a stored long outside the target range wraps. For
                // example, 300 read as tinyint gives 44, where SQL Server would have refused to
                // store it.
                case Kind.Int: return (int)Convert.ToInt64(ToStorage(v));
                case Kind.BigInt: return Convert.ToInt64(ToStorage(v));
                case Kind.SmallInt: return (short)Convert.ToInt64(ToStorage(v));
                case Kind.TinyInt: return (byte)Convert.ToInt64(ToStorage(v));
                case Kind.Bit: return Convert.ToInt64(ToStorage(v)) != 0;
                case Kind.Float: return Convert.ToDouble(ToStorage(v));
                case Kind.Real: return (float)Convert.ToDouble(ToStorage(v));
                case Kind.Decimal: case Kind.Money: case Kind.SmallMoney:
                    if (v is long lv)
                        return (decimal)lv;
                    if (v is string sv && decimal.TryParse(sv, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal dv))
                        return dv;
                    return Math.Round((decimal)Convert.ToDouble(ToStorage(v)), Kind == Kind.Decimal ? Scale : 4);
                case Kind.DateTime: case Kind.SmallDateTime: case Kind.DateTime2: case Kind.Date:
                    return ToDateTime(v);
                case Kind.DateTimeOffset: return new DateTimeOffset(ToDateTime(v), TimeSpan.Zero);
                case Kind.Time: return ToDateTime(v).TimeOfDay;
                case Kind.Guid: return System.Guid.Parse(ToText(v));
                case Kind.VarBinary: return v is byte[] ? v : ToStorage(v);
                default: return ToText(v);
            }
        }

        // ---------- TDS encoding ----------

        public void WriteTypeInfo(TdsWriter w)
        {
            switch (Kind)
            {
                case Kind.Int: w.Byte(0x26); w.Byte(4); break;
                case Kind.BigInt: w.Byte(0x26); w.Byte(8); break;
                case Kind.SmallInt: w.Byte(0x26); w.Byte(2); break;
                case Kind.TinyInt: w.Byte(0x26); w.Byte(1); break;
                case Kind.Bit: w.Byte(0x68); w.Byte(1); break;
                case Kind.Float: w.Byte(0x6D); w.Byte(8); break;
                case Kind.Real: w.Byte(0x6D); w.Byte(4); break;
                case Kind.Decimal: w.Byte(0x6A); w.Byte(17); w.Byte(Precision == 0 ? (byte)38 : Precision); w.Byte(Scale); break;
                case Kind.Money: w.Byte(0x6E); w.Byte(8); break;
                case Kind.SmallMoney: w.Byte(0x6E); w.Byte(4); break;
                case Kind.DateTime: w.Byte(0x6F); w.Byte(8); break;
                case Kind.SmallDateTime: w.Byte(0x6F); w.Byte(4); break;
                case Kind.DateTime2: w.Byte(0x2A); w.Byte(Scale); break;
                case Kind.Date: w.Byte(0x28); break;
                case Kind.Time: w.Byte(0x29); w.Byte(Scale); break;
                case Kind.DateTimeOffset: w.Byte(0x2B); w.Byte(Scale); break;
                case Kind.Guid: w.Byte(0x24); w.Byte(16); break;
                case Kind.VarBinary:
                    w.Byte(0xA5); w.UShort(Length < 0 || Length > 8000 ? (ushort)0xFFFF : (ushort)Math.Max(1, Length)); break;
                default:
                    // every text type goes out as nvarchar, with the server collation
                    w.Byte(0xE7);
                    w.UShort(Length < 0 || Length > 4000 ? (ushort)0xFFFF : (ushort)(Math.Max(1, Length) * 2));
                    w.Bytes(Tds.Collation);
                    break;
            }
        }

        bool IsPlp => (Kind == Kind.VarBinary && (Length < 0 || Length > 8000)) || (IsText || Kind == Kind.Null) && (Length < 0 || Length > 4000);

        /// <summary>Writes a value (the .NET value from FromStorage, or null) in this type's TDS form.</summary>
        public void WriteValue(TdsWriter w, object v)
        {
            if (v is DBNull)
                v = null;
            switch (Kind)
            {
                case Kind.Int: case Kind.BigInt: case Kind.SmallInt: case Kind.TinyInt:
                    {
                        int size = Kind == Kind.Int ? 4 : Kind == Kind.BigInt ? 8 : Kind == Kind.SmallInt ? 2 : 1;
                        if (v == null) { w.Byte(0); return; }
                        long l = Convert.ToInt64(v);
                        w.Byte((byte)size);
                        for (int i = 0; i < size; i++) w.Byte((byte)(l >> (8 * i)));
                        return;
                    }
                case Kind.Bit:
                    if (v == null) { w.Byte(0); return; }
                    w.Byte(1); w.Byte(Convert.ToBoolean(v) ? (byte)1 : (byte)0); return;
                case Kind.Float:
                    if (v == null) { w.Byte(0); return; }
                    w.Byte(8); w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); return;
                case Kind.Real:
                    if (v == null) { w.Byte(0); return; }
                    w.Byte(4); w.Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); return;
                case Kind.Decimal:
                    {
                        if (v == null) { w.Byte(0); return; }
                        decimal m = Math.Round(Convert.ToDecimal(v), Scale);
                        var sd = new System.Data.SqlTypes.SqlDecimal(m);
                        sd = System.Data.SqlTypes.SqlDecimal.ConvertToPrecScale(sd, Precision == 0 ? 38 : Math.Max((int)Precision, (int)Scale + 1), Scale);
                        w.Byte(17);
                        w.Byte(sd.IsPositive ? (byte)1 : (byte)0);
                        foreach (int part in sd.Data) w.Int(part);
                        return;
                    }
                case Kind.Money: case Kind.SmallMoney:
                    {
                        if (v == null) { w.Byte(0); return; }
                        long units = (long)Math.Round(Convert.ToDecimal(v) * 10000m);
                        if (Kind == Kind.SmallMoney) { w.Byte(4); w.Int((int)units); return; }
                        w.Byte(8); w.Int((int)(units >> 32)); w.Int((int)units); return;
                    }
                case Kind.DateTime: case Kind.SmallDateTime:
                    {
                        if (v == null) { w.Byte(0); return; }
                        var d = (System.DateTime)v;
                        var basis = new System.DateTime(1900, 1, 1);
                        int days = (int)(d.Date - basis).TotalDays;
                        if (Kind == Kind.SmallDateTime)
                        {
                            w.Byte(4); w.UShort((ushort)days); w.UShort((ushort)(d.TimeOfDay.TotalMinutes)); return;
                        }
                        long ticks300 = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks300 >= 25920000) { days++; ticks300 = 0; }
                        w.Byte(8); w.Int(days); w.Int((int)ticks300); return;
                    }
                case Kind.Date:
                    if (v == null) { w.Byte(0); return; }
                    w.Byte(3); WriteDate(w, (System.DateTime)v); return;
                case Kind.Time:
                    if (v == null) { w.Byte(0); return; }
                    w.Byte(TimeLength); WriteTime(w, v is TimeSpan t ? t : ((System.DateTime)v).TimeOfDay); return;
                case Kind.DateTime2:
                    {
                        if (v == null) { w.Byte(0); return; }
                        var d = (System.DateTime)v;
                        w.Byte((byte)(TimeLength + 3)); WriteTime(w, d.TimeOfDay); WriteDate(w, d); return;
                    }
                case Kind.DateTimeOffset:
                    {
                        if (v == null) { w.Byte(0); return; }
                        var d = v is DateTimeOffset o ? o : new DateTimeOffset((System.DateTime)v, TimeSpan.Zero);
                        var utc = d.UtcDateTime;
                        w.Byte((byte)(TimeLength + 5)); WriteTime(w, utc.TimeOfDay); WriteDate(w, utc); w.UShort((ushort)(short)d.Offset.TotalMinutes); return;
                    }
                case Kind.Guid:
                    if (v == null) { w.Byte(0); return; }
                    w.Byte(16); w.Bytes(((System.Guid)v).ToByteArray()); return;
                case Kind.VarBinary:
                    {
                        byte[] b = (byte[])v;
                        if (IsPlp) { WritePlp(w, b); return; }
                        if (b == null) { w.UShort(0xFFFF); return; }
                        w.UShort((ushort)b.Length); w.Bytes(b); return;
                    }
                default:
                    {
                        byte[] b = v == null ? null : Encoding.Unicode.GetBytes(ToText(v));
                        if (IsPlp) { WritePlp(w, b); return; }
                        if (b == null) { w.UShort(0xFFFF); return; }
                        w.UShort((ushort)b.Length); w.Bytes(b); return;
                    }
            }
        }

        byte TimeLength => Scale <= 2 ? (byte)3 : Scale <= 4 ? (byte)4 : (byte)5;

        void WriteTime(TdsWriter w, TimeSpan t)
        {
            long units = t.Ticks / (long)Math.Pow(10, 7 - Scale);
            for (int i = 0; i < TimeLength; i++) w.Byte((byte)(units >> (8 * i)));
        }

        static void WriteDate(TdsWriter w, System.DateTime d)
        {
            int days = (int)(d.Date - System.DateTime.MinValue).TotalDays;
            w.Byte((byte)days); w.Byte((byte)(days >> 8)); w.Byte((byte)(days >> 16));
        }

        static void WritePlp(TdsWriter w, byte[] b)
        {
            if (b == null) { w.ULong(0xFFFFFFFFFFFFFFFF); return; }
            w.ULong((ulong)b.Length);
            if (b.Length > 0) { w.Int(b.Length); w.Bytes(b); }
            w.Int(0);
        }

        // ---------- reading TYPE_INFO and values of RPC parameters ----------

        public static SqlType ReadTypeInfo(TdsReader r, out Func<TdsReader, object> readValue)
        {
            byte t = r.Byte();
            switch (t)
            {
                case 0x1F: readValue = _ => null; return new SqlType(Kind.NVarChar, 1);
                case 0x30: readValue = x => (long)x.Byte(); return new SqlType(Kind.TinyInt);
                case 0x32: readValue = x => x.Byte() != 0; return new SqlType(Kind.Bit);
                case 0x34: readValue = x => (long)x.Short(); return new SqlType(Kind.SmallInt);
                case 0x38: readValue = x => (long)x.Int(); return new SqlType(Kind.Int);
                case 0x7F: readValue = x => x.Long(); return new SqlType(Kind.BigInt);
                case 0x3B: readValue = x => (double)BitConverter.ToSingle(x.Bytes(4), 0); return new SqlType(Kind.Real);
                case 0x3E: readValue = x => BitConverter.ToDouble(x.Bytes(8), 0); return new SqlType(Kind.Float);
                case 0x3C: readValue = x => ReadMoney(x, 8); return new SqlType(Kind.Money);
                case 0x7A: readValue = x => ReadMoney(x, 4); return new SqlType(Kind.SmallMoney);
                case 0x3D: readValue = x => ReadDateTime(x, 8); return new SqlType(Kind.DateTime);
                case 0x3A: readValue = x => ReadDateTime(x, 4); return new SqlType(Kind.SmallDateTime);
                case 0x26: // INTN
                    {
                        byte len = r.Byte();
                        readValue = x =>
                        {
                            byte l = x.Byte();
                            switch (l) { case 0: return null; case 1: return (long)x.Byte(); case 2: return (long)x.Short(); case 4: return (long)x.Int(); default: return x.Long(); }
                        };
                        return new SqlType(len == 1 ? Kind.TinyInt : len == 2 ? Kind.SmallInt : len == 4 ? Kind.Int : Kind.BigInt);
                    }
                case 0x68: r.Byte(); readValue = x => x.Byte() == 0 ? null : (object)(x.Byte() != 0); return new SqlType(Kind.Bit);
                case 0x6D:
                    {
                        byte len = r.Byte();
                        readValue = x =>
                        {
                            byte l = x.Byte();
                            return l == 0 ? null : l == 4 ? (object)(double)BitConverter.ToSingle(x.Bytes(4), 0) : BitConverter.ToDouble(x.Bytes(8), 0);
                        };
                        return new SqlType(len == 4 ? Kind.Real : Kind.Float);
                    }
                case 0x6E:
                    {
                        byte len = r.Byte();
                        readValue = x => { byte l = x.Byte(); return l == 0 ? null : (object)ReadMoney(x, l); };
                        return new SqlType(len == 4 ? Kind.SmallMoney : Kind.Money);
                    }
                case 0x6F:
                    {
                        byte len = r.Byte();
                        readValue = x => { byte l = x.Byte(); return l == 0 ? null : (object)ReadDateTime(x, l); };
                        return new SqlType(len == 4 ? Kind.SmallDateTime : Kind.DateTime);
                    }
                case 0x6A: case 0x6C: case 0x37: case 0x3F:
                    {
                        r.Byte();
                        byte prec = r.Byte(), scale = r.Byte();
                        readValue = x =>
                        {
                            byte l = x.Byte();
                            if (l == 0) return null;
                            bool positive = x.Byte() == 1;
                            var data = new int[4];
                            for (int i = 0; i < (l - 1) / 4; i++) data[i] = x.Int();
                            var sd = new System.Data.SqlTypes.SqlDecimal(prec, scale, positive, data);
                            return sd.Value;
                        };
                        return new SqlType(Kind.Decimal, 0, prec, scale);
                    }
                case 0x24:
                    r.Byte();
                    readValue = x => { byte l = x.Byte(); return l == 0 ? null : (object)new System.Guid(x.Bytes(16)); };
                    return new SqlType(Kind.Guid);
                case 0x28:
                    readValue = x => { byte l = x.Byte(); return l == 0 ? null : (object)ReadDate(x); };
                    return new SqlType(Kind.Date);
                case 0x29: case 0x2A: case 0x2B:
                    {
                        byte scale = r.Byte();
                        readValue = x =>
                        {
                            byte l = x.Byte();
                            if (l == 0) return null;
                            int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                            long units = 0;
                            byte[] tb = x.Bytes(tl);
                            for (int i = tl - 1; i >= 0; i--) units = (units << 8) | tb[i];
                            var time = new TimeSpan(units * (long)Math.Pow(10, 7 - scale));
                            if (t == 0x29) return time;
                            var date = ReadDate(x) + time;
                            if (t == 0x2B) { short off = x.Short(); return new DateTimeOffset(date, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(off)).DateTime; }
                            return date;
                        };
                        return new SqlType(t == 0x29 ? Kind.Time : t == 0x2A ? Kind.DateTime2 : Kind.DateTimeOffset, 0, 0, scale);
                    }
                case 0x25: case 0x2D: case 0x27: case 0x2F:
                    {
                        byte len = r.Byte();
                        bool text = t == 0x27 || t == 0x2F;
                        readValue = x => { byte l = x.Byte(); if (l == 0xFF) return null; byte[] b = x.Bytes(l); return text ? (object)Encoding.Latin1.GetString(b) : b; };
                        return text ? new SqlType(Kind.VarChar, len) : new SqlType(Kind.VarBinary, len);
                    }
                case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    {
                        ushort len = r.UShort();
                        bool chars = t == 0xA7 || t == 0xAF || t == 0xE7 || t == 0xEF;
                        bool unicode = t == 0xE7 || t == 0xEF;
                        if (chars) r.Bytes(5);
                        Func<byte[], object> conv = b => b == null ? null : !chars ? b : unicode ? Encoding.Unicode.GetString(b) : (object)Encoding.Latin1.GetString(b);
                        if (len == 0xFFFF)
                            readValue = x => conv(ReadPlp(x));
                        else
                            readValue = x => { ushort l = x.UShort(); return l == 0xFFFF ? null : conv(x.Bytes(l)); };
                        int length = len == 0xFFFF ? -1 : unicode ? len / 2 : len;
                        return chars ? new SqlType(unicode ? Kind.NVarChar : Kind.VarChar, length) : new SqlType(Kind.VarBinary, length);
                    }
                case 0x22: case 0x23: case 0x63:
                    {
                        r.Int();
                        if (t != 0x22) r.Bytes(5);
                        readValue = x =>
                        {
                            int l = x.Int();
                            if (l == -1) return null;
                            byte[] b = x.Bytes(l);
                            return t == 0x22 ? b : t == 0x63 ? Encoding.Unicode.GetString(b) : (object)Encoding.Latin1.GetString(b);
                        };
                        return t == 0x22 ? new SqlType(Kind.VarBinary, -1) : new SqlType(t == 0x63 ? Kind.NText : Kind.VarChar, -1);
                    }
                case 0xF1: // xml
                    {
                        byte schema = r.Byte();
                        if (schema != 0) { r.Bytes(r.Byte() * 2); r.Bytes(r.Byte() * 2); r.Bytes(r.UShort() * 2); }
                        readValue = x => { var b = ReadPlp(x); return b == null ? null : Encoding.Unicode.GetString(b); };
                        return new SqlType(Kind.NVarChar, -1);
                    }
                default:
                    // Parameter types outside this list fail here, for example sql_variant,
                    // user-defined types and table-valued parameters, which SQL Server accepts.
                    throw new TsqlException(8016, "The incoming TDS RPC parameter type 0x" + t.ToString("X2") + " is not supported by this server.");
            }
        }

        static decimal ReadMoney(TdsReader r, int len)
        {
            if (len == 4) return r.Int() / 10000m;
            long hi = r.Int();
            long lo = (uint)r.Int();
            return ((hi << 32) | lo) / 10000m;
        }

        static System.DateTime ReadDateTime(TdsReader r, int len)
        {
            var basis = new System.DateTime(1900, 1, 1);
            if (len == 4)
            {
                ushort days = r.UShort(), mins = r.UShort();
                return basis.AddDays(days).AddMinutes(mins);
            }
            int d = r.Int();
            uint t = (uint)r.Int();
            return basis.AddDays(d).AddTicks((long)Math.Round(t * (double)TimeSpan.TicksPerSecond / 300.0 / 10000.0) * 10000);
        }

        static System.DateTime ReadDate(TdsReader r)
        {
            byte[] b = r.Bytes(3);
            int days = b[0] | (b[1] << 8) | (b[2] << 16);
            return System.DateTime.MinValue.AddDays(days);
        }

        static byte[] ReadPlp(TdsReader r)
        {
            ulong total = r.ULong();
            if (total == 0xFFFFFFFFFFFFFFFF)
                return null;
            var ms = new MemoryStream();
            while (true)
            {
                int chunk = r.Int();
                if (chunk == 0) break;
                ms.Write(r.Bytes(chunk), 0, chunk);
            }
            return ms.ToArray();
        }
    }

    /// <summary>An error sent to the client as a SQL Server ERROR token.</summary>
    public class TsqlException : Exception
    {
        public int Number;
        public byte Class;
        public TsqlException(int number, string message, byte cls = 16) : base(message)
        {
            Number = number; Class = cls;
        }
    }
}
