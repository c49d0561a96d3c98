using RainbowData.Objects;

namespace RainbowData
{
    public partial class WatchItem
    {
        /// <summary>
        /// Takes data type, change-of-value type and member name of the read member from the type
        /// description; whether the user may write (Writeable) stays the item's own.
        /// </summary>
        public void UpdateData(ObjectTypeDescription otd)
        {
            if (ReferenceEquals(otd, null) || !IsValid) return;
            var md = otd.Get(ObjectId.Type, MemberRead);
            if (ReferenceEquals(md, null)) return;
            DataType = (MDT_DATATYPES)(md.DataType & 0xFF);
            CovType = (CovType)md.CovType;
            DisplayName = md.Name;
        }
    }
}
