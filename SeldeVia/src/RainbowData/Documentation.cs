using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace RainbowData
{
    /// <summary>
    /// Parses the template of a mapping documentation and the mapping texts of the objects.
    /// </summary>
    public static class Documentation
    {
        /// <summary>
        /// One column of the documentation.
        /// </summary>
        public class ParserFields
        {
            public string ColumnName;
            public string ColumnWidth;
            public string Default;
            public string Ouptut;
            public string Pattern;
        }

        /// <summary>
        /// The template has one entry a line: "Text=row text" (with %t, %T and %N, returned as
        /// mapping) and "Column=name|width|default|output|pattern" for each item of a mapping
        /// field; a column without a name is not shown. Other lines are ignored.
        /// </summary>
        public static ParserFields[] ParseDocumentation(string template, out string mapping)
        {
            string[] lines = (template ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            mapping = lines.Where(l => l.StartsWith("Text=", StringComparison.Ordinal)).Select(l => l.Substring(5)).FirstOrDefault() ?? string.Empty;
            return lines.Where(l => l.StartsWith("Column=", StringComparison.Ordinal)).Select(l => l.Substring(7).Split(new[] { '|' }, 5))
                .Select(c => new ParserFields { ColumnName = c[0], ColumnWidth = Part(c, 1), Default = Part(c, 2), Ouptut = Part(c, 3), Pattern = Part(c, 4) }).ToArray();
        }

        private static string Part(string[] parts, int index)
        {
            return index < parts.Length ? parts[index] : string.Empty;
        }

        /// <summary>
        /// The fields of a mapping text, one a row: "field;field;...". A field that does not
        /// start with a member id is not one.
        /// </summary>
        public static string[] ParseMapping(string mapping)
        {
            ushort member = 0;
            return (mapping ?? string.Empty).Split(';').Select(f => f.Trim()).Where(f => ConvertString.ToUInt16(f, ref member)).ToArray();
        }

        /// <summary>
        /// The items of a field, one a column: "instance,item,...", the first being the member
        /// id of the instance.
        /// </summary>
        public static string[] ParseMappingItems(string field)
        {
            return (field ?? string.Empty).Split(',').Select(i => i.Trim()).ToArray();
        }

        /// <summary>
        /// The output with the groups of the pattern's match in the item ($1, ...); empty when
        /// the pattern does not match. Without a pattern the item, without an output the match.
        /// </summary>
        public static string Parser(string pattern, string output, string item)
        {
            Match m = Regex.Match(item, string.IsNullOrEmpty(pattern) ? ".*" : pattern);
            return !m.Success ? string.Empty : string.IsNullOrEmpty(output) ? m.Value : m.Result(output);
        }
    }
}
