/*
 * Pairs one WatchItem with the read and write levels that apply to it and with the pages that map
 * it for JSON and for the cloud. Each of those pages is held as a Page record with its number,
 * priority, levels and auto-mapping flags. A map is equal to another when their items are equal,
 * which compares the object id and the read and write members, so a list or set keeps one map per
 * item.
 */
using System.Collections.Generic;

namespace RainbowData
{
    public class WatchItemMap
    {
        public readonly WatchItem Item;
        public List<Page> PagesJSON;
        public List<Page> PagesCloud;

        public WatchItemMap(WatchItem wi)
        {
            Item = wi;
            PagesJSON = new List<Page>();
            PagesCloud = new List<Page>();
        }

        /// <summary>
        /// The item with the levels that apply to it: its line's, else the page's.
        /// </summary>
        public WatchItemMap(WatchItem wi, int secLevel, int secRead, int secWrite) : this(wi)
        {
            // A negative level falls back to the page's: secLevel -1 with secRead 1 gives 1, while
            // secLevel 0 stays 0. The write level is taken from the item itself, not from a
            // separate argument like the read level.
            SecLevelRead = secLevel < 0 ? secRead : secLevel;
            SecLevelWrite = wi.SecLevelWrite < 0 ? secWrite : wi.SecLevelWrite;
        }

        public readonly int SecLevelRead = -1;
        public readonly int SecLevelWrite = -1;

        public override bool Equals(object obj)
        {
            var item = obj as WatchItemMap;
            return (!ReferenceEquals(item, null) && Item.Equals(item.Item));
        }

        public override int GetHashCode()
        {
            return Item.GetHashCode();
        }

        // ReSharper disable InconsistentNaming
        public class Page
        {
            public readonly int Number = -1;
            public readonly int Prio = -1;
            public int SecLevelRead = -1;
            public int SecLevelWrite = -1;
            public bool MapAutoJSON;
            public bool MapAutoCloud = true;

            public Page(int num, int pr, int slr, int slw, bool maj, bool mac)
            {
                Number = num;
                Prio = pr;
                SecLevelRead = slr;
                SecLevelWrite = slw;
                MapAutoJSON = maj;
                MapAutoCloud = mac;
            }

            /// <summary>
            /// Only Number and Prio decide equality, so two records of the same page with different
            /// levels or auto flags count as one in a list's Contains or IndexOf.
            /// </summary>
            public override bool Equals(object obj)
            {
                var item = obj as Page;
                return (!ReferenceEquals(item, null) && Number == item.Number && Prio == item.Prio);
            }

            public override int GetHashCode()
            {
                return Number.GetHashCode() ^ Prio.GetHashCode();
            }
        }
    }
}
