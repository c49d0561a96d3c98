using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace RainbowData
{
    /// <summary>
    /// An engineering file of watch pages ("Name.wp.xml") in the working, common or system
    /// directory. Override 0 (working) hides the pages of the same name in 1 (common) and
    /// 2 (system).
    /// </summary>
    public class WatchFile
    {
        public const string Extension = ".wp.xml";

        public string Name;
        public string Path;
        public int Override;
        public bool EditMode;
    }

    /// <summary>
    /// Default value formats: Enumeration for enumerations, IntegerValue(Dimension) for integer
    /// members, and ValueN/ValueDimensionN for the others, N chosen by the member's high limit
    /// against Threshold0..2. In a format a run of '+' stands for the text (enumeration entry or
    /// dimension) and "#0.," for the number.
    /// </summary>
    public class WatchFormat
    {
        public string Enumeration = "+";
        public string IntegerValue = "0";
        public string IntegerValueDimension = "0 +";
        public double Threshold0 = 10;
        public double Threshold1 = 100;
        public double Threshold2 = 1000;
        public string Value0 = "0.00";
        public string Value1 = "0.0";
        public string Value2 = "0";
        public string Value3 = "0";
        public string ValueDimension0 = "0.00 +";
        public string ValueDimension1 = "0.0 +";
        public string ValueDimension2 = "0 +";
        public string ValueDimension3 = "0 +";

        /// <summary>
        /// The format of a value with the given high limit, with or without its dimension.
        /// </summary>
        public string GetValue(double highLimit, bool dimension)
        {
            var i = highLimit < Threshold0 ? 0 : highLimit < Threshold1 ? 1 : highLimit < Threshold2 ? 2 : 3;
            return dimension ? new[] { ValueDimension0, ValueDimension1, ValueDimension2, ValueDimension3 }[i] :
                new[] { Value0, Value1, Value2, Value3 }[i];
        }

        internal void Save(XmlDocument doc, XmlNode node)
        {
            foreach (var f in typeof(WatchFormat).GetFields())
                node.Attributes.Append(doc.CreateAttribute(f.Name)).InnerText = Convert.ToString(f.GetValue(this), CultureInfo.InvariantCulture);
        }

        internal void Load(XmlNode node)
        {
            foreach (var f in typeof(WatchFormat).GetFields().Where(f => node.Attributes[f.Name] != null))
                f.SetValue(this, Convert.ChangeType(node.Attributes[f.Name].InnerText, f.FieldType, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// The pages of one engineering file with its settings, format and language texts.
    /// </summary>
    public class WatchFileData
    {
        private readonly List<WatchItem> _items = new List<WatchItem>();

        public WatchFileData(WatchFile file, string[] languages)
        {
            Name = file.Name;
            Path = file.Path;
            Override = file.Override;
            EditMode = file.EditMode;
            Pages = new List<WatchPage>();
            Format = new WatchFormat();
            MappingJson = 1;
            MappingCloud = 1;
            SecurityVisible = -1;
            SecurityWrite = -1;
            Languages = new GlobalText { LanguageDescriptions = languages };
        }

        public string Name { get; private set; }
        public string Path { get; private set; }
        public int Override { get; private set; }
        public bool EditMode { get; internal set; }
        public List<WatchPage> Pages { get; private set; }
        public WatchFormat Format { get; private set; }
        public int MappingJson { get; set; }
        public int MappingCloud { get; set; }
        public int SecurityVisible { get; set; }
        public int SecurityWrite { get; set; }

        /// <summary>
        /// Texts of global text keys that pages brought from elsewhere.
        /// </summary>
        public GlobalText Languages { get; private set; }

        /// <summary>
        /// The main file is the project file of the working directory; only it holds the root.
        /// </summary>
        public bool IsMain()
        {
            return Override == 0 && string.Equals(Name, WatchData.MainFileName);
        }

        /// <summary>
        /// Reads the file; false when it does not exist.
        /// </summary>
        public bool Load()
        {
            Pages.Clear();
            _items.Clear();
            if (!File.Exists(Path))
            {
                EnsureRoot();
                return false;
            }
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(Path);
            var root = doc.DocumentElement;
            Func<string, int, int> att = (n, d) => root.Attributes[n] == null ? d : ConvertString.ToInt32(root.Attributes[n].InnerText, d);
            MappingJson = att("mapjson", 1);
            MappingCloud = att("mapcloud", 1);
            SecurityVisible = att("secvisible", -1);
            SecurityWrite = att("secwrite", -1);
            var format = root.SelectSingleNode("format");
            if (!ReferenceEquals(format, null))
                Format.Load(format);
            foreach (XmlNode node in root.SelectNodes("page"))
            {
                var wp = new WatchPage();
                wp.Load(node, _items);
                wp.FileData = Name;
                Pages.Add(wp);
            }
            var texts = root.SelectNodes("text").Cast<XmlNode>().ToDictionary(n => n.Attributes["key"].InnerText,
                n => n.SelectNodes("value").Cast<XmlNode>().Select(v => v.InnerText).ToArray());
            Languages.Content = texts.Count > 0 ? texts : null;
            Languages.Modified = false;
            EnsureRoot();
            return true;
        }

        /// <summary>
        /// The main file always has a root page, where the navigation starts.
        /// </summary>
        private void EnsureRoot()
        {
            if (IsMain() && !Pages.Any(p => p.Root))
                AddPage(new WatchPage { Name = HasPage("Root") ? NewPageName("Root") : "Root", ObjectText = "Root", Root = true }, 0);
        }

        public bool Save()
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
            var root = doc.AppendChild(doc.CreateElement("watchpages"));
            var att = new Dictionary<string, int> { { "mapjson", MappingJson }, { "mapcloud", MappingCloud }, { "secvisible", SecurityVisible }, { "secwrite", SecurityWrite } };
            foreach (var a in att)
                root.Attributes.Append(doc.CreateAttribute(a.Key)).InnerText = a.Value.ToString(CultureInfo.InvariantCulture);
            Format.Save(doc, root.AppendChild(doc.CreateElement("format")));
            foreach (var wp in Pages)
                wp.Save(doc, root.AppendChild(doc.CreateElement("page")));
            if (!ReferenceEquals(Languages.Content, null))
                foreach (var text in Languages.Content)
                {
                    var node = root.AppendChild(doc.CreateElement("text"));
                    node.Attributes.Append(doc.CreateAttribute("key")).InnerText = text.Key;
                    foreach (var v in text.Value)
                        node.AppendChild(doc.CreateElement("value")).InnerText = v ?? string.Empty;
                }
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            doc.Save(Path);
            Languages.Modified = false;
            return true;
        }

        public WatchPage GetPage(string name)
        {
            return Pages.FirstOrDefault(wp => string.Equals(wp.Name, name));
        }

        public bool HasPage(string name)
        {
            return !ReferenceEquals(GetPage(name), null);
        }

        public IEnumerable<WatchPage> GetVisblePages(int level)
        {
            return Pages.Where(wp => wp.IsVisible(level));
        }

        /// <summary>
        /// A name no page of this file has: prefix (default "Page") and the first free number.
        /// </summary>
        public string NewPageName(string prefix = null)
        {
            prefix = string.IsNullOrEmpty(prefix) ? "Page" : prefix;
            var n = 1;
            while (HasPage(prefix + n))
                n++;
            return prefix + n;
        }

        /// <summary>
        /// Inserts at index; a negative or too large index appends.
        /// </summary>
        public void AddPage(WatchPage wp, int index)
        {
            wp.FileData = Name;
            if (index >= 0 && index < Pages.Count)
                Pages.Insert(index, wp);
            else
                Pages.Add(wp);
            foreach (var wpi in wp.Items.Where(i => !ReferenceEquals(i.Item, null)))
                wpi.Item = AddItem(wpi.Item);
        }

        public WatchPage CreatePage(string data)
        {
            var wp = WatchPage.Create(data);
            if (!ReferenceEquals(wp, null))
                wp.FileData = Name;
            return wp;
        }

        /// <summary>
        /// Inserts wp before target, or appends it when target is not in this file.
        /// </summary>
        public void UpdatePage(WatchPage target, WatchPage wp)
        {
            AddPage(wp, ReferenceEquals(target, null) ? -1 : Pages.IndexOf(target));
        }

        public bool RemovePageByRef(WatchPage wp)
        {
            return Pages.Remove(wp);
        }

        /// <summary>
        /// Moves the page of wp's name to position pos (a negative pos moves it to the end).
        /// </summary>
        public bool MovePage(WatchPage wp, int pos)
        {
            var page = GetPage(wp.Name);
            if (ReferenceEquals(page, null))
                return false;
            var old = Pages.IndexOf(page);
            Pages.RemoveAt(old);
            if (pos > old)
                pos--;
            Pages.Insert(pos >= 0 && pos <= Pages.Count ? pos : Pages.Count, page);
            return true;
        }

        /// <summary>
        /// Makes wp the only root page of this file.
        /// </summary>
        public bool SetAsRoot(WatchPage wp)
        {
            if (!Pages.Contains(wp) || wp.Root)
                return false;
            foreach (var p in Pages)
                p.Root = ReferenceEquals(p, wp);
            return true;
        }

        /// <summary>
        /// Adds the item to the items that the pages share and returns the shared one.
        /// </summary>
        public WatchItem AddItem(WatchItem wi)
        {
            var known = LookupItem(wi);
            if (!ReferenceEquals(known, null))
                return known;
            _items.Add(wi);
            return wi;
        }

        public WatchItem LookupItem(WatchItem wi)
        {
            return _items.FirstOrDefault(i => i.Equals(wi));
        }
    }
}
