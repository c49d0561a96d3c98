/*
 * Fills ?keyword placeholders in text files with values from an XML key file, and maps characters
 * through a lookup table. The public ReplaceKeyWords reads the key table once. It then rewrites
 * each file in the folder's top level that matches any pattern. A file is written back only when
 * at least one placeholder was found in the table. Unknown placeholders stay as written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace SeldeVia
{

    public class Hmi
    {

        /// <summary>
        /// Each child element of the root element becomes a key by element name; duplicate element names
        /// make ToDictionary throw. Returns null when the document has no root.
        /// </summary>
        private static IDictionary<string, string> ReadKeyWords(string file)
        {
            XmlDocument dom = new XmlDocument();
            dom.Load(file);
            XmlElement xmle = dom.DocumentElement;
            if (object.ReferenceEquals(xmle, null))
                return null;
            return xmle.ChildNodes.OfType<XmlElement>().ToDictionary((n1) => n1.Name, (n2) => n2.InnerText);
        }

        /// <summary>
        /// A placeholder is '?' followed by letters or digits, ending at the first other character,
        /// which is then handled as usual. With keys {Name: Bob}, "a ?Name, ?x" becomes "a Bob,
        /// ?x": the comma ends Name, which is found and replaced; x runs to the line end and is not
        /// found, so "?x" is kept.
        /// </summary>
        private static void ReplaceKeyWords(string file, IDictionary<string, string> keys)
        {
            bool save = false;
            string[] lines = File.ReadAllLines(file);
            // Returning here also stops Max below from throwing on an empty sequence.
            if (lines.Length == 0)
                return;
            int len = lines.Max((l) => l.Length);
            // reserve some space for estimated growth
            StringBuilder sb = new StringBuilder(len);
            StringBuilder line_text = new StringBuilder(len * 2);
            int n = lines.Length;
            for (int i = 0; i < n; ++i)
            {
                string line = lines[i];
                bool keyword_mode = false;
                string s;
                string s1;
                foreach (char c in line)
                {
                    if (keyword_mode)
                    {
                        if (char.IsLetterOrDigit(c))
                        {
                            sb.Append(c);
                            continue;
                        }
                        // key was accumulated, get the value for it from keys database
                        if (keys.TryGetValue(sb.ToString(), out s))
                        {
                            line_text.Append(s);
                            save = true;
                        }
                        else
                        {
                            // not found - leave as is
                            line_text.Append('?');
                            line_text.Append(sb);
                        }
                        sb.Clear();
                        keyword_mode = false;
                    }
                    if (c == '?')
                        keyword_mode = true;
                    else
                        line_text.Append(c);
                }
                // A keyword that runs to the end of the line is resolved here, since the inner
                // loop only resolves one when a following character ends it.
                if (keyword_mode)
                {
                    if (keys.TryGetValue(sb.ToString(), out s1))
                    {
                        line_text.Append(s1);
                        save = true;
                    }
                    else
                    {
                        // not found - leave as is
                        line_text.Append('?');
                        line_text.Append(sb);
                    }
                    sb.Clear();
                }
                lines[i] = line_text.ToString();
                line_text.Clear();
            }
            // Files without any known placeholder keep their original bytes, because they are
            // never rewritten.
            if (save)
                File.WriteAllLines(file, lines);
        }

        /// <summary>
        /// Returns quietly when the key file has no root element; a missing key file or duplicate
        /// element names throw from ReadKeyWords instead.
        /// </summary>
        public static void ReplaceKeyWords(string keyfile, string folder, params string[] pattern)
        {
            var stp = ReadKeyWords(keyfile);
            if (object.ReferenceEquals(stp, null))
                return;
            foreach (var file in pattern.SelectMany((pat) => Directory.GetFiles(folder, pat, SearchOption.TopDirectoryOnly)))
            {
                ReplaceKeyWords(file, stp);
            }
        }

        /// <summary>
        /// Characters with codes up to 255 pass through unchanged. Above that, the mapped character
        /// is used when the map has one. For example, with a map from 'ł' to 'l', "ał" becomes
        /// "al".
        /// </summary>
        internal static string MapUnicodeToLatin(string unicode, IDictionary<char, char> mapping)
        {
            StringBuilder sb = new StringBuilder(unicode.Length);
            foreach (char c in unicode)
            {
                char c1 = c;
                // A failed TryGetValue leaves c1 as the default char, so the original character
                // must be restored.
                if (Convert.ToUInt32(c) > (uint)byte.MaxValue && !mapping.TryGetValue(c, out c1))
                    c1 = c;
                sb.Append(c1);
            }
            return sb.ToString();
        }

    }

}
