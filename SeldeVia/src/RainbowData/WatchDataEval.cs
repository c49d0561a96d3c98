using System;
using System.Collections.Generic;
using System.Linq;
using RainbowData.Objects;

namespace RainbowData
{
    /// <summary>
    /// Evaluation of pages and lines against the device data: texts, availability, rights,
    /// formats and change-of-value updates.
    /// </summary>
    public partial class WatchData
    {
        /// <summary>
        /// A finding of CheckError; Line is the 1-based line, or -1 for the page itself.
        /// </summary>
        public class MessageEventArgs : EventArgs
        {
            public string Page;
            public string Item;
            public int Line;
            public string Location;
            public string Type;
            public string Text;
        }

        /// <summary>
        /// Placeholders of a text: the object's name (its symbol text, member 0x1100) and the
        /// member's name.
        /// </summary>
        private const string ObjectName = "%T";
        private const string MemberName = "%N";

        public static bool HasDeviceText(string text)
        {
            return !string.IsNullOrEmpty(text) && (text.Contains(ObjectName) || text.Contains(MemberName));
        }

        /// <summary>
        /// The text for a new line of object id: the text itself when the device has the object,
        /// else the object id.
        /// </summary>
        public static string CheckObjectText(string text, ObjectInstanceData oid, ObjectId id)
        {
            return !ReferenceEquals(oid, null) && oid.Contains(id) ? text : id.BuildNoMember();
        }

        public static string InsertObjectText(string old, string text, int index)
        {
            old = old ?? string.Empty;
            return old.Insert(Math.Max(0, Math.Min(index, old.Length)), text);
        }

        /// <summary>
        /// Global text = the text files merged with the texts of the files' pages.
        /// </summary>
        public void SetGlobalText()
        {
            var all = new[] { GlobalText.ReadFile(GlobalText.TextFiles).Item1 }.Concat(_fileData.Select(f => f.Languages.Content));
            GlobalText.Content = GlobalText.MergeContent(all.Where(c => !ReferenceEquals(c, null))).Item1;
        }

        /// <summary>
        /// Fills the placeholders and global text keys of text for the object id.
        /// </summary>
        private string EvalText(string text, ObjectId id, ObjectInstanceData oid, ObjectTypeDescription otd, EventHandler<ReadMemberNameEventArgs> readName)
        {
            text = text ?? string.Empty;
            foreach (var key in GlobalText.GetKeysFromText(text))
                text = text.Replace(GlobalText.CreateGlobalKey(key), TextOf(key));
            if (!ObjectId.IsValid(id))
                return text.Replace(ObjectName, string.Empty).Replace(MemberName, string.Empty).Trim();
            if (text.Contains(ObjectName) && !ReferenceEquals(oid, null))
            {
                var symbol = oid.Get(new ObjectId(id, ObjectInstanceData.MemberName));
                text = text.Replace(ObjectName, ReferenceEquals(symbol, null) ? string.Empty : Convert.ToString(symbol.Value));
            }
            if (text.Contains(MemberName))
            {
                var e = new ReadMemberNameEventArgs(id);
                var md = ReferenceEquals(otd, null) ? null : otd.Get(id.Type, id.MemberId);
                e.Name = ReferenceEquals(md, null) ? string.Empty : md.Name;
                if (!ReferenceEquals(readName, null))
                    readName(this, e);
                text = text.Replace(MemberName, e.Name);
            }
            return text;
        }

        /// <summary>
        /// The text of a key in the current language: the catalog's columns after key and comment
        /// follow the language descriptions; an empty text falls back to the first language.
        /// </summary>
        private string TextOf(string key)
        {
            string[] row;
            if (!GlobalText.HasKey(key) || !GlobalText.Content.TryGetValue(key, out row))
                return GlobalText.CreateGlobalKey(key);
            var langs = (GlobalText.LanguageDescriptions ?? new string[0]).Select(l => l.Split('|')[0].ToInt32()).ToList();
            var column = 2 + Math.Max(0, langs.IndexOf(Language));
            return column < row.Length && !string.IsNullOrEmpty(row[column]) ? row[column] : row.Length > 2 ? row[2] : key;
        }

        private static ObjectId Resolve(WatchPage wp, ObjectId own, ObjectId inherit)
        {
            return wp.Inherited && ObjectId.IsValid(inherit) ? inherit : own;
        }

        /// <summary>
        /// A line is available when its level is visible, its object and its enable object are in
        /// the device data (the default data when the current lacks it).
        /// </summary>
        public void EvalObjectAvail(WatchPage wp, WatchPageItem wpi, int level, ObjectInstanceData oid, ObjectInstanceData oidDefault, ObjectId inherit)
        {
            Func<ObjectId, bool> known = id => ReferenceEquals(oid, null) || oid.Contains(id) || !ReferenceEquals(oidDefault, null) && oidDefault.Contains(id);
            var avail = wpi.SecLevel < 0 || level < 0 || wpi.SecLevel >= level;
            if (!ReferenceEquals(wpi.Item, null))
                avail = avail && known(Resolve(wp, wpi.Item.ObjectId, inherit));
            if (!wp.Inherited && ObjectId.IsValid(wpi.EnableObjectId))
                avail = avail && known(wpi.EnableObjectId);
            wpi.Avail = avail;
        }

        /// <summary>
        /// Evaluates a line: its shown text, and for an item its data, rights and availability.
        /// Returns whether the line is an item of a valid object.
        /// </summary>
        public bool EvalItem(WatchPage wp, WatchPageItem wpi, ObjectInstanceData oid, ObjectInstanceData oidDefault, ObjectTypeDescription otd,
                             EventHandler<ReadMemberNameEventArgs> readName, int level, ObjectId inherit)
        {
            EvalObjectAvail(wp, wpi, level, oid, oidDefault, inherit);
            var wi = wpi.Item;
            if (ReferenceEquals(wi, null))
            {
                var tid = ReferenceEquals(wpi.Text, null) ? null : Resolve(wp, wpi.Text.ObjectId, inherit);
                wpi.TextName = EvalText(wpi.ObjectText, tid, oidDefault ?? oid, otd, readName);
                return false;
            }
            var id = Resolve(wp, wi.ObjectId, inherit);
            // The device's writability is a new item's default only; the item's own choice stays.
            var writable = wi.Writable;
            wi.UpdateData(otd);
            wi.Writable = writable;
            var md = ReferenceEquals(otd, null) || !ObjectId.IsValid(id) ? null : otd.Get(id.Type, wi.MemberWrite);
            var deviceWritable = !ReferenceEquals(md, null) && md.IsMemberWritable();
            var writeLevel = wi.SecLevelWrite >= 0 ? wi.SecLevelWrite : wp.SecurityLevelWrite;
            wi.WriteError = wi.Writable && !deviceWritable;
            wi.WriteableSec = wi.Writable && deviceWritable && (writeLevel < 0 || level < 0 || writeLevel >= level);
            wpi.TextName = EvalText(wpi.ObjectText, ObjectId.IsValid(id) ? new ObjectId(id, wi.MemberRead) : id, oidDefault ?? oid, otd, readName);
            return wi.Valid;
        }

        /// <summary>
        /// Evaluates the text of the page and of its lines. Returns whether stored data changed.
        /// </summary>
        public bool EvalPage(WatchPage wp, ObjectInstanceData oid, ObjectInstanceData oidDefault, ObjectTypeDescription otd,
                             EventHandler<ReadMemberNameEventArgs> readName, int level, ObjectId inherit)
        {
            wp.TextName = GetPageName(wp, oid, oidDefault, otd, readName, inherit);
            foreach (var wpi in wp.Items)
                EvalItem(wp, wpi, oid, oidDefault, otd, readName, level, inherit);
            return false;
        }

        public string GetPageName(WatchPage wp, ObjectInstanceData oid, ObjectInstanceData oidDefault, ObjectTypeDescription otd,
                                  EventHandler<ReadMemberNameEventArgs> readName, ObjectId inherit)
        {
            var text = EvalText(wp.ObjectText, Resolve(wp, wp.ObjectId, inherit), oidDefault ?? oid, otd, readName);
            return string.IsNullOrEmpty(text) ? wp.Name : text;
        }

        public string GetFormat(WatchItem wi, ObjectTypeDescription otd, ObjectInstanceData oidDefault, ObjectId inherit)
        {
            return string.IsNullOrEmpty(wi.FormatText) ? GetDefaultFormat(wi, otd, oidDefault, inherit) : wi.FormatText;
        }

        /// <summary>
        /// The main file's format for the item: enumeration, integer, or by the high limit.
        /// </summary>
        public string GetDefaultFormat(WatchItem wi, ObjectTypeDescription otd, ObjectInstanceData oidDefault, ObjectId inherit)
        {
            var main = GetMainFileData();
            var format = ReferenceEquals(main, null) ? new WatchFormat() : main.Format;
            if (wi.EnumType == EnumType.Enumeration || wi.EnumType == EnumType.UserDefined)
                return format.Enumeration;
            var dimension = wi.EnumType == EnumType.Value;
            if (IsInteger(wi.DataType))
                return dimension ? format.IntegerValueDimension : format.IntegerValue;
            return format.GetValue(double.IsNaN(wi.UpperLimit) ? 0 : Math.Abs(wi.UpperLimit), dimension);
        }

        private static bool IsInteger(MDT_DATATYPES dt)
        {
            switch (dt)
            {
                case MDT_DATATYPES.MDT_WORD:
                case MDT_DATATYPES.MDT_WORD15:
                case MDT_DATATYPES.MDT_LONG:
                case MDT_DATATYPES.MDT_ULONG:
                case MDT_DATATYPES.MDT_INT:
                case MDT_DATATYPES.VT_I1:
                case MDT_DATATYPES.VT_UI1:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Takes the values of a change-of-value update into the lines of the page and counts it.
        /// </summary>
        public void CovUpdate(WatchPage wp, ObjectCovData ocd, ObjectTypeDescription otd, ObjectInstanceData oidDefault, ObjectId inherit)
        {
            foreach (var wi in wp.Items.Select(i => i.Item).Where(i => !ReferenceEquals(i, null)).Distinct())
            {
                var id = Resolve(wp, wi.ObjectId, inherit);
                var d = ocd.GetLast(new ObjectId(id, wi.MemberRead));
                if (ReferenceEquals(d, null))
                    continue;
                wi.ValueRead = d.Value;
                if (wi.MemberWrite == wi.MemberRead)
                    wi.ValueWrite = d.Value;
                wi.TextValue = Functions.EvalPrintValue(d.Value, wi.EnumType, wi.EnumText, wi.DataType, GetFormat(wi, otd, oidDefault, inherit)).TrimStart();
                wi.CovCount++;
                wi.TextCov = wi.CovCount.ToString();
            }
        }

        /// <summary>
        /// Reports the lines whose object the device lacks, and links to missing pages.
        /// </summary>
        public void CheckError(ObjectInstanceData oidDefault, ObjectTypeDescription otd, object sender, EventHandler<MessageEventArgs> handler)
        {
            foreach (var fd in _fileData)
                foreach (var wp in fd.Pages)
                {
                    if (!string.IsNullOrEmpty(wp.Home) && !HasPage(wp.Home))
                        handler(sender, new MessageEventArgs { Page = wp.Name, Item = wp.Home, Line = -1, Location = fd.Name, Type = "Home", Text = "Page not found" });
                    for (var i = 0; i < wp.Items.Count; i++)
                    {
                        var wpi = wp.Items[i];
                        if (!wp.Inherited && !ReferenceEquals(wpi.Item, null) && !ReferenceEquals(oidDefault, null) && !oidDefault.Contains(wpi.Item.ObjectId))
                            handler(sender, new MessageEventArgs { Page = wp.Name, Item = wpi.Item.ObjectId.ToString(), Line = i + 1, Location = fd.Name, Type = "Object", Text = "Object not found" });
                        if (!string.IsNullOrEmpty(wpi.Page) && !HasPage(wpi.Page))
                            handler(sender, new MessageEventArgs { Page = wp.Name, Item = wpi.Page, Line = i + 1, Location = fd.Name, Type = "Link", Text = "Page not found" });
                    }
                }
        }
    }
}
