using System.Collections.Generic;
using System.Linq;
using RAINBOWOBJECTHANDLERSRVLib;

namespace RainbowData.Objects
{
    /// <summary>
    /// The member values of all objects, in the order the device lists them.
    /// </summary>
    public class ObjectInstanceData : CacheData
    {
        /// <summary>
        /// Member 0x1100 holds an object's name.
        /// </summary>
        internal const ushort MemberName = 0x1100;

        private readonly Dictionary<MemberInstanceDataAddress, MemberInstanceData> _data = new Dictionary<MemberInstanceDataAddress, MemberInstanceData>();

        public ObjectInstanceData(IList<MemberInstanceData> list, object unmanaged, string version = null, string file = null)
            : base(unmanaged, version, file)
        {
            List = list;
            foreach (MemberInstanceData mid in list)
            {
                _data[new MemberInstanceDataAddress(mid.ObjectId)] = mid;
            }
        }

        public IList<MemberInstanceData> List { get; private set; }

        /// <summary>
        /// Each value keyed by its object id without member, so that a query by object finds
        /// all its members.
        /// </summary>
        public IEnumerable<KeyValuePair<ObjectId, MemberInstanceData>> Data
        {
            get { return List.Select(m => new KeyValuePair<ObjectId, MemberInstanceData>(new ObjectId(m.ObjectId.Type, m.ObjectId.UniqueId), m)); }
        }

        /// <summary>
        /// True when a value was replaced since the last write.
        /// </summary>
        public bool Modified { get; private set; }

        public MemberInstanceData Get(ObjectId objectId)
        {
            MemberInstanceData mid;
            return _data.TryGetValue(new MemberInstanceDataAddress(objectId), out mid) ? mid : null;
        }

        /// <summary>
        /// An id without member asks for the object: any of its members.
        /// </summary>
        public bool Contains(ObjectId objectId)
        {
            return _data.ContainsKey(new MemberInstanceDataAddress(objectId))
                || objectId.MemberId == ushort.MaxValue && List.Any(m => m.ObjectId.Type == objectId.Type && m.ObjectId.UniqueId == objectId.UniqueId);
        }

        /// <summary>
        /// Replaces the value in the list and in the COM collection, whose file Write saves.
        /// </summary>
        public void ReplaceValue(MemberInstanceData data, object value)
        {
            if (data != null && !Equals(data.Value, value))
            {
                data.Value = value;
                IRainbowObjectInstanceDataCollectionRaw raw = Unmanaged as IRainbowObjectInstanceDataCollectionRaw;
                if (raw != null)
                {
                    uint index = (uint)List.IndexOf(data);
                    RainbowMemberInstanceData_t item = default(RainbowMemberInstanceData_t);
                    raw.GetInstanceDataRaw(index, ref item);
                    item.Value = value;
                    raw.SetInstanceDataRaw(index, ref item);
                }
                Modified = true;
            }
        }

        public void ReplaceValue(ObjectId objectId, object value)
        {
            ReplaceValue(Get(objectId), value);
        }

        public void Write()
        {
            WriteFile(File);
        }

        /// <summary>
        /// Writes the collection to file, or with null to its own file.
        /// </summary>
        public void WriteFile(string file)
        {
            ((RainbowObjectInstanceDataCollection)Unmanaged).WriteFile(file ?? string.Empty, false);
            Modified = false;
        }

        /// <summary>
        /// The name "unit/name" of an object that its id is made of: the unit's name and the
        /// object's name (member 0x1100) that hash to the unique id. Empty when there is none.
        /// </summary>
        public string BuildName(ObjectId objectId)
        {
            MemberInstanceData mid = Get(new ObjectId(objectId, MemberName));
            string name = mid == null ? null : mid.Value as string;
            string unit;
            if (string.IsNullOrEmpty(name) || !GetUnitNames().TryGetValue((ushort)(objectId.UniqueId >> 16), out unit))
            {
                return string.Empty;
            }
            name = ObjectId.BuildObjectName(unit, name);
            return new ObjectId(ObjectId.Build(objectId.Type, name)).UniqueId == objectId.UniqueId ? name : string.Empty;
        }

        /// <summary>
        /// The names of the units (objects of type 0x1000), by unit id.
        /// </summary>
        public IDictionary<ushort, string> GetUnitNames()
        {
            var units = new Dictionary<ushort, string>();
            foreach (MemberInstanceData mid in List.Where(m => m.ObjectId.MemberId == MemberName && m.ObjectId.Type == ObjectId.TypeUnit))
            {
                units[(ushort)(mid.ObjectId.UniqueId & 0xFFFF)] = mid.Value as string;
            }
            return units;
        }
    }

    /// <summary>
    /// The values of one change-of-value notification.
    /// </summary>
    public class ObjectCovData : CacheData
    {
        private readonly IList<MemberCovData> _list;

        public ObjectCovData(IList<MemberCovData> list, object unmanaged)
            : base(unmanaged, null, null)
        {
            _list = list ?? new List<MemberCovData>();
        }

        /// <summary>
        /// The latest value of the member, or null.
        /// </summary>
        public MemberCovData GetLast(ObjectId objectId)
        {
            return _list.LastOrDefault(d => d.ObjectId.Type == objectId.Type && d.ObjectId.UniqueId == objectId.UniqueId && d.ObjectId.MemberId == objectId.MemberId);
        }
    }
}
