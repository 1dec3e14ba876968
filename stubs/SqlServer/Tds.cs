// Stand-in for SQL Server: the TDS 7.4 side (PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql, transaction requests).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One client connection: reads TDS requests, runs them through a Session, writes the token stream.</summary>
    public class TdsConnection
    {
        private const int PacketSize = 4096;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS
        /// <summary>
        /// Every transaction begin, commit and rollback in this stub reports this same descriptor,
        /// unlike SQL Server, which gives each transaction its own descriptor.
        /// </summary>
        private static readonly byte[] TransactionId = { 1, 0, 0, 0, 0, 0, 0, 0 };

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly string pg;
        private Session session;

        public TdsConnection(TcpClient client, string pg)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.pg = pg;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type;
                    bool reset;
                    byte[] msg = ReadMessage(out type, out reset);
                    if (msg == null) { break; }
                    if (reset && session != null) { session.Reset(); }   // a pooled connection taken again
                    MemoryStream reply = new MemoryStream();
                    switch (type)
                    {
                        case 0x12: PreLogin(reply); break;
                        case 0x10: Login(msg, reply); break;
                        case 0x01: Batch(msg, reply); break;
                        case 0x03:
                            try { Rpc(msg, reply); }
                            catch (SqlError ex) { Error(reply, ex.Number, ex.Message); Done(reply, 0x0002, 0); }
                            break;
                        case 0x0E: TransactionRequest(msg, reply); break;
                        // An attention is only acknowledged here. Each request is handled to its
                        // end before the next one is read, so nothing is cancelled, unlike SQL
                        // Server, which stops the running batch before it acknowledges.
                        case 0x06: Done(reply, 0x0020, 0); break;   // attention: acknowledge
                        default: Error(reply, 50000, "TDS packet type " + type + " is not supported by the SQL Server stand-in"); Done(reply, 0x0002, 0); break;
                    }
                    WriteMessage(0x04, reply.ToArray());
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception ex) { Console.Error.WriteLine("connection failed: " + ex); }
            finally
            {
                if (session != null) { session.Dispose(); }
                client.Close();
            }
        }

        #region Packets
        private byte[] ReadMessage(out byte type, out bool reset)
        {
            type = 0;
            reset = false;
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header, 8)) { return null; }
                type = header[0];
                reset |= (header[1] & 0x18) != 0;   // RESETCONNECTION / RESETCONNECTIONSKIPTRAN
                int length = (header[2] << 8) | header[3];
                byte[] data = new byte[length - 8];
                if (!ReadExactly(data, data.Length)) { return null; }
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) { return body.ToArray(); }
            }
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) { return false; }
                read += n;
            }
            return true;
        }

        private void WriteMessage(byte type, byte[] data)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int chunk = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + chunk >= data.Length;
                byte[] packet = new byte[chunk + 8];
                packet[0] = type;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((chunk + 8) >> 8);
                packet[3] = (byte)((chunk + 8) & 0xFF);
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, chunk);
                stream.Write(packet, 0, packet.Length);
                offset += chunk;
            }
            while (offset < data.Length);
            stream.Flush();
        }
        #endregion

        #region Requests
        private void PreLogin(MemoryStream reply)
        {
            // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; offsets are big-endian
            byte[][] values = { new byte[] { 16, 0, 0x10, 0x00, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            // This stub never reads the client's PRELOGIN, and its reply always offers no
            // encryption and no MARS. SQL Server answers from the client's options and can
            // negotiate encryption.
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                reply.WriteByte((byte)i);
                reply.WriteByte((byte)(offset >> 8)); reply.WriteByte((byte)offset);
                reply.WriteByte(0); reply.WriteByte((byte)values[i].Length);
                offset += values[i].Length;
            }
            reply.WriteByte(0xFF);
            foreach (byte[] value in values) { reply.Write(value, 0, value.Length); }
        }

        private void Login(byte[] msg, MemoryStream reply)
        {
            // Only the database name is taken from LOGIN7, and the user name and password are
            // never checked in this stub. SQL Server rejects a login whose credentials fail.
            int dbOffset = BitConverter.ToUInt16(msg, 68);
            int dbLength = BitConverter.ToUInt16(msg, 70);
            string database = Encoding.Unicode.GetString(msg, dbOffset, dbLength * 2);
            if (string.IsNullOrEmpty(database)) { database = "master"; }
            try
            {
                session = new Session(pg, database);
            }
            catch (SqlError ex)
            {
                Error(reply, 4060, "Cannot open database \"" + database + "\" requested by the login. " + ex.Message);
                Done(reply, 0x0002, 0);
                return;
            }
            EnvChange(reply, 1, Bytes.BVarChar(database), Bytes.BVarChar("master"));
            EnvChange(reply, 7, Bytes.BVarByte(Collation), new byte[] { 0 });
            // This stub always reports a packet size of 4096, whatever the client asked for, while
            // SQL Server grants the size the client requests within its limits.
            EnvChange(reply, 4, Bytes.BVarChar(PacketSize.ToString()), Bytes.BVarChar(PacketSize.ToString()));
            MemoryStream ack = new MemoryStream();
            ack.WriteByte(1);                                              // SQL_TSQL
            // The TDS version in LOGINACK is always 7.4 in this stub, while SQL Server answers
            // with the version it agrees on from the client's request.
            ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);       // TDS 7.4
            byte[] name = Bytes.BVarChar("Microsoft SQL Server");
            ack.Write(name, 0, name.Length);
            ack.Write(new byte[] { 16, 0, 0x10, 0x00 }, 0, 4);
            reply.WriteByte(0xAD);
            Bytes.U16(reply, (int)ack.Length);
            ack.WriteTo(reply);
            Done(reply, 0, 0);
        }

        private static int SkipAllHeaders(byte[] msg)
        {
            // ALL_HEADERS: total length (DWORD) includes itself; absent before TDS 7.2 but Mono sends it
            int total = BitConverter.ToInt32(msg, 0);
            return total >= 4 && total <= msg.Length ? total : 0;
        }

        private void Batch(byte[] msg, MemoryStream reply)
        {
            int pos = SkipAllHeaders(msg);
            string sql = Encoding.Unicode.GetString(msg, pos, msg.Length - pos);
            Execute(sql, null, reply);
        }

        private void Rpc(byte[] msg, MemoryStream reply)
        {
            int pos = SkipAllHeaders(msg);
            TdsReader r = new TdsReader(msg, pos);
            int nameLength = r.U16();
            string proc;
            if (nameLength == 0xFFFF) { proc = r.U16() == 10 ? "sp_executesql" : "proc"; }
            else { proc = r.UnicodeString(nameLength); }
            r.U16();   // option flags
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            while (r.Position < msg.Length)
            {
                byte b = msg[r.Position];
                if (b == 0xFF || b == 0xFE || b == 0x80) { break; }   // next RPC in the batch: not used by SqlClient here
                string name = r.UnicodeString(r.U8());
                r.U8();   // status flags
                parameters.Add(new KeyValuePair<string, object>(name, r.TypedValue()));
            }
            // Only sp_executesql runs in this stub, and any other procedure name, or a call with
            // no parameters, gives error 2812. SQL Server runs any existing stored procedure.
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || parameters.Count == 0)
            {
                Error(reply, 2812, "Could not find stored procedure '" + proc + "' (SQL Server stand-in runs sp_executesql only).");
                Done(reply, 0x0002, 0);
                return;
            }
            string sql = Convert.ToString(parameters[0].Value);
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // Starting at index 2 skips the parameter definition string, so this stub never parses
            // the declarations or checks the values against them. SQL Server's sp_executesql
            // parses the declarations and converts each value to its declared type.
            for (int i = 2; i < parameters.Count; i++)
            {
                values[parameters[i].Key.TrimStart('@')] = parameters[i].Value;
            }
            Execute(sql, values, reply);
        }

        private void TransactionRequest(byte[] msg, MemoryStream reply)
        {
            int pos = SkipAllHeaders(msg);
            int request = BitConverter.ToUInt16(msg, pos);
            try
            {
                switch (request)
                {
                    case 5:
                        session.Begin();
                        EnvChange(reply, 8, Bytes.BVarByte(TransactionId), new byte[] { 0 });
                        break;
                    case 7:
                        session.Commit();
                        EnvChange(reply, 9, new byte[] { 0 }, Bytes.BVarByte(TransactionId));
                        break;
                    case 8:
                        session.Rollback();
                        EnvChange(reply, 10, new byte[] { 0 }, Bytes.BVarByte(TransactionId));
                        break;
                    // Save point and distributed transaction requests fall here and fail with
                    // error 8501, whereas SQL Server carries them out.
                    default:
                        throw new SqlError(8501, "Transaction request " + request + " (distributed transactions) is not supported by the SQL Server stand-in.");
                }
                Done(reply, 0, 0);
            }
            catch (SqlError ex)
            {
                Error(reply, ex.Number, ex.Message);
                Done(reply, 0x0002, 0);
            }
        }

        private void Execute(string sql, Dictionary<string, object> parameters, MemoryStream reply)
        {
            List<Outcome> outcomes = new List<Outcome>();
            SqlError error = null;
            try
            {
                session.Execute(sql, parameters, outcomes);
            }
            catch (SqlError ex)
            {
                error = ex;
            }
            MemoryStream tokens = new MemoryStream();
            try
            {
                foreach (Outcome outcome in outcomes)
                {
                    if (outcome.NewDatabase != null)
                    {
                        EnvChange(tokens, 1, Bytes.BVarChar(outcome.NewDatabase), Bytes.BVarChar(outcome.OldDatabase));
                        continue;
                    }
                    if (outcome.Columns != null)
                    {
                        ResultSet(tokens, outcome);
                    }
                    // SqlClient adds up the counts of DONE tokens whose command is not SELECT
                    int command = outcome.Command == "INSERT" ? 0xC3 : outcome.Command == "DELETE" ? 0xC4 : outcome.Command == "UPDATE" || outcome.Command == "MERGE" ? 0xC5 : 0xC1;
                    Done(tokens, 0x0001 | (outcome.HasCount ? 0x0010 : 0), outcome.Count, command);
                }
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is OverflowException || ex is FormatException)
            {
                tokens = new MemoryStream();
                error = new SqlError(8115, "Conversion failed when sending a result: " + ex.Message);
            }
            tokens.WriteTo(reply);
            if (error != null)
            {
                Error(reply, error.Number, error.Message);
                Done(reply, 0x0002, 0);
            }
            else
            {
                Done(reply, 0, 0);
            }
        }
        #endregion

        #region Tokens
        private static void EnvChange(MemoryStream reply, byte type, byte[] newValue, byte[] oldValue)
        {
            reply.WriteByte(0xE3);
            Bytes.U16(reply, 1 + newValue.Length + oldValue.Length);
            reply.WriteByte(type);
            reply.Write(newValue, 0, newValue.Length);
            reply.Write(oldValue, 0, oldValue.Length);
        }

        private static void Done(MemoryStream reply, int status, long count, int command = 0)
        {
            reply.WriteByte(0xFD);
            Bytes.U16(reply, status);
            Bytes.U16(reply, command);
            reply.Write(BitConverter.GetBytes(count), 0, 8);
        }

        private static void Error(MemoryStream reply, int number, string message)
        {
            MemoryStream e = new MemoryStream();
            e.Write(BitConverter.GetBytes(number), 0, 4);
            e.WriteByte(1);    // state
            e.WriteByte(16);   // class: user error, raises SqlException
            if (message.Length > 4000) { message = message.Substring(0, 4000); }
            Bytes.U16(e, message.Length);
            byte[] text = Encoding.Unicode.GetBytes(message);
            e.Write(text, 0, text.Length);
            byte[] server = Bytes.BVarChar("SqlServerStandIn");
            e.Write(server, 0, server.Length);
            e.WriteByte(0);    // procedure name
            e.Write(BitConverter.GetBytes(1), 0, 4);
            reply.WriteByte(0xAA);
            Bytes.U16(reply, (int)e.Length);
            e.WriteTo(reply);
        }

        private static void ResultSet(MemoryStream reply, Outcome outcome)
        {
            reply.WriteByte(0x81);
            Bytes.U16(reply, outcome.Columns.Count);
            foreach (Column column in outcome.Columns)
            {
                reply.Write(new byte[4], 0, 4);   // user type
                // Every column is described as nullable, and every decimal with precision 38,
                // unlike SQL Server, which reports each column's own nullability and declared
                // precision.
                Bytes.U16(reply, 0x0001 | 0x0008);   // nullable, updatable-unknown
                switch (column.Type)
                {
                    case SqlType.Bit: reply.WriteByte(0x68); reply.WriteByte(1); break;
                    case SqlType.TinyInt: reply.WriteByte(0x26); reply.WriteByte(1); break;
                    case SqlType.SmallInt: reply.WriteByte(0x26); reply.WriteByte(2); break;
                    case SqlType.Int: reply.WriteByte(0x26); reply.WriteByte(4); break;
                    case SqlType.BigInt: reply.WriteByte(0x26); reply.WriteByte(8); break;
                    case SqlType.Real: reply.WriteByte(0x6D); reply.WriteByte(4); break;
                    case SqlType.Float: reply.WriteByte(0x6D); reply.WriteByte(8); break;
                    case SqlType.Decimal: reply.WriteByte(0x6A); reply.WriteByte(17); reply.WriteByte(38); reply.WriteByte((byte)column.Scale); break;
                    case SqlType.DateTime: reply.WriteByte(0x6F); reply.WriteByte(8); break;
                    case SqlType.Date: reply.WriteByte(0x28); break;
                    case SqlType.Time: reply.WriteByte(0x29); reply.WriteByte(7); break;
                    case SqlType.Guid: reply.WriteByte(0x24); reply.WriteByte(16); break;
                    case SqlType.VarBinary: reply.WriteByte(0xA5); Bytes.U16(reply, 0xFFFF); break;
                    default: reply.WriteByte(0xE7); Bytes.U16(reply, 0xFFFF); reply.Write(Collation, 0, 5); break;
                }
                byte[] name = Bytes.BVarChar(column.Name);
                reply.Write(name, 0, name.Length);
            }
            foreach (object[] row in outcome.Rows)
            {
                reply.WriteByte(0xD1);
                for (int i = 0; i < row.Length; i++)
                {
                    Bytes.Value(reply, outcome.Columns[i], row[i]);
                }
            }
        }
        #endregion
    }

    /// <summary>Little-endian writers for the token stream.</summary>
    public static class Bytes
    {
        private static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        public static void U16(Stream s, int value)
        {
            s.WriteByte((byte)(value & 0xFF));
            s.WriteByte((byte)((value >> 8) & 0xFF));
        }

        public static byte[] BVarChar(string value)
        {
            value = value ?? "";
            byte[] text = Encoding.Unicode.GetBytes(value);
            byte[] result = new byte[text.Length + 1];
            result[0] = (byte)value.Length;
            Buffer.BlockCopy(text, 0, result, 1, text.Length);
            return result;
        }

        public static byte[] BVarByte(byte[] value)
        {
            byte[] result = new byte[value.Length + 1];
            result[0] = (byte)value.Length;
            Buffer.BlockCopy(value, 0, result, 1, value.Length);
            return result;
        }

        private static void Plp(Stream s, byte[] data)
        {
            s.Write(BitConverter.GetBytes((long)data.Length), 0, 8);
            if (data.Length > 0)
            {
                s.Write(BitConverter.GetBytes(data.Length), 0, 4);
                s.Write(data, 0, data.Length);
            }
            s.Write(new byte[4], 0, 4);
        }

        public static void Value(Stream s, Column column, object value)
        {
            if (value == null || value is DBNull)
            {
                if (column.Type == SqlType.NVarChar || column.Type == SqlType.VarBinary)
                {
                    s.Write(BitConverter.GetBytes(-1L), 0, 8);
                }
                else
                {
                    s.WriteByte(0);
                }
                return;
            }
            switch (column.Type)
            {
                case SqlType.Bit: s.WriteByte(1); s.WriteByte((byte)(Convert.ToBoolean(value) ? 1 : 0)); break;
                case SqlType.TinyInt: s.WriteByte(1); s.WriteByte(Convert.ToByte(value)); break;
                case SqlType.SmallInt: s.WriteByte(2); s.Write(BitConverter.GetBytes(Convert.ToInt16(value)), 0, 2); break;
                case SqlType.Int: s.WriteByte(4); s.Write(BitConverter.GetBytes(Convert.ToInt32(value)), 0, 4); break;
                case SqlType.BigInt: s.WriteByte(8); s.Write(BitConverter.GetBytes(Convert.ToInt64(value)), 0, 8); break;
                case SqlType.Real: s.WriteByte(4); s.Write(BitConverter.GetBytes(Convert.ToSingle(value)), 0, 4); break;
                case SqlType.Float: s.WriteByte(8); s.Write(BitConverter.GetBytes(Convert.ToDouble(value)), 0, 8); break;
                case SqlType.Decimal:
                    {
                        decimal d = Math.Round(Convert.ToDecimal(value), column.Scale);
                        int[] bits = decimal.GetBits(d);
                        System.Numerics.BigInteger n = ((System.Numerics.BigInteger)(uint)bits[2] << 64) | ((System.Numerics.BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
                        n *= System.Numerics.BigInteger.Pow(10, column.Scale - ((bits[3] >> 16) & 0xFF));
                        byte[] magnitude = new byte[16];
                        byte[] raw = n.ToByteArray();
                        Buffer.BlockCopy(raw, 0, magnitude, 0, Math.Min(raw.Length, 16));
                        s.WriteByte(17);
                        s.WriteByte((byte)(d < 0 ? 0 : 1));
                        s.Write(magnitude, 0, 16);
                        break;
                    }
                case SqlType.DateTime:
                    {
                        DateTime dt = (DateTime)value;
                        int days = (int)(dt.Date - Base1900).TotalDays;
                        long ticks = Math.Min((long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond), 300L * 86400 - 1);
                        s.WriteByte(8);
                        s.Write(BitConverter.GetBytes(days), 0, 4);
                        s.Write(BitConverter.GetBytes((uint)ticks), 0, 4);
                        break;
                    }
                case SqlType.Date:
                    {
                        int days = (int)(((DateTime)value).Date - DateTime.MinValue).TotalDays;
                        s.WriteByte(3);
                        s.Write(BitConverter.GetBytes(days), 0, 3);
                        break;
                    }
                case SqlType.Time:
                    {
                        long ticks = ((TimeSpan)value).Ticks;
                        s.WriteByte(5);
                        s.Write(BitConverter.GetBytes(ticks), 0, 5);
                        break;
                    }
                case SqlType.Guid: s.WriteByte(16); s.Write(((Guid)value).ToByteArray(), 0, 16); break;
                case SqlType.VarBinary: Plp(s, (byte[])value); break;
                default: Plp(s, Encoding.Unicode.GetBytes(Session.ToText(value))); break;
            }
        }

    }

    /// <summary>Reads the RPC parameter stream (TYPE_INFO and value) into CLR values.</summary>
    public class TdsReader
    {
        private readonly byte[] data;
        public int Position;

        public TdsReader(byte[] data, int position)
        {
            this.data = data;
            Position = position;
        }

        public int U8() { return data[Position++]; }
        public int U16() { int v = BitConverter.ToUInt16(data, Position); Position += 2; return v; }
        private byte[] Take(int n) { byte[] r = new byte[n]; Buffer.BlockCopy(data, Position, r, 0, n); Position += n; return r; }
        public string UnicodeString(int chars) { string s = Encoding.Unicode.GetString(data, Position, chars * 2); Position += chars * 2; return s; }

        private byte[] ReadPlp()
        {
            ulong total = BitConverter.ToUInt64(data, Position);
            Position += 8;
            if (total == ulong.MaxValue) { return null; }
            MemoryStream m = new MemoryStream();
            while (true)
            {
                int chunk = BitConverter.ToInt32(data, Position);
                Position += 4;
                if (chunk == 0) { break; }
                m.Write(data, Position, chunk);
                Position += chunk;
            }
            return m.ToArray();
        }

        public object TypedValue()
        {
            int type = U8();
            switch (type)
            {
                case 0x1F: return null;
                case 0x30: return (long)U8();
                case 0x32: return U8() != 0;
                case 0x34: return (long)BitConverter.ToInt16(Take(2), 0);
                case 0x38: return (long)BitConverter.ToInt32(Take(4), 0);
                case 0x7F: return BitConverter.ToInt64(Take(8), 0);
                case 0x3B: return (double)BitConverter.ToSingle(Take(4), 0);
                case 0x3E: return BitConverter.ToDouble(Take(8), 0);
                case 0x3D: return DateTime8(Take(8));
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        U8();   // max length
                        int len = U8();
                        if (len == 0) { return null; }
                        byte[] v = Take(len);
                        switch (type)
                        {
                            case 0x26: return len == 1 ? v[0] : len == 2 ? BitConverter.ToInt16(v, 0) : len == 4 ? BitConverter.ToInt32(v, 0) : BitConverter.ToInt64(v, 0);
                            case 0x68: return v[0] != 0;
                            case 0x6D: return len == 4 ? BitConverter.ToSingle(v, 0) : BitConverter.ToDouble(v, 0);
                            case 0x6E: return (len == 4 ? BitConverter.ToInt32(v, 0) : ((long)BitConverter.ToInt32(v, 0) << 32) | BitConverter.ToUInt32(v, 4)) / 10000m;
                            case 0x6F: return len == 8 ? DateTime8(v) : new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v, 0)).AddMinutes(BitConverter.ToUInt16(v, 2));
                            default: return new Guid(v);
                        }
                    }
                case 0x6A: case 0x6C:
                    {
                        U8(); U8();
                        int scale = U8();
                        int len = U8();
                        if (len == 0) { return null; }
                        byte[] v = Take(len);
                        byte[] magnitude = new byte[len];
                        Buffer.BlockCopy(v, 1, magnitude, 0, len - 1);
                        decimal d = (decimal)new System.Numerics.BigInteger(magnitude);
                        for (int i = 0; i < scale; i++) { d /= 10; }
                        return v[0] == 0 ? -d : d;
                    }
                case 0x28:
                    {
                        int len = U8();
                        if (len == 0) { return null; }
                        byte[] v = Take(3);
                        return DateTime.MinValue.AddDays(v[0] | (v[1] << 8) | (v[2] << 16));
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = U8();
                        int len = U8();
                        if (len == 0) { return null; }
                        byte[] v = Take(len);
                        int timeLen = type == 0x29 ? len : type == 0x2A ? len - 3 : len - 5;
                        byte[] t = new byte[8];
                        Buffer.BlockCopy(v, 0, t, 0, timeLen);
                        long ticks = BitConverter.ToInt64(t, 0);
                        for (int i = scale; i < 7; i++) { ticks *= 10; }
                        if (type == 0x29) { return new TimeSpan(ticks); }
                        int days = v[timeLen] | (v[timeLen + 1] << 8) | (v[timeLen + 2] << 16);
                        return DateTime.MinValue.AddDays(days).AddTicks(ticks);
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                    {
                        int max = U16();
                        bool text = type != 0xA5 && type != 0xAD;
                        if (text) { Take(5); }
                        byte[] v;
                        if (max == 0xFFFF) { v = ReadPlp(); }
                        else
                        {
                            int len = U16();
                            v = len == 0xFFFF ? null : Take(len);
                        }
                        if (v == null) { return null; }
                        if (!text) { return v; }
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(v) : Encoding.Latin1.GetString(v);
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        int max = BitConverter.ToInt32(Take(4), 0);
                        if (type != 0x22) { Take(5); }
                        int len = BitConverter.ToInt32(Take(4), 0);
                        if (len == -1) { return null; }
                        byte[] v = Take(len);
                        return type == 0x22 ? (object)v : type == 0x63 ? Encoding.Unicode.GetString(v) : Encoding.Latin1.GetString(v);
                    }
                default:
                    throw new SqlError(8016, "Parameter type 0x" + type.ToString("X2") + " is not supported by the SQL Server stand-in.");
            }
        }

        private static DateTime DateTime8(byte[] v)
        {
            int days = BitConverter.ToInt32(v, 0);
            uint ticks = BitConverter.ToUInt32(v, 4);
            return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (double)TimeSpan.TicksPerSecond / 300));
        }
    }
}
