using System.Text.RegularExpressions;

namespace RainbowData
{
    /// <summary>
    /// A file-name style pattern for the search filters: '*' matches any run of characters, '?'
    /// one character, and the whole text must match, ignoring case.
    /// </summary>
    public class Wildcard : Regex
    {
        public Wildcard(string pattern)
            : base("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)
        {
        }
    }
}
