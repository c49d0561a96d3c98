using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RainbowData.Objects
{
    /// <summary>
    /// The names of objects and members in the current language, from the language mapping
    /// files, else from the device data.
    /// </summary>
    public class Mapping
    {
        private readonly Dictionary<MemberInstanceDataAddress, string> _objects = new Dictionary<MemberInstanceDataAddress, string>();
        private readonly Dictionary<MemberDescriptionAddress, string> _members = new Dictionary<MemberDescriptionAddress, string>();

        public ObjectInstanceData ObjectInstanceData { private get; set; }

        /// <summary>
        /// When set, object names are taken from it rather than from ObjectInstanceData.
        /// </summary>
        public ObjectInstanceData ObjectInstanceDataDefault { private get; set; }

        public ObjectTypeDescription ObjectTypeDescription { private get; set; }

        /// <summary>
        /// Reads the mapping files, the format of the mapping editor: "id \t member \t application
        /// \t comment 1 \t comment 2 \t texts", '#' starting a comment. The id is an object id in
        /// the object files and an object type in the member files. The texts are in the order of
        /// the language ids 0 to 0x3FFF of the descriptions ("id|name"); another language takes
        /// the application column, and so does an empty text. The first row of a name wins.
        /// Global texts are not resolved.
        /// </summary>
        public void SetQuery(string[] objectFiles, string[] memberFiles, string[] globalTextFiles, string[] languageDescriptions, int language)
        {
            List<int> ids = (languageDescriptions ?? new string[0]).Select(l => l.Split('|')[0].ToInt32()).Where(i => i >= 0 && i < 0x4000).OrderBy(i => i).ToList();
            int column = ids.Contains(language) ? 5 + ids.IndexOf(language) : 2;
            _objects.Clear();
            _members.Clear();
            foreach (string[] row in ReadRows(objectFiles, column))
            {
                ObjectId oid = new ObjectId(row[0], 0);
                if (oid.Valid && !_objects.ContainsKey(new MemberInstanceDataAddress(oid)))
                {
                    _objects.Add(new MemberInstanceDataAddress(oid), row[1]);
                }
            }
            foreach (string[] row in ReadRows(memberFiles, column))
            {
                ushort type = 0, member = 0;
                if (ConvertString.ToUInt16(row[0], ref type) && ConvertString.ToUInt16(row[2], ref member) && !_members.ContainsKey(new MemberDescriptionAddress(type, member)))
                {
                    _members.Add(new MemberDescriptionAddress(type, member), row[1]);
                }
            }
        }

        /// <summary>
        /// Each row as id, text and member.
        /// </summary>
        private static IEnumerable<string[]> ReadRows(string[] files, int column)
        {
            return (files ?? new string[0]).Where(File.Exists).SelectMany(File.ReadAllLines)
                .Where(l => !l.StartsWith("#")).Select(l => l.Split('\t')).Where(c => c.Length > 2)
                .Select(c => new[] { c[0], column < c.Length && c[column].Length > 0 ? c[column] : c[2], c[1] })
                .Where(r => r[1].Length > 0);
        }

        /// <summary>
        /// The name of the object, else its member 0x1100, else with withId its id, else empty.
        /// </summary>
        public string QueryObjectName(ObjectId objectId, bool withId)
        {
            string name;
            if (!_objects.TryGetValue(new MemberInstanceDataAddress(new ObjectId(objectId, 0)), out name))
            {
                ObjectInstanceData oid = ObjectInstanceDataDefault ?? ObjectInstanceData;
                MemberInstanceData mid = oid == null ? null : oid.Get(new ObjectId(objectId, ObjectInstanceData.MemberName));
                name = mid == null ? null : mid.Value as string;
            }
            return string.IsNullOrEmpty(name) ? (withId ? objectId.BuildNoMember() : string.Empty) : name;
        }

        /// <summary>
        /// The name of the member, else its description's name, else empty.
        /// </summary>
        public string QueryMemberName(ushort objectType, ushort memberId)
        {
            string name;
            if (!_members.TryGetValue(new MemberDescriptionAddress(objectType, memberId), out name))
            {
                MemberDescription md = ObjectTypeDescription == null ? null : ObjectTypeDescription.Get(objectType, memberId);
                name = md == null ? string.Empty : md.Name;
            }
            return name;
        }
    }
}
