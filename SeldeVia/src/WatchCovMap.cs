namespace RainbowData
{
    /// <summary>
    /// Pairs an object id with two change-of-value thresholds; NaN means no value has been set.
    /// </summary>
    public class WatchCovMap
    {
        public bool Used;

        /// <summary>
        /// The base object id.
        /// </summary>
        public readonly ObjectId ObjectId;

        /// <summary>
        /// COV for 1st MDT
        /// </summary>
        public float COV1 = float.NaN;

        /// <summary>
        /// COV for 2nd MDT
        /// </summary>
        public float COV2 = float.NaN;

        public WatchCovMap(ObjectId ObjId)
        {
            ObjectId = ObjId;
        }

        /// <summary>
        /// The page's increments, with the item's own increment for its kind of COV.
        /// </summary>
        public WatchCovMap(ObjectId objid, WatchPage wp, WatchItem wi) : this(objid)
        {
            COV1 = wi.CovType == CovType.Low && !float.IsNaN(wi.Cov) ? wi.Cov : wp.Cov1;
            COV2 = wi.CovType == CovType.High && !float.IsNaN(wi.Cov) ? wi.Cov : wp.Cov2;
        }

        public float Cov1 { get { return COV1; } }
        public float Cov2 { get { return COV2; } }

        /// <summary>
        /// Equality and hash use only the object id, so one entry exists per object in a set or
        /// list lookup.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as WatchCovMap;
            return (!ReferenceEquals(item, null)
                && ObjectId.Equals(item.ObjectId));
        }

        public override int GetHashCode()
        {
            return ObjectId.GetHashCode();
        }
    }
}
