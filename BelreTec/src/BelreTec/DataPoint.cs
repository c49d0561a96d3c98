/*
 * Describes a monitored member by object type, unique id, member id and description, plus two
 * change-of-value thresholds that default to 0.1. Those six values are fixed once constructed,
 * while data type, dimension, names and the COV structure stay mutable inside the class. Clone
 * rebuilds a copy through the full constructor, then copies the mutable fields across.
 */
using RAINBOWOBJECTHANDLERSRVLib;
using System;

namespace BelreTec
{
    [Serializable]
    public class DataPoint : ICloneable
    {
        /// <summary>
        /// Gives object type 0, id 0, member id 0xffff and an empty description; both thresholds
        /// become 0.1 through the chained constructor.
        /// </summary>
        public DataPoint() : this(0, 0, 0xffff, "")
        {
        }

        public DataPoint(ushort objType, uint uniqueID, ushort memberID, string description)
            : this(objType, uniqueID, memberID, description, 0.1, 0.1)
        {
        }

        /// <summary>
        /// The leading assignments set defaults, and the identity fields and thresholds are then
        /// overwritten from the arguments, so only data type (WORD), dimension, the two names and
        /// usedCov keep theirs.
        /// </summary>
        public DataPoint(ushort objType, uint uniqueID, ushort memberID, string description, double cov1, double cov2)
        {
            this.objType = 0xffff;
            this.memberID = 0xffff;
            dataType = RainbowObjectTypeEnum.WORD;
            dimension = string.Empty;
            this.description = string.Empty;
            objectName = string.Empty;
            memberName = string.Empty;

            this.cov1 = 0.1;
            this.cov2 = 0.1;

            this.objType = objType;
            this.uniqueID = uniqueID;
            this.memberID = memberID;
            this.description = description;
            this.cov1 = cov1;
            this.cov2 = cov2;
        }

        /// <summary>
        /// Readonly fields can be set only through a constructor, so the copy passes them there;
        /// any mutable field not copied below would keep its default in the clone.
        /// </summary>
        public object Clone()
        {
            DataPoint newDataPoint = new DataPoint(ObjType, UniqueId, MemberId, Description, COV1, COV2);

            newDataPoint.dimension = dimension;
            newDataPoint.memberName = memberName;
            newDataPoint.objectName = objectName;
            newDataPoint.dataType = dataType;
            newDataPoint.usedCov = usedCov;

            return newDataPoint;
        }

        public double COV1 => cov1;

        public double COV2 => cov2;

        public string Description => description;

        public string Dimension => dimension;

        public ushort MemberId => memberID;

        public ushort ObjType => objType;

        public RainbowObjectTypeEnum Type => dataType;

        public uint UniqueId => uniqueID;

        public RainbowCOV_t UsedCOV => usedCov;

        private readonly double cov1;
        private readonly double cov2;
        private RainbowObjectTypeEnum dataType;
        private readonly string description;
        private string dimension;
        private readonly ushort memberID;
        private string memberName;
        private string objectName;
        private readonly ushort objType;
        private readonly uint uniqueID;
        private RainbowCOV_t usedCov;
    }
}
