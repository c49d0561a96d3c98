/*
 * Keeps the list of weekly schedulers, loads it from and saves it to Schedulers.xml in a given
 * directory, and merges in scheduler objects found in instance data. Each Week holds its
 * scheduler, command and calendar ids, security levels, names and the null handling that turns raw
 * values into null. A SchedulerDay holds Rules, each a time of day with a value; it converts them
 * to and from RuleRange start and end pairs, merges or deletes a range and normalizes the result
 * through CheckRules. Rules with hour or minute 255 are invalid, sort after every valid one and
 * act as an open end.
 */
namespace RainbowData
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using RAINBOWOBJECTHANDLERSRVLib;
    using RainbowData.Objects;
    using XmlElement = System.Xml.XmlElement;

    internal class Scheduler
    {
        public const int MaxSchedulers = 8;
        /// <summary>
        /// Evaluates to 6; AddRange rejects any merged result with more rules than this.
        /// </summary>
        public const int MaxRules = 12/2;
        /// <summary>
        /// Rule.Time splits a stored hour with this: the remainder is the hour of day and the
        /// quotient a number of days to add.
        /// </summary>
        public const int HoursPerDay = 24;

        private readonly List<Week> lstScheduler = new List<Week>();

        /// <summary>
        /// When the file is missing nothing is read and the current list stays as it is, because
        /// only the XmlNode overload clears it.
        /// </summary>
        public void Load(string strDir)
        {
            XmlDocument doc = new XmlDocument();
            string strFilename = Path.Combine(strDir, "Schedulers.xml");
            if (File.Exists(strFilename))
            {
                doc.Load(strFilename);
                Load(doc.DocumentElement);
            }
        }

        /// <summary>
        /// Replaces the whole list with one Week per direct child element named scheduler; other
        /// children of item are ignored, and each scheduler element needs an objectid attribute.
        /// </summary>
        public void Load(XmlNode item)
        {
            this.lstScheduler.Clear();
            XmlNodeList scheduler = item.SelectNodes("scheduler");
            if (scheduler != null)
            {
                this.lstScheduler.AddRange(scheduler.Cast<XmlNode>().Select(pg => new Week(pg)));
            }
        }

        public static bool Exists(string strDir)
        {
            string strFilename = Path.Combine(strDir, "Schedulers.xml");
            return File.Exists(strFilename);
        }

        /// <summary>
        /// Overwrites Schedulers.xml with a schedulers root holding one scheduler element per Week
        /// in list order, the shape Load reads back.
        /// </summary>
        public void Save(string strDir)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
            XmlNode root = doc.AppendChild(doc.CreateElement("schedulers"));
            foreach (Week sched in this.lstScheduler)
            {
                XmlNode XmlItem = root.AppendChild(doc.CreateElement("scheduler"));
                sched.Save(doc, XmlItem);
            }

            string strFilename = Path.Combine(strDir, "Schedulers.xml");
            doc.Save(strFilename);
        }

        public ObjectId[] ListObjects
        {
            // One id per Week in list order; a Week built with the parameterless constructor
            // contributes null.
            get { return this.lstScheduler.Select(sched => sched.SObjectId).ToArray(); }
        }

        /// <summary>
        /// The getter returns a new array, so changing it leaves the list untouched, though the
        /// Week objects are shared; assigning null empties the list.
        /// </summary>
        public Week[] Schedulers
        {
            get { return this.lstScheduler.ToArray(); }
            set
            {
                this.lstScheduler.Clear();
                if (!ReferenceEquals(value, null))
                {
                    this.lstScheduler.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Member of a scheduler object that holds the id of its calendar.
        /// </summary>
        internal const ushort MemberCalendar = 0x102;

        /// <summary>
        /// Takes in every scheduler object of the instance data: a missing one is added, and each
        /// gets its names, its calendar from the device and the null handling of its command.
        /// Returns true when one was added, so that the list needs saving.
        /// </summary>
        public bool Check(ObjectInstanceData data, ObjectInstanceData dataDefault, bool service)
        {
            bool bModified = false;
            // Both sources are handled in turn, data before dataDefault, and null ones are
            // skipped; for an id present in both, the names from dataDefault overwrite those from
            // data, and so does its calendar when valid.
            foreach (var objects in new[] { data, dataDefault }.Where(d => !ReferenceEquals(d, null)))
            {
                // Only keys of the two scheduler types count, and Distinct handles each matching
                // id once per source.
                foreach (ObjectId objid in objects.Data.Select(pair => pair.Key).Where(id => id.Type == ObjectId.TypeSchedulerReal || id.Type == ObjectId.TypeSchedulerWord).Distinct())
                {
                    // A known scheduler is matched by Equals on its id; an unknown one is appended
                    // and marks the list as modified.
                    Week sched = this.lstScheduler.FirstOrDefault(s => Equals(s.SObjectId, objid));
                    if (ReferenceEquals(sched, null))
                    {
                        sched = new Week(objid);
                        this.lstScheduler.Add(sched);
                        bModified = true;
                    }

                    // Names are refreshed on every call, also for schedulers read from the file,
                    // whose display name is not stored there.
                    sched.InstName = objid.Build();
                    sched.DispName = objects.BuildName(objid);
                    if (string.IsNullOrEmpty(sched.DispName))
                    {
                        sched.DispName = sched.InstName;
                    }

                    // The calendar member is looked up under the scheduler id combined with
                    // MemberCalendar; only a valid id string replaces ObjectCal, otherwise a
                    // calendar read from the file is kept.
                    MemberInstanceData cal = objects.Get(new ObjectId(objid, MemberCalendar));
                    if (!ReferenceEquals(cal, null) && ObjectId.IsValid(cal.Value as string))
                    {
                        sched.ObjectCal = new ObjectId((string)cal.Value);
                    }

                    // NullTypeFromCommand reads ObjectCmd.Type, so it is only asked when a command
                    // object is known; otherwise NullTypeCmd keeps its earlier value, Invalid for
                    // a new Week.
                    if (!ReferenceEquals(sched.ObjectCmd, null))
                    {
                        sched.NullTypeCmd = sched.NullTypeFromCommand;
                    }
                }
            }

            // Only additions set this; new names or calendars alone do not ask for a save.
            return bModified;
        }

        internal IList<Week> GetVisibleSchedulers(int iSecLevel)
        {
            return this.lstScheduler.Where(sched => sched.IsVisible(iSecLevel)).ToList();
        }

        internal class Week
        {
            /// <summary>
            /// Underlying values run Invalid -1, NoSupport 0, RealValue 1, BinaryNull 2,
            /// MultistateNull 3.
            /// </summary>
            public enum NullType
            {
                Invalid = -1,
                NoSupport = 0,
                RealValue,
                BinaryNull,
                MultistateNull,
                /// <summary>
                /// The names the slot editor uses: Legacy drops the binary null entry (2) and Null
                /// the multistate null entry (0) from a value list; Both keeps every entry.
                /// </summary>
                Both = Invalid,
                /// <summary>
                /// These aliases share values with the entries above, so a NullTypeCmd of Legacy is
                /// handled by EvalValue exactly like BinaryNull, and Null like MultistateNull.
                /// </summary>
                Legacy = BinaryNull,
                Null = MultistateNull,
            }

            /// <summary>
            /// Set only by the constructors and null after the parameterless one; Equals,
            /// GetHashCode and Save rely on it.
            /// </summary>
            private readonly ObjectId objectId;
            public ObjectId ObjectCmd;
            public ObjectId ObjectCal;
            /// <summary>
            /// A negative level means no restriction in IsVisible and IsWriteable.
            /// </summary>
            public int SecurityLevelRead = -1;
            public int SecurityLevelWrite = -1;
            public bool MappingCloud = true;
            public string DispName = string.Empty;
            public string InstName = string.Empty;
            /// <summary>
            /// Not written by Save, so after Load it stays Invalid until Check derives it from the
            /// command object.
            /// </summary>
            public NullType NullTypeCmd = NullType.Invalid;

            public Week()
            {
            }

            public Week(ObjectId objid)
            {
                this.objectId = objid;
            }

            /// <summary>
            /// Reads the attributes Save writes; objectid has to be present, while a missing
            /// optional attribute leaves its field at the default. The element text becomes the
            /// instance name; the display name stays empty until Check fills it.
            /// </summary>
            public Week(XmlNode item)
            {
                if (item.Attributes != null)
                {
                    this.objectId = new ObjectId(item.Attributes["objectid"].InnerText);
                    XmlAttribute cmd = item.Attributes["objectcmd"];
                    if (cmd != null)
                    {
                        this.ObjectCmd = new ObjectId(cmd.InnerText);
                    }

                    XmlAttribute cal = item.Attributes["objectcal"];
                    if (cal != null)
                    {
                        this.ObjectCal = new ObjectId(cal.InnerText);
                    }

                    XmlAttribute secLevelRead = item.Attributes["seclevelread"];
                    if (secLevelRead != null)
                    {
                        this.SecurityLevelRead = ConvertString.ToInt32(secLevelRead.InnerText);
                    }

                    XmlAttribute secLevelWrite = item.Attributes["seclevelwrite"];
                    if (secLevelWrite != null)
                    {
                        this.SecurityLevelWrite = ConvertString.ToInt32(secLevelWrite.InnerText);
                    }

                    XmlAttribute mapcloud = item.Attributes["mapcloud"];
                    if (mapcloud != null)
                    {
                        // Any number above zero turns cloud mapping on; Save writes 1 or 0.
                        this.MappingCloud = ConvertString.ToInt32(mapcloud.InnerText) > 0;
                    }
                }

                this.InstName = item.InnerText;
            }

            /// <summary>
            /// The three ids are written only when set, while security levels and cloud mapping are
            /// always written, so a reload restores every field except the display name and
            /// NullTypeCmd.
            /// </summary>
            public void Save(XmlDocument doc, XmlNode item)
            {
                if (item.Attributes != null)
                {
                    if (this.objectId != null)
                    {
                        item.Attributes.Append(doc.CreateAttribute("objectid")).InnerText = this.objectId.Build();
                    }

                    if (this.ObjectCmd != null)
                    {
                        item.Attributes.Append(doc.CreateAttribute("objectcmd")).InnerText = this.ObjectCmd.Build();

                    }

                    if (this.ObjectCal != null)
                    {
                        item.Attributes.Append(doc.CreateAttribute("objectcal")).InnerText = this.ObjectCal.Build();
                    }

                    item.Attributes.Append(doc.CreateAttribute("seclevelread")).InnerText =
                        this.SecurityLevelRead.ToString(CultureInfo.InvariantCulture);
                    item.Attributes.Append(doc.CreateAttribute("seclevelwrite")).InnerText =
                        this.SecurityLevelWrite.ToString(CultureInfo.InvariantCulture);
                    item.Attributes.Append(doc.CreateAttribute("mapcloud")).InnerText = this.MappingCloud
                        ? 1.ToString(CultureInfo.InvariantCulture) : 0.ToString(CultureInfo.InvariantCulture);
                }

                // The instance name is stored as the element text and read back by the XmlNode
                // constructor.
                item.InnerText = this.InstName;
            }

            public ObjectId SObjectId
            {
                get { return this.objectId; }
            }

            public ObjectId ObjectId
            {
                get { return this.objectId; }
            }

            /// <summary>
            /// The display name, or the instance name while no display name is known.
            /// </summary>
            public string DisplayName
            {
                get { return string.IsNullOrEmpty(this.DispName) ? this.InstName : this.DispName; }
            }

            /// <summary>
            /// Maps the command object's type to the null handling EvalValue uses. Types without a
            /// case, and the three with empty cases, leave Invalid, which EvalValue handles like
            /// NoSupport by passing integral values through. ObjectCmd must be set.
            /// </summary>
            public NullType NullTypeFromCommand
            {
                get
                {
                    NullType type = NullType.Invalid;
                    switch (this.ObjectCmd.Type)
                    {
                        case 0x2300:
                        case 0x2301:
                        case 0x2302:
                        case 0x2303:
                            type = NullType.NoSupport;
                            break;
                        case 0x2200:
                        case 0x2206:
                            type = NullType.RealValue;
                            break;
                        case 0x2201:
                        case 0x2207:
                            type = NullType.BinaryNull;
                            break;
                        case 0x2202:
                        case 0x2208:
                            type = NullType.MultistateNull;
                            break;
                        case 0x2203:
                            break;
                        case 0x2204:
                            break;
                        case 0x2205:
                            break;
                    }

                    return type;
                }
            }

            /// <summary>
            /// Turns a value that means no value into null: null itself, a NaN float or double, and
            /// integral values marked by NullTypeCmd. With BinaryNull, 0 and 1 come back as uint
            /// and larger numbers as null; with MultistateNull, 0 becomes null and other states
            /// come back as uint. Example: with BinaryNull an int 2 gives null and an int 1 a boxed
            /// uint 1.
            /// </summary>
            public object EvalValue(object value)
            {
                object ret;

                if (ReferenceEquals(value, null))
                {
                    ret = null;
                }
                else if (value is float)
                {
                    ret = float.IsNaN((float)value) ? null : value;
                }
                else if (value is double)
                {
                    ret = double.IsNaN((double)value) ? null : value;
                }
                else
                {
                    switch (this.NullTypeCmd)
                    {
                        case NullType.BinaryNull:

                            // Convert.ToUInt32 throws OverflowException for a negative number.
                            uint binary = Convert.ToUInt32(value);
                            ret = binary <= 1 ? (object)binary : null;
                            break;

                        case NullType.MultistateNull:
                            uint state = Convert.ToUInt32(value);
                            ret = state == 0 ? null : (object)state;
                            break;

                        default:
                            ret = value;
                            break;
                    }
                }

                return ret;
            }

            /// <summary>
            /// Visible when the caller's level is negative, when the read level is at least the
            /// caller's level, or when no read level is set and a display name is known. Example:
            /// read level -1, empty DispName and caller level 2 is hidden; read level 3 with caller
            /// level 2 is visible.
            /// </summary>
            public bool IsVisible(int iCurSecLevel)
            {
                return (!String.IsNullOrEmpty(this.DispName) && this.SecurityLevelRead < 0)
                    || iCurSecLevel < 0
                    || this.SecurityLevelRead >= iCurSecLevel;
            }

            /// <summary>
            /// Unlike IsVisible, an unset write level grants access without any name check.
            /// </summary>
            public bool IsWriteable(int iCurSecLevel)
            {
                return this.SecurityLevelWrite < 0
                    || iCurSecLevel < 0
                    || (this.SecurityLevelWrite >= iCurSecLevel);
            }

            /// <summary>
            /// Equality rests on the scheduler id alone, compared with the == operator; GetHashCode
            /// needs the id to be set.
            /// </summary>
            public override bool Equals(object obj)
            {
                Week p = obj as Week;
                return !ReferenceEquals(p, null) && this.objectId == p.objectId;
            }

            public override int GetHashCode()
            {
                return this.objectId.GetHashCode();
            }

        }

        /// <summary>
        /// Holds one day's rules; AddRange and DeleteRules edit the day through the range view
        /// ToRanges builds and store the result back in Rules.
        /// </summary>
        internal class SchedulerDay
        {
            private readonly ObjectId objectId;
            public Rule[] Rules;
            public RainbowObjectInstanceDataCollection OID;

            /// <summary>
            /// Rules stays null here; SelectRule and AddRange check for that, while HasRules,
            /// ToRanges, CopyToList and DeleteRules need Rules set.
            /// </summary>
            public SchedulerDay()
            {
            }

            public SchedulerDay(ObjectId objid)
            {
                this.objectId = objid;
                this.Rules = new Rule[0];
            }

            public SchedulerDay(ObjectId objid, Rule[] rules)
            {
                this.objectId = objid;
                // A null array becomes an empty one; given rules are stored as they are, without
                // the normalization SetRules applies.
                this.Rules = !ReferenceEquals(rules, null) ? rules : new Rule[0];
            }

            public ObjectId SObjectId
            {
                get { return this.objectId; }
            }

            public void SetRules(IEnumerable<Rule> rules)
            {
                // Normalizes through CheckRules but, unlike AddRange, does not check the count
                // against MaxRules.
                this.Rules = CheckRules(rules).ToArray();
            }

            public List<Rule> CopyToList()
            {
                // Each Rule is cloned with its time, but the value object itself is shared with
                // the original.
                return this.Rules.Select(rule => rule.Clone() as Rule).ToList();

            }

            public bool HasRules
            {
                get { return this.Rules.Length > 0; }
            }

            /// <summary>
            /// Takes the first rule with a value inside rangeSel, start included and end excluded,
            /// and pairs it with the latest later rule at or before rangeSel.RuleEnd, else the rule
            /// right after the start, else an invalid rule. Returns null when no valued rule lies
            /// inside. Example: 08:00=A, 12:00=null, 14:00=B, 18:00=null with rangeSel 07:00 to
            /// 13:00 gives 08:00 to 12:00.
            /// </summary>
            public RuleRange SelectRule(RuleRange rangeSel, bool bEdit = false)
            {
                RuleRange rangeRet = null;
                if (!ReferenceEquals(this.Rules, null))
                {
                    List<Rule> lst = this.Rules.ToList();
                    lst.Sort();
                    Rule ruleStart = lst.FirstOrDefault(rule => !ReferenceEquals(rule.Value, null) && rangeSel.CheckExclusive(rule) == 0);
                    if (ruleStart != null)
                    {
                        lst.Reverse();
                        // After the reverse, the rules later than ruleStart are kept latest first,
                        // so the loop below stops at the latest one not past the selection end.
                        lst = lst.TakeWhile(rule => !ReferenceEquals(rule, ruleStart)).ToList();
                        
                        Rule ruleEnd = lst.Count > 0 ? lst[lst.Count - 1] : new Rule();
                        foreach (var rule in lst.Where(rule => Rule.Compare(rule, rangeSel.RuleEnd) <= 0))
                        {
                            ruleEnd = rule;
                            break;
                        }

                        // The day arguments are passed as start then end, taken from rangeSel.
                        rangeRet = new RuleRange(ruleStart, ruleEnd, rangeSel.DayStart, rangeSel.DayEnd);
                    }

                }

                return rangeRet;
            }

            /// <summary>
            /// Works on a sorted copy, so invalid rules come last and never start a range. A valid
            /// rule starts a range ending at the next rule; a valid null-valued next rule is
            /// consumed as that end, any other also starts the following range, and the last rule
            /// gets an open end. Example: 08:00=A, 10:00=B, 12:00=null gives 08:00 to 10:00 and
            /// 10:00 to 12:00.
            /// </summary>
            public static IEnumerable<RuleRange> ToRanges(IEnumerable<Rule> rules, int iDay = -1)
            {
                List<Rule> lstRules = new List<Rule>(rules);
                lstRules.Sort();
                List<RuleRange> ranges = new List<RuleRange>(lstRules.Count);
                for (int irule = 0; irule < lstRules.Count; irule++)
                {
                    Rule ruleStart = lstRules[irule];
                    if (ruleStart.IsValid())
                    {
                        Rule ruleEnd = new Rule();
                        int iNext = irule + 1;
                        if (iNext < lstRules.Count)
                        {
                            ruleEnd = lstRules[iNext];
                            if (ruleEnd.IsValid() && ReferenceEquals(ruleEnd.Value, null))
                            {
                                irule = iNext;
                            }
                        }

                        RuleRange range = new RuleRange(ruleStart, ruleEnd, iDay, iDay);
                        ranges.Add(range);
                    }
                }

                return ranges;
            }

            public IEnumerable<RuleRange> ToRanges(int iDay = -1)
            {
                return ToRanges(this.Rules, iDay);
            }

            /// <summary>
            /// Flattens each range into its start and end and normalizes: open, invalid ends are
            /// dropped, and an end at the same time as the next start collapses to one rule, the
            /// valued one winning.
            /// </summary>
            public static IEnumerable<Rule> ToRules(IEnumerable<RuleRange> ranges)
            {
                List<Rule> lstRules = new List<Rule>();
                foreach (RuleRange range in ranges)
                {
                    lstRules.Add(range.RuleStart);
                    lstRules.Add(range.RuleEnd);
                }

                return CheckRules(lstRules);
            }

            /// <summary>
            /// Sorts with RuleSortComparer, then in this order keeps one rule per time, drops a
            /// valued rule repeating the value before it, and drops invalid rules. Since
            /// null-valued rules sort after valued ones at the same time, the first pass keeps the
            /// valued rule. Example: 08:00=1, 10:00=1, 12:00=null, 12:00=2 becomes 08:00=1,
            /// 12:00=2.
            /// </summary>
            public static IEnumerable<Rule> CheckRules(IEnumerable<Rule> rules)
            {
                List<Rule> lstRules = rules.ToList();
                lstRules.Sort(new RuleSortComparer());

                //remove almost identical rules due to different date, by only tiem
                Rule ruleLast = null;
                for (int irule = 0; irule < lstRules.Count; irule++)
                {
                    Rule rule = lstRules[irule];
                    if (!ReferenceEquals(ruleLast, null) && Rule.Compare(rule, ruleLast) == 0)
                    {
                        ruleLast = rule;
                        lstRules.RemoveAt(irule--);
                    }
                    else
                    {
                        ruleLast = rule;
                    }
                }

                //remove identical sequential rules
                ruleLast = null;
                for (int irule = 0; irule < lstRules.Count; irule++)
                {
                    Rule rule = lstRules[irule];
                    // Values are compared with Equals, so a boxed int and a boxed uint of the same
                    // number differ; null values are never removed here, even when repeated.
                    if (!ReferenceEquals(ruleLast, null) && !ReferenceEquals(rule.Value, null) && rule.Value.Equals(ruleLast.Value))
                    {
                        ruleLast = rule;
                        lstRules.RemoveAt(irule--);
                    }
                    else
                    {
                        ruleLast = rule;
                    }
                }

                //remove invalid rules
                for (int irule = 0; irule < lstRules.Count; irule++)
                {
                    Rule rule = lstRules[irule];
                    if (!rule.IsValid())
                    {
                        lstRules.RemoveAt(irule--);
                    }
                }

                return lstRules;
            }

            /// <summary>
            /// Removes the rules inside range, end excluded, treating invalid rules as inside, and
            /// returns how many went. If a value runs into the range, the first rule inside is kept
            /// but set to null so that value ends there, and a null-valued rule right after it
            /// goes; otherwise an inside rule is removed with a following null-valued rule at or
            /// before the range end. Rules is replaced in every case.
            /// </summary>
            public int DeleteRules(RuleRange range)
            {
                int iCount = 0;

                List<Rule> lstRules = new List<Rule>(this.Rules);
                lstRules.Sort();
                int irule = 0;
                object valNull = null;
                bool bDeleteNext = false;
                // Example: 08:00=A, 09:00=B, 12:00=null with range 09:00 to 11:00 becomes 08:00=A,
                // 09:00=null and returns 1; 09:00=B, 12:00=null with range 09:00 to 13:00 becomes
                // empty and returns 2.
                while (irule < lstRules.Count)
                {
                    Rule rule = lstRules[irule];
                    if (!rule.IsValid() || range.CheckExclusive(rule) == 0)
                    {
                        if (valNull != null)
                        {
                            int iNext = irule + 1;
                            if (iNext < lstRules.Count)
                            {
                                Rule ruleNext = lstRules[iNext];
                                if (ReferenceEquals(ruleNext.Value, null))
                                {
                                    ++iCount;
                                    lstRules.RemoveAt(iNext);
                                }
                            }
                            // This changes the Rule object itself, which the old Rules array also
                            // references.
                            rule.Value = null;
                            valNull = null;
                            bDeleteNext = true;
                            ++irule;

                        }

                        if (bDeleteNext)
                        {
                            bDeleteNext = false;
                            continue;
                        }

                        ++iCount;
                        lstRules.RemoveAt(irule);
                        if (irule < lstRules.Count)
                        {
                            rule = lstRules[irule];
                            if ((Rule.Compare(rule, range.RuleEnd) <= 0 || !rule.IsValid())
                                && rule.EqualsValue(valNull))
                            {
                                if (!ReferenceEquals(rule.Value, null))
                                {
                                    int iPrev = irule + 1;
                                    if (iPrev < lstRules.Count)
                                    {
                                        Rule rulePrev = lstRules[iPrev];
                                        if (Rule.Compare(rulePrev, range.RuleEnd) <= 0 || !rulePrev.IsValid())
                                        {
                                            bDeleteNext = !ReferenceEquals(rulePrev.Value, null);
                                        }
                                    }
                                }

                                if (bDeleteNext)
                                {
                                    ++irule;
                                }
                                else
                                {
                                    ++iCount;
                                    lstRules.RemoveAt(irule);
                                }
                            }
                        }
                    }
                    else
                    {
                        // valNull remembers the value of the last rule outside the range seen so
                        // far.
                        valNull = rule.Value;
                        ++irule;
                    }
                }

                this.Rules = lstRules.ToArray();
                return iCount;
            }

            /// <summary>
            /// True when the last entry of Rules has a value, so that value runs to the end of the
            /// day; after CheckRules the last entry is the latest time.
            /// </summary>
            public bool HasEndOfDay
            {
                get
                {
                    return this.HasRules && !ReferenceEquals(this.Rules.Last().Value, null);
                }
            }

            /// <summary>
            /// Each old range is kept, trimmed or split by its CheckOverlap code, the new range is
            /// appended and CheckRules normalizes. The result is stored only with at most MaxRules
            /// rules, otherwise Rules stays and false is returned. Example: 08:00=A, 12:00=null
            /// plus 10:00=B to 11:00 gives 08:00=A, 10:00=B, 11:00=A, 12:00=null.
            /// </summary>
            public bool AddRange(RuleRange range)
            {
                bool bOk = false;
                List<Rule> lstRules = new List<Rule>(MaxRules*2);
                if (!ReferenceEquals(this.Rules, null))
                {
                    List<RuleRange> ranges = this.ToRanges().ToList();
                    foreach (RuleRange rangeOld in ranges)
                    {
                        switch (RuleRange.CheckOverlap(range, rangeOld))
                        {
                            case 0:
                                lstRules.Add(range.RuleStart);
                                lstRules.Add(rangeOld.RuleEnd);
                                break;

                            case -1:
                                lstRules.Add(rangeOld.RuleStart);
                                lstRules.Add(range.RuleStart);
                                break;

                            case 1:
                                // The remainder of the old range restarts at the new end with the
                                // old start value.
                                lstRules.Add(new Rule(range.RuleEnd, rangeOld.RuleStart.Value));
                                lstRules.Add(rangeOld.RuleEnd);
                                break;

                            case -2:
                            case 2:
                                lstRules.Add(rangeOld.RuleStart);
                                lstRules.Add(rangeOld.RuleEnd);
                                break;

                            // The new range lies inside the old one, which is split into a head up
                            // to the new start and a tail resuming the old value at the new end.
                            case 3:
                                lstRules.Add(rangeOld.RuleStart);
                                lstRules.Add(range.RuleStart);
                                lstRules.Add(new Rule(range.RuleEnd, rangeOld.RuleStart.Value));
                                lstRules.Add(rangeOld.RuleEnd);
                                break;

                            case -3:
                                // The new range covers the old one, so its end takes the old end's
                                // value and whatever followed the old range follows the new one;
                                // this changes the caller's range even when the result is then
                                // rejected.
                                range.RuleEnd.Value = rangeOld.RuleEnd.Value;
                                break;
                        }
                    }
                }

                lstRules.Add(range.RuleStart);
                lstRules.Add(range.RuleEnd);
                Rule[] ruleNew = CheckRules(lstRules).ToArray();
                if (ruleNew.Length <= MaxRules)
                {
                    this.Rules = ruleNew;
                    bOk = true;
                }

                return bOk;
            }

            public override bool Equals(object obj)
            {
                SchedulerDay p = obj as SchedulerDay;
                return !ReferenceEquals(p, null) && this.objectId == p.objectId;
            }

            public override int GetHashCode()
            {
                return this.objectId.GetHashCode();
            }
        }

        /// <summary>
        /// Orders like Rule.Compare, but at equal times puts rules with a value before null-valued
        /// ones, which lets CheckRules keep the valued rule.
        /// </summary>
        public class RuleSortComparer : IComparer<Rule>
        {
            public int Compare(Rule x, Rule y)
            {
                int iRet = Rule.Compare(x, y);
                if (iRet == 0)
                {
                    //if both are the same from a sorting point of view
                    if (ReferenceEquals(x.Value, null) && ReferenceEquals(y.Value, null))
                    {
                        //if they are all empty, they are really the same
                        return 0;
                    }

                    if (ReferenceEquals(x.Value, null))
                    {
                        //if x is empty, it is greater
                        return 1;
                    }

                    if (ReferenceEquals(y.Value, null))
                    {
                        //if y is empty, it is greater
                        return -1;
                    }

                    //do not take it as the same just because they sorted at the same position
                }

                return iRet;
            }
        }

        /// <summary>
        /// A start and end rule with day indices, -1 when none is given.
        /// </summary>
        internal class RuleRange : IComparable
        {
            public Rule RuleStart;
            public Rule RuleEnd;
            public int DayStart;
            public int DayEnd;

            public RuleRange()
            {
                this.RuleStart = new Rule();
                this.RuleEnd = new Rule();
                this.DayStart = -1;
                this.DayEnd = -1;
            }

            public RuleRange(Rule Start, Rule End)
            {
                this.RuleStart = Start;
                this.RuleEnd = End;
                this.DayStart = -1;
                this.DayEnd = -1;
            }

            public RuleRange(Rule Start, Rule End, int Day1, int Day2)
            {
                this.RuleStart = Start;
                this.RuleEnd = End;
                this.DayStart = Day1;
                this.DayEnd = Day2;
            }

            /// <summary>
            /// Classifies rr1 against rr2: 2 when rr1 ends at or before rr2's start, -2 when it
            /// starts at or after rr2's end, 0 for equal bounds, 3 when rr1 lies inside rr2, -3
            /// when rr1 covers rr2, 1 when it covers only rr2's start and -1 only rr2's end.
            /// Example: 10:00 to 11:00 against 08:00 to 12:00 gives 3.
            /// </summary>
            public static int CheckOverlap(RuleRange rr1, RuleRange rr2)
            {
                int iRet = Rule.Compare(rr1.RuleStart, rr2.RuleStart);
                if (iRet > 0)
                {
                    if (Rule.Compare(rr1.RuleStart, rr2.RuleEnd) < 0)
                    {
                        iRet = Rule.Compare(rr1.RuleEnd, rr2.RuleEnd);
                        return iRet >= 0 ? -1 : 3;
                    }

                    return -2;
                }

                if (iRet < 0)
                {
                    if (Rule.Compare(rr1.RuleEnd, rr2.RuleStart) > 0)
                    {
                        iRet = Rule.Compare(rr1.RuleEnd, rr2.RuleEnd);
                        return (iRet >= 0) ? -3 : 1;
                    }

                    return 2;
                }

                if (iRet == 0)
                {
                    iRet = Rule.Compare(rr1.RuleEnd, rr2.RuleEnd);
                    if (iRet == 0)
                    {
                        return 0;
                    }

                    if (iRet < 0)
                    {
                        return 3;
                    }

                    if (iRet > 0)
                    {
                        return -3;
                    }
                }

                return 0;
            }

            /// <summary>
            /// Returns -1 before RuleStart, 0 from RuleStart through RuleEnd inclusive and 1 after;
            /// with an invalid RuleEnd every rule from the start on counts as inside.
            /// </summary>
            public int Check(Rule rule)
            {
                int iCheck = Rule.Compare(rule, this.RuleStart);
                if (iCheck < 0)
                {
                    return -1;
                }

                iCheck = Rule.Compare(rule, this.RuleEnd);
                return iCheck <= 0 ? 0 : 1;
            }

            /// <summary>
            /// Like Check but with the end excluded: for 08:00 to 12:00 a 12:00 rule gives 0 with
            /// Check and 1 here.
            /// </summary>
            public int CheckExclusive(Rule rule)
            {
                int iCheck = Rule.Compare(rule, this.RuleStart);
                if (iCheck < 0)
                {
                    return -1;
                }

                iCheck = Rule.Compare(rule, this.RuleEnd);
                return iCheck < 0 ? 0 : 1;
            }

            /// <summary>
            /// Rule.Equals looks at time only, so values and days are ignored.
            /// </summary>
            public override bool Equals(object obj)
            {
                RuleRange p = obj as RuleRange;
                return !ReferenceEquals(p, null)
                    && this.RuleStart.Equals(p.RuleStart)
                    && this.RuleEnd.Equals(p.RuleEnd);
            }

            public override int GetHashCode()
            {
                return this.RuleStart.GetHashCode() ^ this.RuleEnd.GetHashCode();
            }

            /// <summary>
            /// Orders null first, then by DayStart, DayEnd, start rule and end rule.
            /// </summary>
            public static int Compare(RuleRange x, RuleRange y)
            {
                if (ReferenceEquals(x, y))
                {
                    return 0;
                }

                if (ReferenceEquals(x, null))
                {
                    return -1;
                }

                if (ReferenceEquals(y, null))
                {
                    return 1;
                }

                int iCheck = x.DayStart - y.DayStart;
                if (iCheck == 0)
                {
                    iCheck = x.DayEnd - y.DayEnd;
                    if (iCheck == 0)
                    {
                        iCheck = Rule.Compare(x.RuleStart, y.RuleStart);
                        if (iCheck == 0)
                        {
                            iCheck = Rule.Compare(x.RuleEnd, y.RuleEnd);
                        }
                    }
                }

                return iCheck;
            }

            public int CompareTo(object obj)
            {
                RuleRange p = obj as RuleRange;
                return ReferenceEquals(p, null) ? -1 : RuleRange.Compare(this, p);
            }
        }

        /// <summary>
        /// A time of day as hour and minute bytes plus a value; 255 in either byte marks the rule
        /// invalid, the state the parameterless constructor sets. Hours above 23 roll over into
        /// later days in Time.
        /// </summary>
        internal class Rule : IComparable, ICloneable
        {
            private byte byHour;
            private byte byMin;
            private object oValue;

            public Rule()
            {
                this.Clear();
            }

            public Rule(byte hour, byte min, object value = null)
            {
                this.byHour = hour;
                this.byMin = min;
                this.oValue = value;
            }

            public Rule(Rule rule, object value = null)
            {
                this.byHour = rule.byHour;
                this.byMin = rule.byMin;
                this.oValue = value;
            }

            public Rule(DateTime time, object value = null)
            {
                this.Time = time;
                this.oValue = value;
            }

            /// <summary>
            /// Packs the hour into the lowest byte, the minute into the next, 255 into the third
            /// when the hour is 255, and 0xFF into the top byte; 08:30 gives 0xFF001E08, a cleared
            /// rule 0xFFFFFFFF. The setter reads back only the two lowest bytes.
            /// </summary>
            public uint TimeBN
            {
                get
                {
                    uint uiHour = Convert.ToUInt32(byHour);
                    uint uiMin = Convert.ToUInt32(byMin) << 8;
                    uint uiDoW = Convert.ToUInt32(byHour == 255 ? 255 : 0) << 16;
                    uint uiAny = Convert.ToUInt32(0xffu << 24);

                    uint uiRet = uiHour | uiMin | uiDoW | uiAny;

                    return uiRet;
                }
                set
                {
                    byHour = Convert.ToByte(value & 0xff);
                    byMin = Convert.ToByte((value >> 8) & 0xff);
                }
            }

            /// <summary>
            /// Gives today's date at byHour % 24 and byMin, moved ahead byHour / 24 days, or
            /// DateTime.MaxValue when invalid; byHour 25 with byMin 0 gives 01:00 tomorrow. The
            /// setter keeps only hour and minute, and DateTime.MinValue or MaxValue makes the rule
            /// invalid.
            /// </summary>
            public DateTime Time
            {
                get
                {
                    DateTime timeRet = DateTime.MaxValue;
                    if (IsValid())
                    {
                        DateTime time = DateTime.Now;
                        timeRet = new DateTime(
                            time.Year,
                            time.Month,
                            time.Day,
                            byHour % HoursPerDay,
                            byMin,
                            0);

                        int iAddDays = byHour / HoursPerDay;
                        if (iAddDays > 0)
                        {
                            timeRet = timeRet.AddDays(iAddDays);
                        }
                    }

                    return timeRet;
                }
                private set
                {
                    if (value == DateTime.MinValue || value == DateTime.MaxValue)
                    {
                        this.byHour = 255;
                        this.byMin = 255;
                    }
                    else
                    {
                        this.byHour = Convert.ToByte(value.Hour);
                        this.byMin = Convert.ToByte(value.Minute);
                    }
                }
            }

            public byte Hour
            {
                get { return this.byHour; }
            }

            public byte Minute
            {
                get { return this.byMin; }
            }

            public object Value
            {
                get { return this.oValue; }
                set { this.oValue = value; }
            }

            /// <summary>
            /// An invalid rule shows as 255:255.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0:D02}:{1:D02}", this.byHour, this.byMin);
            }

            private void Clear()
            {
                this.byHour = 255;
                this.byMin = 255;
                this.oValue = null;
            }

            public bool IsValid()
            {
                return this.byHour != 255 && this.byMin != 255;
            }

            /// <summary>
            /// The parameterless constructor clears the fields first, then the initializer
            /// overwrites all three, value reference included.
            /// </summary>
            public object Clone()
            {
                return new Rule
                {
                    byHour = this.byHour,
                    byMin = this.byMin,
                    oValue = this.oValue
                };
            }


            /// <summary>
            /// Compares TimeBN only, so rules at the same time with different values are equal, as
            /// are two cleared rules.
            /// </summary>
            public override bool Equals(object obj)
            {
                Rule p = obj as Rule;
                return !ReferenceEquals(p, null) && this.TimeBN == p.TimeBN;
            }

            /// <summary>
            /// Null matches only null; otherwise the value's Equals decides.
            /// </summary>
            public bool EqualsValue(object val)
            {
                return ReferenceEquals(this.Value, null)
                    ? ReferenceEquals(val, null)
                    : !ReferenceEquals(val, null) && this.Value.Equals(val);
            }

            public override int GetHashCode()
            {
                return this.TimeBN.GetHashCode();
            }

            /// <summary>
            /// Null sorts first and invalid rules after every valid one, equal among themselves;
            /// otherwise the hour difference, then the minute difference, is returned, so 09:05
            /// against 09:40 gives -35. Distinct rules at the same time also give 0.
            /// </summary>
            public static int Compare(Rule x, Rule y)
            {
                if (ReferenceEquals(x, y))
                {
                    // only if they are the same item
                    return 0;
                }

                if (ReferenceEquals(x, null))
                {
                    return -1;
                }

                if (ReferenceEquals(y, null))
                {
                    return 1;
                }

                if (!x.IsValid() && !y.IsValid())
                {
                    //if they are identical from a sorting point of view
                    return 0;
                }

                if (!x.IsValid())
                {
                    return 1;
                }

                if (!y.IsValid())
                {
                    return -1;
                }

                int iCheck = x.byHour - y.byHour;
                if (iCheck == 0)
                {
                    iCheck = x.byMin - y.byMin;
                }

                return iCheck;
            }

            /// <summary>
            /// Used by List.Sort in SelectRule, ToRanges and DeleteRules; this sorts before
            /// anything that is not a Rule.
            /// </summary>
            public int CompareTo(object obj)
            {
                Rule p = obj as Rule;
                return ReferenceEquals(p, null) ? -1 : Rule.Compare(this, p);
            }
        }
    }
}
