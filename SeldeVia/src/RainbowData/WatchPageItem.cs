using System.Linq;
using System.Xml;

namespace RainbowData
{
    /// <summary>
    /// One line of a watch page: a watch item, or a text that may link to another page.
    /// </summary>
    public class WatchPageItem
    {
        public int Id;
        public WatchItem Item;
        public WatchText Text;

        /// <summary>
        /// The text as entered, with object placeholders and global text keys; TextName is the
        /// text shown.
        /// </summary>
        public string ObjectText = string.Empty;
        public string TextName = string.Empty;

        /// <summary>
        /// "object", "language" or "page", after the kind of ObjectText.
        /// </summary>
        public string Description = string.Empty;

        /// <summary>
        /// Name of the linked page; empty for none.
        /// </summary>
        public string Page = string.Empty;
        public string Comment = string.Empty;
        public int SecLevel = -1;
        public ObjectId EnableObjectId;
        public bool Avail = true;

        /// <summary>
        /// Name of the page a dragged line comes from; empty otherwise.
        /// </summary>
        public string Data = string.Empty;

        public WatchPageItem()
        {
        }

        /// <summary>
        /// A text line linking to the page wp.
        /// </summary>
        public WatchPageItem(WatchPage wp)
        {
            Page = wp.Name;
            ObjectText = string.IsNullOrEmpty(wp.ObjectText) ? wp.Name : wp.ObjectText;
            Description = string.IsNullOrEmpty(wp.Description) ? "page" : wp.Description;
            Text = new WatchText { ObjectId = wp.InheritObjectId ?? wp.ObjectId };
        }

        public WatchPageItem(WatchPageItem wpi)
        {
            Copy(wpi);
        }

        internal WatchPageItem(XmlNode node)
        {
            var a = node.Attributes;
            Id = ConvertString.ToInt32(a["id"] == null ? "0" : a["id"].InnerText);
            if (a["objectid"] != null)
                Item = new WatchItem(node);
            var text = node.SelectSingleNode("watchtext");
            if (text != null)
                Text = new WatchText { ObjectId = text.Attributes["objectid"] == null ? null : new ObjectId(text.Attributes["objectid"].InnerText) };
            ObjectText = a["objecttext"] == null ? string.Empty : a["objecttext"].InnerText;
            Description = a["description"] == null ? string.Empty : a["description"].InnerText;
            Page = a["page"] == null ? string.Empty : a["page"].InnerText;
            Comment = a["comment"] == null ? string.Empty : a["comment"].InnerText;
            SecLevel = a["seclevel"] == null ? -1 : ConvertString.ToInt32(a["seclevel"].InnerText);
            EnableObjectId = a["enable"] == null ? null : new ObjectId(a["enable"].InnerText);
            Data = a["data"] == null ? string.Empty : a["data"].InnerText;
        }

        /// <summary>
        /// Device text of an object line ("object"), as against a language text or a page link.
        /// </summary>
        public bool IsObjectText
        {
            get { return string.Equals(Description, "object"); }
        }

        public void Copy(WatchPageItem wpi)
        {
            Id = wpi.Id;
            Item = ReferenceEquals(wpi.Item, null) ? null : new WatchItem(wpi.Item);
            Text = ReferenceEquals(wpi.Text, null) ? null : new WatchText { ObjectId = wpi.Text.ObjectId };
            ObjectText = wpi.ObjectText;
            TextName = wpi.TextName;
            Description = wpi.Description;
            Page = wpi.Page;
            Comment = wpi.Comment;
            SecLevel = wpi.SecLevel;
            EnableObjectId = wpi.EnableObjectId;
            Avail = wpi.Avail;
            Data = wpi.Data;
        }

        public void Save(XmlDocument doc, XmlNode node)
        {
            if (!ReferenceEquals(Item, null))
                Item.Save(doc, node);
            var a = node.Attributes;
            a.Append(doc.CreateAttribute("id")).InnerText = Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            a.Append(doc.CreateAttribute("objecttext")).InnerText = ObjectText;
            a.Append(doc.CreateAttribute("description")).InnerText = Description;
            if (!string.IsNullOrEmpty(Page)) a.Append(doc.CreateAttribute("page")).InnerText = Page;
            if (!string.IsNullOrEmpty(Comment)) a.Append(doc.CreateAttribute("comment")).InnerText = Comment;
            if (SecLevel >= 0) a.Append(doc.CreateAttribute("seclevel")).InnerText = SecLevel.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (!ReferenceEquals(EnableObjectId, null)) a.Append(doc.CreateAttribute("enable")).InnerText = EnableObjectId.ToString();
            if (!string.IsNullOrEmpty(Data)) a.Append(doc.CreateAttribute("data")).InnerText = Data;
            if (!ReferenceEquals(Text, null))
            {
                var text = node.AppendChild(doc.CreateElement("watchtext"));
                if (!ReferenceEquals(Text.ObjectId, null))
                    text.Attributes.Append(doc.CreateAttribute("objectid")).InnerText = Text.ObjectId.ToString();
            }
        }

        /// <summary>
        /// Clipboard text of this line, read back by Create.
        /// </summary>
        public string GetData()
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-16", string.Empty));
            var data = doc.AppendChild(doc.CreateElement("data"));
            data.Attributes.Append(doc.CreateAttribute("key")).InnerText = WatchItem.Key;
            Save(doc, data.AppendChild(doc.CreateElement("item")));
            return doc.InnerXml;
        }

        public static bool HasData(string strData)
        {
            return WatchItem.HasData(strData);
        }

        /// <summary>
        /// The line of clipboard text from GetData; null when the text holds none.
        /// </summary>
        public static WatchPageItem Create(string strData)
        {
            if (!HasData(strData))
                return null;
            var doc = new XmlDocument();
            doc.LoadXml(strData);
            var node = doc.DocumentElement.SelectSingleNode("item");
            return ReferenceEquals(node, null) ? null : new WatchPageItem(node);
        }

        public static bool EqualsId(WatchPageItem a, WatchPageItem b)
        {
            return a.Id == b.Id;
        }

        /// <summary>
        /// Lines of equal watch items are equal; text lines only to themselves.
        /// </summary>
        public override bool Equals(object obj)
        {
            var wpi = obj as WatchPageItem;
            return ReferenceEquals(this, wpi) || !ReferenceEquals(wpi, null) && !ReferenceEquals(Item, null) && Item.Equals(wpi.Item);
        }

        public override int GetHashCode()
        {
            return ReferenceEquals(Item, null) ? base.GetHashCode() : Item.GetHashCode();
        }
    }

    /// <summary>
    /// The text part of a line: the object its placeholders name.
    /// </summary>
    public class WatchText
    {
        public ObjectId ObjectId;

        public static bool HasData(string strData)
        {
            var wpi = WatchPageItem.Create(strData);
            return !ReferenceEquals(wpi, null) && !ReferenceEquals(wpi.Text, null);
        }
    }
}
