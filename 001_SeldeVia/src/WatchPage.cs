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
    internal class WatchPage : ICloneable
    {
        /// <summary>
        /// Marker written as the root "key" attribute by Data; HasData and the string constructor
        /// accept only this value, which differs from the item marker so item and page text cannot
        /// be mixed up.
        /// </summary>
        private const string Key = "{B965A684-449C-49EE-B943-94BCADFE5A26}";

        /// <summary>
        /// Shared counter giving each page in the process a new id; it is not thread-safe and ids
        /// are not stored in XML, so a page loaded again gets a new id.
        /// </summary>
        private static int _iPageCnt;

        #region Properties
        private readonly int id;
        public int Id { get { return id; } }
        public string[] Names { get; set; }
        public string ColumnWidths { get; set; }

        public int SecurityLevelRead { get; set; }
        public int SecurityLevelWrite { get; set; }

        public bool MappingJSON { get; set; }
        public bool MappingCloud { get; set; }
        public bool MappingAutoJSON { get; set; }
        public bool MappingAutoCloud { get; set; }
        public float COV1 { get; set; }
        public float COV2 { get; set; }

        public List<WatchItem> Items { get; set; }
        #endregion

        #region Construction
        public WatchPage()
        {
            id = ++_iPageCnt;
            MappingJSON = true;
            MappingCloud = true;
            MappingAutoJSON = false;
            MappingAutoCloud = true;
            SecurityLevelRead = -1;
            SecurityLevelWrite = -1;
            COV1 = 0.1f;
            COV2 = 0.1f;
            ColumnWidths = string.Empty;
            Names = null;
            Items = new List<WatchItem>();
        }

        public WatchPage(WatchPage wp)
        {
            // A copy gets a new id, so it never equals its source; Equals compares ids only.
            id = ++_iPageCnt;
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
            // Items are copied deeply, so edits to the copy do not change the original page's
            // items.
            Items = CloneItems(wp.Items).ToList();
        }

        /// <summary>
        /// Builds a page from Data text. Items equal to one in lstAllItems are replaced by that
        /// shared instance, and new ones are appended to the list. Malformed XML throws.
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
        private static IEnumerable<WatchItem> CloneItems(IEnumerable<WatchItem> items)
        {
            return items.Select(wi => new WatchItem(wi));
        }

        public bool IsVisible(int iCurSecLevel)
        {
            // Visible when either level is negative (no restriction) or the page's level is at
            // least the current one. Example: page level 1 with current level 0 is visible; page
            // level 0 with current level 1 is not.
            return (SecurityLevelRead < 0 || iCurSecLevel < 0 || !(SecurityLevelRead < iCurSecLevel));
        }

        public override string ToString()
        {
            // Names entries have the form "language|text"; the text of the first entry is shown,
            // whatever its language.
            var strDefault = "Page";
            if (!ReferenceEquals(Names, null) && (Names.Length > 0))
            {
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
                            // ii = -1 marks a hit so the fallback below is skipped.
                            ii = -1;
                            break;
                        }
                    }
                }
                // The iLanguage >= 0 test stops the recursion: a -1 lookup never calls itself
                // again.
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
            // Sorted by language number. Names must not be null, and a language appearing twice
            // makes Add throw.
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
                page.Attributes.Append(doc.CreateAttribute("seclevelread")).InnerText =
                            SecurityLevelRead.ToString(CultureInfo.InvariantCulture);
                page.Attributes.Append(doc.CreateAttribute("seclevelwrite")).InnerText =
                            SecurityLevelWrite.ToString(CultureInfo.InvariantCulture);
                page.Attributes.Append(doc.CreateAttribute("cov1")).InnerText =
                            ConvertString.ToString(COV1);
                page.Attributes.Append(doc.CreateAttribute("cov2")).InnerText =
                            ConvertString.ToString(COV2);
                // Written through the float formatter, while Load reads these with
                // ConvertString.ToInt32.
                page.Attributes.Append(doc.CreateAttribute("mapjson")).InnerText =
                            ConvertString.ToString(MappingJSON ? 1f : 0f);
                page.Attributes.Append(doc.CreateAttribute("mapautojson")).InnerText =
                            (MappingAutoJSON ? 1 : 0).ToString(CultureInfo.InvariantCulture);
                page.Attributes.Append(doc.CreateAttribute("mapcloud")).InnerText =
                            ConvertString.ToString(MappingCloud ? 1f : 0f);
                page.Attributes.Append(doc.CreateAttribute("mapautocloud")).InnerText =
                            (MappingAutoCloud ? 1 : 0).ToString(CultureInfo.InvariantCulture);
                if (!ReferenceEquals(Names, null))
                {
                    foreach (var strparts in Names.Select(nm => nm.Split('|')).Where(strparts => strparts.Length >= 2))
                    {
                        // Blank names are not written, so they are lost on a save and reload.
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

            // Items are written after the attributes and names, each as an "item" child in list
            // order.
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
                var attMapJson = page.Attributes["mapjson"];
                if (attMapJson != null)
                    MappingJSON = ConvertString.ToInt32(attMapJson.InnerText) > 0;
                attMapJson = page.Attributes["mapautojson"];
                if (attMapJson != null)
                    MappingAutoJSON = ConvertString.ToInt32(attMapJson.InnerText) > 0;
                var attMapCloud = page.Attributes["mapcloud"];
                if (attMapCloud != null)
                    MappingCloud = ConvertString.ToInt32(attMapCloud.InnerText) > 0;
                attMapCloud = page.Attributes["mapautocloud"];
                if (attMapCloud != null)
                    MappingAutoCloud = ConvertString.ToInt32(attMapCloud.InnerText) > 0;
                // The older "seclevel" attribute is read first, so "seclevelread" wins when both
                // exist.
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
                // An older single "name" attribute becomes the language -1 entry; any "name" child
                // elements below replace it completely.
                var attName = page.Attributes["name"];
                if (attName != null)
                {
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
                            // Each "name" element needs a "language" attribute; without it the
                            // indexer returns null and this line throws.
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
                    // Items are replaced only when the node list is not null; an empty list still
                    // clears the page.
                    Items = new List<WatchItem>(nodes.Count);

                    foreach (XmlNode node in nodes)
                    {
                        var wi = new WatchItem(node);
                        // IndexOf uses WatchItem.Equals, so pages share one instance per object id
                        // and member pair, and settings of the first loaded copy win.
                        var idx = lstAllItems.IndexOf(wi);
                        if (idx >= 0)
                        {
                            wi = lstAllItems[idx];
                        }
                        else
                        {
                            lstAllItems.Add(wi);
                        }
                        Items.Add(wi);
                    }
                }
            }
        }
    }
}
