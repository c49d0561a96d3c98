// Stands in for the controller behind the RAINBOW* COM servers: a simulated device loaded from a
// plain XML device file (sample: RainbowDevice.xml). The file is chosen by the communication
// object's InterfaceParameter when that names an existing file, else by the RAINBOW_DEVICE
// environment variable, else the sample next to this assembly.
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Xml.Linq;

    internal sealed class MemberType
    {
        public RainbowMemberDescription_t Desc;
        public int Read, Write = -1;
        public double Low, High;
        public short EnumType;
        public Dictionary<int, string> EnumTexts = new Dictionary<int, string>();
    }

    internal sealed class ObjType
    {
        public RainbowMemberInformation_t Info;
        public List<MemberType> Members = new List<MemberType>();
    }

    internal sealed class Sample
    {
        public DateTime Time;
        public object Value;
    }

    internal sealed class Obj
    {
        public ObjType Type;
        public uint Uid;
        public string Name;
        public Obj Parent;
        public List<Obj> Children = new List<Obj>();
        public Dictionary<ushort, object> Values = new Dictionary<ushort, object>();
        public Dictionary<int, Dictionary<int, string>> Texts = new Dictionary<int, Dictionary<int, string>>();
        public Dictionary<ushort, List<Sample>> Archives = new Dictionary<ushort, List<Sample>>();
        public string Id { get { return Device.Id(Type.Info.ObjectType, Uid, -1); } }
        public MemberType Member(int id) { return Type.Members.FirstOrDefault(m => m.Desc.MemberId == id); }
    }

    /// <summary>
    /// The device model. States: 0 ok, 1 object not found, 2 member not found, 3 access denied at
    /// this security level, 4 member is read only, 5 value out of range, 6 invalid value, 7 not
    /// connected, 8 cancelled, 9 no archive.
    /// </summary>
    internal sealed class Device
    {
        internal static readonly string[] Errors = { "No error", "Object not found", "Member not found", "Access denied at this security level", "Member is read only", "Value out of range", "Invalid value", "Not connected", "Operation cancelled", "No archive for this member", "No text for this member" };
        static readonly string[] DataTypes = { "STR16", "STR6", "STR40", "STR80", "BOOL", "WORD", "WORD15", "ACCESS", "FLOAT", "LONG", "ULONG", "INT", "STR20", "DOUBLE", "TIME", "DATE", "WNDAY", "BACDATE", "BACWEEK" };
        static readonly TypeCode[] Codes = { TypeCode.String, TypeCode.String, TypeCode.String, TypeCode.String, TypeCode.Boolean, TypeCode.UInt16, TypeCode.UInt16, TypeCode.UInt16, TypeCode.Single, TypeCode.Int32, TypeCode.UInt32, TypeCode.Int16, TypeCode.String, TypeCode.Double, TypeCode.UInt32, TypeCode.UInt32, TypeCode.UInt32, TypeCode.UInt32, TypeCode.UInt32 };
        static readonly Dictionary<string, Device> Loaded = new Dictionary<string, Device>();

        public string Name, OSVersion, SerNum;
        public int Revision;
        public readonly List<ObjType> Types = new List<ObjType>();
        public readonly List<Obj> Objects = new List<Obj>();
        public event Action<Obj, MemberType> Changed;

        /// <summary>
        /// One model per file, shared by every communication object that connects to it.
        /// </summary>
        public static Device Open(string parameter)
        {
            string path = !string.IsNullOrEmpty(parameter) && File.Exists(parameter) ? parameter : Environment.GetEnvironmentVariable("RAINBOW_DEVICE");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Path.GetDirectoryName(typeof(Device).Assembly.Location), "RainbowDevice.xml");
            path = Path.GetFullPath(path);
            lock (Loaded)
            {
                Device d;
                if (!Loaded.TryGetValue(path, out d))
                    Loaded[path] = d = new Device(XElement.Load(path));
                return d;
            }
        }

        Device(XElement root)
        {
            Name = (string)root.Attribute("name");
            OSVersion = (string)root.Attribute("os");
            SerNum = (string)root.Attribute("serial");
            foreach (XElement t in root.Elements("type"))
            {
                var ot = new ObjType();
                ot.Info.ObjectType = (ushort)Num(t, "id");
                ot.Info.Name = (string)t.Attribute("name");
                ot.Info.Group = (ushort)Num(t, "group");
                foreach (XElement m in t.Elements("member"))
                    for (int k = 0; k < Num(m, "count", 1); k++)
                    {
                        var mt = new MemberType { Read = (int)Num(m, "read", 255), Write = (int)Num(m, "write", -1), Low = Num(m, "low"), High = Num(m, "high"), EnumType = (short)Num(m, "enumtype", -1) };
                        mt.Desc.ObjectType = ot.Info.ObjectType;
                        mt.Desc.MemberId = (ushort)(Num(m, "id") + k);
                        mt.Desc.MemberName = (string)m.Attribute("name") + (k > 0 ? " " + (k + 1) : "");
                        mt.Desc.DataType = (ushort)Array.IndexOf(DataTypes, (string)m.Attribute("datatype"));
                        mt.Desc.Static = (bool?)m.Attribute("static") ?? false;
                        mt.Desc.COVType = (RainbowCOV_t)Enum.Parse(typeof(RainbowCOV_t), (string)m.Attribute("cov") ?? "RCOV_NO");
                        mt.Desc.LimitMember = (ushort)Num(m, "limit", 0xFFFF);
                        mt.Desc.Access = (mt.Read & 0xFF) | ((mt.Write & 0xFF) << 8);
                        foreach (XElement e in m.Elements("enum"))
                            mt.EnumTexts[(int)Num(e, "lang", -1)] = e.Value;
                        ot.Members.Add(mt);
                        ot.Info.MaxMember = Math.Max(ot.Info.MaxMember, mt.Desc.MemberId);
                    }
                Types.Add(ot);
            }
            foreach (XElement o in root.Elements("object"))
                AddObject(o, null);
        }

        void AddObject(XElement x, Obj parent)
        {
            string[] id = ((string)x.Attribute("id")).Split(' ');
            ushort type = (ushort)Num(id[0]);
            var o = new Obj { Type = Types.First(t => t.Info.ObjectType == type), Uid = (uint)Num(id[1]), Name = (string)x.Attribute("name"), Parent = parent };
            Objects.Add(o);
            if (parent != null) parent.Children.Add(o);
            foreach (XElement v in x.Elements("value"))
            {
                MemberType m = o.Member((int)Num(v, "member"));
                o.Values[m.Desc.MemberId] = Convert(v.Value, m);
            }
            foreach (XElement t in x.Elements("text"))
            {
                int member = (int)Num(t, "member", 0x10D);
                if (!o.Texts.ContainsKey(member)) o.Texts[member] = new Dictionary<int, string>();
                o.Texts[member][(int)Num(t, "lang", -1)] = t.Value;
            }
            foreach (XElement a in x.Elements("archive"))
            {
                MemberType m = o.Member((int)Num(a, "member"));
                o.Archives[m.Desc.MemberId] = a.Elements("sample").Select(s => new Sample { Time = (DateTime)s.Attribute("time"), Value = Convert(s.Value, m) }).ToList();
            }
            foreach (XElement c in x.Elements("object"))
                AddObject(c, o);
        }

        static double Num(XElement e, string name, double def = 0)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? def : Num(a.Value);
        }

        internal static double Num(string s)
        {
            s = s.Trim();
            return s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? System.Convert.ToUInt32(s.Substring(2), 16) : double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts a value to the member's data type, or throws; null (no value) stays null.
        /// </summary>
        internal static object Convert(object value, MemberType m)
        {
            TypeCode code = m.Desc.DataType < Codes.Length ? Codes[m.Desc.DataType] : TypeCode.String;
            var s = value as string;
            bool b;
            if (s != null && code != TypeCode.String && !bool.TryParse(s, out b))
                value = Num(s);
            return value == null ? null : System.Convert.ChangeType(value, code, CultureInfo.InvariantCulture);
        }

        internal static string Id(ushort type, uint uid, int member)
        {
            return string.Format("0x{0:X4} 0x{1:X8}", type, uid) + (member >= 0 && member < 0xFFFF ? string.Format(" 0x{0:X4}", member) : "");
        }

        /// <summary>
        /// The version of instance data read at a security level in a language; every write
        /// changes it.
        /// </summary>
        internal string DataVersion(int secLevel, int language)
        {
            return string.Format("{0}/{1}/{2}/{3}", OSVersion, Revision, secLevel, language);
        }

        internal static string Text(Dictionary<int, string> texts, int language)
        {
            string s;
            return texts == null ? null : texts.TryGetValue(language, out s) || texts.TryGetValue(-1, out s) ? s : texts.Values.FirstOrDefault();
        }

        /// <summary>
        /// Finds the object and member of an id "0xTTTT 0xUUUUUUUU [0xMMMM]" (or "0xTTTT 'name'");
        /// a MemberId of -1 takes the member from the id, and with none there the object's first
        /// member. Returns the state.
        /// </summary>
        public int Find(string id, int memberId, out Obj o, out MemberType m)
        {
            o = null;
            m = null;
            string name = null;
            int q = (id ?? "").IndexOf('\'');
            if (q >= 0)
            {
                name = id.Substring(q + 1, id.IndexOf('\'', q + 1) - q - 1);
                id = id.Remove(q, name.Length + 2).Insert(q, "0");
            }
            string[] p = (id ?? "").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length < 2)
                return 1;
            double type = Num(p[0]), uid = Num(p[1]);
            o = Objects.FirstOrDefault(x => x.Type.Info.ObjectType == type && (name == null ? x.Uid == uid : x.Name == name));
            if (o == null)
                return 1;
            if ((memberId < 0 || memberId >= 0xFFFF) && p.Length > 2)
                memberId = (int)Num(p[2]);
            m = memberId < 0 || memberId >= 0xFFFF ? o.Type.Members.FirstOrDefault() : o.Member(memberId);
            return m == null ? 2 : 0;
        }

        internal static bool IsNumber(object value)
        {
            return value is IConvertible && !(value is string) && !(value is bool);
        }

        internal static bool Allowed(int level, int secLevel)
        {
            return secLevel < 0 || secLevel <= level;
        }

        /// <summary>
        /// A security level below 0 skips the access check; lower levels may do more.
        /// </summary>
        public object Read(string id, int memberId, int secLevel, out int state)
        {
            Obj o;
            MemberType m;
            state = Find(id, memberId, out o, out m);
            if (state == 0 && !Allowed(m.Read, secLevel))
                state = 3;
            object v;
            return state == 0 && o.Values.TryGetValue(m.Desc.MemberId, out v) ? v : null;
        }

        public int Write(string id, int memberId, object value, int secLevel)
        {
            Obj o;
            MemberType m;
            int state = Find(id, memberId, out o, out m);
            if (state != 0)
                return state;
            if (m.Write < 0)
                return 4;
            if (!Allowed(m.Write, secLevel))
                return 3;
            try
            {
                value = Convert(value, m);
            }
            catch (Exception)
            {
                return 6;
            }
            if (m.Low < m.High && IsNumber(value))
            {
                double d = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                if (d < m.Low || d > m.High)
                    return 5;
            }
            lock (this)
            {
                o.Values[m.Desc.MemberId] = value;
                Revision++;
            }
            List<Sample> a;
            if (o.Archives.TryGetValue(m.Desc.MemberId, out a))
                lock (a)
                    a.Add(new Sample { Time = DateTime.Now, Value = value });
            Action<Obj, MemberType> changed = Changed;
            if (changed != null)
                changed(o, m);
            return 0;
        }

        public RainbowMemberInstanceData_t Data(Obj o, MemberType m, int language)
        {
            object v;
            o.Values.TryGetValue(m.Desc.MemberId, out v);
            return new RainbowMemberInstanceData_t
            {
                ObjectType = o.Type.Info.ObjectType, UniqueId = o.Uid, MemberId = m.Desc.MemberId, Value = v,
                LowLimit = m.Low, HighLimit = m.High, EnumType = m.EnumType, EnumText = Text(m.EnumTexts, language),
                Hierarchy = HierarchyName(o, "/", true)
            };
        }

        public static string HierarchyName(Obj o, string separator, bool hierarchy)
        {
            return hierarchy ? (o.Parent == null ? "" : HierarchyName(o.Parent, separator, true)) + separator + o.Name : o.Name;
        }

        /// <summary>
        /// Instance data of one object, one member, or with an empty id of every object; only the
        /// members readable at the security level.
        /// </summary>
        public List<RainbowMemberInstanceData_t> ReadObjects(string id, int language, int secLevel, out int state)
        {
            var list = new List<RainbowMemberInstanceData_t>();
            IEnumerable<Obj> objects = Objects;
            Obj o;
            MemberType m = null;
            state = 0;
            if (!string.IsNullOrEmpty(id))
            {
                state = Find(id, -1, out o, out m);
                if (state != 0)
                    return null;
                objects = new[] { o };
                if (id.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length < 3)
                    m = null;
            }
            foreach (Obj x in objects)
                foreach (MemberType mt in x.Type.Members)
                    if ((m == null || m == mt) && Allowed(mt.Read, secLevel))
                        list.Add(Data(x, mt, language));
            return list;
        }

        public static COMException Error(int state, string id)
        {
            return new COMException(Errors[state] + ": " + id, state);
        }
    }
}
