using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace RainbowData
{
    /// <summary>
    /// The text catalog: one row per key with its comment and one text per language. A text refers
    /// to a key by its global key "&lt;%key%&gt;". The files are the Unicode text Excel writes
    /// (UTF-16, tab-separated, the header row first); in Content the header row is kept under
    /// "++HEADERKEY++" and every other row under its key.
    /// </summary>
    public sealed class GlobalText
    {
        /// <summary>
        /// Key of the header row (key, comment and language names) in a content.
        /// </summary>
        private const string HeaderKey = "++HEADERKEY++";

        /// <summary>
        /// A global key in a text; group 1 is the key.
        /// </summary>
        private static readonly Regex KeyPattern = new Regex("<%(.*?)%>");

        /// <summary>
        /// Gets or sets the catalog rows by key, with the header row.
        /// </summary>
        public Dictionary<string, string[]> Content { get; set; }

        public bool Modified { get; set; }

        public string[] TextFiles { get; set; }

        public string[] LanguageDescriptions { get; set; }

        public bool HasKey(string key)
        {
            return null != Content && null != key && key != HeaderKey && Content.ContainsKey(key);
        }

        /// <summary>
        /// Checks that every key in the text is in the catalog.
        /// </summary>
        /// <param name="text">text with global keys</param>
        /// <param name="noKeys">result for a text without keys</param>
        public bool HasAllKeys(string text, bool noKeys)
        {
            var keys = GetKeysFromText(text);
            return keys.Count == 0 ? noKeys : keys.All(HasKey);
        }

        /// <summary>
        /// Gets the comment of the key, or its global key when it has none.
        /// </summary>
        public string GetComment(string key)
        {
            if (HasKey(key) && Content[key].Length > 1 && !string.IsNullOrWhiteSpace(Content[key][1]))
            {
                return Content[key][1].Trim();
            }
            return CreateGlobalKey(key);
        }

        public static string CreateGlobalKey(string key)
        {
            return "<%" + key + "%>";
        }

        /// <summary>
        /// Gets the keys of all global keys in the text, empty ones left out.
        /// </summary>
        public static List<string> GetKeysFromText(string text)
        {
            return KeyPattern.Matches(text ?? string.Empty).Cast<Match>()
                .Select(m => m.Groups[1].Value.Trim()).Where(k => k.Length > 0).ToList();
        }

        /// <summary>
        /// Gets the key of the global key at the index (a caret inside or at either end of it).
        /// </summary>
        /// <returns>the key, or empty when there is none</returns>
        public static string EvalKeyFromText(int index, string text)
        {
            var m = KeyAt(index, text);
            return null == m ? string.Empty : m.Groups[1].Value.Trim();
        }

        /// <summary>
        /// Gets the key from a dragged or pasted text: the first global key in it, or else the text.
        /// </summary>
        /// <param name="text">a key, or a text with a global key</param>
        /// <param name="pattern">true - return it as a global key</param>
        public static string GetGlobalKey(string text, bool pattern = false)
        {
            var m = KeyPattern.Match(text ?? string.Empty);
            string key = m.Success ? m.Groups[1].Value.Trim() : (text ?? string.Empty).Trim();
            return pattern ? CreateGlobalKey(key) : key;
        }

        /// <summary>
        /// Replaces the global key at the index with the key.
        /// </summary>
        /// <returns>the new text, or empty when there is no global key at the index</returns>
        public static string SetKeyIntoText(int index, string text, string key)
        {
            var m = KeyAt(index, text);
            return null == m ? string.Empty : text.Substring(0, m.Index) + CreateGlobalKey(key) + text.Substring(m.Index + m.Length);
        }

        private static Match KeyAt(int index, string text)
        {
            return KeyPattern.Matches(text ?? string.Empty).Cast<Match>()
                .FirstOrDefault(m => m.Index <= index && index <= m.Index + m.Length);
        }

        /// <summary>
        /// Reads the catalog files that exist and merges them (see MergeContent). Without any, the
        /// content is a new catalog: a header of key and comment only.
        /// </summary>
        /// <returns>the content, and true if the files added to the first one</returns>
        public static Tuple<Dictionary<string, string[]>, bool> ReadFile(string[] files)
        {
            var read = MergeContent(from file in files ?? new string[0]
                                    where File.Exists(file)
                                    select ReadContent(file));
            if (read.Item1.Count == 0)
            {
                read.Item1.Add(HeaderKey, new[] { "Key", "Comment" });
            }
            return read;
        }

        /// <summary>
        /// Reads one catalog file. Rows without a key are skipped, a repeated key keeps its first
        /// row, and short rows are filled up to the header's length.
        /// </summary>
        private static Dictionary<string, string[]> ReadContent(string file)
        {
            var csv = new Csv { Delimiter = "\t", Quotes = "\"", Comment = string.Empty };
            var content = new Dictionary<string, string[]>();
            int length = 0;
            foreach (var line in File.ReadLines(file))
            {
                var row = csv.ParseLine(line);
                if (row.Count == 0 || string.IsNullOrWhiteSpace(row[0]))
                {
                    continue;
                }
                if (content.Count == 0)
                {
                    content.Add(HeaderKey, row.ToArray());
                    length = row.Count;
                    continue;
                }
                row[0] = row[0].Trim();
                row.AddRange(Enumerable.Repeat(string.Empty, Math.Max(0, length - row.Count)));
                if (!content.ContainsKey(row[0]))
                {
                    content.Add(row[0], row.ToArray());
                }
            }
            return content;
        }

        /// <summary>
        /// Merges catalogs into the first one: languages it lacks are added as columns, keys it
        /// lacks as rows; its own rows stay. A missing text is filled with the key, as a new
        /// language column is. An empty catalog (no file read) is not taken as the first.
        /// </summary>
        /// <returns>the merged content, and true if the others added to the first one</returns>
        public static Tuple<Dictionary<string, string[]>, bool> MergeContent(IEnumerable<Dictionary<string, string[]>> contents)
        {
            Dictionary<string, string[]> merge = null;
            bool changed = false;
            foreach (var content in contents)
            {
                if (null == merge || 0 == merge.Count)
                {
                    merge = new Dictionary<string, string[]>(content);
                    continue;
                }
                var header = merge[HeaderKey].ToList();
                var other = content[HeaderKey];
                foreach (var language in other.Skip(2).Where(l => !header.Contains(l)))
                {
                    header.Add(language);
                    changed = true;
                }
                merge[HeaderKey] = header.ToArray();
                foreach (var entry in content.Where(e => !merge.ContainsKey(e.Key)))
                {
                    var row = new string[header.Count];
                    for (int i = 0; i < row.Length; i++)
                    {
                        int j = i < 2 ? i : Array.IndexOf(other, header[i], 2);
                        row[i] = j >= 0 && j < entry.Value.Length ? entry.Value[j] : entry.Key;
                    }
                    merge.Add(entry.Key, row);
                    changed = true;
                }
                foreach (var key in merge.Keys.Where(k => merge[k].Length < header.Count).ToList())
                {
                    merge[key] = merge[key].Concat(Enumerable.Repeat(key, header.Count - merge[key].Length)).ToArray();
                }
            }
            return Tuple.Create(merge ?? new Dictionary<string, string[]>(), changed);
        }

        /// <summary>
        /// Writes the content, header row first, as the Unicode text Excel writes; a cell holding
        /// a tab or a quote is quoted, its quotes doubled.
        /// </summary>
        /// <returns>true - saved</returns>
        public static bool SaveFile(string file, Dictionary<string, string[]> content)
        {
            var rows = content.OrderBy(e => e.Key != HeaderKey).Select(e => e.Value);
            File.WriteAllText(file, string.Concat(rows.Select(row => string.Join("\t", row.Select(cell =>
                cell.IndexOfAny(new[] { '\t', '"' }) >= 0 ? "\"" + cell.Replace("\"", "\"\"") + "\"" : cell)) + "\r\n")), Encoding.Unicode);
            return true;
        }

        /// <summary>
        /// Event data naming a key of the catalog.
        /// </summary>
        public sealed class GloblTextKeyEventArgs : EventArgs
        {
            public GloblTextKeyEventArgs(string key)
            {
                Key = key;
            }

            public string Key { get; private set; }
        }
    }
}
