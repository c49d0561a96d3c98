namespace RainbowData
{
    /// <summary>
    /// A node of the navigation tree: a page reached along a path, inheriting an object.
    /// </summary>
    public class WatchNode
    {
        /// <summary>
        /// What Equals compares: the page name (Name, Page), the path or its last elements
        /// (Path), or the inherit name "page|object" (Category, InheritedPage).
        /// </summary>
        public enum PageType
        {
            Name,
            Path,
            Category,
            Page,
            InheritedPage
        }

        public string Name;

        /// <summary>
        /// The page name, with "|" and the inherited object for an inherited page.
        /// </summary>
        public string Inherit;

        /// <summary>
        /// The inherit names from the root down, joined with '/'.
        /// </summary>
        public string Path;
        public WatchPage Page;
        public ObjectId InheritId;

        /// <summary>
        /// Name of the file data holding the page.
        /// </summary>
        public string Parent;

        public bool Equals(string name, PageType type)
        {
            switch (type)
            {
                case PageType.Path:
                    return string.Equals(Path, name) || !string.IsNullOrEmpty(Path) && Path.EndsWith('/' + name);
                case PageType.Category:
                case PageType.InheritedPage:
                    return string.Equals(Inherit, name);
                default:
                    return string.Equals(Name, name);
            }
        }
    }
}
