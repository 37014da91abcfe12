// Stand-in for Microsoft SQL Server: TDS packet framing and token writing ([MS-TDS] 7.4).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    public static class Tds
    {
        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public const byte PacketSqlBatch = 0x01, PacketRpc = 0x03, PacketReply = 0x04, PacketAttention = 0x06,
            PacketTransaction = 0x0E, PacketLogin7 = 0x10, PacketPrelogin = 0x12;

        public const byte StatusEom = 0x01, StatusResetConnection = 0x08, StatusResetConnectionSkipTran = 0x10;

        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;

        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
    }

    /// <summary>One client message (all packets up to end-of-message).</summary>
    public sealed class TdsMessage
    {
        public byte Type;
        public byte FirstStatus;
        public byte[] Data;

        public static TdsMessage Read(Stream s)
        {
            var header = new byte[8];
            var body = new MemoryStream();
            byte type = 0, first = 0;
            bool firstPacket = true;
            while (true)
            {
                if (!ReadExactly(s, header, 8))
                    return null;
                int length = (header[2] << 8) | header[3];
                if (length < 8)
                    throw new IOException("bad TDS packet length");
                var payload = new byte[length - 8];
                if (!ReadExactly(s, payload, payload.Length))
                    return null;
                if (firstPacket)
                {
                    type = header[0];
                    first = header[1];
                    firstPacket = false;
                }
                body.Write(payload, 0, payload.Length);
                if ((header[1] & Tds.StatusEom) != 0)
                    break;
            }
            return new TdsMessage { Type = type, FirstStatus = first, Data = body.ToArray() };
        }

        static bool ReadExactly(Stream s, byte[] buf, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = s.Read(buf, got, count - got);
                if (n <= 0)
                    return false;
                got += n;
            }
            return true;
        }
    }

    public sealed class TdsReader
    {
        readonly byte[] data;
        public int Pos;

        public TdsReader(byte[] data, int pos = 0)
        {
            this.data = data;
            Pos = pos;
        }

        public bool AtEnd => Pos >= data.Length;
        public int Remaining => data.Length - Pos;
        public byte Peek() => data[Pos];

        void Need(int n)
        {
            if (Pos + n > data.Length)
                throw new TsqlException(4002, "The incoming tabular data stream (TDS) protocol stream is incorrect. The stream ended unexpectedly.", 20);
        }

        public byte Byte() { Need(1); return data[Pos++]; }
        public ushort UShort() { Need(2); ushort v = (ushort)(data[Pos] | (data[Pos + 1] << 8)); Pos += 2; return v; }
        public short Short() => (short)UShort();
        public int Int() { Need(4); int v = BitConverter.ToInt32(data, Pos); Pos += 4; return v; }
        public long Long() { Need(8); long v = BitConverter.ToInt64(data, Pos); Pos += 8; return v; }
        public ulong ULong() => (ulong)Long();
        public byte[] Bytes(int n) { Need(n); var b = new byte[n]; Array.Copy(data, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
        public string BVarChar() => Unicode(Byte());
    }

    /// <summary>Builds the server's reply (a token stream) and sends it split into packets.</summary>
    public sealed class TdsWriter
    {
        readonly MemoryStream buf = new MemoryStream();

        public int Length => (int)buf.Length;
        public void Byte(byte b) => buf.WriteByte(b);
        public void Bytes(byte[] b) => buf.Write(b, 0, b.Length);
        public void UShort(ushort v) { buf.WriteByte((byte)v); buf.WriteByte((byte)(v >> 8)); }
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void ULong(ulong v) => Bytes(BitConverter.GetBytes(v));
        public void UnicodeBytes(string s) => Bytes(Encoding.Unicode.GetBytes(s ?? string.Empty));
        public void BVarChar(string s) { s ??= string.Empty; Byte((byte)s.Length); UnicodeBytes(s); }
        public void UsVarChar(string s) { s ??= string.Empty; UShort((ushort)s.Length); UnicodeBytes(s); }

        public void Send(Stream s, byte type, int packetSize)
        {
            byte[] all = buf.ToArray();
            buf.SetLength(0);
            int max = packetSize - 8;
            int offset = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, all.Length - offset);
                bool last = offset + n >= all.Length;
                var packet = new byte[n + 8];
                packet[0] = type;
                packet[1] = last ? Tds.StatusEom : (byte)0;
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                // Bytes 4 and 5 (the SPID) stay zero in this stub. SQL Server fills them with the
                // session's id in each packet it sends.
                packet[6] = id++;
                Array.Copy(all, offset, packet, 8, n);
                s.Write(packet, 0, packet.Length);
                offset += n;
            }
            while (offset < all.Length);
            s.Flush();
        }

        // ---------- tokens ----------

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var inner = new TdsWriter();
            inner.Byte(type);
            inner.BVarChar(newValue);
            inner.BVarChar(oldValue);
            Byte(0xE3);
            UShort((ushort)inner.Length);
            Bytes(inner.buf.ToArray());
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3);
            UShort((ushort)(3 + newValue.Length + oldValue.Length));
            Byte(type);
            Byte((byte)newValue.Length);
            Bytes(newValue);
            Byte((byte)oldValue.Length);
            Bytes(oldValue);
        }

        public void LoginAck(string progName)
        {
            var inner = new TdsWriter();
            inner.Byte(1);
            // The TDS version and the program version sent here are fixed bytes, whatever the
            // client asked for. SQL Server answers with the TDS version it agrees on and its own
            // build.
            inner.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            inner.BVarChar(progName);
            inner.Bytes(new byte[] { 13, 0, 0x0F, 0xA0 });
            Byte(0xAD);
            UShort((ushort)inner.Length);
            Bytes(inner.buf.ToArray());
        }

        public void Message(bool error, int number, byte state, byte cls, string text, string server, string proc, int line)
        {
            var inner = new TdsWriter();
            inner.Int(number);
            inner.Byte(state);
            inner.Byte(cls);
            inner.UsVarChar(text);
            inner.BVarChar(server);
            inner.BVarChar(proc);
            inner.Int(line);
            Byte(error ? (byte)0xAA : (byte)0xAB);
            UShort((ushort)inner.Length);
            Bytes(inner.buf.ToArray());
        }

        public void Done(byte token, ushort status, ushort curCmd, long rowCount)
        {
            Byte(token);
            UShort(status);
            UShort(curCmd);
            Long(rowCount);
        }

        public void ColMetadata(IList<string> names, IList<SqlType> types)
        {
            Byte(0x81);
            UShort((ushort)names.Count);
            // Every column gets the same user type and flags here, whatever its real nullability,
            // identity or updatability. SQL Server reports each column's own values.
            for (int i = 0; i < names.Count; i++)
            {
                Int(0);            // user type
                UShort(0x0009);    // nullable, updatable unknown
                types[i].WriteTypeInfo(this);
                BVarChar(names[i]);
            }
        }

        public void Row(IList<SqlType> types, object[] values)
        {
            Byte(0xD1);
            for (int i = 0; i < types.Count; i++)
                types[i].WriteValue(this, values[i]);
        }

        public void ReturnStatus(int value)
        {
            Byte(0x79);
            Int(value);
        }

        public void ReturnValue(ushort ordinal, string name, SqlType type, object value)
        {
            Byte(0xAC);
            UShort(ordinal);
            BVarChar(name);
            Byte(0x01);
            Int(0);
            UShort(0x0009);
            type.WriteTypeInfo(this);
            type.WriteValue(this, value);
        }
    }
}
