using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RainbowData
{
    /// <summary>
    /// The engineering files, their pages and the links between the pages.
    /// </summary>
    public partial class WatchData
    {
        internal const string MainFileName = "Project";

        private readonly Guid _instance = Guid.NewGuid();
        private readonly List<WatchFileData> _fileData = new List<WatchFileData>();

        public WatchData()
        {
            GlobalText = new GlobalText();
        }

        /// <summary>
        /// Tells pages copied from this data from those of another instance.
        /// </summary>
        public Guid Instance { get { return _instance; } }

        public List<WatchFileData> FileData { get { return _fileData; } }

        public GlobalText GlobalText { get; private set; }

        public int Language { get; set; }

        /// <summary>
        /// The files that pages can be copied to.
        /// </summary>
        public IEnumerable<string> FileDataDestinations
        {
            get { return _fileData.Where(f => f.EditMode).Select(f => f.Name); }
        }

        /// <summary>
        /// Every watch page file of the system (Override 2, editable with editSystem), common (1)
        /// and working (0) directory. The working directory always has the main file, made on
        /// its first save.
        /// </summary>
        public static WatchFile[] GetFiles(string working, string common, string system, bool editSystem)
        {
            var files = new List<WatchFile>();
            var dirs = new[] { working, common, system };
            for (var level = 0; level < dirs.Length; level++)
            {
                if (string.IsNullOrEmpty(dirs[level]) || !Directory.Exists(dirs[level]))
                    continue;
                files.AddRange(Directory.GetFiles(dirs[level], "*" + WatchFile.Extension).OrderBy(f => f).Select(f => new WatchFile
                {
                    Name = Path.GetFileName(f).Substring(0, Path.GetFileName(f).Length - WatchFile.Extension.Length),
                    Path = f,
                    Override = level,
                    EditMode = level < 2 || editSystem
                }));
            }
            if (!string.IsNullOrEmpty(working) && !files.Any(f => f.Override == 0 && f.Name == MainFileName))
                files.Insert(0, new WatchFile { Name = MainFileName, Path = Path.Combine(working, MainFileName + WatchFile.Extension), EditMode = true });
            return files.ToArray();
        }

        public void InitFileData(WatchFile[] files, string[] languages)
        {
            _fileData.Clear();
            _fileData.AddRange(files.Select(f => new WatchFileData(f, languages)));
        }

        public void SortFileData()
        {
            var sorted = _fileData.OrderBy(f => f.Override).ToList();
            _fileData.Clear();
            _fileData.AddRange(sorted);
        }

        public WatchFileData GetMainFileData()
        {
            return _fileData.FirstOrDefault(f => f.IsMain()) ?? _fileData.FirstOrDefault();
        }

        public void UpdateSystem(bool editSystem)
        {
            foreach (var f in _fileData.Where(f => f.Override == 2))
                f.EditMode = editSystem;
        }

        /// <summary>
        /// The pages of all files, a page of a lower Override hiding those of the same name, and
        /// then the pages loaded from a node (service mode). A page without a name (the older
        /// WatchPages.xml layout) is a page of its own.
        /// </summary>
        private IEnumerable<WatchPage> AllPages
        {
            get
            {
                var pages = _fileData.OrderBy(f => f.Override).SelectMany(f => f.Pages).Concat(lstPages);
                return pages.GroupBy(p => (object)p.Name ?? p).Select(g => g.First());
            }
        }

        public WatchPage GetPage(string name)
        {
            return AllPages.FirstOrDefault(p => string.Equals(p.Name, name));
        }

        public bool HasPage(string name)
        {
            return !ReferenceEquals(GetPage(name), null);
        }

        public WatchPage GetVisiblePage(string name, int level)
        {
            var wp = GetPage(name);
            return !ReferenceEquals(wp, null) && wp.IsVisible(level) ? wp : null;
        }

        public WatchFileData GetFileDataForPage(string name)
        {
            return _fileData.OrderBy(f => f.Override).FirstOrDefault(f => f.HasPage(name));
        }

        public WatchPage RootPage
        {
            get { return AllPages.FirstOrDefault(p => p.Root); }
        }

        public bool HasRoot
        {
            get { return !ReferenceEquals(RootPage, null); }
        }

        /// <summary>
        /// The pages that can be shown without an inheriting link: the choice of Home pages.
        /// </summary>
        public IList<WatchPage> GetDirectPages()
        {
            return AllPages.Where(p => !p.Inherited).ToList();
        }

        /// <summary>
        /// The pages with a line linking to the page name.
        /// </summary>
        public IList<WatchPage> GetReferences(string name)
        {
            return AllPages.Where(p => p.Items.Any(i => string.Equals(i.Page, name))).ToList();
        }

        /// <summary>
        /// Renames the links to a page of file (and the Home pages naming it).
        /// </summary>
        public void ReplacePageLink(string oldName, string newName, string file)
        {
            foreach (var wp in AllPages)
            {
                foreach (var wpi in wp.Items.Where(i => string.Equals(i.Page, oldName)))
                    wpi.Page = newName;
                if (string.Equals(wp.Home, oldName))
                    wp.Home = newName;
            }
        }

        /// <summary>
        /// Builds a tree path: the page below the path inherit.
        /// </summary>
        public static string BuildPath(string inherit, string page)
        {
            return string.IsNullOrEmpty(inherit) ? page : inherit + '/' + page;
        }

        /// <summary>
        /// The page name and inherited object of the last element of a tree path
        /// ("Root/Pump|0x2302 0x000058BC" gives Pump and the object); null for no path.
        /// </summary>
        public static Tuple<string, ObjectId> NameFromPathObject(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            var parts = path.Split('/').Last().Split('|');
            return Tuple.Create(parts[0], parts.Length > 1 ? new ObjectId(parts[1]) : null);
        }

        /// <summary>
        /// Links the pages showing an item to it.
        /// </summary>
        public static void UpdatePage(WatchItem wi, WatchPage wp)
        {
            if (!wi.ReferredPages.Contains(wp))
                wi.ReferredPages.Add(wp);
        }

        public static void EvalPages(IEnumerable<WatchPage> pages)
        {
            var list = pages.ToList();
            foreach (var wi in list.SelectMany(p => p.Items).Select(i => i.Item).Where(i => !ReferenceEquals(i, null)))
                wi.ReferredPages.Clear();
            foreach (var wp in list)
                foreach (var wpi in wp.Items.Where(i => !ReferenceEquals(i.Item, null)))
                    UpdatePage(wpi.Item, wp);
        }

        public void UpdatePages()
        {
            EvalPages(AllPages);
        }

        /// <summary>
        /// Lets the lines of a page that is no longer inherited share the items of its file.
        /// </summary>
        public void UpdateMapping(WatchPage wp)
        {
            var fd = _fileData.FirstOrDefault(f => f.Pages.Contains(wp));
            if (ReferenceEquals(fd, null)) return;
            foreach (var wpi in wp.Items.Where(i => !ReferenceEquals(i.Item, null)))
                wpi.Item = fd.AddItem(wpi.Item);
        }

        /// <summary>
        /// Online, the lines of an inherited page get their own items, so that the values read for
        /// the inherited object stay apart from those of the same items on other pages.
        /// </summary>
        public void SetItems(WatchPage wp, bool online, ObjectId inherit)
        {
            if (!online || !wp.Inherited || !ObjectId.IsValid(inherit)) return;
            foreach (var wpi in wp.Items.Where(i => !ReferenceEquals(i.Item, null)))
                wpi.Item = new WatchItem(wpi.Item);
        }

        /// <summary>
        /// Maps the security levels of pages and lines (old level to new); with test only
        /// counts. Returns the number of levels changed.
        /// </summary>
        public int ChangeSecurityLevel(Dictionary<int, int> levels, bool test)
        {
            int count = 0, level;
            Func<int, int> map = l =>
            {
                if (!levels.TryGetValue(l, out level) || level == l) return l;
                count++;
                return test ? l : level;
            };
            foreach (var wp in _fileData.Where(f => f.EditMode).SelectMany(f => f.Pages))
            {
                wp.SecurityLevel = map(wp.SecurityLevel);
                wp.SecurityLevelWrite = map(wp.SecurityLevelWrite);
                foreach (var wpi in wp.Items)
                {
                    wpi.SecLevel = map(wpi.SecLevel);
                    if (!ReferenceEquals(wpi.Item, null))
                        wpi.Item.SecLevelWrite = map(wpi.Item.SecLevelWrite);
                }
            }
            return count;
        }

        public void UpdateLanguage(string[] languages, int language)
        {
            Language = language;
            GlobalText.LanguageDescriptions = languages;
            foreach (var fd in _fileData)
                fd.Languages.LanguageDescriptions = languages;
        }

        /// <summary>
        /// A mapping id for a display name that none of the items uses: "1-NAME", "2-NAME", ...
        /// </summary>
        public static string SetDefaultMappingId(List<WatchItem> items, string displayName)
        {
            if (string.IsNullOrEmpty(displayName)) return string.Empty;
            for (uint n = 1; ; n++)
            {
                var map = ValidateMappingId(string.Format("{0}-{1}", n, displayName.ToUpper()));
                if (!items.Any(i => string.Equals(i.Mapping, map, StringComparison.OrdinalIgnoreCase)))
                    return map;
            }
        }

        /// <summary>
        /// The mapping's change-of-value increment for a member's high limit: 0.05 per started 10
        /// below 90, 0.25 per 50 below 1000, else 0.15 per 100.
        /// </summary>
        public static float Limit2Cov(double limit)
        {
            if (limit < 90) return (float)(Math.Floor((limit + 10) / 10) * 0.05);
            if (limit < 1000) return (float)(Math.Floor((limit + 50) / 50) * 0.25);
            return (float)(Math.Floor((limit + 100) / 100) * 0.15);
        }
    }
}
