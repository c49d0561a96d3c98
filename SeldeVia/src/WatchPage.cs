/*
 * Holds one watch page: its settings, its names per language and its list of WatchPageItem
 * entries, and turns it into XML text marked with a fixed key and back. Data writes a data element
 * around the output of Save; the string constructor and Parse check the key and call Load to read
 * it back. Load shares WatchItem instances through the caller's list, so pages loaded together
 * hold one instance per equal item, and GetCovMap, InitCovValues and ReplaceUnit then act on those
 * shared items. Each page gets a new id from a static counter when it is built, and equality rests
 * on that id alone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace RainbowData
{
    /// <summary>
    /// A complete 'watch' page. It is a set of values that change over time.
    /// </summary>
    public partial class WatchPage : ICloneable
    {
        private const string Key = "{B965A684-449C-49EE-B943-94BCADFE5A26}";

        /// <summary>
        /// Shared by all pages and raised by each constructor, so ids run 1, 2, 3 in the order
        /// pages are built in this process; the id is never written by Save, so a page read back
        /// from text gets a new one.
        /// </summary>
        private static int _iPageCnt;

        #region Properties
        private readonly int id;
        public int Id { get { return id; } }
        /// <summary>
        /// Each entry is "language|text"; Load stores the name attribute under language -1, which
        /// GetPageName uses as the fallback.
        /// </summary>
        public string[] Names { get; set; }
        public string ColumnWidths { get; set; }

        public int SecurityLevelRead { get; set; }
        public int SecurityLevelWrite { get; set; }

        /// <summary>
        /// Any stored number above 0 reads as true, but setting true always writes 1, so a loaded
        /// MappingJson of 2 becomes 1 after a round trip through this property.
        /// </summary>
        public bool MappingJSON { get { return MappingJson > 0; } set { MappingJson = value ? 1 : 0; } }
        public int MappingJson { get; set; }
        public int MappingCloud { get; set; }
        public bool MappingAutoJSON { get; set; }
        public bool MappingAutoCloud { get; set; }
        public float COV1 { get; set; }
        public float COV2 { get; set; }

        public List<WatchPageItem> Items { get; set; }

        /// <summary>
        /// Page name, unique in the files; Names hold the older per-language names.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The shown text: ObjectText evaluated by WatchData.
        /// </summary>
        public string TextName { get; set; }
        public string ObjectText { get; set; }

        /// <summary>
        /// "object" or "language", after the kind of ObjectText.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Name of the file data holding the page.
        /// </summary>
        public string FileData { get; set; }

        public bool Root { get; set; }
        public string Home { get; set; }

        /// <summary>
        /// HMI page or view node; 0 = none.
        /// </summary>
        public int Hmi { get; set; }

        /// <summary>
        /// An inherited page shows the object that the link to it names, not its own.
        /// </summary>
        public bool Inherited { get; set; }
        public ObjectId InheritObjectId { get; set; }
        public ObjectId ObjectId { get; set; }
        public ObjectId EnableObjectId { get; set; }

        /// <summary>
        /// The page is reached in the navigation tree.
        /// </summary>
        public bool Exists { get; set; }

        /// <summary>
        /// The WatchData the page was copied from, to tell a move from a copy.
        /// </summary>
        public Guid Instance { get; set; }

        public int SecurityLevel { get { return SecurityLevelRead; } set { SecurityLevelRead = value; } }
        public float Cov1 { get { return COV1; } set { COV1 = value; } }
        public float Cov2 { get { return COV2; } set { COV2 = value; } }
        #endregion

        #region Construction
        /// <summary>
        /// These defaults hold only for pages built here; the string constructor skips them, so
        /// there COV1 and COV2 stay 0 and Items stays null unless the XML sets them.
        /// </summary>
        public WatchPage()
        {
            id = ++_iPageCnt;
            MappingJSON = true;
            MappingCloud = 1;
            MappingAutoJSON = false;
            MappingAutoCloud = true;
            SecurityLevelRead = -1;
            SecurityLevelWrite = -1;
            COV1 = 0.1f;
            COV2 = 0.1f;
            ColumnWidths = string.Empty;
            Names = null;
            Items = new List<WatchPageItem>();
            ObjectText = string.Empty;
        }

        public WatchPage(WatchPage wp)
        {
            // The copy gets a new id and so never equals its source under Equals.
            id = ++_iPageCnt;
            // Cloning the array keeps the two pages' name lists apart, unlike Copy, which shares
            // the array.
            Names = ReferenceEquals(wp.Names, null) ? null : wp.Names.Clone() as string[];
            SecurityLevelRead = wp.SecurityLevelRead;
            SecurityLevelWrite = wp.SecurityLevelWrite;
            MappingJSON = wp.MappingJSON;
            MappingCloud = wp.MappingCloud;
            MappingAutoJSON = wp.MappingAutoJSON;
            MappingAutoCloud = wp.MappingAutoCloud;
            COV1 = wp.COV1;
            COV2 = wp.COV2;
            ColumnWidths = wp.ColumnWidths;
            // ToList runs the lazy Select once, so each item is copied now and not again on every
            // enumeration.
            Items = CloneItems(wp.Items).ToList();
            CopyNewer(wp);
        }

        /// <summary>
        /// LoadXml throws XmlException on text that is not well-formed. When the key does not
        /// match, nothing past the id is set, so Items stays null and the numbers stay 0.
        /// </summary>
        public WatchPage(string strData, IList<WatchItem> lstAllItems)
        {
            id = ++_iPageCnt;
            var doc = new XmlDocument();
            doc.LoadXml(strData);
            var xmlData = doc.DocumentElement;

            if (!ReferenceEquals(xmlData, null))
            {
                var key = xmlData.Attributes["key"];
                if (!ReferenceEquals(key, null) && (key.InnerText == Key))
                {
                    // Watch pages
                    var item = xmlData.SelectSingleNode("page");
                    Load(item, lstAllItems);
                }
            }
        }
        #endregion

        #region Functions
        private static IEnumerable<WatchPageItem> CloneItems(IEnumerable<WatchPageItem> items)
        {
            return items.Select(wi => new WatchPageItem(wi));
        }

        private void CopyNewer(WatchPage wp)
        {
            // The three ObjectId properties are assigned by reference, so both pages hold the same
            // ObjectId instances.
            Name = wp.Name;
            TextName = wp.TextName;
            ObjectText = wp.ObjectText;
            Description = wp.Description;
            FileData = wp.FileData;
            Root = wp.Root;
            Home = wp.Home;
            Hmi = wp.Hmi;
            Inherited = wp.Inherited;
            InheritObjectId = wp.InheritObjectId;
            ObjectId = wp.ObjectId;
            EnableObjectId = wp.EnableObjectId;
            Instance = wp.Instance;
        }

        /// <summary>
        /// Takes the settings of wp, keeping this page's items.
        /// </summary>
        public void Copy(WatchPage wp)
        {
            // Names is assigned by reference here, and the id and Items of this page are kept, so
            // the page keeps its identity and its contents.
            Names = wp.Names;
            SecurityLevelRead = wp.SecurityLevelRead;
            SecurityLevelWrite = wp.SecurityLevelWrite;
            MappingJson = wp.MappingJson;
            MappingCloud = wp.MappingCloud;
            MappingAutoJSON = wp.MappingAutoJSON;
            MappingAutoCloud = wp.MappingAutoCloud;
            COV1 = wp.COV1;
            COV2 = wp.COV2;
            CopyNewer(wp);
        }

        public bool IsVisible(int iCurSecLevel)
        {
            // The page is shown if it has no level, if the current level is negative, or if its
            // level is not below the current one: page 1 with current 0 is shown, page 0 with
            // current 1 is hidden.
            return (SecurityLevelRead < 0 || iCurSecLevel < 0 || !(SecurityLevelRead < iCurSecLevel));
        }

        public override string ToString()
        {
            var strDefault = string.IsNullOrEmpty(Name) ? "Page" : Name;
            if (!ReferenceEquals(Names, null) && (Names.Length > 0))
            {
                // Split cuts at every bar, so "1033|Main" gives "Main" and "1033|A|B" gives only
                // "A"; an entry without a bar falls back to Name, or to "Page" when Name is empty.
                var sect = Names[0].Split('|');
                if (sect.Length >= 2)
                    strDefault = sect[1];
            }
            return strDefault;
        }

        public override bool Equals(object obj)
        {
            var wp = obj as WatchPage;
            return (!ReferenceEquals(wp, null) && id == wp.id);
        } //lint !e1711

        public override int GetHashCode()
        {
            return (id.GetHashCode());
        } //lint !e1711

        #endregion

        #region ICloneable Members
        public object Clone()
        {
            return new WatchPage(this);
        } //lint !e1711
        #endregion

        /// <summary>
        /// Returns false for null or empty text, for text that throws XmlException, and for a root
        /// whose key attribute is missing or different; other exceptions are not caught.
        /// </summary>
        public static bool HasData(string strData)
        {
            var bRet = false;
            if (!string.IsNullOrEmpty(strData))
            {
                var doc = new XmlDocument();
                try
                {
                    doc.LoadXml(strData);
                    if (doc.DocumentElement != null)
                    {
                        var attKey = doc.DocumentElement.Attributes["key"];
                        bRet = (attKey != null && attKey.InnerText == Key);
                    }
                }
                catch (XmlException)
                {
                    bRet = false;
                }
            }
            return bRet;
        }

        /// <summary>
        /// The result is the text that HasData, Create and the string constructor accept: a data
        /// root carrying Key, with one page element filled by Save.
        /// </summary>
        public string Data
        {
            get
            {
                var doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-16", string.Empty));
                var data = doc.AppendChild(doc.CreateElement("data"));
                if (data.Attributes != null) data.Attributes.Append(doc.CreateAttribute("key")).InnerText = Key;

                var item = data.AppendChild(doc.CreateElement("page"));

                Save(doc, item);

                return doc.InnerXml;
            }
        }
        /// <summary>
        /// Get the name of this page or it's translation.
        /// </summary>
        /// <param name="iLanguage">The language of the wanted page name.</param>
        /// <returns>The translation of this page, else the name of language -1, else "Page".</returns>
        public string GetPageName(int iLanguage)
        {
            // Takes the first entry whose language matches; otherwise, when there are names and
            // iLanguage is not negative, it retries with -1. With {"-1|Main","1031|Haupt"},
            // language 1033 gives "Main" and 1031 gives "Haupt". The retry cannot loop, because
            // the -1 call has a negative language. An empty array or no -1 entry gives "Page".
            var strRet = "Page";
            if (!ReferenceEquals(Names, null))
            {
                var ii = Names.Length;
                for (var jj = 0; jj < ii; jj++)
                {
                    var sect = Names[jj].Split('|');
                    if (sect.Length >= 2)
                    {
                        var iLang = ConvertString.ToInt32(sect[0]);
                        if (iLang == iLanguage)
                        {
                            strRet = sect[1];
                            // Setting ii to -1 marks a match, so the fallback check below is
                            // skipped.
                            ii = -1;
                            break;
                        }
                    }
                }
                if (ii > 0 && iLanguage >= 0)
                    strRet = GetPageName(-1);
            }
            return strRet;
        }
        /// <summary>
        /// Get a list with the names of this page. 
        /// </summary>
        /// <returns>A list with all page names. The language (LCID) is the key.</returns>
        public IDictionary<int, string> GetPageNames()
        {
            // Unlike GetPageName, this needs Names to be set, since the query enumerates it
            // directly. Entries whose language number is 0x4000 or more are left out, -1 is kept,
            // and the keys come out sorted. Two entries with the same language make Add throw
            // ArgumentException.
            IDictionary<int, string> dict = new System.Collections.Generic.SortedDictionary<int, string>();

            foreach (var name in from nm in Names let sect = nm.Split('|')
                                 where (sect.Length >= 2) let iLang = ConvertString.ToInt32(sect[0]) where (iLang < 0x4000) select new { Lang = iLang, Text = sect[1] })
            {
                dict.Add(name.Lang, name.Text);
            }
            return dict;
        }

        public void Save(XmlDocument doc, XmlNode page)
        {
            if (page.Attributes != null)
            {
                // Entries that are null or give an empty string are not written, so a false Root
                // or Inherited, an Hmi of 0 or less and an empty Instance leave no attribute, and
                // Load reads their absence as the default value.
                var att = new Dictionary<string, object>
                {
                    { "name", Name }, { "text", ObjectText }, { "description", Description }, { "filedata", FileData },
                    { "home", Home }, { "object", ObjectId }, { "enable", EnableObjectId }, { "inherit", InheritObjectId },
                    { "root", Root ? "1" : null }, { "inherited", Inherited ? "1" : null }, { "hmi", Hmi > 0 ? (object)Hmi : null },
                    { "instance", Instance == Guid.Empty ? null : (object)Instance }
                };
                foreach (var a in att.Where(a => !ReferenceEquals(a.Value, null) && a.Value.ToString().Length > 0))
                    page.Attributes.Append(doc.CreateAttribute(a.Key)).InnerText = a.Value.ToString();
                // The levels, the COV values and the mapping settings are always written, so Load
                // finds them even when they hold default values.
                page.Attributes.Append(doc.CreateAttribute("seclevelread")).InnerText =
                            SecurityLevelRead.ToString(CultureInfo.InvariantCulture);
                page.Attributes.Append(doc.CreateAttribute("seclevelwrite")).InnerText =
                            SecurityLevelWrite.ToString(CultureInfo.InvariantCulture);
                page.Attributes.Append(doc.CreateAttribute("cov1")).InnerText =
                            ConvertString.ToString(COV1);
                page.Attributes.Append(doc.CreateAttribute("cov2")).InnerText =
                            ConvertString.ToString(COV2);
                page.Attributes.Append(doc.CreateAttribute("mapjson")).InnerText =
                            ConvertString.ToString((float)MappingJson);
                page.Attributes.Append(doc.CreateAttribute("mapautojson")).InnerText =
                            (MappingAutoJSON ? 1 : 0).ToString(CultureInfo.InvariantCulture);
                page.Attributes.Append(doc.CreateAttribute("mapcloud")).InnerText =
                            ConvertString.ToString((float)MappingCloud);
                page.Attributes.Append(doc.CreateAttribute("mapautocloud")).InnerText =
                            (MappingAutoCloud ? 1 : 0).ToString(CultureInfo.InvariantCulture);
                if (!ReferenceEquals(Names, null))
                {
                    // Only entries with a bar and a non-blank text become name elements; the
                    // language part is written as it stands.
                    foreach (var strparts in Names.Select(nm => nm.Split('|')).Where(strparts => strparts.Length >= 2))
                    {
                        var strName = strparts[1].Trim();
                        if (!string.IsNullOrEmpty(strName))
                        {
                            var name = page.AppendChild(doc.CreateElement("name"));
                            if (name.Attributes != null)
                            {
                                name.Attributes.Append(doc.CreateAttribute("language")).InnerText = strparts[0];
                            }
                            name.InnerText = strName;
                        }
                    }
                }
            }

            // Items are written even when the page node has no attributes.
            foreach (var node in Items)
            {
                var item = page.AppendChild(doc.CreateElement("item"));
                node.Save(doc, item);
            }
        }

        public void Load(XmlNode page, IList<WatchItem> lstAllItems)
        {
            if (page.Attributes != null)
            {
                // Gives null for a missing attribute, which lets the lines below choose a default
                // with ?? or a null check.
                Func<string, string> att = n => page.Attributes[n] == null ? null : page.Attributes[n].InnerText;
                Name = att("name");
                ObjectText = att("text") ?? string.Empty;
                Description = att("description");
                FileData = att("filedata");
                Home = att("home");
                ObjectId = att("object") == null ? null : new ObjectId(att("object"));
                EnableObjectId = att("enable") == null ? null : new ObjectId(att("enable"));
                InheritObjectId = att("inherit") == null ? null : new ObjectId(att("inherit"));
                Root = att("root") == "1";
                Inherited = att("inherited") == "1";
                Hmi = ConvertString.ToInt32(att("hmi") ?? "0");
                // new Guid throws FormatException when the instance text is not a valid Guid.
                Instance = att("instance") == null ? Guid.Empty : new Guid(att("instance"));
                var attMapJson = page.Attributes["mapjson"];
                if (attMapJson != null)
                    MappingJson = ConvertString.ToInt32(attMapJson.InnerText);
                attMapJson = page.Attributes["mapautojson"];
                if (attMapJson != null)
                    MappingAutoJSON = ConvertString.ToInt32(attMapJson.InnerText) > 0;
                var attMapCloud = page.Attributes["mapcloud"];
                if (attMapCloud != null)
                    MappingCloud = ConvertString.ToInt32(attMapCloud.InnerText);
                attMapCloud = page.Attributes["mapautocloud"];
                if (attMapCloud != null)
                    MappingAutoCloud = ConvertString.ToInt32(attMapCloud.InnerText) > 0;
                // The older seclevel attribute is read first, so a seclevelread attribute
                // overrides it when both are present.
                var attSecLevel = page.Attributes["seclevel"];
                if (attSecLevel != null) SecurityLevelRead = ConvertString.ToInt32(attSecLevel.InnerText);
                attSecLevel = page.Attributes["seclevelread"];
                if (attSecLevel != null) SecurityLevelRead = ConvertString.ToInt32(attSecLevel.InnerText);
                attSecLevel = page.Attributes["seclevelwrite"];
                if (attSecLevel != null) SecurityLevelWrite = ConvertString.ToInt32(attSecLevel.InnerText);
                var attCov = page.Attributes["cov1"];
                if (attCov != null) COV1 = ConvertString.ToSingle(attCov.InnerText);
                attCov = page.Attributes["cov2"];
                if (attCov != null) COV2 = ConvertString.ToSingle(attCov.InnerText);
                var attName = page.Attributes["name"];
                if (attName != null)
                {
                    // This single entry stands only if the page has no name elements; any name
                    // element replaces the whole array below, and with it this -1 entry.
                    var lstNames = new List<string> { "-1" + '|' + attName.InnerText };
                    Names = lstNames.ToArray();
                }
                var nodes = page.SelectNodes("name");
                if ((nodes != null) && (nodes.Count > 0))
                {
                    var lstNames = new List<string>(nodes.Count);
                    foreach (XmlNode node in nodes)
                    {
                        if (node.Attributes != null)
                        {
                            // Each name element must carry a language attribute, or the indexer
                            // gives null and InnerText throws; names that are blank after Trim are
                            // skipped.
                            var strLang = node.Attributes["language"].InnerText;
                            var strName = node.InnerText.Trim();
                            if (!string.IsNullOrEmpty(strName))
                            {
                                lstNames.Add(strLang + '|' + strName);
                            }
                        }
                    }
                    Names = lstNames.ToArray();
                }
                nodes = page.SelectNodes("item");
                if (nodes != null)
                {
                    Items = new List<WatchPageItem>(nodes.Count);

                    foreach (XmlNode node in nodes)
                    {
                        var wpi = new WatchPageItem(node);
                        var wi = wpi.Item;
                        // IndexOf uses WatchItem.Equals, which compares the object id and the read
                        // and write members. A match swaps in the instance already in the list, so
                        // pages loaded with one list share one item, and the later page's
                        // attributes for that item, such as text or COV, are dropped. An item with
                        // no match is added, so the caller's list grows.
                        var idx = ReferenceEquals(wi, null) ? -1 : lstAllItems.IndexOf(wi);
                        if (idx >= 0)
                        {
                            wpi.Item = lstAllItems[idx];
                        }
                        else if (!ReferenceEquals(wi, null))
                        {
                            lstAllItems.Add(wi);
                        }
                        Items.Add(wpi);
                    }
                }
            }
        }

        #region Newer members
        /// <summary>
        /// Next free item id of this page.
        /// </summary>
        public int NewItemId { get { return Items.Count == 0 ? 1 : Items.Max(i => i.Id) + 1; } }

        /// <summary>
        /// Units named by the object ids of the items (unit id and name).
        /// </summary>
        public IEnumerable<KeyValuePair<ushort, string>> ItemUnits
        {
            get
            {
                // Yields one pair per matching item, so several items on the same unit give
                // repeated pairs.
                return ItemObjectIds.Where(id => id.Type >= RainbowData.ObjectId.TypeUnit)
                    .Select(id => new KeyValuePair<ushort, string>(id.Unit.Item1, id.Unit.Item2));
            }
        }

        private IEnumerable<ObjectId> ItemObjectIds
        {
            get
            {
                // Takes the item's id, else the text's id, and drops ids that IsValid rejects,
                // nulls included. The query is lazy and is run again on each use.
                return Items.Select(i => i.Item != null ? i.Item.ObjectId : i.Text != null ? i.Text.ObjectId : null)
                    .Where(RainbowData.ObjectId.IsValid);
            }
        }

        /// <summary>
        /// Moves the objects of unit source to the unit destination (id and name).
        /// </summary>
        public void ReplaceUnit(ushort source, Tuple<ushort, string> destination)
        {
            // ToList fixes the matching ids before any changes, since the filter reads id.Unit,
            // which each ReplaceUnit call acts on. Items shared with other pages through Load
            // share these ids.
            foreach (var id in ItemObjectIds.Where(id => id.Type >= RainbowData.ObjectId.TypeUnit && id.Unit.Item1 == source).ToList())
                id.ReplaceUnit(destination.Item1, destination.Item2);
        }

        public bool HasItem(WatchPageItem wpi)
        {
            return Items.Contains(wpi);
        }

        /// <summary>
        /// The item of this page equal to wi, or null.
        /// </summary>
        public WatchItem LookupItem(WatchItem wi)
        {
            // The result is this page's instance, which can be another object than wi while still
            // equal to it.
            return Items.Select(i => i.Item).FirstOrDefault(i => !ReferenceEquals(i, null) && i.Equals(wi));
        }

        /// <summary>
        /// Clears the change-of-value counts of the items before they are registered again.
        /// </summary>
        public void InitCovValues()
        {
            foreach (var wi in Items.Select(i => i.Item).Where(i => !ReferenceEquals(i, null)))
            {
                wi.CovReset();
                // Items with a COV mechanism show "-" until an update arrives; items of type None
                // show nothing.
                wi.TextCov = wi.CovType != CovType.None ? "-" : string.Empty;
            }
        }

        /// <summary>
        /// One entry per object to register for change-of-value updates; inherited pages register
        /// the inherited object. Items of type Events are read on demand and are left out.
        /// </summary>
        public IEnumerable<WatchCovMap> GetCovMap(ObjectId inherit)
        {
            var map = new List<WatchCovMap>();
            foreach (var wpi in Items.Where(i => i.Avail && !ReferenceEquals(i.Item, null) && i.Item.CovType != CovType.Events))
            {
                // On an inherited page with a valid inherit id, every item maps to that one id, so
                // the list ends with a single entry.
                var objid = Inherited && RainbowData.ObjectId.IsValid(inherit) ? inherit : wpi.Item.ObjectId;
                var cov = new WatchCovMap(objid, this, wpi.Item);
                var i = map.IndexOf(cov);
                if (i < 0)
                    map.Add(cov);
                else
                {
                    // Two items on one object keep the smaller increment for each kind of COV: 0.5
                    // and 0.2 give 0.2. Math.Min returns NaN when either value is NaN.
                    map[i].COV1 = Math.Min(map[i].COV1, cov.COV1);
                    map[i].COV2 = Math.Min(map[i].COV2, cov.COV2);
                }
            }
            return map;
        }

        /// <summary>
        /// Tells whether the text holds pages other than the page named name.
        /// </summary>
        public static bool HasData(string strData, string name)
        {
            // Text without valid page data gives false. A page with the same name counts as no
            // other page, and string.Equals treats two nulls as equal.
            return Parse(strData).Any(wp => !string.Equals(wp.Name, name));
        }

        /// <summary>
        /// The first page of the text, or null.
        /// </summary>
        public static WatchPage Create(string strData)
        {
            // Pages built here start from the defaults of the parameterless constructor, unlike
            // the string constructor, so missing attributes keep values such as 0.1 for COV1 and
            // COV2.
            return Parse(strData).FirstOrDefault();
        }

        /// <summary>
        /// The pages of clipboard text; text that holds no pages gives an empty list.
        /// </summary>
        private static List<WatchPage> Parse(string strData)
        {
            var pages = new List<WatchPage>();
            // The HasData check comes first, so LoadXml below does not throw on text that is not
            // XML.
            if (!HasData(strData))
                return pages;
            var doc = new XmlDocument();
            doc.LoadXml(strData);
            // One item list for all pages makes pages in the same text share equal items; see
            // Load.
            var items = new List<WatchItem>();
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("page"))
            {
                var wp = new WatchPage();
                wp.Load(node, items);
                pages.Add(wp);
            }
            return pages;
        }
        #endregion
    }
}
