/*
 * Pairs an id with a display name and an optional data object for list entries. Identity rests on
 * the id alone: Equals compares ids with object.Equals and GetHashCode uses the id's hash, so
 * entries with equal ids but different names count as equal.
 */
namespace RainbowData
{
    public class ListItem
    {
        public object Id { get; private set; }
        public string Name { get; set; }
        public object Data { get; set; }

        public ListItem(object id, string name, object data = null)
        {
            this.Name = name;
            this.Id = id;
            this.Data = data;
        }

        public ListItem(object id)
        {
            this.Id = id;
        }

        public ListItem(ListItem i)
        {
            this.Id = i.Id;
            this.Name = i.Name;
            this.Data = i.Data;
        }

        public override string ToString()
        {
            return this.Name;
        }

        public override bool Equals(object obj)
        {
            ListItem li = obj as ListItem;
            return !ReferenceEquals(li, null) && Equals(this.Id, li.Id);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }

}
