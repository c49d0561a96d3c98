using RainbowData.Objects;

namespace RainbowData
{
    public partial class WatchItem
    {
        /// <summary>
        /// Takes data type, change-of-value type, member name and writability of the read and
        /// write members from the type description.
        /// </summary>
        public void UpdateData(ObjectTypeDescription otd)
        {
            if (ReferenceEquals(otd, null) || !IsValid) return;
            var md = otd.Get(ObjectId.Type, MemberRead);
            if (ReferenceEquals(md, null)) return;
            DataType = (MDT_DATATYPES)(md.DataType & 0xFF);
            CovType = (CovType)md.CovType;
            DisplayName = md.Name;
            var mw = otd.Get(ObjectId.Type, MemberWrite);
            Writeable = !ReferenceEquals(mw, null) && mw.IsMemberWritable();
        }
    }
}
