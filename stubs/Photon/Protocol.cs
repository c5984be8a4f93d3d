// Stand-in for the Photon client's serialization: a small binary codec of its own, used between
// the stand-in client and the stand-in server. It keeps value types exactly (a byte stays a byte,
// an int an int, a registered enum its enum type).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ExitGames.Client.Photon
{
    public static class Protocol
    {
        const byte Null = 0, Bool = 1, Byte = 2, Int = 3, String = 4, ByteArray = 5, IntArray = 6, StringArray = 7,
            ObjectArray = 8, Table = 9;

        static readonly Dictionary<byte, Func<BinaryReader, object>> customReaders = new Dictionary<byte, Func<BinaryReader, object>>();
        static readonly List<(Type type, byte tag, Action<BinaryWriter, object> write)> customWriters = new List<(Type, byte, Action<BinaryWriter, object>)>();

        /// <summary>Adds a type the codec can carry; values of it (or of a subtype) are written under the tag.</summary>
        public static void RegisterType(Type type, byte tag, Action<BinaryWriter, object> write, Func<BinaryReader, object> read)
        {
            lock (customReaders)
            {
                if (customReaders.ContainsKey(tag)) return;
                customReaders[tag] = read;
                customWriters.Add((type, tag, write));
            }
        }

        public static byte[] Serialize(object value)
        {
            MemoryStream ms = new MemoryStream();
            Write(new BinaryWriter(ms), value);
            return ms.ToArray();
        }

        public static object Deserialize(byte[] data)
        {
            return Read(new BinaryReader(new MemoryStream(data)));
        }

        public static void Write(BinaryWriter w, object o)
        {
            switch (o)
            {
                case null: w.Write(Null); return;
                case bool v: w.Write(Bool); w.Write(v); return;
                case byte v: w.Write(Byte); w.Write(v); return;
                case int v: w.Write(Int); w.Write(v); return;
                case string v: w.Write(String); w.Write(v); return;
                case byte[] v: w.Write(ByteArray); w.Write(v.Length); w.Write(v); return;
                case int[] v: w.Write(IntArray); w.Write(v.Length); foreach (int x in v) w.Write(x); return;
                case string[] v: w.Write(StringArray); w.Write(v.Length); foreach (string x in v) w.Write(x); return;
                case object[] v: w.Write(ObjectArray); w.Write(v.Length); foreach (object x in v) Write(w, x); return;
                case Hashtable v:
                    w.Write(Table); w.Write(v.Count);
                    foreach (DictionaryEntry e in v) { Write(w, e.Key); Write(w, e.Value); }
                    return;
            }
            lock (customReaders)
                foreach (var c in customWriters)
                    if (c.type.IsInstanceOfType(o)) { w.Write(c.tag); c.write(w, o); return; }
            throw new ArgumentException("Protocol can't serialize " + o.GetType() + " (CustomTypes.Register() registers the custom types)");
        }

        public static object Read(BinaryReader r)
        {
            byte tag = r.ReadByte();
            int n;
            switch (tag)
            {
                case Null: return null;
                case Bool: return r.ReadBoolean();
                case Byte: return r.ReadByte();
                case Int: return r.ReadInt32();
                case String: return r.ReadString();
                case ByteArray: return r.ReadBytes(r.ReadInt32());
                case IntArray: { int[] a = new int[r.ReadInt32()]; for (int i = 0; i < a.Length; i++) a[i] = r.ReadInt32(); return a; }
                case StringArray: { string[] a = new string[r.ReadInt32()]; for (int i = 0; i < a.Length; i++) a[i] = r.ReadString(); return a; }
                case ObjectArray: { object[] a = new object[r.ReadInt32()]; for (int i = 0; i < a.Length; i++) a[i] = Read(r); return a; }
                case Table:
                    n = r.ReadInt32();
                    Hashtable h = new Hashtable(n);
                    for (int i = 0; i < n; i++) { object k = Read(r); h[k] = Read(r); }
                    return h;
            }
            Func<BinaryReader, object> read;
            lock (customReaders)
                if (!customReaders.TryGetValue(tag, out read))
                    throw new InvalidDataException("Protocol: unknown type tag " + tag + " (CustomTypes.Register() not called?)");
            return read(r);
        }

        /// <summary>One frame on the socket: the length, then the message (an object[]).</summary>
        public static void WriteFrame(Stream s, object[] message)
        {
            byte[] body = Serialize(message);
            byte[] frame = new byte[4 + body.Length];
            BitConverter.GetBytes(body.Length).CopyTo(frame, 0);
            body.CopyTo(frame, 4);
            lock (s) s.Write(frame, 0, frame.Length);
        }

        public static object[] ReadFrame(Stream s)
        {
            byte[] len = new byte[4];
            s.ReadExactly(len);
            byte[] body = new byte[BitConverter.ToInt32(len, 0)];
            s.ReadExactly(body);
            return (object[])Deserialize(body);
        }

        /// <summary>Readable text of a value, for the ToString methods.</summary>
        public static string ToText(object o)
        {
            switch (o)
            {
                case null: return "null";
                case string s: return "\"" + s + "\"";
                case IDictionary d:
                    StringBuilder sb = new StringBuilder("{");
                    foreach (DictionaryEntry e in d) sb.Append(sb.Length > 1 ? ", " : "").Append(ToText(e.Key)).Append("=").Append(ToText(e.Value));
                    return sb.Append("}").ToString();
                case IEnumerable a: return "[" + string.Join(", ", a.Cast<object>().Select(ToText)) + "]";
                default: return o + "(" + o.GetType().Name + ")";
            }
        }
    }

    /// <summary>
    /// Registers the types the codec carries beyond its built-in ones: enums, written as their type's
    /// name and value and read back as the same enum type (found by reflection in the loaded
    /// assemblies), so a boxed enum survives an unboxing cast on the other side.
    /// </summary>
    public static class CustomTypes
    {
        const byte EnumTag = 100;
        static readonly Dictionary<string, Type> enumTypes = new Dictionary<string, Type>();

        public static void Register()
        {
            Protocol.RegisterType(typeof(Enum), EnumTag, WriteEnum, ReadEnum);
        }

        static void WriteEnum(BinaryWriter w, object o)
        {
            w.Write(o.GetType().FullName);
            w.Write(Convert.ToInt64(o));
        }

        static object ReadEnum(BinaryReader r)
        {
            string name = r.ReadString();
            long value = r.ReadInt64();
            Type t;
            lock (enumTypes)
                if (!enumTypes.TryGetValue(name, out t))
                {
                    t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null && x.IsEnum);
                    if (t == null) throw new InvalidDataException("Protocol: enum type " + name + " not found");
                    enumTypes[name] = t;
                }
            return Enum.ToObject(t, value);
        }
    }
}
