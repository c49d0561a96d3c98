/*
 * Keeps the list of calendars and schedules found in object instance data, with each entry's read
 * and write security levels and cloud mapping flag, and stores it as Calendars.xml in a given
 * directory. Load replaces the list from that file's calendar elements and Save writes them all
 * back. Load restores ids, levels and the flag but no names, so names and the calendar-or-schedule
 * kind come from Check, which also adds entries for objects not yet listed. Rule holds one date,
 * range or week pattern and marks itself modified on each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using RainbowData.Objects;

namespace RainbowData
{
    internal class CalendarData
    {
        /// <summary>
        /// Inv has the same value as Choice_None, so the two compare equal.
        /// </summary>
        internal enum Choice : ushort { Choice_Date = 0, Choice_Range, Choice_Week, Choice_None, Inv = 3 };

        /// <summary>
        /// Each setter marks the rule modified, so a caller can tell whether it changed since
        /// Modified was last cleared.
        /// </summary>
        internal class Rule
        {
            private Choice _choice;
            private uint _dateStart;
            private uint _dateEnd;
            private uint _week;
            private bool _modified;

            public Rule()
            {
                Clear();
            }

            public Choice Choice
            {
                get { return _choice; }
                set
                {
                    _choice = value;
                    _modified = true;
                }
            }

            public uint DateStart
            {
                get { return _dateStart; }
                set
                {
                    _dateStart = value;
                    _modified = true;
                }
            }

            public uint DateEnd
            {
                get { return _dateEnd; }
                set
                {
                    _dateEnd = value;
                    _modified = true;
                }
            }

            public uint Week
            {
                get { return _week; }
                set
                {
                    _week = value;
                    _modified = true;
                }
            }

            public bool Modified
            {
                get { return _modified; }
                set
                {
                    _modified = value;
                }
            }

            /// <summary>
            /// Modified has to be reset last: each setter before it turns the flag on, so only this
            /// order leaves a cleared rule reading as unmodified.
            /// </summary>
            public void Clear()
            {
                Choice = Choice.Choice_None; //default
                DateStart = UInt32.MaxValue;
                DateEnd = UInt32.MaxValue;
                Week = UInt32.MaxValue;
                Modified = false;
            }

            /// <summary>
            /// Tells whether the rule takes in the day: a date pattern, a range between two date
            /// patterns, or a week-and-day pattern. A rule without a choice takes in no day.
            /// </summary>
            public static bool EvalRuleCalendar(DateTime day, Rule rule)
            {
                switch (rule.Choice)
                {
                    case Choice.Choice_Date:
                        return TimeConvert.CheckDate(new TimeConvert.Date(rule.DateStart), day);
                    case Choice.Choice_Range:
                        return TimeConvert.CheckDateRange(new TimeConvert.Date(rule.DateStart), new TimeConvert.Date(rule.DateEnd), day);
                    case Choice.Choice_Week:
                        return TimeConvert.CheckWeek(new TimeConvert.Week(rule.Week), day);
                }
                return false;
            }
        }

        /// <summary>
        /// Two calendars are equal when their ids are, whatever their names or levels; IsCalendar
        /// tells a calendar from a schedule and is set by Check.
        /// </summary>
        internal class Calendar : ICloneable
        {
            private readonly ObjectId objectId;

            public bool IsCalendar;     // false: Schedule
            /// <summary>
            /// -1 means no level is set; IsVisible and IsWriteable show how each level is compared
            /// with the current one.
            /// </summary>
            public int SecurityLevelRead = -1;
            public int SecurityLevelWrite = -1;
            public bool MappingCloud = true;
            public string DispName = string.Empty;
            public string InstName = string.Empty;

            public Calendar()
            {
            }
            public Calendar(string objid)
            {
                this.objectId = new ObjectId(objid, -1);
            }
            public Calendar(ObjectId objid)
            {
                this.objectId = objid;
            }
            /// <summary>
            /// Reads one saved calendar element: the objectid attribute must be present, while a
            /// missing level or mapcloud attribute keeps its default, and mapcloud counts as true
            /// for any value above 0. Names and IsCalendar stay empty until Check sets them.
            /// </summary>
            public Calendar(XmlNode item)
            {
                if (item.Attributes != null)
                {
                    this.objectId = new ObjectId(item.Attributes["objectid"].InnerText, -1);
                    XmlAttribute xa = item.Attributes["seclevelread"];
                    if (xa != null) SecurityLevelRead = ConvertString.ToInt32(xa.InnerText);
                    XmlAttribute xb = item.Attributes["seclevelwrite"];
                    if (xb != null) SecurityLevelWrite = ConvertString.ToInt32(xb.InnerText);
                    XmlAttribute xc = item.Attributes["mapcloud"];
                    if (xc != null) MappingCloud = ConvertString.ToInt32(xc.InnerText) > 0;
                }
            }
            /// <summary>
            /// Builds its id from the source's and copies the levels and mapping flag, but not the
            /// names, IsCalendar or instance data; Clone returns such a copy.
            /// </summary>
            public Calendar(Calendar cal)
            {
                this.objectId = new ObjectId(cal.SObjectId, -1);
                MappingCloud = cal.MappingCloud;
                SecurityLevelRead = cal.SecurityLevelRead;
                SecurityLevelWrite = cal.SecurityLevelWrite;
            }

            public bool IsValid
            {
                get { return this.objectId.IsValid(); }
            }

            /// <summary>
            /// SObjectId and ObjectId return the same id.
            /// </summary>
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
                get { return string.IsNullOrEmpty(DispName) ? InstName : DispName; }
            }

            public string InstanceName
            {
                get { return InstName; }
            }

            /// <summary>
            /// The object's members as last read from the device; null until then.
            /// </summary>
            public ObjectInstanceData ObjectInstanceData { get; set; }

            /// <summary>
            /// A member's value from the last read of the object, else from the given instance data.
            /// </summary>
            public object GetValue(ushort memberid, ObjectInstanceData data)
            {
                // Null comes back when neither source holds the member, including when both
                // sources are null.
                ObjectId objid = new ObjectId(this.objectId, memberid);
                MemberInstanceData mid = ReferenceEquals(ObjectInstanceData, null) ? null : ObjectInstanceData.Get(objid);
                if (ReferenceEquals(mid, null) && !ReferenceEquals(data, null))
                {
                    mid = data.Get(objid);
                }
                return ReferenceEquals(mid, null) ? null : mid.Value;
            }

            /// <summary>
            /// Puts a written value into the last read of the object and into the given instance data.
            /// </summary>
            public void WriteValue(object value, ushort memberid, ObjectInstanceData data)
            {
                ObjectId objid = new ObjectId(this.objectId, memberid);
                if (!ReferenceEquals(ObjectInstanceData, null)) ObjectInstanceData.ReplaceValue(objid, value);
                if (!ReferenceEquals(data, null)) data.ReplaceValue(objid, value);
            }

            /// <summary>
            /// Hides a calendar only when a current level of 0 or above is given and the read level
            /// is below it, and then only if it has no display name or has a read level of its own.
            /// Example: read level 3 is visible at level 2 but not at 5; read level -1 with a
            /// display name is always visible, but with no display name it is hidden at any level
            /// from 0.
            /// </summary>
            public bool IsVisible(int iCurSecLevel)
            {
                if (string.IsNullOrEmpty(DispName) || SecurityLevelRead >= 0)
                {
                    if (iCurSecLevel >= 0)
                    {
                        return SecurityLevelRead >= iCurSecLevel;
                    }
                }
                return true;
            }

            /// <summary>
            /// Writable when no write level is set, no current level is given, or the write level
            /// is at least the current one. Example: write level 3 allows current levels 2 and 3
            /// but not 4.
            /// </summary>
            public bool IsWriteable(int iCurSecLevel)
            {
                return SecurityLevelWrite < 0 || iCurSecLevel < 0 || !(SecurityLevelWrite < iCurSecLevel);
            }

            /// <summary>
            /// Equals and GetHashCode both rest on the id alone, so they agree when calendars are
            /// kept in sets or dictionaries.
            /// </summary>
            public override bool Equals(object obj)
            {
                Calendar cal = obj as Calendar;
                return !ReferenceEquals(cal, null) && this.objectId == cal.objectId;
            }

            public override int GetHashCode()
            {
                return this.objectId.GetHashCode();
            }

            public object Clone()
            {
                return new Calendar(this);
            }

            /// <summary>
            /// Writes the id and the three settings as attributes that the XmlNode constructor
            /// reads back, numbers in invariant culture; the instance name goes into the element
            /// text, which that constructor does not read.
            /// </summary>
            public void Save(XmlDocument doc, XmlNode item)
            {
                if (item.Attributes != null)
                {
                    item.Attributes.Append(doc.CreateAttribute("objectid")).InnerText = this.objectId.Build();
                    item.Attributes.Append(doc.CreateAttribute("seclevelread")).InnerText = this.SecurityLevelRead.ToString(CultureInfo.InvariantCulture);
                    item.Attributes.Append(doc.CreateAttribute("seclevelwrite")).InnerText = this.SecurityLevelWrite.ToString(CultureInfo.InvariantCulture);
                    item.Attributes.Append(doc.CreateAttribute("mapcloud")).InnerText = (this.MappingCloud ? 1 : 0).ToString(CultureInfo.InvariantCulture);
                }
                item.InnerText = this.InstName;
            }
        }

        /// <summary>
        /// Calendars in the order they were loaded or set; Check appends new ones at the end.
        /// </summary>
        private readonly List<Calendar> lstCalendar = new List<Calendar>();

        /// <summary>
        /// When the file is missing, the current list is kept rather than cleared.
        /// </summary>
        public void Load(string strDir)
        {
            XmlDocument doc = new XmlDocument();
            string CalendarPath = Path.Combine(strDir, "Calendars.xml");
            if (File.Exists(CalendarPath))
            {
                doc.Load(CalendarPath);
                this.Load(doc.DocumentElement);
            }
        }

        /// <summary>
        /// Replaces the list with one calendar for each calendar element directly under the node.
        /// </summary>
        public void Load(XmlNode item)
        {
            this.lstCalendar.Clear();
            XmlNodeList lst = item.SelectNodes("calendar");
            if (lst != null)
            {
                this.lstCalendar.AddRange(lst.Cast<XmlNode>().Select(pg => new Calendar(pg)));
            }
        }

        public static bool Exists(string strDir)
        {
            string CalendarPath = Path.Combine(strDir, "Calendars.xml");
            return File.Exists(CalendarPath);
        }

        /// <summary>
        /// Overwrites the file with a calendars root holding one calendar element per entry, in
        /// list order, the form that Load reads.
        /// </summary>
        public void Save(string strDir)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
            var parentScheduler = doc.AppendChild(doc.CreateElement("calendars"));
            foreach (var calendar in this.lstCalendar)
            {
                var item = parentScheduler.AppendChild(doc.CreateElement("calendar"));
                calendar.Save(doc, item);
            }

            string CalendarPath = Path.Combine(strDir, "Calendars.xml");
            doc.Save(CalendarPath);
        }

        public ObjectId[] ListObjects
        {
            get
            {
                return this.lstCalendar.Select(cal => cal.SObjectId).ToArray();
            }
        }

        /// <summary>
        /// The getter returns a new array, so changing it leaves the list alone, though the
        /// calendars in it are shared; setting null empties the list.
        /// </summary>
        public Calendar[] Calendars
        {
            get { return this.lstCalendar.ToArray(); }
            set
            {
                this.lstCalendar.Clear();
                if (!ReferenceEquals(value, null)) this.lstCalendar.AddRange(value);
            }
        }

        /// <summary>
        /// Takes in every calendar object of the instance data, and every scheduler object as a
        /// schedule with a single rule: a missing one is added, and each gets its names. Returns
        /// true when one was added, so that the list needs saving.
        /// </summary>
        public bool Check(ObjectInstanceData data, ObjectInstanceData dataDefault, bool service)
        {
            bool modified = false;
            // data goes first and dataDefault second, null ones skipped; an id found in both is
            // visited twice, so the names taken from dataDefault are the ones kept.
            foreach (var objects in new[] { data, dataDefault }.Where(d => !ReferenceEquals(d, null)))
            {
                // Distinct works per source, so each id is handled once in each; other object
                // types are ignored, and listed entries absent from both sources stay.
                foreach (ObjectId objid in objects.Data.Select(pair => pair.Key).Where(id => id.Type == ObjectId.TypeCalendar || id.Type == ObjectId.TypeSchedulerReal || id.Type == ObjectId.TypeSchedulerWord).Distinct())
                {
                    // Matched by id with object.Equals, searching the list from the start for each
                    // id.
                    Calendar cal = this.lstCalendar.FirstOrDefault(c => Equals(c.SObjectId, objid));
                    if (ReferenceEquals(cal, null))
                    {
                        cal = new Calendar(objid);
                        this.lstCalendar.Add(cal);
                        modified = true;
                    }
                    cal.IsCalendar = objid.Type == ObjectId.TypeCalendar;
                    cal.InstName = objid.Build();
                    cal.DispName = objects.BuildName(objid);
                    // When BuildName gives null or empty, the instance name is shown instead.
                    if (string.IsNullOrEmpty(cal.DispName)) cal.DispName = cal.InstName;
                }
            }
            return modified;
        }

        /// <summary>
        /// Returns a new list, in list order, of the calendars that IsVisible allows at the given
        /// level.
        /// </summary>
        internal IList<Calendar> GetVisibleCalendars(int iSecLevel)
        {
            return this.lstCalendar.Where(cal => cal.IsVisible(iSecLevel)).ToList();
        }
    }
}
