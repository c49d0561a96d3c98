using System;
using System.Globalization;
using System.Linq;

namespace RainbowData.Objects
{
    /// <summary>
    /// The key of a member value: object type, unique id and member id.
    /// </summary>
    public struct MemberInstanceDataAddress
    {
        public MemberInstanceDataAddress(ObjectId objectId)
            : this()
        {
            Type = objectId.Type;
            UniqueId = objectId.UniqueId;
            MemberId = objectId.MemberId;
        }

        public ushort Type { get; private set; }

        public uint UniqueId { get; private set; }

        public ushort MemberId { get; private set; }

        /// <summary>
        /// The text of a raw value as it is copied: floats in ConvertString form, NaN as "NULL",
        /// bools as "1" or "0".
        /// </summary>
        public static string GetValueText(object value)
        {
            if (value is float || value is double)
            {
                double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return double.IsNaN(d) ? "NULL" : value is float ? ConvertString.ToString((float)value) : ConvertString.ToString(d);
            }
            if (value is bool)
            {
                return (bool)value ? "1" : "0";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }
    }

    /// <summary>
    /// The value of one member of one object, with its limits and enumeration.
    /// </summary>
    public class MemberInstanceData
    {
        /// <summary>
        /// The hierarchy is the object's level below the root, or its path ("/Plant/Pump" is
        /// level 1).
        /// </summary>
        public MemberInstanceData(ushort objectType, uint uniqueId, ushort memberId, object value, double lowLimit, double highLimit, short enumType, string enumText, object hierarchy)
        {
            ObjectId = new ObjectId(objectType, uniqueId, memberId);
            Value = value;
            LowLimit = lowLimit;
            HighLimit = highLimit;
            EnumType = enumType;
            EnumText = enumText ?? string.Empty;
            string path = hierarchy as string;
            Hierarchy = path == null ? Convert.ToUInt16(hierarchy, CultureInfo.InvariantCulture) : (ushort)Math.Max(0, path.Split('/').Length - 2);
        }

        public ObjectId ObjectId { get; private set; }

        public object Value { get; set; }

        public double LowLimit { get; private set; }

        public double HighLimit { get; private set; }

        /// <summary>
        /// The server's code of RainbowData.EnumType.
        /// </summary>
        public short EnumType { get; private set; }

        /// <summary>
        /// The dimension, the '*'-separated enumeration or the '#'-separated bit names.
        /// </summary>
        public string EnumText { get; private set; }

        public ushort Hierarchy { get; private set; }

        public static EnumType GetEnumType(short enumType)
        {
            return Enum.IsDefined(typeof(EnumType), enumType) ? (EnumType)enumType : RainbowData.EnumType.Unknown;
        }

        public EnumType GetEnumType()
        {
            return GetEnumType(EnumType);
        }

        public bool IsDimension()
        {
            return GetEnumType() == RainbowData.EnumType.Dimension;
        }

        /// <summary>
        /// What the value means: the entries of an enumeration ("0 = Off"), the state of each bit
        /// of a bitfield ("Alarm = Active"), or the value with its dimension.
        /// </summary>
        public string PropertyText()
        {
            if (Value == null)
            {
                return string.Empty;
            }
            switch (GetEnumType())
            {
                case RainbowData.EnumType.Enumeration:
                case RainbowData.EnumType.ConvertedText:
                case RainbowData.EnumType.UserDefined:
                    return string.Join(Environment.NewLine, EnumText.GetEnumItems().Select((t, i) => string.Format(CultureInfo.InvariantCulture, "{0} = {1}", i, t)));
                case RainbowData.EnumType.Bitfield:
                    long bits = Convert.ToInt64(Value, CultureInfo.InvariantCulture);
                    return string.Join(Environment.NewLine, EnumText.Split('#').Select((t, i) => string.Format("{0} = {1}", t, ((bits >> i) & 1) != 0 ? "Active" : "Passive")));
                case RainbowData.EnumType.Dimension:
                    return (MemberInstanceDataAddress.GetValueText(Value) + " " + EnumText).Trim();
                default:
                    return MemberInstanceDataAddress.GetValueText(Value);
            }
        }
    }

    /// <summary>
    /// A value from a change-of-value notification.
    /// </summary>
    public class MemberCovData
    {
        public MemberCovData(ushort objectType, uint uniqueId, ushort memberId, object value, double lowLimit, double highLimit)
        {
            ObjectId = new ObjectId(objectType, uniqueId, memberId);
            Value = value;
            LowLimit = lowLimit;
            HighLimit = highLimit;
        }

        public ObjectId ObjectId { get; private set; }

        public object Value { get; private set; }

        public double LowLimit { get; private set; }

        public double HighLimit { get; private set; }
    }
}
