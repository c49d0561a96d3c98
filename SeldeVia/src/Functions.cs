/*
 * Shared static helpers for the WinForms front end. They read the key lines of a UCF file header
 * and register an end-user-defined-character icon font through the registry and Gdi32, copying it
 * with an elevated command. They fill combo boxes with ListItem entries from lists, from
 * '*'-separated enumeration text or from 'level|text' security descriptions, and they turn member
 * values into display text. Other helpers protect strings with DPAPI, write a language mapping
 * file, map check states to integers, copy COM instance data collections into lists, and add or
 * strip the trailing '*' that marks a dock tab as modified. Most helpers stand alone; CopyIcon
 * calls SetIcon once its copy has finished.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using RainbowData;
using RainbowData.Objects;
using RAINBOWOBJECTHANDLERSRVLib;
using TD.SandDock;
using SeldeVia;
using Properties = SeldeVia.Properties;

namespace RainbowData
{
    public static class Functions
    {
        #region UCF

        /// <summary>
        /// Each field keeps its default, 0 or null, when the header lacks that key.
        /// </summary>
        public class UcfHeader
        {
            public int DeviceId;
            public int Type;
            public string Uuid;
            public string File;
        }

        /// <summary>
        /// Returns an empty header when the file does not exist. Keys are read only after a line
        /// starting with '::UCFFile::' and up to a line starting with 'END'. Matching is by
        /// case-insensitive line prefix, and the value is the text after the first '='; for
        /// example, 'DeviceID=12' sets DeviceId to 12.
        /// </summary>
        public static UcfHeader GetUcfHeader(string path)
        {
            UcfHeader uh = new UcfHeader();
            if (!File.Exists(path))
            {
                return uh;
            }
            byte[] bytes = File.ReadAllBytes(path);
            StringBuilder sb = new StringBuilder(bytes.Length);
            bool found = false;
            int i = 0;
            while (i < bytes.Length)
            {
                // Each byte is cast straight to a char, so only single-byte text reads as
                // intended. A last line with no line break after it is never examined.
                char c = (char) bytes[i++];
                // Both '\r' and '\n' end a line. A "\r\n" pair therefore also yields an
                // empty line, which matches no key.
                if (c.Equals('\n') || c.Equals('\r'))
                {
                    string line = sb.ToString();
                    if (found)
                    {
                        if (line.StartsWith("DeviceID", StringComparison.InvariantCultureIgnoreCase))
                        {
                            uh.DeviceId = line.Split('=')[1].ToInt32();
                        }
                        if (line.StartsWith("TYPE", StringComparison.InvariantCultureIgnoreCase))
                        {
                            uh.Type = line.Split('=')[1].ToInt32();
                        }
                        if (line.StartsWith("GUID", StringComparison.InvariantCultureIgnoreCase) ||
                            line.StartsWith("UUID", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // GUID and UUID keys both fill Uuid, upper-cased; a later one replaces
                            // an earlier one.
                            uh.Uuid = line.Split('=')[1].ToUpperInvariant();
                        }
                        if (line.StartsWith("FileName", StringComparison.InvariantCultureIgnoreCase))
                        {
                            uh.File = line.Split('=')[1];
                        }
                        // Ends the scan, so lines after END are ignored.
                        if (line.StartsWith("END", StringComparison.InvariantCultureIgnoreCase))
                        {
                            break;
                        }
                    }
                    else if (line.StartsWith("::UCFFile::", StringComparison.InvariantCultureIgnoreCase))
                    {
                        found = true;
                    }
                    sb.Clear();
                }
                else
                {
                    sb.Append(c);
                }
            }
            return uh;
        }
        #endregion

        #region Eudc

        /// <summary>
        /// Gdi32 export that turns the use of end-user-defined characters on or off.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Gdi32.dll")]
        public static extern bool EnableEUDC(bool enable = true);

        /// <summary>
        /// Turns EUDC off, then removes the two values that SetIcon writes. The false argument
        /// makes deleting a missing value do nothing, and a missing key skips the deletion.
        /// </summary>
        public static void ClearEudc()
        {
            EnableEUDC(false);
            const string full = @"HKEY_CURRENT_USER\EUDC\1252";
            // Strips the hive name so the path is relative to Registry.CurrentUser: 'EUDC\1252'.
            int idx = full.IndexOf('\\') + 1;
            string sk = full.Substring(idx);
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(sk, true))
            {
                if (!ReferenceEquals(rk, null))
                {
                    rk.DeleteValue("Climatix Icon", false);
                    rk.DeleteValue("SystemDefaultEUDCFont", false);
                }
            }
        }

        /// <summary>
        /// Points both the named icon value and the default EUDC font value at Icon.tte in folder,
        /// then turns EUDC back on. Registry.SetValue creates the key if it is absent.
        /// </summary>
        public static void SetIcon(string folder)
        {
            const string full = @"HKEY_CURRENT_USER\EUDC\1252";
            string icon = Path.Combine(folder, "Icon.tte");
            Registry.SetValue(full, "Climatix Icon", icon);
            Registry.SetValue(full, "SystemDefaultEUDCFont", icon);
            EnableEUDC(true);
        }

        /// <summary>
        /// Returns false without doing anything when folder does not exist. Otherwise it turns EUDC
        /// off and copies Icon.tte and Icon.euf into the Windows fonts folder through cmd.exe,
        /// started with the runas verb, which asks for elevation. After waiting, it points the
        /// registry at the copy in the fonts folder and returns true without checking the copy's
        /// outcome; declining elevation makes Start throw.
        /// </summary>
        public static bool CopyIcon(string folder)
        {
            if (!Directory.Exists(folder))
            {
                return false;
            }
            string fnt = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            string scr = Path.Combine(folder, "Icon.tte");
            string euf = Path.Combine(folder, "Icon.euf");
            EnableEUDC(false);
            Process p = new Process
                {
                    StartInfo = {FileName = "cmd.exe", UseShellExecute = true,
                        Arguments = string.Format("/c copy /Y \"{0}\" \"{2}\" & copy /Y \"{1}\" \"{2}\"",
                        scr, euf, fnt), Verb = "runas"}
                };
            p.Start();
            p.WaitForExit();
            SetIcon(fnt);
            return true;
        }

        /// <summary>
        /// Reverse of CopyIcon: copies both font files from the fonts folder into folder,
        /// overwriting any there. Returns false when folder does not exist; File.Copy throws when a
        /// source file is missing.
        /// </summary>
        public static bool SaveIcon(string folder)
        {
            string fnt = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            if (!Directory.Exists(folder))
            {
                return false;
            }
            string scr = Path.Combine(fnt, "Icon.tte");
            string euf = Path.Combine(fnt, "Icon.euf");
            string icn = Path.Combine(folder, "Icon.tte");
            string efn = Path.Combine(folder, "Icon.euf");
            File.Copy(scr, icn, true);
            File.Copy(euf, efn, true);
            return true;
        }
        #endregion

        #region ComboBoxes

        /// <summary>
        /// Replaces every entry with the list's items; later changes to the list do not reach the
        /// box.
        /// </summary>
        public static void FillBox(ComboBox cb, List<ListItem> items)
        {
            cb.Items.Clear();
            cb.Items.AddRange(items.Cast<object>().ToArray());
        }

        /// <summary>
        /// Parses enumeration text in which '*' ends an entry and '\' makes the next character
        /// literal. Ids start at ll and rise by one per entry, and parsing stops once an id would
        /// exceed hl. Example: 'Off*On*Auto' with ll 0 and hl 1 gives 0 'Off' and 1 'On', and
        /// 'Auto' is dropped.
        /// </summary>
        internal static void FillEnumBox(string enums, string format, int ll, int hl, ComboBox cb)
        {
            cb.Items.Clear();
            string e = string.Empty;
            int l = ll;
            for (int i = 0; i < enums.Length; i++)
            {
                // A lone '\' at the very end is ignored.
                if ('\\' == enums[i])
                {
                    i++;
                    if (i >= enums.Length)
                    {
                        break;
                    }
                    e += enums[i];
                    continue;
                }
                // An empty entry between two '*' still uses up an id.
                if ('*' == enums[i])
                {
                    // FormatString receives the item id.
                    string n = string.IsNullOrWhiteSpace(format) ? e : RainbowData.Functions.FormatString(format, l, e);
                    cb.Items.Add(new ListItem(l, n));
                    e = string.Empty;
                    if (++l > hl)
                    {
                        break;
                    }
                    continue;
                }
                e += enums[i];
            }
            // Text after the last '*' still becomes an entry within the limit, and it is given its
            // item id.
            if (!string.IsNullOrEmpty(e) && l <= hl)
            {
                string n = string.IsNullOrWhiteSpace(format) ? e : RainbowData.Functions.FormatString(format, l, e);
                cb.Items.Add(new ListItem(l, n));
            }
        }
        /// <summary>
        /// The entry at index of a '*'-separated enumeration text, or the index as text when there
        /// is none.
        /// </summary>
        public static string GetEnumItem(string enums, int index)
        {
            // Example: index 5 with three entries gives '5', as does any negative index given as
            // its own text.
            string[] items = enums.GetEnumItems();
            return index >= 0 && index < items.Length ? items[index] : index.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Fills a format: a run of '+' stands for the text (an enumeration entry or dimension),
        /// a run of '#', '0', '.' and ',' starting with '#' or '0' is a .NET number format for the
        /// value, and everything else is kept. Example: "0.0 +" with 21.25 and "°C" gives "21.3 °C".
        /// </summary>
        public static string FormatString(string format, double value, string text)
        {
            // A null format yields an empty string. Every '#' or '0' counts, even inside literal
            // words, and each number run shows the same value. Example: '#,##0' with 1234.5 gives
            // '1,235'.
            return Regex.Replace(format ?? string.Empty, @"\++|[#0][#0.,]*",
                m => m.Value[0] == '+' ? text : value.ToString(m.Value, CultureInfo.InvariantCulture));
        }
        #endregion

        #region Values

        /// <summary>
        /// The display text of a member value: the entry of an enumeration, the set bits of a
        /// bitfield, BACnet time, date and week texts, and numbers with their dimension: whole
        /// numbers without decimals, real values with up to two. NaN shows "NULL".
        /// </summary>
        public static string EvalPrintValue(object value, EnumType et, string enumText, MDT_DATATYPES dt, double highLimit)
        {
            // Floating-point values get '0.## +' and all others '0 +'. For a dimension with '°C',
            // 21.256 as double shows '21.26 °C' and 21 as int shows '21 °C'.
            string format = value is float || value is double ? "0.## +" : "0 +";
            return EvalPrintValue(value, et, enumText, dt, format);
        }

        public static string EvalPrintValue(object value, EnumType et, string enumText, MDT_DATATYPES dt, string format)
        {
            if (value == null)
                return string.Empty;
            // BACnet time, date and week types go to TimeConvert as uint before any enum handling.
            // Convert.ToUInt32 throws for negative values.
            switch (dt)
            {
                case MDT_DATATYPES.BacnetTime:
                    return TimeConvert.GetBACnetTime(Convert.ToUInt32(value));
                case MDT_DATATYPES.BacnetDate:
                    return TimeConvert.GetBACnetDate(Convert.ToUInt32(value));
                case MDT_DATATYPES.BacnetDateRange:
                    return TimeConvert.GetBACnetWeek(Convert.ToUInt32(value));
            }
            // Booleans count as 0 or 1, so an enumeration shows its first or second entry.
            if (value is bool)
                value = (bool)value ? 1 : 0;
            // Strings are returned as they are, whatever the enum type.
            if (value is string)
                return (string)value;
            double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (double.IsNaN(d))
                return "NULL";
            switch (et)
            {
                case EnumType.Enumeration:
                case EnumType.ConvertedText:
                case EnumType.UserDefined:
                    // The cast truncates toward zero, so 2.7 selects entry 2.
                    return GetEnumItem(enumText, (int)d);
                case EnumType.Bitfield:
                    // Bitfield names are separated by '#', and name i belongs to bit i. Example:
                    // 'A#B#C' with value 5 (bits 0 and 2) gives 'A,C'; bits beyond the last name
                    // show nothing.
                    string[] bits = (enumText ?? string.Empty).Split('#');
                    long v = (long)d;
                    return string.Join(",", bits.Where((b, i) => (v & (1L << i)) != 0));
                case EnumType.Dimension:
                    // Trim removes the space left behind when the dimension text is empty.
                    return FormatString(string.IsNullOrWhiteSpace(format) ? "0.## +" : format, d, enumText).Trim();
                default:
                    return FormatString(string.IsNullOrWhiteSpace(format) ? "0.##" : format, d, string.Empty).Trim();
            }
        }

        /// <summary>
        /// Keeps the 32-bit pattern, so -1 becomes 4294967295. Convert.ToInt32 throws for values
        /// outside the int range.
        /// </summary>
        public static uint Int2Uint(object value)
        {
            return unchecked((uint)Convert.ToInt32(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Gives null for a null reference instead of throwing as ToString would.
        /// </summary>
        public static string ToStringNull(this object value)
        {
            return ReferenceEquals(value, null) ? null : value.ToString();
        }

        public static string RemoveInvalidChars(string text, char[] invalidChars)
        {
            return new string(text.Where(c => !invalidChars.Contains(c)).ToArray());
        }

        /// <summary>
        /// Encrypts for the current user (DPAPI), as base64; DecryptString reverses it.
        /// </summary>
        public static string EncryptString(string text)
        {
            // Only the same Windows user can decrypt the result; no extra entropy is used.
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        public static string DecryptString(string text)
        {
            // FromBase64String throws FormatException for text that is not base64. Unprotect
            // throws CryptographicException for data the current user cannot decrypt.
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// Writes GenericLanguage.csv beside the mapping files: one "0xID&lt;tab&gt;name" line for
        /// each "id|name" language below 0x4000, the order of the mapping files' text columns.
        /// </summary>
        public static void SaveLanguageMappingFile(string[] languages, string folder)
        {
            // Entries without '|' are dropped, as are ids outside 0 to 0x3FFF. The rest are sorted
            // by id and written in four-digit hex, so id 1031 is written as '0x0407'.
            var lines = (languages ?? new string[0]).Select(l => l.Split('|')).Where(l => l.Length >= 2)
                .Select(l => new { Id = l[0].ToInt32(), Name = l[1] }).Where(l => l.Id >= 0 && l.Id < 0x4000)
                .OrderBy(l => l.Id).Select(l => string.Format("0x{0:X04}\t{1}", l.Id, l.Name));
            // Overwrites any existing file; Encoding.Unicode writes UTF-16 with a byte-order mark.
            File.WriteAllLines(Path.Combine(folder, "GenericLanguage.csv"), lines, Encoding.Unicode);
        }
        #endregion

        #region CheckBoxes

        /// <summary>
        /// Indeterminate maps to -1, the inverse of SetCheckState.
        /// </summary>
        internal static int GetCheckState(CheckState state)
        {
            switch (state)
            {
                case CheckState.Unchecked:
                    return 0;
                case CheckState.Checked:
                    return 1;
                default:
                    return -1;
            }
        }

        internal static CheckState SetCheckState(int state)
        {
            // Any positive value counts as checked and any negative one as indeterminate, so 2
            // comes back as 1 through GetCheckState.
            return state > 0 ? CheckState.Checked : state == 0 ? CheckState.Unchecked : CheckState.Indeterminate;
        }

        /// <summary>
        /// Image index 0 is unchecked and 1 is checked, matching GetCheckState's 0 and 1.
        /// </summary>
        public static ImageList GetCheckBoxImageList()
        {
            ImageList il = new ImageList();
            il.Images.Add (Properties.Resources.Unchecked);
            il.Images.Add(Properties.Resources.Checked);
            return il;
        }
        #endregion

        #region Security Levels

        /// <summary>
        /// Each description is 'level|text', and entries without '|' are skipped. A level of 0 or
        /// more lists only levels up to it; for example, level 2 keeps levels 1 and 2 but not 3.
        /// defaulttext adds a first entry with id -1.
        /// </summary>
        public static void SetSecurityLevels(IEnumerable<string> descriptions, ComboBox cb, int level = -1, string defaulttext = null)
        {
            cb.Items.Clear();
            if (!string.IsNullOrEmpty(defaulttext))
            {
                cb.Items.Add(new ListItem(-1, defaulttext));
            }
            if (!ReferenceEquals(null, descriptions))
            {
                foreach (string description in descriptions)
                {
                    string[] split = description.Split('|');
                    if (split.Length >= 2)
                    {
                        int sec = split[0].ToInt32();
                        ListItem ln = new ListItem(sec, split[1]);
                        if (level < 0 || sec <= level)
                        {
                            cb.Items.Add(ln);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selects the entry whose id equals sec, searched with a probe item that carries
        /// placeholder text. When nothing matches, the '&lt;Level-n&gt;' probe itself is added,
        /// selected and shown in Definitions.NotFoundColor. An empty box is left alone.
        /// </summary>
        public static void SetSecurityLevel(int sec, ComboBox cbx)
        {
            if (cbx.Items.Count > 0)
            {
                ListItem li = new ListItem(sec, string.Format("<Level-{0}>", sec));
                int idx = cbx.Items.IndexOf(li);
                if (idx < 0)
                {
                    idx = cbx.Items.Add(li);
                    cbx.ForeColor = Definitions.NotFoundColor;
                }
                else
                {
                    cbx.ForeColor = SystemColors.ControlText;
                }
                cbx.SelectedIndex = idx;
            }
        }

        /// <summary>
        /// Returns -1 when nothing is selected, the same id that SetSecurityLevels gives the
        /// default entry.
        /// </summary>
        public static int GetSecurityLevel(ComboBox cbx)
        {
            ListItem li = cbx.SelectedItem as ListItem;
            if (ReferenceEquals(null, li))
            {
                return -1;
            }
            return (int) li.Id;
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Follows ActiveControl down through nested container controls to the innermost one. If a
        /// container has no active control, the result is null.
        /// </summary>
        internal static Control FindFocusedControl(Control control)
        {
            while (true)
            {
                ContainerControl container = control as ContainerControl;
                if (ReferenceEquals(null, container))
                {
                    break;
                }
                control = container.ActiveControl;
            }
            return control;
        }

        public static MemberInstanceData CreateMemberInstanceData(IRainbowMemberInstanceData2 mid)
        {
            return new MemberInstanceData(mid.ObjectType, mid.ObjectUniqueId, mid.Id, mid.Value, mid.LowLimit,
                mid.HighLimit, mid.EnumType, mid.EnumText, mid.ObjectHierarchy);
        }

        /// <summary>
        /// Returns null for a null collection, and an empty list when the object does not also
        /// implement the raw interface. One struct is reused for every index, and each call
        /// overwrites it before its fields are copied into a new object.
        /// </summary>
        public static IList<MemberInstanceData> GetObjectInstanceData(IRainbowObjectInstanceDataCollection2 oid)
        {
            if (ReferenceEquals(null, oid))
            {
                return null;
            }
            int count = oid.Count;
            List<MemberInstanceData> l = new List<MemberInstanceData>(count);
            IRainbowObjectInstanceDataCollectionRaw raw = oid as IRainbowObjectInstanceDataCollectionRaw;
            if (ReferenceEquals(null, raw))
            {
                return l;
            }
            RainbowMemberInstanceData_t data = default(RainbowMemberInstanceData_t);
            for (uint i = 0; i < count; i++)
            {
                raw.GetInstanceDataRaw(i, ref data);
                l.Add(new MemberInstanceData(data.ObjectType, data.UniqueId, data.MemberId, data.Value,
                    data.LowLimit, data.HighLimit, data.EnumType, data.EnumText, data.Hierarchy));
            }
            return l;
        }

        /// <summary>
        /// Same walk as GetObjectInstanceData, but it keeps only ids, value and limits, without
        /// enum or hierarchy data.
        /// </summary>
        public static IList<MemberCovData> GetCovData(IRainbowObjectInstanceDataCollection2 oid)
        {
            if (ReferenceEquals(null, oid))
            {
                return null;
            }
            int count = oid.Count;
            List<MemberCovData> l = new List<MemberCovData>(count);
            IRainbowObjectInstanceDataCollectionRaw raw = oid as IRainbowObjectInstanceDataCollectionRaw;
            if (ReferenceEquals(null, raw))
            {
                return l;
            }
            RainbowMemberInstanceData_t data = default(RainbowMemberInstanceData_t);
            for (uint i = 0; i < count; i++)
            {
                raw.GetInstanceDataRaw(i, ref data);
                l.Add(new MemberCovData(data.ObjectType, data.UniqueId, data.MemberId, data.Value,
                    data.LowLimit, data.HighLimit));
            }
            return l;
        }

        public static IList<MemberCovData> GetCovData(object oid)
        {
            // Anything that does not implement the collection interface, including null, gives
            // null.
            return GetCovData(oid as IRainbowObjectInstanceDataCollection2);
        }

        /// <summary>
        /// Adds or removes a single trailing '*', so repeated calls do not stack markers. Example:
        /// 'Plan' with true gives 'Plan*', and 'Plan*' with false gives 'Plan'.
        /// </summary>
        public static string ModifiedText(string text, bool modified)
        {
            const string modif = "*";
            if(modified)
            {
                if (!text.EndsWith(modif))
                {
                    text += modif;
                }
            }
            else
            {
                if (text.EndsWith(modif))
                {
                    text = text.Substring(0, text.Length - 1);
                }
            }
            return text;
        }

        public static void ModifiedText(DockControl dc, bool modified)
        {
            if (!ReferenceEquals(null, dc))
            {
                // The tab text is trimmed first so a trailing space cannot hide an existing
                // marker; a null control is ignored.
                dc.TabText = ModifiedText(dc.TabText.Trim(), modified);
            }
        }

        public static bool IsModifiedText(DockControl dc)
        {
            const string modif = "*";
            // False for a null control.
            return !ReferenceEquals(null, dc) && dc.TabText.Trim().EndsWith(modif);
        }

        /// <summary>
        /// Returns the trimmed tab text without its modified marker, or null for a null control.
        /// </summary>
        public static string GetDocText(DockControl dc)
        {
            string text = null;
            const string modif = "*";
            if (!ReferenceEquals(null, dc))
            {
                text = dc.TabText.Trim();
                if (text.EndsWith(modif))
                {
                    text = text.Substring(0, text.Length - 1);
                }
            }
            return text;
        }
        #endregion
    }
}
