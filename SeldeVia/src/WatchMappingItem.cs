/*
 * Holds an item's object id, as a string, and its instance name for the mapping, with
 * MappingLength as a count that callers set. Name falls back to the object id when the instance
 * name is blank or only whitespace. Equality and the hash use only the object id string, so two
 * items with different names but the same id are equal.
 */
namespace RainbowData
{
    internal class WatchMappingItem
    {
        private readonly string objectId = string.Empty;
        private readonly string name = string.Empty;
        public int MappingLength = 0;

        public WatchMappingItem(WatchItem wi)
        {
            objectId = wi.ObjectId.ToString();
            name = wi.InstanceName;
        }

        public string ObjectId { get { return objectId; } }
        public string Name
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(name)) return name;
                return objectId;
            }
        }

        public override bool Equals(object obj)
        {
            var wp = obj as WatchMappingItem;
            return !ReferenceEquals(wp, null) && objectId == wp.objectId;
        }

        public override int GetHashCode()
        {
            return objectId.GetHashCode();
        }
    }
}
