using System.Collections.Generic;
using System.Linq;

namespace RainbowData.Objects
{
    /// <summary>
    /// One entry of the type information: an object type with its name.
    /// </summary>
    public class MemberInformation
    {
        public MemberInformation(ushort objectType, string name, ushort maxMember, ushort group)
        {
            ObjectType = objectType;
            Name = name;
            MaxMember = maxMember;
            Group = group;
        }

        public ushort ObjectType { get; private set; }

        public string Name { get; private set; }

        public ushort MaxMember { get; private set; }

        public ushort Group { get; private set; }
    }

    /// <summary>
    /// The type information of the device: the object types by type id.
    /// </summary>
    public class ObjectTypeInformation : CacheData
    {
        private readonly Dictionary<ushort, MemberInformation> _data;

        public ObjectTypeInformation(IList<MemberInformation> list, object unmanaged, string version = null, string file = null)
            : base(unmanaged, version, file)
        {
            _data = list.GroupBy(i => i.ObjectType).ToDictionary(g => g.Key, g => g.First());
        }

        /// <summary>
        /// The type, or null for a type the device does not know.
        /// </summary>
        public MemberInformation Get(ushort objectType)
        {
            MemberInformation info;
            return _data.TryGetValue(objectType, out info) ? info : null;
        }
    }
}
