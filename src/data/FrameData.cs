using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace cn.edu.allarel.obvavel.iot.data
{
    /// <summary>
    /// One frame layout: typed parameters laid out back to back, little-endian, with no padding.
    /// Every value is held as text, as the windows, the database and the WebSocket clients use it.
    /// </summary>
    public class FrameData
    {
        /// <summary>
        /// One parameter. Public and settable, because JavaScriptSerializer reads and writes it.
        /// </summary>
        public class ParameterInfo
        {
            public string name { get; set; }
            public string type { get; set; }
            public string otherName { get; set; }
            public string wr { get; set; }
            public string value { get; set; }
            public int size { get; set; }
        }

        public List<ParameterInfo> Parameter { get; set; } = new List<ParameterInfo>();

        /// <summary>
        /// Appends a parameter; its size in bytes follows from its type.
        /// </summary>
        public void addParameter(string type, string name, string otherName, string wr)
        {
            Parameter.Add(new ParameterInfo { type = type, name = name, otherName = otherName, wr = wr, value = "", size = sizeOf(type) });
        }

        /// <summary>
        /// Bytes of a type: 1, 2, 4 or 8 for the numbers, N for byte[N] and uint_8[N].
        /// </summary>
        private static int sizeOf(string type)
        {
            switch (type)
            {
                case "uint_8": case "int_8": case "byte": case "sbyte":
                    return 1;
                case "uint_16": case "int_16": case "short": case "ushort":
                    return 2;
                case "uint_32": case "int_32": case "int": case "uint": case "float":
                    return 4;
                case "uint_64": case "int_64": case "long": case "ulong": case "double":
                    return 8;
            }
            int n;
            int b = type.IndexOf('[');
            return b >= 0 && int.TryParse(type.Substring(b + 1, type.Length - b - 2), out n) ? n : 0;
        }

        /// <summary>
        /// Fills every value from the bytes of a frame. False when buf is shorter than the layout.
        /// </summary>
        public bool byteToStruct(byte[] buf)
        {
            int off = 0;
            foreach (ParameterInfo p in Parameter)
                off += sizeOf(p.type);
            if (buf == null || buf.Length < off)
                return false;

            off = 0;
            foreach (ParameterInfo p in Parameter)
            {
                switch (p.type)
                {
                    case "uint_8": case "byte": p.value = buf[off].ToString(); break;
                    case "int_8": case "sbyte": p.value = ((sbyte)buf[off]).ToString(); break;
                    case "uint_16": case "ushort": p.value = BitConverter.ToUInt16(buf, off).ToString(); break;
                    case "int_16": case "short": p.value = BitConverter.ToInt16(buf, off).ToString(); break;
                    case "uint_32": case "uint": p.value = BitConverter.ToUInt32(buf, off).ToString(); break;
                    case "int_32": case "int": p.value = BitConverter.ToInt32(buf, off).ToString(); break;
                    case "float": p.value = BitConverter.ToSingle(buf, off).ToString(); break;
                    case "uint_64": case "ulong": p.value = BitConverter.ToUInt64(buf, off).ToString(); break;
                    case "int_64": case "long": p.value = BitConverter.ToInt64(buf, off).ToString(); break;
                    case "double": p.value = BitConverter.ToDouble(buf, off).ToString(); break;
                    default: p.value = Encoding.ASCII.GetString(buf, off, sizeOf(p.type)).TrimEnd('\0'); break;
                }
                off += sizeOf(p.type);
            }
            return true;
        }

        /// <summary>
        /// The inverse of byteToStruct: the bytes of the frame from the value texts. An empty
        /// number is 0, and text longer than its byte[N] is cut to N.
        /// </summary>
        public byte[] structToByte()
        {
            List<byte> bytes = new List<byte>();
            foreach (ParameterInfo p in Parameter)
            {
                string v = string.IsNullOrEmpty(p.value) ? "0" : p.value;
                switch (p.type)
                {
                    case "uint_8": case "byte": bytes.Add(byte.Parse(v)); break;
                    case "int_8": case "sbyte": bytes.Add((byte)sbyte.Parse(v)); break;
                    case "uint_16": case "ushort": bytes.AddRange(BitConverter.GetBytes(ushort.Parse(v))); break;
                    case "int_16": case "short": bytes.AddRange(BitConverter.GetBytes(short.Parse(v))); break;
                    case "uint_32": case "uint": bytes.AddRange(BitConverter.GetBytes(uint.Parse(v))); break;
                    case "int_32": case "int": bytes.AddRange(BitConverter.GetBytes(int.Parse(v))); break;
                    case "float": bytes.AddRange(BitConverter.GetBytes(float.Parse(v))); break;
                    case "uint_64": case "ulong": bytes.AddRange(BitConverter.GetBytes(ulong.Parse(v))); break;
                    case "int_64": case "long": bytes.AddRange(BitConverter.GetBytes(long.Parse(v))); break;
                    case "double": bytes.AddRange(BitConverter.GetBytes(double.Parse(v))); break;
                    default:
                        byte[] text = new byte[sizeOf(p.type)];
                        byte[] ascii = Encoding.ASCII.GetBytes(p.value ?? "");
                        Array.Copy(ascii, text, Math.Min(ascii.Length, text.Length));
                        bytes.AddRange(text);
                        break;
                }
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// Each value from the row's column of the same name. The stored yyyyMMddHHmmss
        /// currentTime is turned back into seconds from 1970-01-01.
        /// </summary>
        public void dataRowToStruct(DataRow row)
        {
            foreach (ParameterInfo p in Parameter)
            {
                if (!row.Table.Columns.Contains(p.name))
                    continue;
                p.value = row[p.name].ToString().Trim();
                DateTime time;
                if (p.name == "currentTime" && DateTime.TryParseExact(p.value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                    p.value = ((ulong)(time - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            }
        }

        /// <summary>
        /// A deep copy: the parameters are copied, not shared.
        /// </summary>
        public FrameData Clone()
        {
            FrameData copy = new FrameData();
            foreach (ParameterInfo p in Parameter)
                copy.Parameter.Add(new ParameterInfo { name = p.name, type = p.type, otherName = p.otherName, wr = p.wr, value = p.value, size = p.size });
            return copy;
        }
    }
}
