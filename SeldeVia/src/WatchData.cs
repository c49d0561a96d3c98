/*
 * Keeps a set of watch pages, each listing watch items, and loads them from or saves them to a
 * WatchPages.xml file. It also writes the GenericJSON.csv and GenericCloud.csv mapping exports.
 * lstItems is one pool shared by every page: pages are built with it, and AddItem, LookupItem and
 * UpdateItem keep one stored instance per equal item. SaveMapping first builds a per-item list of
 * the pages that map each item, then builds per-object change thresholds from instance data. It
 * writes both CSV files from these and throws after writing if any mapping group's text grows past
 * MaxMappingTextLen.
 */
using System.IO;
using System.Xml;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using RAINBOWDATAMANAGERSRVLib;
using RAINBOWOBJECTHANDLERSRVLib;
using System;
using System.Globalization;

namespace RainbowData
{
    public partial class WatchData
    {
        /// <summary>
        /// Page order matters: a page's position here is the index written into the mapping
        /// exports, and the order SetColumns and GetColumns use for column widths.
        /// </summary>
        private readonly List<WatchPage> lstPages = new List<WatchPage>();
        /// <summary>
        /// Pool of distinct items that every page is given on load or creation; matching uses
        /// List.IndexOf, so it follows WatchItem's equality.
        /// </summary>
        private readonly List<WatchItem> lstItems = new List<WatchItem>();
        /// <summary>
        /// Longest mapping id ValidateMappingId leaves; longer ids are cut to this many characters.
        /// </summary>
        internal const int MaxMappingNameLen = 15;
        /// <summary>
        /// Largest total length of mapping text allowed for one mapping group in either CSV export
        /// before saving throws.
        /// </summary>
        internal const int MaxMappingTextLen = 399;

        /// <summary>
        /// Both lists are cleared first, so the loaded data fully replaces the current state; a
        /// node with no "page" children leaves both empty.
        /// </summary>
        public void Load(XmlNode item)
        {
            this.lstPages.Clear();
            this.lstItems.Clear();
            XmlNodeList xnl = item.SelectNodes("page");
            if (xnl != null)
            {
                this.lstPages.Capacity = xnl.Count;
                foreach (XmlNode xn in xnl)
                {
                    WatchPage wp = new WatchPage();
                    // Each page is given the shared item pool rather than a list of its own.
                    wp.Load(xn, this.lstItems);
                    this.lstPages.Add(wp);
                }
            }
        }

        /// <summary>
        /// When WatchPages.xml is missing, the lists are still cleared and stay empty, with no
        /// error.
        /// </summary>
        public void Load(string strDir)
        {
            this.lstPages.Clear();
            this.lstItems.Clear();
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the XmlDocument from fetching external resources named in the
            // file.
            doc.XmlResolver = null;
            string strFile = Path.Combine(strDir, "WatchPages.xml");
            if (File.Exists(strFile))
            {
                doc.Load(strFile);
                this.Load(doc.DocumentElement);
            }
        }

        /// <summary>
        /// Overwrites WatchPages.xml with a "watchpages" root holding one "page" element per page,
        /// in list order, so Load(string) can read it back.
        /// </summary>
        public void Save(string strDir)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
            XmlNode xnRoot = doc.AppendChild(doc.CreateElement("watchpages"));
            foreach (WatchPage wp in this.lstPages)
            {
                XmlNode xniwp = xnRoot.AppendChild(doc.CreateElement("page"));
                wp.Save(doc, xniwp);
            }
            string strFile = Path.Combine(strDir, "WatchPages.xml");
            doc.Save(strFile);
        }

        /// <summary>
        /// Adds the item only when no equal item is already pooled, so the pool keeps one instance
        /// per equal item.
        /// </summary>
        internal void AddItem(WatchItem wi)
        {
            int iIndex = this.lstItems.IndexOf(wi);
            if (iIndex < 0)
            {
                this.lstItems.Add(wi);
            }
        }
        /// <summary>
        /// Returns the pooled instance equal to wi, or null when none is pooled, so callers can
        /// swap a fresh copy for the shared one.
        /// </summary>
        internal WatchItem LookupItem(WatchItem wi)
        {
            int iIndex = this.lstItems.IndexOf(wi);
            return iIndex < 0 ? null : this.lstItems[iIndex];
        }

        internal bool HasObject(ObjectId obj)
        {
            // True when any page holds an item whose ObjectId, wrapped with -1 as the second
            // argument, equals obj; page entries with no item are skipped.
            return lstPages.Any(pg => pg.Items.Where(it => it.Item != null).Select(it => new ObjectId(it.Item.ObjectId, -1)).Contains(obj));
        }

        /// <summary>
        /// Returns false and changes nothing when wiOld is not pooled.
        /// </summary>
        internal bool UpdateItem(WatchItem wiOld, WatchItem wiNew)
        {
            int iIndex = this.lstItems.IndexOf(wiOld);
            if (iIndex >= 0)
            {
                this.lstItems.RemoveAt(iIndex);
                // When an equal item is already pooled, that instance is used in place of wiNew,
                // so the pool keeps no duplicates.
                int iNew = this.lstItems.IndexOf(wiNew);
                if (iNew >= 0)
                {
                    wiNew = this.lstItems[iNew];
                }
                else
                {
                    this.lstItems.Add(wiNew);
                }
                foreach (WatchPage wp in this.lstPages)
                {
                    for (int ix = 0; ix < wp.Items.Count; ix++)
                    {
                        WatchItem wi = wp.Items[ix].Item;
                        // Only entries that hold the very wiOld instance are repointed; an entry
                        // holding a different but equal instance is left as it is.
                        if (Object.ReferenceEquals(wi, wiOld))
                        {
                            wp.Items[ix].Item = wiNew;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing when the item already has a mapping or has no display name. Otherwise it
        /// tries "1-NAME", then "2-NAME" and so on until no pooled item has that mapping, ignoring
        /// case. For example, display name "Pump" gives "1-PUMP", or "2-PUMP" when "1-PUMP" is
        /// taken.
        /// </summary>
        internal void SetDefaultMappingId(WatchItem wi)
        {
            if (string.IsNullOrEmpty(wi.Mapping) && !string.IsNullOrEmpty(wi.DisplayName))
            {
                uint iNum = 1;
                while (true)
                {
                    string strMap = string.Format("{0}-{1}", iNum, wi.DisplayName.ToUpper());
                    // The candidate is cleaned and cut to MaxMappingNameLen before the uniqueness
                    // check, so the check runs on the value that will be stored.
                    strMap = ValidateMappingId(strMap);
                    WatchItem wims = this.lstItems.Find(mapping => (0 == string.Compare(mapping.Mapping, strMap, StringComparison.OrdinalIgnoreCase)));
                    if (Object.ReferenceEquals(wims, null))
                    {
                        wi.Mapping = strMap;
                        break;
                    }
                    iNum++;
                }

            }
        }

        /// <summary>
        /// The new page gets the shared item pool but is not added to the page list; AddPage does
        /// that.
        /// </summary>
        internal WatchPage CreatePage(string strData)
        {
            return new WatchPage(strData, this.lstItems);
        }

        internal void AddPage(WatchPage wp)
        {
            this.lstPages.Add(wp);
        }
        /// <summary>
        /// Removes the first page equal to wp; returns false when none is found.
        /// </summary>
        internal bool RemovePage(WatchPage wp)
        {
            int iIndex = this.lstPages.IndexOf(wp);
            if (iIndex >= 0)
            {
                this.lstPages.RemoveAt(iIndex);
                return true;
            }
            return false;
        }
        /// <summary>
        /// When wpOld is found, wNew is inserted at its index, ahead of it, and false is returned.
        /// When it is not found, wNew is appended and true is returned.
        /// </summary>
        internal bool UpdatePage(WatchPage wpOld, WatchPage wNew)
        {
            int iIndex = this.lstPages.IndexOf(wpOld);
            if (iIndex >= 0)
            {
                this.lstPages.Insert(iIndex, wNew);
                return false;
            }
            this.lstPages.Add(wNew);
            return true;
        }

        /// <summary>
        /// Returns a new list, so callers may change it without touching the stored pages.
        /// </summary>
        internal List<WatchPage> GetVisblePages(int iSecLevel)
        {
            List<WatchPage> lstVis = new List<WatchPage>();
            lstVis.AddRange(this.AllPages.Where(wp => wp.IsVisible(iSecLevel)));
            return lstVis;
        }

        /// <summary>
        /// Gives the i-th pipe-separated segment to the i-th page. For example, "a|b" with three
        /// pages sets pages 0 and 1 and leaves page 2 unchanged; extra segments are ignored, and a
        /// null or empty string changes nothing.
        /// </summary>
        internal void SetColumns(string strWidths)
        {
            if (!string.IsNullOrEmpty(strWidths))
            {
                string[] astrWidht = strWidths.Split(new char[]{'|'});
                for (int ip = 0; ip < astrWidht.Length && ip < this.lstPages.Count; ip++)
                {
                    WatchPage wp = this.lstPages[ip];
                    wp.ColumnWidths = astrWidht[ip];
                }
            }
        }
        /// <summary>
        /// Produces the string SetColumns reads: each page's widths joined by '|', in page order.
        /// </summary>
        internal string GetColumns()
        {
            IEnumerable<string> lstWidths = this.lstPages.Select(wp => wp.ColumnWidths);
            return string.Join('|'.ToString(CultureInfo.InvariantCulture), lstWidths);
        }

        /// <summary>
        /// Formats each page entry as "Number-Prio", joined by ';'. For example, entries (0,1) and
        /// (2,3) give "0-1;2-3"; an empty list gives an empty string.
        /// </summary>
        internal static string PrintPageId(List<WatchItemMap.Page> mapPages)
        {
            string strId = string.Empty;
            if (mapPages.Count > 0)
            {
                IEnumerable<string> lstPagesIds = mapPages.Select(page => string.Format("{0}-{1}", page.Number, page.Prio));
                strId = string.Join(";", lstPagesIds);
            }
            return strId;
        }

        /// <summary>
        /// Builds one WatchItemMap per distinct item found on any page, recording on it every page
        /// position where the item is mapped.
        /// </summary>
        internal WatchItemMap[] BuildMapping()
        {
            List<WatchItemMap> lstMap = new List<WatchItemMap>(this.lstItems.Count);
            List<WatchPage> pages = this.AllPages.ToList();
            for (int ip = 0; ip < pages.Count; ip++)
            {
                WatchPage pg = pages[ip];
                for (int ii = 0; ii < pg.Items.Count; ii++)
                {
                    WatchItem it = pg.Items[ii].Item;
                    if (it == null) continue;
                    WatchItemMap wim = new WatchItemMap(it);
                    // An item that appears on several pages reuses the map already built for it,
                    // so its page lists gather entries from all of them.
                    int iIndex = lstMap.IndexOf(wim);
                    if (iIndex >= 0)
                    {
                        wim = lstMap[iIndex];
                    }
                    else
                    {
                        lstMap.Add(wim);
                    }

                    WatchItemMap.Page pgw = new WatchItemMap.Page(ip, ii, pg.SecurityLevelRead, pg.SecurityLevelWrite, pg.MappingAutoJSON, pg.MappingAutoCloud);
                    // A negative item setting defers to the page's flag, a positive one always
                    // maps, and zero never maps. For example, MappingJSON -1 on a page with
                    // MappingJSON true adds the page entry.
                    if ((it.MappingJSON < 0) ? pg.MappingJSON : (it.MappingJSON > 0))
                    {
                        wim.PagesJSON.Add(pgw);
                    }
                    // Same rule as for JSON, except the page's cloud setting counts as on only
                    // when it is greater than zero.
                    if ((it.MappingCloud < 0) ? pg.MappingCloud > 0 : (it.MappingCloud > 0))
                    {
                        wim.PagesCloud.Add(pgw);
                    }
                }
            }
            return lstMap.ToArray();
        }

        /// <summary>
        /// Builds one change-threshold entry per object id, skipping items of type Trigger.
        /// </summary>
        internal WatchCovMap[] BuildCovMapping(RainbowObjectInstanceDataCollection oOID)
        {
            List<WatchCovMap> lstCOV = new List<WatchCovMap>(this.lstItems.Count);
            foreach (WatchPage pg in this.lstPages)
            {
                foreach (WatchItem it in pg.Items.Select(i => i.Item).Where(i => i != null))
                {
                    if (it.CovType != CovType.Trigger)
                    {
                        WatchCovMap cov = new WatchCovMap(it.ObjectId);
                        int iIndex = lstCOV.IndexOf(cov);
                        if (iIndex < 0)
                        {
                            // The first page that holds the object seeds both thresholds from its
                            // own COV1 and COV2 values. Later items can only raise them through
                            // Math.Max.
                            lstCOV.Add(cov);
                            cov.COV1 = pg.COV1;
                            cov.COV2 = pg.COV2;
                        }
                        else
                        {
                            cov = lstCOV[iIndex];
                        }
                        float fCOV = it.COV;
                        // An unset COV is derived from the member's HighLimit. For example,
                        // HighLimit 25 gives floor(35/10)*0.05 = 0.15, 500 gives
                        // floor(550/50)*0.25 = 2.75, and 2000 gives floor(2100/100)*0.15 = 3.15.
                        if (float.IsNaN(fCOV))
                        {
                            IRainbowMemberInstanceData rlm = ((IRainbowObjectInstanceDataCollection2)oOID).FindEx(it.ObjectId.Build(), (int)it.MemberRead, true);
                            if (!Object.ReferenceEquals(rlm, null))
                            {
                                double dHL = rlm.HighLimit;
                                if (dHL < 90) { fCOV = (float)(Math.Floor((dHL + 10) / 10) * 0.05); }
                                else if (dHL < 1000) { fCOV = (float)(Math.Floor((dHL + 50) / 50) * 0.25); }
                                else { fCOV = (float)(Math.Floor((dHL + 100) / 100) * 0.15); }
                            }
                        }
                        // Light items raise only the first threshold and HeavyLight items only the
                        // second; other types keep the page-seeded values.
                        if (it.CovType == CovType.Light)
                        {
                            cov.COV1 = Math.Max(cov.COV1, fCOV);
                        }
                        if (it.CovType == CovType.HeavyLight)
                        {
                            cov.COV2 = Math.Max(cov.COV2, fCOV);
                        }
                    }
                }
            }
            return lstCOV.ToArray();
        }

        /// <summary>
        /// Parses "key|name" entries into a map sorted by key. For example, "7|French" maps 7 to
        /// "French". Entries with fewer than two fields or a key of 0x4000 or more are skipped, and
        /// a repeated key makes SortedDictionary.Add throw.
        /// </summary>
        private static IDictionary<int, string> GetLanguages(IEnumerable<string> estrLang)
        {
            SortedDictionary<int, string> lsColLang = new SortedDictionary<int, string>();
            if (!Object.ReferenceEquals(estrLang, null))
            {
                foreach (string strLang in estrLang)
                {
                    string[] astrLang = strLang.Split(new char[]{'|'});
                    if (astrLang.Length >= 2)
                    {
                        int ikey = ConvertString.ToInt32(astrLang[0]);
                        if (ikey < 0x4000)
                        {
                            lsColLang.Add(ikey, astrLang[1]);
                        }
                    }
                }
            }
            return lsColLang;
        }

        /// <summary>
        /// Writes one header line per page. The line holds the object id text, the page index as
        /// four hex digits (page 10 gives 0x000A), the page's default name and its read security
        /// level. After a tab, each language with a key of zero or more adds a column in key order,
        /// holding the page's name in that language or the default name.
        /// </summary>
        private void PrintPageMapping(StreamWriter sw, string strObjId, IEnumerable<string> estrLang)
        {
            IDictionary<int, string> lsColLang = GetLanguages(estrLang);
            for (int ip = 0; ip < this.lstPages.Count; ip++)
            {
                WatchPage wp = this.lstPages[ip];
                IDictionary<int, string> lsName = wp.GetPageNames();
                // Each page's name map must hold key -1, the default name; the indexer throws
                // otherwise.
                string strDef = lsName[-1];
                string strText = strObjId + '\t' + string.Format("0x{0:X04}", ip) + '\t' + strDef + '\t'+ wp.SecurityLevelRead.ToString(CultureInfo.InvariantCulture) + '\t';
                string strEval;
                foreach (var kvp in lsColLang.Where(lang => lang.Key >= 0))
                {
                    strText += '\t';
                    strText += (lsName.TryGetValue(kvp.Key, out strEval)) ? strEval : strDef;
                }
                sw.WriteLine(strText);
            }
        }

        /// <summary>
        /// Order matters: both exports use the item mapping built first, and the cloud export also
        /// needs the thresholds. An oOID that is not a RainbowObjectInstanceDataCollection reaches
        /// BuildCovMapping as null.
        /// </summary>
        public void SaveMapping(string strDir, string[] astrLang, object oOID)
        {
            WatchItemMap[] lstMap = BuildMapping();
            this.SaveMappingJSON(lstMap, strDir, astrLang);
            WatchCovMap[] lstCOV = BuildCovMapping(oOID as RainbowObjectInstanceDataCollection);
            this.SaveMappingCloud(lstMap, lstCOV, strDir, astrLang);
            Functions.SaveLanguageMappingFile(astrLang, strDir);
        }

        /// <summary>
        /// Overwrites GenericJSON.csv as UTF-16 text: first the page header lines, then one line
        /// per item that has JSON page entries.
        /// </summary>
        private void SaveMappingJSON(IEnumerable<WatchItemMap> arrMap, string strDir, IEnumerable<string> estrLang)
        {
            List<WatchMappingItem> lstMaps = new List<WatchMappingItem>();
            string strFile = Path.Combine(strDir, "GenericJSON.csv");
            using (StreamWriter sw = new StreamWriter(strFile, false, Encoding.Unicode))
            {
                PrintPageMapping(sw, "0xF040 0x01", estrLang);
                foreach (WatchItemMap wim in arrMap)
                {
                    WatchMappingItem map = new WatchMappingItem(wim.Item);
                    // Items that are equal as WatchMappingItem share one length counter, so the
                    // limit applies to their combined text.
                    int iIndex = lstMaps.IndexOf(map);
                    if (iIndex < 0)
                    {
                        lstMaps.Add(map);
                    }
                    else
                    {
                        map = lstMaps[iIndex];
                    }
                    string strPages = PrintPageId(wim.PagesJSON);
                    if (!string.IsNullOrEmpty(strPages))
                    {
                        // A non-negative item setting uses the item's own auto flag; otherwise the
                        // first JSON page's flag decides. Auto mode writes MappingName and adds
                        // the item's Mapping in parentheses.
                        bool bAuto = (wim.Item.MappingJSON >= 0) ? wim.Item.MappingAutoJSON : wim.PagesJSON[0].MapAutoJSON;
                        string strMap = bAuto ? wim.Item.MappingName : wim.Item.Mapping;
                        if (!string.IsNullOrEmpty(strMap))
                        {
                            // Builds "<read,write,'name',pages,secWrite,secRead>", leaving a field
                            // empty when it does not apply. For example, read member 3, not
                            // writeable, name 1-PUMP, pages 0-1, write level -1 and read level 2
                            // give "<3,,'1-PUMP',0-1,,2>", which counts 20 characters toward the
                            // limit.
                            string strNetLine = "<" +
                                            wim.Item.MemberRead.ToString(CultureInfo.InvariantCulture) + ',';
                            if (wim.Item.Writeable && (wim.Item.MemberWrite != 65535))
                            {
                                strNetLine += wim.Item.MemberWrite.ToString(CultureInfo.InvariantCulture);
                            }
                            strNetLine += ',';
                            strNetLine += '\'' + strMap + "'" + ',';
                            strNetLine += strPages + ',';
                            if (wim.Item.SecLevelWrite >= 0)
                            {
                                strNetLine += wim.Item.SecLevelWrite.ToString(CultureInfo.InvariantCulture);
                            }
                            strNetLine += ',';
                            if (wim.Item.SecLevelRead >= 0)
                            {
                                strNetLine += wim.Item.SecLevelRead.ToString(CultureInfo.InvariantCulture);
                            }
                            strNetLine += ">";
                            map.MappingLength += strNetLine.Length;

                            string strAutoMap = bAuto ? (" (" + wim.Item.Mapping + ")") : string.Empty;
                            string strLine = wim.Item.ObjectId.ToString() + '\t' +
                                             string.Format("0x{0:X04}", (ushort)0x8130) + '\t' +
                                             strMap + strAutoMap + '\t' +
                                             strNetLine;
                            sw.WriteLine(strLine);
                        }
                    }
                }
            }
            // Check mapping len
            IEnumerable<string> lstMapTooLong = lstMaps.Where(map => map.MappingLength > MaxMappingTextLen).Select(map => map.Name);
            string strTooLongNames = string.Join(','.ToString(CultureInfo.InvariantCulture), lstMapTooLong);
            if (!string.IsNullOrWhiteSpace(strTooLongNames))
            {
                throw new Exception(string.Format("JSON Mapping is too long, obj={0}", strTooLongNames));
            }
        }
        /// <summary>
        /// Writes GenericCloud.csv in the same layout as the JSON export, with cloud page entries,
        /// cloud auto flags and an optional threshold prefix.
        /// </summary>
        private void SaveMappingCloud(IEnumerable<WatchItemMap> arrMap, WatchCovMap[] arrCOV, string strDir, IEnumerable<string> estrLang)
        {
            List<WatchMappingItem> lstMaps = new List<WatchMappingItem>();
            string strFile = Path.Combine(strDir, "GenericCloud.csv");
            using (StreamWriter sw = new StreamWriter(strFile, false, Encoding.Unicode))
            {
                PrintPageMapping(sw, "0xF040 0x02", estrLang);
                foreach (WatchItemMap wim in arrMap)
                {
                    WatchMappingItem map = new WatchMappingItem(wim.Item);
                    int iIndex = lstMaps.IndexOf(map);
                    if (iIndex < 0)
                    {
                        lstMaps.Add(map);
                    }
                    else
                    {
                        map = lstMaps[iIndex];
                    }
                    string strPages = PrintPageId(wim.PagesCloud);
                    if (!string.IsNullOrEmpty(strPages))
                    {
                        bool bAuto = (wim.Item.MappingCloud >= 0) ? wim.Item.MappingAutoCloud : wim.PagesCloud[0].MapAutoCloud;
                        string strMap = bAuto ? wim.Item.MappingName : wim.Item.Mapping;
                        if (!string.IsNullOrEmpty(strMap))
                        {
                            string strCOV = string.Empty;
                            WatchCovMap cov = new WatchCovMap(wim.Item.ObjectId);
                            int io = Array.IndexOf(arrCOV, cov);
                            if (io >= 0)
                            {
                                cov = arrCOV[io];
                                // The prefix is needed only when either threshold differs from 0.1
                                // by more than float.Epsilon.
                                bool bTrConv = (Math.Abs(cov.COV1 - 0.1f) > float.Epsilon) || (Math.Abs(cov.COV2 - 0.1f) > float.Epsilon);
                                // The prefix is written only while the entry's Used flag is unset,
                                // and the flag is set once it is written. For example, thresholds
                                // 0.15 and 0.1 give "[0.15,0.10]", and that prefix counts toward
                                // the length limit.
                                if (!cov.Used)
                                {
                                    if (bTrConv)
                                    {
                                        strCOV = "[" + cov.COV1.ToString("0.00", CultureInfo.InvariantCulture) + "," + cov.COV2.ToString("0.00", CultureInfo.InvariantCulture) + "]";
                                        cov.Used = true;
                                    }
                                }
                            }
                            strCOV += "<" +
                                            wim.Item.MemberRead.ToString(CultureInfo.InvariantCulture) + ',';
                            if (wim.Item.Writeable && (wim.Item.MemberWrite != 65535))
                            {
                                strCOV += wim.Item.MemberWrite.ToString(CultureInfo.InvariantCulture);
                            }
                            strCOV += ',';
                            strCOV += '\'' + strMap + "'" + ',';
                            strCOV += strPages + ',';
                            if (wim.Item.SecLevelWrite >= 0)
                            {
                                strCOV += wim.Item.SecLevelWrite.ToString(CultureInfo.InvariantCulture);
                            }
                            strCOV += ',';
                            if (wim.Item.SecLevelRead >= 0)
                            {
                                strCOV += wim.Item.SecLevelRead.ToString(CultureInfo.InvariantCulture);
                            }
                            strCOV += ">";
                            map.MappingLength += strCOV.Length;

                            string strAutoMap = bAuto ? (" (" + wim.Item.Mapping + ")") : string.Empty;
                            string strLine =  wim.Item.ObjectId.ToString() + '\t' +
                                             string.Format("0x{0:X04}", (ushort)0x8140) + '\t' +
                                             strMap + strAutoMap + '\t' +
                                             strCOV;
                            sw.WriteLine(strLine);
                        }
                    }
                }
            }
            // Check mapping len
            IEnumerable<string> lstMapTooLong = lstMaps.Where(map => map.MappingLength > MaxMappingTextLen).Select(map => map.Name);
            string strTooLongNames = string.Join(','.ToString(CultureInfo.InvariantCulture), lstMapTooLong);
            if (!string.IsNullOrWhiteSpace(strTooLongNames))
            {
                throw new Exception(string.Format("Cloud Mapping is too long, obj={0}", strTooLongNames));
            }
        }

        /// <summary>
        /// Builds the same forbidden set as ValidateMappingId on each call: the listed punctuation
        /// plus the platform's invalid path and file-name characters.
        /// </summary>
        internal static bool IsValidMappingChar(char ch)
        {
            List<char> invalidChars = new List<char>();
            invalidChars.AddRange("<>&%$\"'`´!#\\/§:.^°*+,;?".ToCharArray());
            invalidChars.AddRange(Path.GetInvalidPathChars());
            invalidChars.AddRange(Path.GetInvalidFileNameChars());
            return !invalidChars.Contains(ch);
        }

        /// <summary>
        /// Passes the string and the forbidden set to Functions.RemoveInvalidChars, upper-cases the
        /// result and cuts it to MaxMappingNameLen. For example, a 20-character result keeps its
        /// first 15 characters.
        /// </summary>
        internal static string ValidateMappingId(string strMap)
        {
            List<char> invalidChars = new List<char>();
            invalidChars.AddRange("<>&%$\"'`´!#\\/§:.^°*+,;?".ToCharArray());
            invalidChars.AddRange(Path.GetInvalidPathChars());
            invalidChars.AddRange(Path.GetInvalidFileNameChars());
            strMap = Functions.RemoveInvalidChars(strMap, invalidChars.ToArray()).ToUpper();
            if (strMap.Length > MaxMappingNameLen)
            {
                strMap = strMap.Remove(MaxMappingNameLen);
            }
            return strMap;
         }

    }
}
