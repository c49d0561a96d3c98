/*
 * Maps a datapoint to and from rows of the SQLite Datapoint table, and to and from binary
 * serialization. Its identity is the triple of object type, unique id and member id. Equals,
 * GetHashCode, GetByObjectId and CheckObjectId all match on that triple, while the row key Id is
 * used by GetById, Delete and GetValues. Reads go through Get, which fills the object through the
 * property setters, so enum checks and string trimming also apply to stored data. Insert writes
 * unsigned fields as signed integers of the same width, and Get casts them back, so they
 * round-trip bit for bit. Values is loaded only by an explicit GetValues call.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.Serialization;

namespace BelreTec
{
    [Serializable]
    internal class ArchiveDatapoint : ICloneable, ISerializable
    {
        private uint autoStoreCycle;
        private ArchiveBufferUpdateMethodEnum bufferMode;
        private float cov;
        private RainbowObjectTypeEnum dataType;
        private string description;
        private string dimension;
        private DateTime endDate;
        private short engunit;
        /// <summary>
        /// Row key from the table. It is -1 after the default constructor until Get or the Id
        /// setter assigns it, and 0 after deserialization because it is not serialized.
        /// </summary>
        private int id;
        private bool itemChecked;
        private ushort memberID;
        private ushort objectType;
        private uint objectUniqueID;
        private DateTime startDate;
        private const string TableName = "Datapoint";
        /// <summary>
        /// Nothing in this class sets this from the length of values, so the two can differ.
        /// </summary>
        private int totalNumberOfValues;
        private ArchiveUpdateMethodEnum updateMethod;
        /// <summary>
        /// Starts as an empty array rather than null so Clone can copy it. GetValues or the Values
        /// setter replaces it whole.
        /// </summary>
        private DatapointValue[] values;

        public ArchiveDatapoint()
        {
            id = -1;
            objectType = 0;
            objectUniqueID = 0u;
            memberID = 0;
            description = string.Empty;
            cov = 0.1f;
            autoStoreCycle = 1u;
            totalNumberOfValues = 0;
            dataType = RainbowObjectTypeEnum.WORD;
            dimension = string.Empty;
            engunit = -1;
            updateMethod = ArchiveUpdateMethodEnum.COV;
            itemChecked = false;
            startDate = DateTime.Now;
            endDate = DateTime.Now;
            bufferMode = ArchiveBufferUpdateMethodEnum.RingBuffer;
            values = new DatapointValue[0];
        }

        /// <summary>
        /// The formatter calls this instead of the default constructor, so fields missing from the
        /// stream keep their type defaults; id is never written and becomes 0, not -1. Each name
        /// must match one that GetObjectData adds, or the getter throws SerializationException.
        /// </summary>
        public ArchiveDatapoint(SerializationInfo info, StreamingContext context)
        {
            objectType = info.GetUInt16("objectType");
            objectUniqueID = info.GetUInt32("objectUniqueID");
            memberID = info.GetUInt16("memberID");
            description = info.GetString("description");
            cov = info.GetSingle("cov");
            autoStoreCycle = info.GetUInt32("autoStoreCycle");
            totalNumberOfValues = info.GetInt32("totalNumberOfValues");
            dataType = (RainbowObjectTypeEnum)info.GetValue("dataType", typeof(RainbowObjectTypeEnum));
            dimension = info.GetString("dimension");
            engunit = info.GetInt16("engunit");
            updateMethod = (ArchiveUpdateMethodEnum)info.GetValue("updateMethod", typeof(ArchiveUpdateMethodEnum));
            itemChecked = info.GetBoolean("itemChecked");
            // The as cast yields null if the stored object is not a DatapointValue array, and
            // Clone then has no array to copy.
            values = info.GetValue("values", typeof(DatapointValue[])) as DatapointValue[];
            startDate = info.GetDateTime("startDate");
            endDate = info.GetDateTime("endDate");
            bufferMode = (ArchiveBufferUpdateMethodEnum)info.GetValue("bufferMode", typeof(ArchiveBufferUpdateMethodEnum));
        }

        public object Clone()
        {
            // The copy is built through the default constructor, so its id stays -1 instead of
            // this object's Id. Every other field is copied, and the values array is cloned so
            // either object can replace elements without affecting the other.
            return new ArchiveDatapoint
            {
                objectType = objectType,
                objectUniqueID = objectUniqueID,
                memberID = memberID,
                description = description,
                cov = cov,
                autoStoreCycle = autoStoreCycle,
                totalNumberOfValues = totalNumberOfValues,
                dataType = dataType,
                dimension = dimension,
                engunit = engunit,
                updateMethod = updateMethod,
                itemChecked = itemChecked,
                values = values.Clone() as DatapointValue[],
                startDate = startDate,
                endDate = endDate,
                bufferMode = bufferMode
            };
        }

        /// <summary>
        /// Counts the datapoints that reference the given IdYScale: 3 when three rows use that
        /// scale, 0 when none do. The starting -1 is returned only if ExecuteScalar yields null.
        /// Convert.ToInt32 accepts the scalar whatever boxed numeric type it arrives as.
        /// </summary>
        public static int CountOfYScales(DatabaseProvider db, int iIdYScale)
        {
            int count = -1;
            using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM Datapoint WHERE (IdYScale = @id)", db.Connection))
            {
                command.Parameters.AddWithValue("@id", iIdYScale);
                object result = command.ExecuteScalar();
                if (result != null)
                {
                    count = Convert.ToInt32(result);
                }
            }
            return count;
        }

        /// <summary>
        /// Returns the number of deleted rows, which is 0 when no row has that Id. SetModified runs
        /// in both cases, but an exception from ExecuteNonQuery skips it.
        /// </summary>
        public static int Delete(DatabaseProvider db, int iId)
        {
            int affected;
            using (SQLiteCommand command = new SQLiteCommand("DELETE FROM Datapoint WHERE (Id = @id)", db.Connection))
            {
                command.Parameters.AddWithValue("@id", iId);
                affected = command.ExecuteNonQuery();
                db.SetModified();
            }
            return affected;
        }

        /// <summary>
        /// Two datapoints are equal when object type, unique id and member id match, even if Id,
        /// Description or any other field differs. So two rows that describe the same member
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ArchiveDatapoint other = obj as ArchiveDatapoint;
            return ReferenceEquals(other, this)
                || (other != null && other.objectType == objectType && other.objectUniqueID == objectUniqueID && other.memberID == memberID);
        }

        /// <summary>
        /// Reads the current row by position, not by column name, so the reader must return Id
        /// first and then the columns in exactly the order read here. Adding or reordering table
        /// columns shifts every later read. Type, TotalNumberOfValues and Values are not read and
        /// keep their previous contents.
        /// </summary>
        public void Get(DatabaseProvider db, DbDataReader reader)
        {
            int column = 0;
            Id = reader.GetInt32(column++);
            // Insert stores the ushort as a short, so this cast restores it: 65535 is written as
            // -1 and read back as 65535. UniqueId and MemberId work the same way.
            ObjectType = (ushort)reader.GetInt16(column++);
            ObjectUniqueId = (uint)reader.GetInt32(column++);
            MemberId = (ushort)reader.GetInt16(column++);
            // The setter trims, so leading and trailing spaces in the stored text are dropped.
            Description = reader.GetString(column++);
            COV = reader.GetFloat(column++);
            // The cycle is read as a 32-bit value, matching the int that Insert writes.
            AutoStoreCycle = (uint)reader.GetInt32(column++);
            Dimension = reader.GetString(column++);
            // The unit is read as an integer and reinterpreted as a signed byte, so a stored 255
            // or -1 becomes -1, the value the constructor uses for no unit.
            EngineeringUnit = (sbyte)reader.GetInt32(column++);
            // Dates are stored as OLE Automation doubles, a day count with the time of day as its
            // fraction, matching ToOADate in Insert.
            StartDate = DateTime.FromOADate(reader.GetDouble(column++));
            EndDate = DateTime.FromOADate(reader.GetDouble(column++));
            // Because this goes through the validating setter, a stored byte with no matching enum
            // member throws ArgumentException and leaves the object partly filled.
            UpdateMethod = (ArchiveUpdateMethodEnum)reader.GetByte(column++);
            BufferUpdateMethod = (ArchiveBufferUpdateMethodEnum)reader.GetByte(column++);
            // Last column, so the index is not advanced.
            ItemChecked = reader.GetBoolean(column);
        }

        /// <summary>
        /// Returns one datapoint per row, or an empty array for an empty table. No values are
        /// loaded for any of them.
        /// </summary>
        public static ArchiveDatapoint[] GetAll(DatabaseProvider db)
        {
            List<ArchiveDatapoint> list = new List<ArchiveDatapoint>();
            using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM Datapoint", db.Connection))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    ArchiveDatapoint datapoint = new ArchiveDatapoint();
                    datapoint.Get(db, reader);
                    list.Add(datapoint);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Looks up the row whose key is the current Id, so Id must be set first. On a match, every
        /// field that Get reads is overwritten and true is returned. With no match, the object is
        /// left as it was and false is returned. Only the first row is read.
        /// </summary>
        public bool GetById(DatabaseProvider db)
        {
            bool found = false;
            using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM Datapoint WHERE (Id = @id)", db.Connection))
            {
                command.Parameters.AddWithValue("@id", Id);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        Get(db, reader);
                        found = true;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Works like GetById but keys on the identity triple. If several rows share the triple,
        /// only the first one the reader returns is loaded, its Id included.
        /// </summary>
        public bool GetByObjectId(DatabaseProvider db)
        {
            bool found = false;
            using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM Datapoint WHERE (ObjectType = @ot) AND (UniqueId = @ui) AND (MemberId = @mi)", db.Connection))
            {
                // The parameters are cast to the signed types that Insert writes. Without the
                // cast, member id 65535 would not equal the stored -1.
                command.Parameters.AddWithValue("@ot", (short)ObjectType);
                command.Parameters.AddWithValue("@ui", (int)ObjectUniqueId);
                command.Parameters.AddWithValue("@mi", (short)MemberId);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        Get(db, reader);
                        found = true;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Combines the same three fields as Equals, so equal datapoints hash alike. Distinct
        /// triples can still collide: type 2, unique id 4 and member 6 give 2 XOR 4 XOR 6 = 0, the
        /// same as an all-zero triple.
        /// </summary>
        public override int GetHashCode()
        {
            return objectType.GetHashCode() ^ objectUniqueID.GetHashCode() ^ memberID.GetHashCode();
        }

        /// <summary>
        /// Writes every field except id under the names the serialization constructor reads back.
        /// The values array is written whole, so each DatapointValue must itself be serializable.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("objectType", objectType);
            info.AddValue("objectUniqueID", objectUniqueID);
            info.AddValue("memberID", memberID);
            info.AddValue("description", description);
            info.AddValue("cov", cov);
            info.AddValue("autoStoreCycle", autoStoreCycle);
            info.AddValue("totalNumberOfValues", totalNumberOfValues);
            info.AddValue("dataType", dataType, typeof(RainbowObjectTypeEnum));
            info.AddValue("dimension", dimension);
            info.AddValue("engunit", engunit);
            info.AddValue("updateMethod", updateMethod, typeof(ArchiveUpdateMethodEnum));
            info.AddValue("itemChecked", itemChecked);
            info.AddValue("values", values, typeof(DatapointValue[]));
            info.AddValue("startDate", startDate, typeof(DateTime));
            info.AddValue("endDate", endDate, typeof(DateTime));
            info.AddValue("bufferMode", bufferMode, typeof(ArchiveBufferUpdateMethodEnum));
        }

        /// <summary>
        /// Replaces the array with the values stored for the current Id, so Id must come from the
        /// table through Get, GetById or GetByObjectId. The old array is dropped, not merged.
        /// </summary>
        public void GetValues(DatabaseProvider db)
        {
            values = DatapointValue.GetValues(db, Id).ToArray();
        }

        /// <summary>
        /// Tests for a row with the same identity triple without reading it. SELECT '1' yields one
        /// row per match, and ExecuteScalar returns null only when there is none.
        /// </summary>
        public bool CheckObjectId(DatabaseProvider db)
        {
            using (SQLiteCommand command = new SQLiteCommand("SELECT '1' FROM Datapoint WHERE (ObjectType = @ot) AND (UniqueId = @ui) AND (MemberId = @mi)", db.Connection))
            {
                command.Parameters.AddWithValue("@ot", (short)ObjectType);
                command.Parameters.AddWithValue("@ui", (int)ObjectUniqueId);
                command.Parameters.AddWithValue("@mi", (short)MemberId);
                return command.ExecuteScalar() != null;
            }
        }

        /// <summary>
        /// Writes a new row tied to the configuration key iIdConfig. The table assigns the row key
        /// and it is not read back, so Id keeps its previous value, such as -1 for a new object.
        /// Type, TotalNumberOfValues and Values are not stored.
        /// </summary>
        public void Insert(DatabaseProvider db, int iIdConfig)
        {
            using (SQLiteCommand command = new SQLiteCommand(db.Connection))
            {
                command.CommandText = "INSERT INTO Datapoint (IdConfig,ObjectType,UniqueId,MemberId,Description,Cov,AutoStoreCycle,Dimension,EngUnit,StartDate,EndDate,UpdateMethod,BufferUpdateMethod,Checked) VALUES (@IdConfig,@ObjectType,@UniqueId,@MemberId,@Description,@Cov,@AutoStoreCycle,@Dimension,@EngUnit,@StartDate,@EndDate,@UpdateMethod,@BufferUpdateMethod,@Checked)";
                command.Parameters.AddWithValue("@IdConfig", iIdConfig);
                command.Parameters.AddWithValue("@ObjectType", (short)ObjectType);
                command.Parameters.AddWithValue("@UniqueId", (int)ObjectUniqueId);
                command.Parameters.AddWithValue("@MemberId", (short)MemberId);
                command.Parameters.AddWithValue("@Description", Description);
                command.Parameters.AddWithValue("@Cov", COV);
                // The cast reinterprets the bits: a cycle of 3000000000 is stored as -1294967296,
                // and the cast in Get turns it back into 3000000000.
                command.Parameters.AddWithValue("@AutoStoreCycle", (int)AutoStoreCycle);
                command.Parameters.AddWithValue("@Dimension", Dimension);
                command.Parameters.AddWithValue("@EngUnit", EngineeringUnit);
                command.Parameters.AddWithValue("@StartDate", StartDate.ToOADate());
                command.Parameters.AddWithValue("@EndDate", EndDate.ToOADate());
                // Both enums are stored as byte values, which Get reads back with GetByte.
                command.Parameters.AddWithValue("@UpdateMethod", (byte)UpdateMethod);
                command.Parameters.AddWithValue("@BufferUpdateMethod", (byte)BufferUpdateMethod);
                command.Parameters.AddWithValue("@Checked", ItemChecked);
                command.ExecuteNonQuery();
                db.SetModified();
            }
        }

        public void InsertM1(DatabaseProvider db, int iIdConfig)
        {
            using (SQLiteCommand command = new SQLiteCommand(db.Connection))
            {
                command.CommandText = "INSERT INTO Datapoint (ObjectType,UniqueId,MemberId,Description,Cov,AutoStoreCycle,Dimension,EngUnit,StartDate,EndDate,UpdateMethod,BufferUpdateMethod,Checked) VALUES (@ObjectType,@UniqueId,@MemberId,@Description,@Cov,@AutoStoreCycle,@Dimension,@EngUnit,@StartDate,@EndDate,@UpdateMethod,@BufferUpdateMethod,@Checked)";
                command.Parameters.AddWithValue("@ObjectType", (short)2);
                command.Parameters.AddWithValue("@UniqueId", 4);
                command.Parameters.AddWithValue("@MemberId", (short)6);
                command.Parameters.AddWithValue("@Description", 8);
                command.Parameters.AddWithValue("@Cov", 10.2);
                command.Parameters.AddWithValue("@AutoStoreCycle", 1);
                command.Parameters.AddWithValue("@Dimension", "%");
                command.Parameters.AddWithValue("@EngUnit", 2);
                command.Parameters.AddWithValue("@StartDate", 42510.4180217708);
                command.Parameters.AddWithValue("@EndDate", 42678.5363534607);
                command.Parameters.AddWithValue("@UpdateMethod", (byte)1);
                command.Parameters.AddWithValue("@BufferUpdateMethod", (byte)1);
                command.Parameters.AddWithValue("@Checked", 1);
                command.ExecuteNonQuery();
                db.SetModified();
            }
        }

        /// <summary>
        /// Writes the same fields as Insert but leaves IdConfig out of the column list.
        /// </summary>
        public void InsertM2(DatabaseProvider db, int iIdConfig)
        {
            using (SQLiteCommand command = new SQLiteCommand(db.Connection))
            {
                command.CommandText = "INSERT INTO Datapoint (ObjectType,UniqueId,MemberId,Description,Cov,AutoStoreCycle,Dimension,EngUnit,StartDate,EndDate,UpdateMethod,BufferUpdateMethod,Checked) VALUES (@ObjectType,@UniqueId,@MemberId,@Description,@Cov,@AutoStoreCycle,@Dimension,@EngUnit,@StartDate,@EndDate,@UpdateMethod,@BufferUpdateMethod,@Checked)";
                command.Parameters.AddWithValue("@ObjectType", (short)ObjectType);
                command.Parameters.AddWithValue("@UniqueId", (int)ObjectUniqueId);
                command.Parameters.AddWithValue("@MemberId", (short)MemberId);
                command.Parameters.AddWithValue("@Description", Description);
                command.Parameters.AddWithValue("@Cov", COV);
                command.Parameters.AddWithValue("@AutoStoreCycle", (int)AutoStoreCycle);
                command.Parameters.AddWithValue("@Dimension", Dimension);
                command.Parameters.AddWithValue("@EngUnit", EngineeringUnit);
                command.Parameters.AddWithValue("@StartDate", StartDate.ToOADate());
                command.Parameters.AddWithValue("@EndDate", EndDate.ToOADate());
                command.Parameters.AddWithValue("@UpdateMethod", (byte)UpdateMethod);
                command.Parameters.AddWithValue("@BufferUpdateMethod", (byte)BufferUpdateMethod);
                command.Parameters.AddWithValue("@Checked", ItemChecked);
                command.ExecuteNonQuery();
                db.SetModified();
            }
        }

        public uint AutoStoreCycle
        {
            get { return autoStoreCycle; }
            set { autoStoreCycle = value; }
        }

        public ArchiveBufferUpdateMethodEnum BufferUpdateMethod
        {
            get { return bufferMode; }
            // Rejects any value not declared in the enum, such as one cast from an unknown byte,
            // with an ArgumentException, and keeps the old value.
            set
            {
                if (!Enum.IsDefined(typeof(ArchiveBufferUpdateMethodEnum), value))
                {
                    throw new ArgumentException("Value specified for enumeration is not valid.", "bufferMode");
                }
                bufferMode = value;
            }
        }

        public float COV
        {
            get { return cov; }
            set { cov = value; }
        }

        public string Description
        {
            get { return description; }
            // Stores the trimmed text, so "  Pump 1 " becomes "Pump 1". A null value throws
            // NullReferenceException from Trim.
            set { description = value.Trim(); }
        }

        public string Dimension
        {
            get { return dimension; }
            // Keeps a non-blank value exactly as given, surrounding spaces included, but turns
            // null, empty or whitespace-only input into the empty string: " % " stays " % ", while
            // "   " becomes "".
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    dimension = value;
                    return;
                }
                dimension = string.Empty;
            }
        }

        public int EngineeringUnit
        {
            get { return engunit; }
            // The int is narrowed to short without a range check, so 70000 wraps to 4464 (70000
            // minus 65536), while -1 stays -1.
            set { engunit = (short)value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public bool ItemChecked
        {
            get { return itemChecked; }
            set { itemChecked = value; }
        }

        public ushort MemberId
        {
            get { return memberID; }
            set { memberID = value; }
        }

        public string ObjectId
        {
            // Built from type and unique id only, with -1 passed in the member position.
            // ObjectMemberId passes the real member id instead.
            get { return RainbowData.ObjectId.Build(objectType, objectUniqueID, -1); }
            set
            {
                // Parse writes straight into the fields, so on failure they are reset to a fixed
                // state: type ushort.MaxValue and unique id 0. This setter never touches memberID.
                if (!RainbowData.ObjectId.Parse(value, out objectType, out objectUniqueID))
                {
                    objectType = ushort.MaxValue;
                    objectUniqueID = 0u;
                }
            }
        }

        public string ObjectMemberId
        {
            get { return RainbowData.ObjectId.Build(objectType, objectUniqueID, memberID); }
            set
            {
                // Works like the ObjectId setter but also parses the member id, and on failure
                // resets it to ushort.MaxValue.
                if (!RainbowData.ObjectId.Parse(value, out objectType, out objectUniqueID, out memberID))
                {
                    objectType = ushort.MaxValue;
                    objectUniqueID = 0u;
                    memberID = ushort.MaxValue;
                }
            }
        }

        public ushort ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }

        public uint ObjectUniqueId
        {
            get { return objectUniqueID; }
            set { objectUniqueID = value; }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public int TotalNumberOfValues
        {
            get { return totalNumberOfValues; }
            set { totalNumberOfValues = value; }
        }

        public RainbowObjectTypeEnum Type
        {
            get { return dataType; }
            // Same validation as BufferUpdateMethod. Get never calls this setter, so reading a row
            // does not change Type.
            set
            {
                if (!Enum.IsDefined(typeof(RainbowObjectTypeEnum), value))
                {
                    throw new ArgumentException("Value specified for enumeration is not valid.", "dataType");
                }
                dataType = value;
            }
        }

        public ArchiveUpdateMethodEnum UpdateMethod
        {
            get { return updateMethod; }
            // Get passes stored bytes through this check, so an unknown stored value stops Get
            // with this exception.
            set
            {
                if (!Enum.IsDefined(typeof(ArchiveUpdateMethodEnum), value))
                {
                    throw new ArgumentException("Value specified for enumeration is not valid.", "updateMethod");
                }
                updateMethod = value;
            }
        }

        public DatapointValue[] Values
        {
            get { return values; }
            // Stores the given array reference without copying it. Null is accepted here, but
            // Clone needs a non-null array.
            set { values = value; }
        }
    }
}
