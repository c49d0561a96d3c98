namespace RainbowData
{
    /// <summary>
    /// Pairs an object id with two change-of-value thresholds; NaN means no value has been set.
    /// </summary>
    internal class WatchCovMap
    {
        public bool Used;

        /// <summary>
        /// The base object id.
        /// </summary>
        public readonly string ObjectId = string.Empty;

        /// <summary>
        /// COV for 1st MDT
        /// </summary>
        public float COV1 = float.NaN;

        /// <summary>
        /// COV for 2nd MDT
        /// </summary>
        public float COV2 = float.NaN;

        public WatchCovMap(string ObjId)
        {
            ObjectId = ObjId;
        }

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
