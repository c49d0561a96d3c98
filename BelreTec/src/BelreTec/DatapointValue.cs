/*
 * Holds one archived sample of a datapoint (value, a timestamp kept as an OLE Automation date,
 * type, state and sequence number) and moves it to and from the Value table over a
 * DatabaseProvider's shared connection. Static helpers count, delete, list and look up rows by
 * IdDP, and instance Insert writes the current fields and then calls SetModified so the provider
 * knows to save. Get maps one reader row by column position, and GetValues builds its list with
 * it. Samples sort by timestamp and serialize every field except id and timestampL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.Runtime.Serialization;

namespace BelreTec
{
    [Serializable]
    class DatapointValue : ICloneable, ISerializable, IComparable
    {
        public object Clone()
        {
            return new DatapointValue
            {
                id = id,
                value = value,
                timestamp = timestamp,
                type = type,
                state = state,
                sequenceNumber = sequenceNumber
            };
        }

        /// <summary>
        /// Orders by the raw OLE Automation double, so earlier samples sort first; an argument of
        /// another type throws InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            DatapointValue other = (DatapointValue)obj;
            return timestamp.CompareTo(other.timestamp);
        }

        /// <summary>
        /// COUNT(*) always yields a row, so the -1 start value remains only if ExecuteScalar
        /// returns null.
        /// </summary>
        public static int CountOfValues(DatabaseProvider db, int iIdDP)
        {
            var iCount = -1;
            var cmdText = "SELECT COUNT(*) FROM Value WHERE (IdDP = @id)";

            using (var cmd = new SQLiteCommand(cmdText, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", iIdDP);

                var obj = cmd.ExecuteScalar();

                if (null != obj)
                {
                    iCount = Convert.ToInt32(obj);
                } // if
            } // using

            return iCount;
        }

        /// <summary>
        /// Removes every sample of the datapoint and returns the row count; SetModified runs even
        /// when no row matched.
        /// </summary>
        public static int Delete(DatabaseProvider db, int iIdDP)
        {
            var iRows = 0;
            var cmdText = "DELETE FROM Value WHERE (IdDP = @id)";

            using (var cmd = new SQLiteCommand(cmdText, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", iIdDP);

                iRows = cmd.ExecuteNonQuery();
                db.SetModified();
            } // using

            return iRows;
        }

        /// <summary>
        /// Reads by position, so it depends on the Value column order Id, IdDP, Content, Time,
        /// Type, State, SeqNumber; the bare l++ skips IdDP. Type and State go through their
        /// validating setters, so a stored code that is not a defined enum member throws
        /// ArgumentException.
        /// </summary>
        public void Get(DbDataReader reader)
        {
            var l = 0;

            Id = reader.GetInt64(l++);
            l++;
            
            value = reader.GetDouble(l++);
            timestamp = reader.GetDouble(l++); 
            Type = (ArchiveValueTypeEnum)reader.GetByte(l++);
            State = (ArchiveValueStatusEnum)reader.GetInt16(l++);
            SequenceNumber = (uint)reader.GetInt32(l);
        }

        /// <summary>
        /// Id is not written, so the deserializing constructor leaves id at 0 rather than the -1
        /// the default constructor uses.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("value", value);
            info.AddValue("timestamp", timestamp);
            info.AddValue("type", type);
            info.AddValue("state", state);
            info.AddValue("sequenceNumber", sequenceNumber);
        }

        /// <summary>
        /// Rows come back in ascending Time order; a datapoint with no samples yields an empty
        /// list.
        /// </summary>
        public static List<DatapointValue> GetValues(DatabaseProvider db, int id)
        {
            var listDp = new List<DatapointValue>();
            var cmdText = "SELECT * FROM Value WHERE (IdDP = @id) ORDER BY Time;";
            
            using (var cmd = new SQLiteCommand(cmdText, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", id);

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var newDp = new DatapointValue();

                        newDp.Get(reader);

                        listDp.Add(newDp);
                    } // while
                } // using
            } // using

            return listDp;
        }

        public bool Check(DatabaseProvider db, int iIdDP)
        {
            return Check(db, iIdDP, this.Timestamp);
        }

        /// <summary>
        /// Matches Time by exact equality with the OLE Automation double: 36526.5 is noon of day
        /// 36526, and a time stored even a millisecond apart is not found.
        /// </summary>
        public static bool Check(DatabaseProvider db, int iIdDP, DateTime dtTime)
        {
            var cmdText = "SELECT '1' FROM Value WHERE (IdDP = @id) AND (Time = @dt)";

            using (var cmd = new SQLiteCommand(cmdText, db.Connection))
            {
                cmd.Parameters.AddWithValue("@id", iIdDP);
                cmd.Parameters.AddWithValue("@dt", dtTime.ToOADate());

                return (cmd.ExecuteScalar() != null);
            } // using
        }

        /// <summary>
        /// Stores Time as the raw double from TimestampRaw and stores Type and State as integers.
        /// On failure the message is rethrown in a new Exception, and SetModified runs only after a
        /// successful insert.
        /// </summary>
        public void Insert(DatabaseProvider db, int iIdDP)
        {
            using (var cmd = new SQLiteCommand(db.Connection))
            {
                cmd.CommandText =
                                "INSERT INTO Value(IdDP, Content,Time,Type,State,SeqNumber)" +
                                " VALUES (@iddp, @content, @time, @type, @state, @seqnumber)";

                cmd.Parameters.AddWithValue("@iddp", iIdDP);
                cmd.Parameters.AddWithValue("@content", Value);
                cmd.Parameters.AddWithValue("@time", TimestampRaw);
                cmd.Parameters.AddWithValue("@type", (int)(short)Type);
                cmd.Parameters.AddWithValue("@state", (int)(short)State);
                cmd.Parameters.AddWithValue("@seqnumber", (int)SequenceNumber);

                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("There is an error during inserting rows to value table");
                    throw new Exception(ex.Message);
                }
                db.SetModified();
            }//using
        }

        public static void Insert(DatabaseProvider db, int id, IEnumerable<DatapointValue> dps)
        {
            using (var cmd = new SQLiteCommand(TableName, db.Connection))
            {
            }//using
        }

        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        public uint SequenceNumber
        {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }

        /// <summary>
        /// Only defined enum members are accepted; others throw ArgumentException with parameter
        /// name state.
        /// </summary>
        public ArchiveValueStatusEnum State
        {
            get { return (ArchiveValueStatusEnum)state; }
            set
            {
                if (!Enum.IsDefined(typeof(ArchiveValueStatusEnum), value))
                {
                    throw new ArgumentException("Value specified for enumeration is not valid.", "state");
                }
                state = (short)value;
            }
        }

        /// <summary>
        /// Stored as an OLE Automation date, so values keep only millisecond precision; the default
        /// 0 reads back as the OLE Automation epoch at midnight.
        /// </summary>
        public DateTime Timestamp
        {
            get { return DateTime.FromOADate(timestamp); }
            set { timestamp = value.ToOADate(); }
        }

        /// <summary>
        /// The getter converts Timestamp to UTC file time; the setter stores timestampL and sets
        /// Timestamp from the UTC file time.
        /// </summary>
        public long TimestampUtc
        {
            get { return Timestamp.ToFileTimeUtc(); }
            // FromFileTimeUtc throws for negative file times, and the value then passes through
            // the OADate double, so sub-millisecond precision is lost.
            set { timestampL = value; Timestamp = DateTime.FromFileTimeUtc(value); }
        }

        /// <summary>
        /// Exposes the stored double unchanged; Insert writes this value to the Time column.
        /// </summary>
        public Double TimestampRaw
        {
            get{ return timestamp; }

            set { timestamp = value; }
        }

        /// <summary>
        /// Validates like State but with parameter name type, and keeps the value as a short.
        /// </summary>
        public ArchiveValueTypeEnum Type
        {
            get { return (ArchiveValueTypeEnum)type; }
            set
            {
                if (!Enum.IsDefined(typeof(ArchiveValueTypeEnum), value))
                {
                    throw new ArgumentException("Value specified for enumeration is not valid.", "type");
                }
                type = (short)value;
            }
        }

        public double Value { get { return value; } set { this.value = value; } }

        /// <summary>
        /// Id starts at -1 until Get or the Id setter supplies a row id.
        /// </summary>
        public DatapointValue()
        {
            id = -1;
            value = 0;
            timestamp = 0;
            type = 0;
            state = 0;
            sequenceNumber = 0;
        }

        /// <summary>
        /// Restores the five serialized fields, while id and timestampL keep their zero defaults.
        /// </summary>
        public DatapointValue(SerializationInfo info, StreamingContext context)
        {
            value = info.GetDouble("value");
            timestamp = info.GetDouble("timestamp");
            type = info.GetInt16("type");
            state = info.GetInt16("state");
            sequenceNumber = info.GetUInt32("sequenceNumber");
        }

        private const String TableName = "Value";

        private long id;
        private uint sequenceNumber;
        private short state;
        /// <summary>
        /// Holds days as an OLE Automation date, which Timestamp and TimestampUtc convert from and
        /// to.
        /// </summary>
        private double timestamp;
        private long timestampL;
        private short type;
        private double value;
    }
}
