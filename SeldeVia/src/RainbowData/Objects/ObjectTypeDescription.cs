using System;
using System.Collections.Generic;
using System.Globalization;
using RAINBOWOBJECTHANDLERSRVLib;

namespace RainbowData.Objects
{
    /// <summary>
    /// The key of a member description: object type and member id.
    /// </summary>
    public struct MemberDescriptionAddress
    {
        public MemberDescriptionAddress(ushort objectType, ushort memberId)
            : this()
        {
            ObjectType = objectType;
            MemberId = memberId;
        }

        public ushort ObjectType { get; private set; }

        public ushort MemberId { get; private set; }
    }

    /// <summary>
    /// The description of one member of an object type.
    /// </summary>
    public class MemberDescription
    {
        public MemberDescription(ushort objectType, ushort memberId, string name, ushort dataType, bool isStatic, RainbowCOV_t covType, int access, ushort limitMember)
        {
            ObjectType = objectType;
            MemberId = memberId;
            Name = name;
            DataType = dataType;
            IsStatic = isStatic;
            CovType = (CovType)covType;
            Access = access;
            LimitMember = limitMember;
        }

        public ushort ObjectType { get; private set; }

        public ushort MemberId { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The low byte is the MDT_DATATYPES code.
        /// </summary>
        public ushort DataType { get; private set; }

        public bool IsStatic { get; private set; }

        public CovType CovType { get; private set; }

        /// <summary>
        /// The lowest security level that may read in the low byte, that may write in the next
        /// byte; 0xFF there means never.
        /// </summary>
        public int Access { get; private set; }

        public ushort LimitMember { get; private set; }

        public static bool IsMemberWritable(int access)
        {
            return ((access >> 8) & 0xFF) != 0xFF;
        }

        public bool IsMemberWritable()
        {
            return IsMemberWritable(Access);
        }

        public MDT_DATATYPES GetEnumDataType()
        {
            return (MDT_DATATYPES)(DataType & 0xFF);
        }

        /// <summary>
        /// The name from Strings.ListTypes, or the code in hex for a type the list does not name.
        /// </summary>
        public string GetDataTypeName()
        {
            string[] names = Strings.ListTypes.Split(',');
            int code = DataType & 0xFF;
            return code < names.Length ? names[code] : string.Format(CultureInfo.InvariantCulture, "0x{0:X02}", code);
        }

        /// <summary>
        /// True for a single number or bool; strings are not scalar.
        /// </summary>
        public bool IsScalarDataType()
        {
            switch (GetEnumDataType())
            {
                case MDT_DATATYPES.MDT_STR16:
                case MDT_DATATYPES.MDT_STR6:
                case MDT_DATATYPES.MDT_STR40:
                case MDT_DATATYPES.MDT_STR80:
                case MDT_DATATYPES.MDT_STR20:
                    return false;
                default:
                    return true;
            }
        }
    }

    /// <summary>
    /// The member descriptions of all object types.
    /// </summary>
    public class ObjectTypeDescription : CacheData
    {
        public ObjectTypeDescription(IList<MemberDescription> list, object unmanaged, string version = null, string file = null)
            : base(unmanaged, version, file)
        {
            Data = new Dictionary<MemberDescriptionAddress, MemberDescription>();
            foreach (MemberDescription md in list)
            {
                Data[new MemberDescriptionAddress(md.ObjectType, md.MemberId)] = md;
            }
        }

        public IDictionary<MemberDescriptionAddress, MemberDescription> Data { get; private set; }

        /// <summary>
        /// The description, or null for a member the type does not have.
        /// </summary>
        public MemberDescription Get(ushort objectType, ushort memberId)
        {
            MemberDescription md;
            return Data.TryGetValue(new MemberDescriptionAddress(objectType, memberId), out md) ? md : null;
        }
    }

    /// <summary>
    /// Asks a handler for the name of a member; the handler sets Name.
    /// </summary>
    public class ReadMemberNameEventArgs : EventArgs
    {
        public readonly ObjectId ObjectId;
        public string Name;

        public ReadMemberNameEventArgs(ObjectId objectId)
        {
            ObjectId = objectId;
        }
    }
}
