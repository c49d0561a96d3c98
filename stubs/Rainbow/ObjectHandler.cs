// Stands in for the RAINBOWOBJECTHANDLERSRV server objects (object handler, information, COV and
// the collections they return), working on the simulated controller of Device.cs.
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using RAINBOWCOMHANDLERLib;

    /// <summary>
    /// Binds to a communication object; the device is the one it is connected to.
    /// </summary>
    public abstract class Bound
    {
        RainbowCommunicationClass _com;

        public void SetInterface(object ComSrv, int Target = 0)
        {
            _com = ComSrv as RainbowCommunicationClass;
        }

        internal Device Dev { get { return _com == null ? null : _com.Device; } }

        /// <summary>
        /// The connected device, or null with state 7.
        /// </summary>
        internal Device Online(ref object state)
        {
            state = Dev == null ? 7 : 0;
            return Dev;
        }

        /// <summary>
        /// The object of the id on the connected device with state 0, or null with state 7 or 1.
        /// </summary>
        internal Obj Object(string id, ref object state)
        {
            Obj o;
            MemberType m;
            Device d = Online(ref state);
            if (d == null || (int)(state = d.Find(id, -1, out o, out m)) == 1)
                return null;
            state = 0;
            return o;
        }
    }

    [ProgId("RainbowObjectHandlerSrv.RainbowInformation")]
    public class RainbowInformationClass : Bound, RainbowInformation
    {
        public string GetErrorText(int State, int Language = -1)
        {
            return State >= 0 && State < Device.Errors.Length ? Device.Errors[State] : string.Format("Unknown error 0x{0:X}", State);
        }

        public void ErrorFromState(int State, int Language = -1)
        {
            if (State != 0)
                throw new COMException(GetErrorText(State, Language), State);
        }
    }

    [ProgId("RainbowObjectHandlerSrv.RainbowObjectHandler")]
    public class RainbowObjectHandlerClass : Bound, RainbowObjectHandler
    {
        public void Cancel() { }

        public object ReadMember(string ObjectId, int MemberId, ref object State)
        {
            return ReadMemberSecurity(ObjectId, MemberId, -1, RainbowUnitSystemType_t.UNITSYSTEM_NONE, ref State);
        }

        public object ReadMemberSecurity(string ObjectId, int MemberId, int SecLevel, RainbowUnitSystemType_t UnitSystem, ref object State)
        {
            Device d = Online(ref State);
            if (d == null)
                return null;
            int state;
            object v = d.Read(ObjectId, MemberId, SecLevel, out state);
            State = state;
            return v;
        }

        public void WriteMember(string ObjectId, int MemberId, ref object Value, ref object State)
        {
            WriteMemberSecurity(ObjectId, MemberId, ref Value, -1, RainbowUnitSystemType_t.UNITSYSTEM_NONE, ref State);
        }

        public void WriteMemberSecurity(string ObjectId, int MemberId, ref object Value, int SecLevel, RainbowUnitSystemType_t UnitSystem, ref object State)
        {
            Device d = Online(ref State);
            if (d != null)
                State = d.Write(ObjectId, MemberId, Value, SecLevel);
        }

        public IRainbowObjectInstanceDataCollection ReadObjectSecurity(string ObjectId, bool Dynamic, int Language, ref object ObjectTypeDesc, int SecLevel, RainbowUnitSystemType_t UnitSystem, ref object State)
        {
            Device d = Online(ref State);
            if (d == null)
                return null;
            int state;
            // The whole object: a member in the id (the browser passes its tree id) is not a filter.
            List<RainbowMemberInstanceData_t> list = d.ReadObjects(string.Join(" ", ObjectId.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Take(2)), Language, SecLevel, out state);
            State = state;
            return list == null ? null : new RainbowObjectInstanceDataCollectionClass(list, d.DataVersion(SecLevel, Language));
        }

        public RainbowMemberInstanceData ReadDataPropertyMember(string ObjectId, int MemberId, int Language, int SecLevel, RainbowUnitSystemType_t UnitSystem, ref object State)
        {
            Device d = Online(ref State);
            Obj o;
            MemberType m;
            int state;
            if (d == null)
                return null;
            d.Read(ObjectId, MemberId, SecLevel, out state);
            State = state;
            return state == 0 && d.Find(ObjectId, MemberId, out o, out m) == 0 ? new RainbowMemberInstanceDataClass(d.Data(o, m, Language)) : null;
        }

        public IRainbowObjectTypeDescriptionCollection GetObjectTypeDescription(int ObjectType, bool Async, ref object State)
        {
            Device d = Online(ref State);
            return d == null ? null : new RainbowObjectTypeDescriptionCollectionClass(d.Types.Where(t => ObjectType == 0 || t.Info.ObjectType == ObjectType).SelectMany(t => t.Members).Select(m => m.Desc), d.OSVersion);
        }

        public void GetRootObject(ref object ObjectId, ref object Name, ref object OSVersion, ref object SerNum, ref object State)
        {
            Device d = Online(ref State);
            if (d == null)
                return;
            ObjectId = d.Objects[0].Id;
            Name = d.Name;
            OSVersion = d.OSVersion;
            SerNum = d.SerNum;
        }

        /// <summary>
        /// The ids of the children, or null for a leaf.
        /// </summary>
        public Array GetChildObjects(string ParentObjectId, ref object State)
        {
            Obj o = Object(ParentObjectId, ref State);
            return o == null || o.Children.Count == 0 ? null : o.Children.Select(c => c.Id).ToArray();
        }

        public string GetHierarchyName(string ObjectId, int MemberId, int Language, string Separator, bool Hierarchy, ref object State)
        {
            return GetHierarchyNameSecurity(ObjectId, MemberId, Language, Separator, Hierarchy, -1, ref State);
        }

        /// <summary>
        /// The object's name, or with Hierarchy its path from the root; with a member, its name
        /// follows after the separator.
        /// </summary>
        public string GetHierarchyNameSecurity(string ObjectId, int MemberId, int Language, string Separator, bool Hierarchy, int SecLevel, ref object State)
        {
            Obj o = Object(ObjectId, ref State);
            if (o == null)
                return null;
            MemberType m = MemberId < 0 || MemberId >= 0xFFFF ? null : o.Member(MemberId);
            State = MemberId >= 0 && MemberId < 0xFFFF && m == null ? 2 : m != null && !Device.Allowed(m.Read, SecLevel) ? 3 : 0;
            return Device.HierarchyName(o, Separator, Hierarchy) + (m == null ? "" : Separator + m.Desc.MemberName);
        }

        /// <summary>
        /// The object's text with that member id in the language, else its default text; member
        /// 0x10D (object description) falls back to the object's name. Without a text: null with
        /// state 10.
        /// </summary>
        public string GetText(string ObjectId, int MemberId, int Language, ref object State)
        {
            Obj o = Object(ObjectId, ref State);
            if (o == null)
                return null;
            Dictionary<int, string> texts;
            o.Texts.TryGetValue(MemberId, out texts);
            string text = Device.Text(texts, Language) ?? (MemberId == 0x10D ? o.Name : null);
            if (text == null)
                State = 10;
            return text;
        }

        /// <summary>
        /// From position Index on, the next object that has a non-empty text with this member id:
        /// returns the text and sets ObjectId and Index to it; at the end Index is -1.
        /// </summary>
        public string GetNextObjectText(int MemberId, int Language, ref object ObjectId, ref object Index, ref object State)
        {
            Device d = Online(ref State);
            if (d == null)
                return null;
            for (int i = Math.Max(0, Convert.ToInt32(Index)); i < d.Objects.Count; i++)
            {
                Dictionary<int, string> texts;
                string text;
                if (d.Objects[i].Texts.TryGetValue(MemberId, out texts) && !string.IsNullOrEmpty(text = Device.Text(texts, Language)))
                {
                    ObjectId = d.Objects[i].Id;
                    Index = i;
                    return text;
                }
            }
            Index = -1;
            return string.Empty;
        }
    }

    public class RainbowMemberInstanceDataClass : RainbowMemberInstanceData
    {
        internal readonly RainbowMemberInstanceData_t D;

        internal RainbowMemberInstanceDataClass(RainbowMemberInstanceData_t d) { D = d; }

        public ushort ObjectType { get { return D.ObjectType; } }
        public uint ObjectUniqueId { get { return D.UniqueId; } }
        public ushort Id { get { return D.MemberId; } }
        public object Value { get { return D.Value; } }
        public double LowLimit { get { return D.LowLimit; } }
        public double HighLimit { get { return D.HighLimit; } }
        public string ObjectHierarchy { get { return D.Hierarchy; } }
        public short EnumType { get { return D.EnumType; } }
        public string EnumText { get { return D.EnumText; } }
    }

    public class RainbowObjectInstanceDataCollectionClass : ItemCollection<RainbowMemberInstanceData_t>, RainbowObjectInstanceDataCollection, IRainbowObjectInstanceDataCollectionRaw
    {
        internal RainbowObjectInstanceDataCollectionClass(IEnumerable<RainbowMemberInstanceData_t> items, string version) : base(items, version) { }

        internal RainbowObjectInstanceDataCollectionClass(string path) : base(path) { }

        /// <summary>
        /// One row per member: object id, member id, value.
        /// </summary>
        public Array List
        {
            get
            {
                var a = new object[Items.Count, 3];
                for (int i = 0; i < Items.Count; i++)
                {
                    a[i, 0] = Device.Id(Items[i].ObjectType, Items[i].UniqueId, -1);
                    a[i, 1] = Items[i].MemberId;
                    a[i, 2] = Items[i].Value;
                }
                return a;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Items.Select(d => new RainbowMemberInstanceDataClass(d)).GetEnumerator();
        }

        public IRainbowMemberInstanceData FindEx(string ObjectId, int MemberId, bool NoExceptionNotFound)
        {
            string[] p = ObjectId.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (MemberId < 0 && p.Length > 2)
                MemberId = (int)Device.Num(p[2]);
            int i = p.Length < 2 ? -1 : Items.FindIndex(d => d.ObjectType == Device.Num(p[0]) && d.UniqueId == Device.Num(p[1]) && (MemberId < 0 || d.MemberId == MemberId));
            if (i < 0 && !NoExceptionNotFound)
                throw Device.Error(2, ObjectId);
            return i < 0 ? null : new RainbowMemberInstanceDataClass(Items[i]);
        }

        public object FindValue(string ObjectId, int MemberId, bool NoExceptionNotFound)
        {
            IRainbowMemberInstanceData d = FindEx(ObjectId, MemberId, NoExceptionNotFound);
            return d == null ? null : d.Value;
        }

        public void GetInstanceDataRaw(uint Index, ref RainbowMemberInstanceData_t Data)
        {
            Data = Items[(int)Index];
        }

        public void SetInstanceDataRaw(uint Index, ref RainbowMemberInstanceData_t Data)
        {
            Items[(int)Index] = Data;
        }

        public void WriteFile(string FileName, bool Compress)
        {
            Write(string.IsNullOrEmpty(FileName) ? this.FileName : FileName);
        }
    }

    public class RainbowMemberDescriptionClass : RainbowMemberDescription
    {
        internal RainbowMemberDescriptionClass(RainbowMemberDescription_t d)
        {
            Name = d.MemberName;
            COVType = d.COVType;
        }

        public string Name { get; private set; }
        public RainbowCOV_t COVType { get; private set; }
    }

    public class RainbowObjectTypeDescriptionCollectionClass : ItemCollection<RainbowMemberDescription_t>, RainbowObjectTypeDescriptionCollection, IRainbowObjectTypeDescriptionCollectionRaw
    {
        internal RainbowObjectTypeDescriptionCollectionClass(IEnumerable<RainbowMemberDescription_t> items, string version) : base(items, version) { }

        internal RainbowObjectTypeDescriptionCollectionClass(string path) : base(path) { }

        public IEnumerator GetEnumerator()
        {
            return Items.Select(d => new RainbowMemberDescriptionClass(d)).GetEnumerator();
        }

        /// <summary>
        /// ObjectType is the type number (or its "0x" text).
        /// </summary>
        public RainbowMemberDescription FindEx(ref object ObjectType, int MemberId, bool NoExceptionNotFound)
        {
            double type = ObjectType is string ? Device.Num((string)ObjectType) : Convert.ToDouble(ObjectType);
            int i = Items.FindIndex(d => d.ObjectType == type && d.MemberId == MemberId);
            if (i < 0 && !NoExceptionNotFound)
                throw Device.Error(2, ObjectType + " " + MemberId);
            return i < 0 ? null : new RainbowMemberDescriptionClass(Items[i]);
        }

        public void GetDecriptionRaw(uint Index, ref RainbowMemberDescription_t Data)
        {
            Data = Items[(int)Index];
        }
    }

    public class RainbowObjectTypeInformationCollectionClass : ItemCollection<RainbowMemberInformation_t>, IRainbowObjectTypeInformationCollection2, IRainbowObjectTypeInformationCollectionRaw
    {
        internal RainbowObjectTypeInformationCollectionClass(IEnumerable<RainbowMemberInformation_t> items, string version) : base(items, version) { }

        internal RainbowObjectTypeInformationCollectionClass(string path) : base(path) { }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        public void GetInformationRaw(uint Index, ref RainbowMemberInformation_t Data)
        {
            Data = Items[(int)Index];
        }
    }

    /// <summary>
    /// Change of value: after OpenMultiple, a registration raises UpdateMultiple with the current
    /// values, and a write of a registered member raises it with its instance data, when a number
    /// moved by at least COV1 or another value changed.
    /// </summary>
    public class RainbowCOVClass : Bound, RainbowCOV
    {
        sealed class Registration
        {
            public double Cov;
            public int SecLevel;
            public Dictionary<ushort, object> Last = new Dictionary<ushort, object>();
        }

        readonly Dictionary<string, Registration> _regs = new Dictionary<string, Registration>();
        Device _open;

        public event _IRainbowCOVEvents_UpdateMultipleEventHandler UpdateMultiple;
        public event _IRainbowCOVEvents_KeepAliveErrorEventHandler KeepAliveError;

        public void OpenMultiple(RainbowUnitSystemType_t UnitSystem, int ProcessRate)
        {
            Close();
            _open = Dev;
            if (_open == null)
                throw Device.Error(7, "COV");
            _open.Changed += OnChanged;
        }

        /// <summary>
        /// The registration key: the object id, with the member when the id names one.
        /// </summary>
        string Key(string id, out Obj o)
        {
            MemberType m = null;
            o = null;
            int state = _open == null ? 7 : _open.Find(id, -1, out o, out m);
            if (state != 0)
                throw Device.Error(state, id);
            return id.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 2 ? Device.Id(o.Type.Info.ObjectType, o.Uid, m.Desc.MemberId) : o.Id;
        }

        public void RegisterSecurity(string ObjectId, ref object COV1, ref object COV2, int SecLevel)
        {
            Obj o;
            string key = Key(ObjectId, out o);
            var reg = new Registration { Cov = Convert.ToDouble(COV1), SecLevel = SecLevel };
            foreach (KeyValuePair<ushort, object> v in o.Values)
                reg.Last[v.Key] = v.Value;
            lock (_regs)
                _regs[key] = reg;
            int state;
            UpdateMultiple?.Invoke(new RainbowObjectInstanceDataCollectionClass(_open.ReadObjects(key, -1, SecLevel, out state), _open.Revision.ToString()));
        }

        public void Unregister(string ObjectId)
        {
            Obj o;
            lock (_regs)
            {
                if (string.IsNullOrEmpty(ObjectId))
                    _regs.Clear();
                else
                    _regs.Remove(Key(ObjectId, out o));
            }
        }

        public void Close()
        {
            if (_open != null)
                _open.Changed -= OnChanged;
            _open = null;
            Unregister(null);
        }

        void OnChanged(Obj o, MemberType m)
        {
            Registration reg;
            object last, value = o.Values[m.Desc.MemberId];
            lock (_regs)
            {
                if (!_regs.TryGetValue(Device.Id(o.Type.Info.ObjectType, o.Uid, m.Desc.MemberId), out reg) && !_regs.TryGetValue(o.Id, out reg))
                    return;
                if (!Device.Allowed(m.Read, reg.SecLevel))
                    return;
                reg.Last.TryGetValue(m.Desc.MemberId, out last);
                if (Equals(last, value) || (Device.IsNumber(value) && last != null
                    && Math.Abs(Convert.ToDouble(value) - Convert.ToDouble(last)) < reg.Cov))
                    return;
                reg.Last[m.Desc.MemberId] = value;
            }
            UpdateMultiple?.Invoke(new RainbowObjectInstanceDataCollectionClass(new List<RainbowMemberInstanceData_t> { _open.Data(o, m, -1) }, _open.Revision.ToString()));
        }
    }
}
