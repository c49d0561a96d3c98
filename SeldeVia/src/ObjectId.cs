using System;
using System.Collections.Generic;

namespace RainbowData
{

    /// <summary>
    /// Object identifier
    /// </summary>
    public class ObjectId : IComparable
    {
        internal const UInt16 TypeSchedulerReal = 0x220a;
        internal const UInt16 TypeSchedulerWord = 0x220b;
        internal const UInt16 TypeCalendar = 0x2209;
        internal const UInt16 TypeAoUnit = 0x2309;
        internal const UInt16 TypeUnit = 0x1000;

        internal const UInt16 TypeSystemObject = 0x1000;

        public const UInt16 MemberRealMask = 0x7fff;
        public const byte MemberRealBits = 15;


        bool    bValid = false;
        public  UInt16  Type = System.UInt16.MaxValue;
        public  UInt32  UniqueId = System.UInt32.MaxValue;
        public  string  Name = String.Empty;
        public  UInt16  MemberId = System.UInt16.MaxValue;

        #region Public API Methods
        /// <summary>
        /// Create an ObjectId from an ascii string
        /// </summary>
        /// <param name="strObjId">The string object id</param>
        public ObjectId(string strObjId, int iMemId = -1)
        {
            Parse(strObjId, iMemId);
        }

        /// <summary>
        /// Create ObjectId from internal representation
        /// </summary>
        public ObjectId(UInt16 wType, UInt32 uUniqueId, int iMemId = -1)
        {
            Type = wType;
            UniqueId = uUniqueId;
            // Negative means no member and is stored as UInt16.MaxValue; values above 65535 make
            // Convert throw OverflowException.
            MemberId = (iMemId < 0) ? System.UInt16.MaxValue : Convert.ToUInt16(iMemId);
            // Zero and the maximum of each field count as unset, so ids using them are never
            // valid.
            bValid = (Type > 0) && (Type < System.UInt16.MaxValue) && (UniqueId > 0) && (UniqueId < System.UInt32.MaxValue);
        }

        /// <summary>
        /// Create a copy of an objectid
        /// </summary>
        /// <param name="obj">ObjectId to copy</param>
        public ObjectId(ObjectId obj, int iMemId=-1)
        {
            // The constructor reads obj directly, so a null argument throws a
            // NullReferenceException.
            Type = obj.Type;
            UniqueId = obj.UniqueId;
            Name = obj.Name;
            MemberId = (iMemId < 0) ? obj.MemberId : Convert.ToUInt16(iMemId);
            bValid = (Type > 0) && (Type < System.UInt16.MaxValue) && (UniqueId > 0) && (UniqueId < System.UInt32.MaxValue);
        }

        /// <summary>
        /// Create a copy of an objectid with another name
        /// </summary>
        public ObjectId(ObjectId obj, string strName) : this(obj)
        {
            Name = strName;
        }

        /// <summary>
        /// Raised with the object id that a control selects or acts on.
        /// </summary>
        public class ObjectEventArgs : EventArgs
        {
            public readonly ObjectId ObjectId;

            public ObjectEventArgs(ObjectId objectId)
            {
                ObjectId = objectId;
            }
        }

        public bool Valid { get { return bValid; } }

        public static bool IsValid(ObjectId objectId)
        {
            return objectId != null && objectId.bValid;
        }

        public static bool IsValidReal(ObjectId objectId)
        {
            return IsValid(objectId) && IsMemberReal(objectId.MemberId);
        }

        /// <summary>
        /// Build the objectid command string without the member part.
        /// </summary>
        public string BuildNoMember()
        {
            return Build(Type, UniqueId, Name, -1);
        }

        /// <summary>
        /// The type, unique id and, when set, member id as bytes in base64, the short form that
        /// FromBase64 reads back.
        /// </summary>
        public string ToBase64()
        {
            var bytes = new List<byte>(BitConverter.GetBytes(Type));
            bytes.AddRange(BitConverter.GetBytes(UniqueId));
            if (MemberId != System.UInt16.MaxValue)
                bytes.AddRange(BitConverter.GetBytes(MemberId));
            return Convert.ToBase64String(bytes.ToArray());
        }

        public static string ToBase64(UInt16 wMemberId)
        {
            return Convert.ToBase64String(BitConverter.GetBytes(wMemberId));
        }

        /// <summary>
        /// Reads the form written by ToBase64; any other text gives null.
        /// </summary>
        public static ObjectId FromBase64(string strBase64)
        {
            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(strBase64);
            }
            catch (FormatException)
            {
                return null;
            }
            if (bytes.Length != 6 && bytes.Length != 8)
                return null;
            return new ObjectId(BitConverter.ToUInt16(bytes, 0), BitConverter.ToUInt32(bytes, 2),
                bytes.Length == 8 ? BitConverter.ToUInt16(bytes, 6) : -1);
        }

        /// <summary>
        /// Parse a string representation of an objectid and set creating ObjectId
        /// </summary>
        /// <returns>True if string is valid</returns>
        public bool Parse(string strObjId, int iMemId)
        {
            if (iMemId >= 0)
            {
                // When a member id is supplied, the text is parsed without a member part and any
                // member text in it is ignored.
                bValid = Parse(strObjId, out Type, out UniqueId, out Name);
                if (bValid)
                {
                    MemberId = Convert.ToUInt16(iMemId);
                }
            }
            else
            {
                bValid = Parse(strObjId, out Type, out UniqueId, out MemberId, out Name);
            }
            return bValid;
        }

        /// <summary>
        /// Build a objectid command string from the ObjectId.  (evaluates on invalid commands)
        /// </summary>
        public string Build()
        {
            // UInt16.MaxValue stands for no member and is passed as -1 so Build omits the member
            // part.
            int iMemId = (MemberId != System.UInt16.MaxValue) ? MemberId : -1;
            return Build(Type, UniqueId, Name, iMemId);
        }

        public bool IsValid()
        {
            return bValid;
        }

        #endregion
        /// <summary>
        /// The string representation of an ObjectId
        /// </summary>
        /// <returns>Generated string value</returns>
        public override string ToString()
        {
            return Build();
        }
        public override bool Equals(object obj)
        {
            bool bRet = false;
            var objid = obj as ObjectId;
            if (objid != null)
            {
                // Only this object's member id decides whether members are compared, so
                // a.Equals(b) and b.Equals(a) can differ when just one has a member.
                bRet = (MemberId != System.UInt16.MaxValue) ?
                    ((Type == objid.Type) && (UniqueId == objid.UniqueId) && (MemberId == objid.MemberId)) :
                    ((Type == objid.Type) && (UniqueId == objid.UniqueId));
            }
            return bRet;
        }
        public override int GetHashCode()
        {
            // The hash uses only the type and unique id, which Equals always compares, so equal
            // objects hash alike.
            return (Type.GetHashCode() * 397) ^ UniqueId.GetHashCode();
        }
        public int  CompareTo(object obj)
        {
            // A null or non-ObjectId argument sorts this object first.
            int iRet = -1;
            var objid = obj as ObjectId;
            if (objid != null)
            {
                if (this.Type > objid.Type)
                    iRet = 1;
                else if (this.Type < objid.Type)
                    iRet = -1;
                else iRet = 0;
                if (iRet == 0)
                {
                    if (this.UniqueId > objid.UniqueId)
                        iRet = 1;
                    else if (this.UniqueId < objid.UniqueId)
                        iRet = -1;
                    else iRet = 0;
                }
                // As in Equals, members are compared only when this object has one.
                if ((this.MemberId != System.UInt16.MaxValue) && (iRet == 0))
                {
                    if (this.MemberId > objid.MemberId)
                        iRet = 1;
                    else if (this.MemberId < objid.MemberId)
                        iRet = -1;
                    else iRet = 0;
                }
            }
            return iRet;
        }
        /// <summary>
        /// For an object id of type TypeUnit or SysObject Scheduler, Calendar, AoUnit, replace the 16-bit id with the new 16-bit id
        /// </summary>
        public void ReplaceUnit(UInt16 id, string unit)
        {
            // System objects, typed below TypeUnit, are left unchanged.
            if (Type >= TypeUnit)
            {
                string unitname, objname;
                if (Type == TypeAoUnit || Type == TypeUnit)
                {
                    if (ParseObjectName(Name, out unitname, out objname))
                        Name = unitname + @"\" + unit;
                    // Unit and AoUnit types keep the unit in the low 16 bits; the other types keep
                    // it in the high 16 bits.
                    UniqueId = (UniqueId & 0xffff0000) | id;
                }
                else
                {
                    if (ParseObjectName(Name, out unitname, out objname))
                        Name = unit + @"\" + objname;
                    // The shift is done on an int, so ids of 0x8000 and above still fit the upper
                    // half once cast to UInt32.
                    UniqueId = Convert.ToUInt16(UniqueId & 0xffff) | (UInt32)(id<<16);
                }
            }
        }
        /// <summary>
        /// For an object id of type TypeUnit or SysObject Scheduler, Calendar, AoUnit, get the unit id and name
        /// </summary>
        public Tuple<UInt16, string> Unit
        {
            get
            {
                if (Type == TypeAoUnit || Type == TypeUnit)
                {
                    UInt16 unitId = Convert.ToUInt16(UniqueId & 0xffff);
                    string unit, objname;
                    if (!ParseObjectName(Name, out unit, out objname))
                        objname = Build(unitId);
                    return new Tuple<ushort, string>(unitId, objname);
                }
                else
                {
                    UInt16 unitId = Convert.ToUInt16(UniqueId >> 16);
                    string unit, objname;
                    if (!ParseObjectName(Name, out unit, out objname))
                        unit = Build(unitId);
                    return new Tuple<ushort, string>(unitId, unit);
                }
            }
        }

        public static bool        ParseObjectName(string strAddr, out string strUnit, out string strName)
        {
            // Either slash is a separator; only the first one splits, so the name part may itself
            // contain slashes.
            int ix = strAddr.IndexOfAny(@"\/".ToCharArray());
            if (ix >= 0)
            {
                strUnit = strAddr.Substring(0, ix);
                strName = strAddr.Substring(ix+1, strAddr.Length - ix - 1);
                return true;
            }
            strUnit = String.Empty;
            strName = String.Empty;
            return false;
        }
        public static string      BuildObjectName(string strUnit, string strName)
        {
            // Building always uses "/", while ReplaceUnit rebuilds names with "\"; both parse back
            // the same.
            return strUnit + "/" + strName;
        }
        /// <summary>
        /// Get value of an address
        /// </summary>
        /// <param name="bSysObj">True if it is a system object; its unit/name form is not resolved</param>
        /// <param name="strAddr">String representation of address</param>
        /// <param name="dwAddr">Resulting address</param>
        static bool GetObjectAddr(bool bSysObj, string strAddr, ref UInt32 dwAddr)
        {
            bool bRet = false;
            string strUnit, strName;
            // A system object with unit/name text fails, since its address cannot be resolved from
            // names.
            if (ParseObjectName(strAddr, out strUnit, out strName))
            {
                if (!bSysObj)
                {
                    UInt16 unitId = System.UInt16.MaxValue;
                    // A numeric unit is used as given; anything else is hashed with
                    // CheckSum.Build, and since that throws for characters above 0xFF, so can
                    // parsing.
                    bRet = ConvertString.ToUInt16(strUnit, ref unitId);
                    if (bRet == false)
                    {
                        unitId = CheckSum.Build(strUnit);
                    }
                    UInt16 itemId = CheckSum.Build(strName);
                    // Unit id goes in the high 16 bits and the name checksum in the low 16.
                    // Example: unit "0x0002" with item checksum 0x1234 gives 0x00021234.
                    dwAddr = (UInt32)(itemId) | ((UInt32)unitId << 16);
                    bRet = true;
                }
            }
            else
            {
                // Without a separator the address must be a number; a leading 0 makes it hex.
                bRet = ConvertString.ToUInt32(strAddr, ref dwAddr);
            }
            return bRet;
        }


        /// <summary>
        /// Parse a string into its corresponding component values.  Quotes are not needed on
        /// the target name.
        /// "type.null (1,2,3)" == "type.null 1 2 3" == "  type.null       1     2 3  "
        /// </summary>
        /// <param name="strObjId">A '         ' delimited string to parse</param>
        /// <param name="wObjType">Resulting type</param>
        /// <param name="dwUniqueId">Resulting uid</param>
        /// <param name="strName">Resulting name</param>
        /// <returns>Return true if all required parts are successfully parsed.</returns>
        public static bool Parse(string strObjId, out UInt16 wObjType, out UInt32 dwUniqueId, out string strName)
        {
            wObjType = System.UInt16.MaxValue;
            dwUniqueId = System.UInt32.MaxValue;
            strName = string.Empty;

            if (string.IsNullOrWhiteSpace(strObjId)) return false;	// null or empty string or whitespace only

            int ix = strObjId.IndexOfAny(" \t\r\n".ToCharArray());
            if (ix < 0) return false;

            string strType = strObjId.Substring(0, ix);
            if (!ConvertString.ToUInt16(strType, ref  wObjType)) return false;

            // need to find a terminator
            ix += 1;
            // A quote anywhere after the type starts the name, and the closing quote may be either
            // kind.
            int idx = strObjId.IndexOfAny("\"\'".ToCharArray(), ix);
            int idx1;
            // Types below TypeUnit are system objects and need a numeric address.
            var bSysObj = wObjType < ObjectId.TypeUnit;
            if (idx >= 0)
            {
                idx += 1;
                idx1 = strObjId.IndexOfAny("\"\'".ToCharArray(), idx); // have a ' or " so skip leading ' '
                if (idx1 < 0) return false;
                strName = strObjId.Substring(idx, idx1 - idx);
            }
            else
            {
                while (ix < strObjId.Length && " \t\r\n".IndexOf(strObjId[ix]) >= 0)
                {
                    ix += 1;   // need to skip white space for consistency double white space is OK
                }
                idx = ix;
                idx1 = strObjId.IndexOfAny( " \t\r\n".ToCharArray(), idx);
                // With no whitespace after the address it runs to the end of the text.
                if (idx1 < 0) idx1 = strObjId.Length;
            }
            string strAddr = strObjId.Substring(idx, idx1 - idx);
            return GetObjectAddr(bSysObj, strAddr, ref dwUniqueId);
        }

        /// <summary>
        /// Parse a string to determine the value of the type & uniqueid
        /// </summary>
        public static bool Parse(string strObjId, out UInt16 wObjType, out UInt32 dwUniqueId)
        {
            string strName;
            return Parse(strObjId, out wObjType, out dwUniqueId, out strName);
        }

        /// <summary>
        /// Parse a string into its corresponding component values.  Quotes are not needed on
        /// the target name.
        /// "type.null" (1,2,3) 4 5 6 7 == "type.null" id 1 2 3 4 5 6 7 == type.null 1 2 3 4 5 6 7 == type.null id1 id2 id3 id4 id5 id6 id7
        /// </summary>
        /// <param name="strObjId">Object string</param>
        /// <param name="wObjType">Resulting type</param>
        /// <param name="dwUniqueId">Resulting uid</param>
        /// <param name="wMemberId">Resulting member id</param>
        /// <param name="strName">Resulting name</param>
        /// <returns>Return true if all required parts are successfully parsed.</returns>
        public static bool Parse(string strObjId, out UInt16 wObjType, out UInt32 dwUniqueId, out UInt16 wMemberId, out string strName)
        {
            wObjType = System.UInt16.MaxValue;
            dwUniqueId = System.UInt32.MaxValue;
            wMemberId = System.UInt16.MaxValue;
            strName = string.Empty;

            int ix;
            int idx;
            int idx1;

            if (string.IsNullOrWhiteSpace(strObjId))
                return false;	// null or empty string or whitespace only

            ix = strObjId.IndexOfAny(" \t\r\n".ToCharArray());
            if (ix < 0)
                return false;

            string strType = strObjId.Substring(0, ix);

            if (!ConvertString.ToUInt16(strType, ref wObjType))
                return false;

            // need to find a terminator
            ix += 1;
            var bSysObj = wObjType < TypeUnit;
            if ((idx = strObjId.IndexOfAny("\"\'".ToCharArray(), ix)) >= 0)
            {
                idx += 1;
                idx1 = strObjId.IndexOfAny("\"\'".ToCharArray(), idx); // have a ' or " so skip leading ' '
                if (idx1 < 0)
                    return false;
                strName = strObjId.Substring(idx, idx1 - idx);
            }
            else
            {
                while (ix < strObjId.Length && " \t\r\n".IndexOf(strObjId[ix]) >= 0)
                {
                    ix += 1;   // need to skip white space for consistency double white space is OK
                }
                idx = ix;
                // Trailing whitespace alone after the type is rejected here.
                if (idx >= strObjId.Length)
                    return false;
                idx1 = strObjId.IndexOfAny(" \t\r\n".ToCharArray(), idx);
                if (idx1 < 0)
                    idx1 = strObjId.Length;

            }
            string strAddr = strObjId.Substring(idx, idx1 - idx);

            if (!GetObjectAddr(bSysObj, strAddr, ref dwUniqueId))
                return false;

            // Whatever follows the address after one separator character is the member field; text
            // with nothing left after whitespace fails.
            if (++idx1 < strObjId.Length)   // need 1 more character for membr string
            {
                idx = idx1;
                while (idx < strObjId.Length && " \t\r\n".IndexOf(strObjId[idx]) >= 0)
                {
                    idx += 1;   // need to skip white space for consistency double white space is OK
                }
                if (idx >= strObjId.Length)
                    return false;
                idx1 = strObjId.IndexOfAny(" \t\r\n".ToCharArray(), idx);
                if (idx1 < 0)
                    idx1 = strObjId.Length;
                string strMbr = strObjId.Substring(idx, idx1 - idx);
                // A member that does not parse fails the whole string, though the type and id
                // outputs are already set.
                if (!ConvertString.ToUInt16(strMbr, ref wMemberId))
                    return false;
            }
            return true;
        }

        public static Tuple<UInt16, UInt32, UInt16, string, bool> Parse(string strObjId)
        {
            UInt16 wObjType;
            UInt32 dwUniqueId;
            UInt16 wMemberId;
            string strName;
            bool bRet = Parse(strObjId, out wObjType, out dwUniqueId, out wMemberId, out strName);
            return new Tuple<UInt16, UInt32, UInt16, string, bool>(wObjType, dwUniqueId, wMemberId, strName, bRet);
        }
        /// <summary>
        /// Parse a string to determine the value of type, uniqueid & member id
        /// </summary>
        public static bool Parse(string strObjId, out UInt16 wObjType, out UInt32 dwUniqueId, out UInt16 wMemberId)
        {
            string strName;
            return Parse(strObjId, out wObjType, out dwUniqueId, out wMemberId, out strName);
        }

        public static bool  IsValid(string strObjId)
        {
            UInt16 type; UInt32 uid; UInt16 memId;
            return Parse(strObjId, out type, out uid, out memId);
        }
        public static bool  IsValidFull(string strObjId)
        {
            UInt16 type; UInt32 uid; UInt16 memId;
            bool bRet = false;
            if (Parse(strObjId, out type, out uid, out memId))
            {
                // A member written as 0xFFFF is treated the same as a missing one.
                bRet = memId != System.UInt16.MaxValue;
            }
            return bRet;
        }
        public static bool  IsValidReal(string strObjId)
        {
            UInt16 type; UInt32 uid; UInt16 memId;
            bool bRet = false;
            if (Parse(strObjId, out type, out uid, out memId))
            {
                bRet = IsMemberReal(memId);
            }
            return bRet;
        }
        public static bool  IsMemberReal(UInt16 wMemberId)
        {
            // Bit 15 clear marks a real member; MemberRealMask and MemberRealBits give the
            // remaining 15 bits.
            return 0 == (wMemberId & 0x8000);
        }

        public static string    Build(UInt16 wObjType, UInt32 dwUniqueId, string strName, int lMemberId)
        {
            return Build(wObjType, dwUniqueId, strName, lMemberId, " "); // space default
        }
        public static string    Build(UInt16 wObjType, UInt32 dwUniqueId, string strName)
        {
            return Build(wObjType, dwUniqueId, strName, -1, " "); // space default
        }
        public static string    Build(UInt16 wObjType, UInt32 dwUniqueId, int lMemberId)
        {
            return Build(wObjType, dwUniqueId, String.Empty, lMemberId, " "); // space default
        }
        public static string    Build(UInt16 wObjType, UInt32 dwUniqueId)
        {
            return Build(wObjType, dwUniqueId, String.Empty, -1, " "); // space default
        }

        /// <summary>
        /// Create an string representation of an ObjectId using the provided separator
        /// </summary>
        /// <param name="strObjId">Resultant string representation</param>
        /// <param name="strObjectId">Input ObjectId string</param>
        /// <param name="wMemberId">Constructed ObjectId membersip base id</param>
        /// <param name="strSep">Member id separator</param>
        public static void Build(out string strObjId, string strObjectId, UInt16 wMemberId, string strSep)
        {
            strObjId = strObjectId + strSep + "0x" + wMemberId.ToString("X04");
        }
        /// <summary>
        /// Create a string representation of an ObjectId using (space) as a separator
        /// </summary>
        /// <param name="strObjId">Resultant string</param>
        /// <param name="strObjectId">The input string representation</param>
        /// <param name="wMemberId">ObjectId membership base id</param>
        public static void Build(out string strObjId, string strObjectId, UInt16 wMemberId)
        {
            strObjId = strObjectId + " 0x" + wMemberId.ToString("X04"); // space default
        }
        public static string Build(string strObjectId, UInt16 wMemberId)
        {
            string strObjId;
            Build(out strObjId, strObjectId, wMemberId);
            return strObjId;
        }
        public static string Build(UInt16 wMemberId)
        {
            return "0x" + wMemberId.ToString("X04");
        }

        /// <summary>
        /// Create an objectid string from its fundamental parts.
        /// </summary>
        /// <param name="wObjType">Type code for the object</param>
        /// <param name="dwUniqueId">Unique id for the object</param>
        /// <param name="strName">Name for the object</param>
        /// <param name="lMemberId">Member id base for the object, negative for none</param>
        /// <param name="strSep">Separator for the parts of the ObjectId</param>
        public static string    Build(UInt16 wObjType, UInt32 dwUniqueId, string strName, int lMemberId, string strSep)
        {
            string strResult;
            // With a name, the unique id is left out of the text, so two ids with the same type
            // and name build the same string.
            if (String.IsNullOrEmpty(strName))
            {
                strResult = "0x" + wObjType.ToString("X04") + strSep + "0x" + dwUniqueId.ToString("X08");
            }
            else
            {
                strResult = "0x" + wObjType.ToString("X04") + strSep + '\'' + strName + '\'';
            }
            // 0xFFFF is excluded because it means no member.
            if (lMemberId >= 0 && lMemberId < System.UInt16.MaxValue)
            {
                strResult += strSep + "0x" + lMemberId.ToString("X04");
            }
            return strResult;
        }

        public static string    Build(UInt16 wObjType, string strObjectName, int lMemberId)
        {
            return Build(wObjType, (UInt32)0, strObjectName, lMemberId, " "); // space default
        }
        public static string    Build(UInt16 wObjType, string strObjectName)
        {
            return Build(wObjType, (UInt32)0, strObjectName, -1, " "); // space default
        }
    }
}
