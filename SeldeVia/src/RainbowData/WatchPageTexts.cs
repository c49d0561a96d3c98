using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RainbowData
{
    public partial class WatchPage
    {
        /// <summary>
        /// Writes pages as clipboard text, with the global texts of the keys they use, so that
        /// another instance can paste them with their texts.
        /// </summary>
        public static string DataMultiple(List<WatchPage> pages, Guid instance, GlobalText gt)
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-16", string.Empty));
            var data = doc.AppendChild(doc.CreateElement("data"));
            data.Attributes.Append(doc.CreateAttribute("key")).InnerText = Key;
            var keys = new List<string>();
            foreach (var wp in pages.Where(p => !ReferenceEquals(p, null)))
            {
                var page = data.AppendChild(doc.CreateElement("page"));
                wp.Save(doc, page);
                if (page.Attributes["instance"] == null)
                    page.Attributes.Append(doc.CreateAttribute("instance"));
                page.Attributes["instance"].InnerText = instance.ToString();
                keys.AddRange(GlobalText.GetKeysFromText(wp.ObjectText));
                keys.AddRange(wp.Items.SelectMany(i => GlobalText.GetKeysFromText(i.ObjectText)));
            }
            string[] texts;
            foreach (var key in keys.Distinct())
                if (!ReferenceEquals(gt, null) && !ReferenceEquals(gt.Content, null) && gt.Content.TryGetValue(key, out texts))
                {
                    var text = data.AppendChild(doc.CreateElement("text"));
                    text.Attributes.Append(doc.CreateAttribute("key")).InnerText = key;
                    foreach (var t in texts)
                        text.AppendChild(doc.CreateElement("value")).InnerText = t ?? string.Empty;
                }
            return doc.InnerXml;
        }

        /// <summary>
        /// Reads the pages of clipboard text; text that holds no pages gives an empty list. Texts of
        /// keys that gtData lacks are added to gtLang, which is then marked modified.
        /// </summary>
        public static List<WatchPage> DataMultiple(string strData, GlobalText gtData, GlobalText gtLang)
        {
            var pages = Parse(strData);
            if (ReferenceEquals(gtLang, null) || pages.Count == 0)
                return pages;
            var doc = new XmlDocument();
            doc.LoadXml(strData);
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("text"))
            {
                var key = node.Attributes["key"].InnerText;
                if (!ReferenceEquals(gtData, null) && gtData.HasKey(key))
                    continue;
                if (ReferenceEquals(gtLang.Content, null))
                    gtLang.Content = new Dictionary<string, string[]>();
                gtLang.Content[key] = node.SelectNodes("value").Cast<XmlNode>().Select(v => v.InnerText).ToArray();
                gtLang.Modified = true;
            }
            return pages;
        }
    }
}
