using System.Collections.Generic;

namespace RainbowData
{
    public static class StringExtensions
    {
        /// <summary>
        /// ConvertString.ToInt32 as an extension: decimal, or hex with a leading "0".
        /// </summary>
        public static int ToInt32(this string text)
        {
            return ConvertString.ToInt32(text);
        }

        /// <summary>
        /// The entries of a '*'-separated enumeration text; '\' makes the next character literal,
        /// so "A*B\*C" gives "A" and "B*C". Text after the last '*' is an entry too.
        /// </summary>
        public static string[] GetEnumItems(this string enums)
        {
            var items = new List<string>();
            string e = string.Empty;
            for (int i = 0; i < (enums ?? string.Empty).Length; i++)
            {
                if (enums[i] == '\\' && i + 1 < enums.Length)
                    e += enums[++i];
                else if (enums[i] == '*')
                {
                    items.Add(e);
                    e = string.Empty;
                }
                else
                    e += enums[i];
            }
            if (e.Length > 0)
                items.Add(e);
            return items.ToArray();
        }
    }
}
