using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace RainbowData
{
    // ReSharper disable InconsistentNaming
    // ReSharper disable MemberCanBePrivate.Global
    // ReSharper disable FieldCanBeMadeReadOnly.Global
    // ReSharper disable NotAccessedField.Global

    /// <summary>
    /// This class stores one watch-item related informations.
    /// </summary>
    public partial class WatchItem : ICloneable
    {
        /// <summary>
        /// Marker written as the "key" attribute of the root element by Data; HasData and Create
        /// accept only text carrying exactly this value, so changing it makes earlier copied text
        /// unreadable.
        /// </summary>
        internal const string Key = "{38AD83F1-E34E-4ED1-ACB3-C81273AA8C96}";

        /// <summary>
        /// The base object id.
        /// </summary>
        public ObjectId ObjectId = new ObjectId(string.Empty);

        /// <summary>
        /// Mapping JSON
        /// </summary>
        public bool MappingAutoJSON;

        /// <summary>
        /// Is this field writeable for the user?
        /// </summary>
        public bool Writeable;

        /// <summary>
        /// Is this field writeable if I know the password?
        /// </summary>
        public bool WriteableSec;

        /// <summary>
        /// Type of enum: bool, enum, bit or none
        /// </summary>
        public EnumType EnumType;

        /// <summary>
        /// Read member of this object. "freevaluea", "freevalueb", etc.
        /// </summary>
        public ushort MemberRead = ushort.MaxValue;

        /// <summary>
        /// Write member of this object. "freevaluea", "freevalueb", etc.
        /// </summary>
        public ushort MemberWrite = ushort.MaxValue;

        /// <summary>
        /// Value of the object read member
        /// </summary>
        public object ValueRead;

        /// <summary>
        /// Value of the object write member
        /// </summary>
        public object ValueWrite;

        /// <summary>
        /// The (visible!) name of the object.
        /// </summary>
        public string Text = string.Empty;

        /// <summary>
        /// Comment to this object.
        /// </summary>
        public string Comment = string.Empty;

        #region Mapping Stuff
        /// <summary>
        /// Mapping name for this item; the XML constructor and the copy constructor both store it
        /// in upper case.
        /// </summary>
        public string Mapping = string.Empty;

        /// <summary>
        /// Index for JSON mapping; a negative value means unset, and Save then writes neither
        /// "mapjson" nor "mapautojson".
        /// </summary>
        public int MappingJSON = -1;

        /// <summary>
        /// Index for cloud mapping; a negative value means unset, and Save then writes neither
        /// "mapcloud" nor "mapautocloud".
        /// </summary>
        public int MappingCloud = -1;

        public bool MappingAutoCloud = true;
        #endregion

        /// <summary>
        /// Security level that is necessary to read this member.
        /// -1 = User
        /// 0 = Operator
        /// 1 = Service
        /// 6 = FactoryOnly
        /// </summary>
        public int SecLevelRead = -1;

        /// <summary>
        /// Security level that is necessary to write this member.
        /// </summary>
        public int SecLevelWrite = -1;

        /// <summary>
        /// Change-of-value filter for analog values. NaN = out.
        /// </summary>
        public float COV = float.NaN;

        /// <summary>
        /// Type of value.
        /// </summary>
        public MDT_DATATYPES DataType = MDT_DATATYPES.MDT_UNKNOWN;

        /// <summary>
        /// COV mechanism for analog values.
        /// </summary>
        public CovType CovType = CovType.Auto;

        /// <summary>
        /// The display name.
        /// </summary>
        public string DisplayName = string.Empty;

        /// <summary>
        /// Instance name of an object.
        /// </summary>
        public string InstanceName = string.Empty;

        /// <summary>
        /// The Name.
        /// </summary>
        public string TextName = string.Empty;

        /// <summary>
        /// Text of the current enum item as a string.
        /// </summary>
        public string EnumText = string.Empty;

        /// <summary>
        /// Availability
        /// </summary>
        public bool Avail = true;

        /// <summary>
        /// Global text key of the enumeration texts; empty takes the texts from the device.
        /// </summary>
        public string EnumerationKey = string.Empty;

        /// <summary>
        /// Value format; empty takes the default format.
        /// </summary>
        public string FormatText = string.Empty;

        /// <summary>
        /// Change-of-value filter of the cloud mapping. NaN = default from the high limit.
        /// </summary>
        public float MappingCov = float.NaN;

        /// <summary>
        /// The value and the change-of-value count as shown.
        /// </summary>
        public string TextValue = string.Empty;
        public string TextCov = string.Empty;

        /// <summary>
        /// High limit of the read member.
        /// </summary>
        public double UpperLimit = double.NaN;

        /// <summary>
        /// Writeable is set, but the device does not let this level write the member.
        /// </summary>
        public bool WriteError;

        /// <summary>
        /// The pages showing this item.
        /// </summary>
        public readonly List<WatchPage> ReferredPages = new List<WatchPage>();

        /// <summary>
        /// Number of change-of-value updates since the last reset.
        /// </summary>
        internal int CovCount;

        public bool Writable { get { return Writeable; } set { Writeable = value; } }
        public float Cov { get { return COV; } set { COV = value; } }
        public int MappingJson { get { return MappingJSON; } set { MappingJSON = value; } }
        public bool Valid { get { return IsValid; } }

        public WatchItem() { }

        public WatchItem(string objid, ushort memread, ushort memwrite)
        {
            ObjectId = new ObjectId(objid);
            MemberRead = memread;
            MemberWrite = memwrite;
        }

        public WatchItem(ObjectId objid, ushort memread, ushort memwrite)
        {
            // The copy's member id is forced to ushort.MaxValue, so the stored id does not
            // depend on the member the caller passed; members are kept only in MemberRead and
            // MemberWrite.
            ObjectId = new ObjectId(objid) { MemberId = ushort.MaxValue };
            MemberRead = memread;
            MemberWrite = memwrite;
        }

        public WatchItem(ObjectId objid)
        {
            ObjectId = new ObjectId(objid) { MemberId = ushort.MaxValue };
        }

        /// <summary>
        /// Reads an "item" node written by Save. A missing attribute keeps the field default, and
        /// Text falls back to the inner text unless a "text" attribute overrides it. Enum.Parse
        /// throws on an unknown datatype or covtype name.
        /// </summary>
        public WatchItem(XmlNode item)
        {
            Text = item.InnerText;
            // Without attributes only Text is taken from the node.
            if (item.Attributes == null) return;
            var attObjectId = item.Attributes["objectid"];
            if (attObjectId != null) ObjectId = new ObjectId(attObjectId.InnerText);
            var attMemRead = item.Attributes["memread"];
            if (attMemRead != null) MemberRead = ConvertString.ToUInt16(attMemRead.InnerText);
            var attMemWrite = item.Attributes["memwrite"];
            if (attMemWrite != null) MemberWrite = ConvertString.ToUInt16(attMemWrite.InnerText);
            var attSecLevelRead = item.Attributes["seclevelread"];
            if (attSecLevelRead != null) SecLevelRead = ConvertString.ToInt32(attSecLevelRead.InnerText);
            var attSecLevelWrite = item.Attributes["seclevelwrite"];
            if (attSecLevelWrite != null) SecLevelWrite = ConvertString.ToInt32(attSecLevelWrite.InnerText);
            var attWriteable = item.Attributes["writeable"];
            // Any integer above zero counts as true, so "1" and "2" both set the flag and "0" or a
            // negative value clears it.
            if (attWriteable != null) Writeable = ConvertString.ToInt32(attWriteable.InnerText) > 0;
            var attDataType = item.Attributes["datatype"];
            if (attDataType != null) DataType = (MDT_DATATYPES) Enum.Parse(typeof (MDT_DATATYPES), attDataType.InnerText);
            var attCovType = item.Attributes["covtype"];
            if (attCovType != null) CovType = (CovType)Enum.Parse(typeof (CovType), attCovType.InnerText);
            var attCOV = item.Attributes["cov"];
            if (attCOV != null) COV = ConvertString.ToSingle(attCOV.InnerText);
            var attComment = item.Attributes["comment"];
            if (attComment != null) Comment = attComment.InnerText;
            var attMapping = item.Attributes["mapping"];
            // Upper-cased on load so mapping names compare the same whatever case the XML used.
            if (attMapping != null) Mapping = attMapping.InnerText.ToUpper();
            var attMapJson = item.Attributes["mapjson"];
            if (attMapJson != null)
                MappingJSON = ConvertString.ToInt32(attMapJson.InnerText);
            // The variable is reused for the second attribute; "mapautojson" is read even when
            // "mapjson" is absent, although Save writes the two together.
            attMapJson = item.Attributes["mapautojson"];
            if (attMapJson != null)
                MappingAutoJSON = ConvertString.ToInt32(attMapJson.InnerText) > 0;
            var attMapCloud = item.Attributes["mapcloud"];
            if (attMapCloud != null)
                MappingCloud = ConvertString.ToInt32(attMapCloud.InnerText);
            attMapCloud = item.Attributes["mapautocloud"];
            if (attMapCloud != null)
                MappingAutoCloud = ConvertString.ToInt32(attMapCloud.InnerText) > 0;
            var attEnumKey = item.Attributes["enumkey"];
            if (attEnumKey != null) EnumerationKey = attEnumKey.InnerText;
            var attFormat = item.Attributes["format"];
            if (attFormat != null) FormatText = attFormat.InnerText;
            var attMapCov = item.Attributes["mapcov"];
            if (attMapCov != null) MappingCov = ConvertString.ToSingle(attMapCov.InnerText);
            var attText = item.Attributes["text"];
            if (attText != null) Text = attText.InnerText;
        }

        /// <summary>
        /// Copy constructor used by Clone and by WatchPage copies. ValueRead and ValueWrite are
        /// copied as references, not duplicated. InstanceName is not copied and stays empty.
        /// </summary>
        public WatchItem(WatchItem wi)
        {
            ObjectId = new ObjectId(wi.ObjectId);
            MemberRead = wi.MemberRead;
            MemberWrite = wi.MemberWrite;
            Text = wi.Text.Clone() as string;
            Comment = wi.Comment.Clone() as string;
            Mapping = wi.Mapping.ToUpper().Clone() as string;
            MappingJSON = wi.MappingJSON;
            MappingCloud = wi.MappingCloud;
            MappingAutoJSON = wi.MappingAutoJSON;
            MappingAutoCloud = wi.MappingAutoCloud;
            SecLevelRead = wi.SecLevelRead;
            SecLevelWrite = wi.SecLevelWrite;
            Writeable = wi.Writeable;
            DataType = wi.DataType;
            CovType = wi.CovType;
            COV = wi.COV;
            WriteableSec = wi.WriteableSec;
            DisplayName = wi.DisplayName.Clone() as string;
            TextName = wi.TextName.Clone() as string;
            EnumType = wi.EnumType;
            EnumText = wi.EnumText.Clone() as string;
            ValueRead = wi.ValueRead;
            ValueWrite = wi.ValueWrite;
            Avail = wi.Avail;
            EnumerationKey = wi.EnumerationKey;
            FormatText = wi.FormatText;
            MappingCov = wi.MappingCov;
            UpperLimit = wi.UpperLimit;
        }

        /// <summary>
        /// Validity depends only on the object id, not on the member numbers.
        /// </summary>
        public bool IsValid { get { return RainbowData.ObjectId.IsValid(ObjectId); } }

        /// <summary>
        /// Name used for JSON mapping / Cloud mapping
        /// </summary>
        public string MappingName
        {
            get
            {
                var objId = ObjectId;
                // Each member keeps its low 15 bits; read fills bits 0-14 and write bits 15-29.
                // Example: read 0x0001, write 0x0002 gives 0x1 | (0x2 << 15) = 0x10001. Members
                // differing only in bit 15 give the same name.
                var memId = MemberRead & 0x7fff | ((MemberWrite & 0x7fff) << 15);
                // Bytes of object type, unique id and the packed member id in that order;
                // BitConverter uses machine byte order, so the name depends on it.
                var buffer = new System.Collections.Generic.List<byte>(10);
                buffer.AddRange(BitConverter.GetBytes(objId.Type));
                buffer.AddRange(BitConverter.GetBytes(objId.UniqueId));
                buffer.AddRange(BitConverter.GetBytes(memId));
                // The byte sequence is turned into a base-38 string to give a short name.
                var mapName = ConvertString.ToBase(buffer.ToArray(), 38);
                return mapName;
            }
        }

        #region Functions
        public override string ToString()
        {
            return ObjectId.ToString();
        }

        /// <summary>
        /// Identity is object id plus read and write member; text, mapping and security settings
        /// are ignored, so WatchPage.Load reuses an existing item with the same three values.
        /// </summary>
        public override bool Equals(object obj)
        {
            var wi = obj as WatchItem;
            return (!ReferenceEquals(wi, null) 
                && Equals(ObjectId, wi.ObjectId) 
                && MemberRead == wi.MemberRead
                && MemberWrite == wi.MemberWrite);
        }

        /// <summary>
        /// Uses the same three fields as Equals, as hash-based collections require.
        /// </summary>
        public override int GetHashCode()
        {
            return (ObjectId.Type.GetHashCode() ^ ObjectId.UniqueId.GetHashCode() ^ MemberRead.GetHashCode() ^ MemberWrite.GetHashCode());
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            return new WatchItem(this);
        }
        #endregion

        /// <summary>
        /// Clears the shown value text before the values are read again.
        /// </summary>
        public void InitItemValues()
        {
            TextValue = string.Empty;
        }

        public void CovReset()
        {
            CovCount = 0;
        }

        /// <summary>
        /// Tells whether a string is text produced by Data. Null, empty, malformed XML or a wrong
        /// key all give false instead of throwing.
        /// </summary>
        public static bool HasData(string strData)
        {
            var bRet = false;
            if (!string.IsNullOrEmpty(strData))
            {
                var doc = new XmlDocument();
                try
                {
                    doc.LoadXml(strData);
                    if (doc.DocumentElement != null)
                    {
                        var attKey = doc.DocumentElement.Attributes["key"];
                        bRet = (attKey != null && attKey.InnerText == Key);
                    }
                }
                catch (XmlException)
                {
                    bRet = false;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Unlike HasData this does not catch XmlException, so callers should test with HasData
        /// first. Returns null if the key is missing or wrong.
        /// </summary>
        public static WatchItem Create(string strData)
        {
            WatchItem wi = null;
            var doc = new XmlDocument();
            doc.LoadXml(strData);

            var xmlData = doc.DocumentElement;

            if (!ReferenceEquals(xmlData, null))
            {
                var key = xmlData.Attributes["key"];
                if (!ReferenceEquals(key, null) && (key.InnerText == Key))
                {
                    var itemList = xmlData.SelectSingleNode("item");
                    // If no "item" child exists, the null node reaches the WatchItem constructor,
                    // which reads InnerText from it.
                    wi = new WatchItem(itemList);
                }
            }
            return wi;
        }

        public string Data
        {
            get
            {
                var doc = new XmlDocument();
                // Declares utf-16 because the result is a .NET string, not an encoded byte stream.
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-16", String.Empty));
                var data = doc.AppendChild(doc.CreateElement("data"));
                if (data.Attributes != null) data.Attributes.Append(doc.CreateAttribute("key")).InnerText = Key;

                var item = data.AppendChild(doc.CreateElement("item"));

                Save(doc, item);

                return doc.InnerXml;
            }
        }

        /// <summary>
        /// Fills an existing node; WatchPage.Save calls this once per item so items are written in
        /// the same form as a single copied item.
        /// </summary>
        public void Save(XmlDocument doc, XmlNode item)
        {
            if (item.Attributes != null)
            {
                item.Attributes.Append(doc.CreateAttribute("objectid")).InnerText =
                    ObjectId.Build();
                item.Attributes.Append(doc.CreateAttribute("memread")).InnerText =
                    MemberRead.ToString(CultureInfo.InvariantCulture);
                item.Attributes.Append(doc.CreateAttribute("memwrite")).InnerText =
                    MemberWrite.ToString(CultureInfo.InvariantCulture);
                item.Attributes.Append(doc.CreateAttribute("seclevelread")).InnerText =
                    SecLevelRead.ToString(CultureInfo.InvariantCulture);
                item.Attributes.Append(doc.CreateAttribute("seclevelwrite")).InnerText =
                    SecLevelWrite.ToString(CultureInfo.InvariantCulture);
                // Written as "1"/"0" to match the reader, which treats values above zero as true.
                item.Attributes.Append(doc.CreateAttribute("writeable")).InnerText = Writeable ? "1" : "0";
                item.Attributes.Append(doc.CreateAttribute("datatype")).InnerText = DataType.ToString();
                item.Attributes.Append(doc.CreateAttribute("covtype")).InnerText = CovType.ToString();
                // NaN means no filter, so the attribute is left out and reading leaves COV at NaN.
                if (!float.IsNaN(COV))
                    item.Attributes.Append(doc.CreateAttribute("cov")).InnerText = ConvertString.ToString(COV);
                if (!string.IsNullOrEmpty(Comment))
                    item.Attributes.Append(doc.CreateAttribute("comment")).InnerText = Comment;
                if (!string.IsNullOrEmpty(Mapping))
                    item.Attributes.Append(doc.CreateAttribute("mapping")).InnerText = Mapping;
                if (!string.IsNullOrEmpty(EnumerationKey))
                    item.Attributes.Append(doc.CreateAttribute("enumkey")).InnerText = EnumerationKey;
                if (!string.IsNullOrEmpty(FormatText))
                    item.Attributes.Append(doc.CreateAttribute("format")).InnerText = FormatText;
                if (!float.IsNaN(MappingCov))
                    item.Attributes.Append(doc.CreateAttribute("mapcov")).InnerText = ConvertString.ToString(MappingCov);
                if (MappingJSON >= 0)
                {
                    item.Attributes.Append(doc.CreateAttribute("mapjson")).InnerText =
                        MappingJSON.ToString(CultureInfo.InvariantCulture);
                    item.Attributes.Append(doc.CreateAttribute("mapautojson")).InnerText =
                        (MappingAutoJSON ? 1 : 0).ToString(CultureInfo.InvariantCulture);
                }
                if (MappingCloud >= 0)
                {
                    item.Attributes.Append(doc.CreateAttribute("mapcloud")).InnerText =
                        MappingCloud.ToString(CultureInfo.InvariantCulture);
                    item.Attributes.Append(doc.CreateAttribute("mapautocloud")).InnerText =
                        (MappingAutoCloud ? 1 : 0).ToString(CultureInfo.InvariantCulture);
                }
            }
            // Set after the attributes; the reader uses this inner text as Text unless a "text"
            // attribute is present, and Save never writes one.
            item.InnerText = Text;
        }
    }
}
