/*
 * Reads archived member values from a target through COM wrappers and stores each archive member
 * and its values in a SQLite database through DatabaseProvider. SetInterface passes the
 * communication object to the archive, object handler and info wrappers, and setDatabase opens the
 * database and creates its tables. Both steps must run before any archive read. During a read,
 * ArchiveReadValuesStarted finds or inserts the datapoint row and keeps it in
 * currentDatapointRead, ArchiveReadValuesProgress2 writes each value not yet stored for that row,
 * and ArchiveReadValuesFinished2 clears it. Texts, dimensions and the unit system come either from
 * live reads or from the offline collection and language data, chosen by bOnline, _bService and
 * sEngUnit.
 */
using System;
using System.ComponentModel;

using RAINBOWOBJECTHANDLERSRVLib;
using RAINBOWCOMHANDLERLib;
using RAINBOWDATAMANAGERSRVLib;
using RainbowData;
using System.Windows;
using SeldeVia.COMHandling;


namespace BelreTec
{
    public class ArchiveControl
    {

        #region PrivateMembers

        const string ConfigurationPrefix = "Configuration";
        const string ExportFileName = "ExportArchive.csv";
        const string ImportFileName = "ArchiveImport.xml";
        const string ObjectIdArchive = "0x2C 0x1 0x0";
        const string ObjectIdNumberOfArchive = "0x2C 0x1 0x3";
        const string ObjectIdTrendFmt = "0x2D 0x{0:X}";
        const string PropertyCategory = "Misc";
        private const int WaitBusy = 2000;
        private const int WaitRegister = 500;


        /// <summary>
        /// Archive wrapper that supplies per-member archive settings when a read starts, and that
        /// is probed to test whether an archive can be reached.
        /// </summary>
        public RAINBOWOBJECTHANDLERSRVLib.RainbowArchive _archive;       // rainbow 5 object
        private RAINBOWDATAMANAGERSRVLib.RainbowLanguage _lang;

        public RAINBOWCOMHANDLERLib.RainbowCommunication _com;
        public RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandler _obh;
        public RAINBOWOBJECTHANDLERSRVLib.RainbowArchiveInfo _archiveInfo;   // rainbow 5 object
        RAINBOWOBJECTHANDLERSRVLib.RainbowInformation _info;
        /// <summary>
        /// Stays null until setDatabase runs. Only GetDatapointDescription checks for null; the
        /// read handlers use it directly.
        /// </summary>
        DatabaseProvider dbCon = null;
        /// <summary>
        /// Set by ArchiveReadValuesStarted, read by ArchiveReadValuesProgress2 for the row id, and
        /// cleared by ArchiveReadValuesFinished2. Progress events therefore need a Started event
        /// before them.
        /// </summary>
        ArchiveDatapoint  currentDatapointRead= null; // current read datapoint
        /// <summary>
        /// Raw unit mode from EngineeringUnit. It is cast to EngUnit in GetCurrentEngUnit and to
        /// RainbowUnitSystemType_t in ReadObject.
        /// </summary>
        short sEngUnit;
        private IRainbowObjectInstanceDataCollection2 _oid;
        private IRainbowObjectTypeDescriptionCollection2 _otd;

        /// <summary>
        /// Boolean member that, when the unit mode is Enable, selects Imperial (true) or Metric
        /// (false).
        /// </summary>
        const String EngUnitId = "0x24 0x1 0x9";
        #endregion

        #region Properties
        /// <summary>
        /// current language id for messages.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        [Description("current language id for messages.")]
        public Int32 Language
        { private get; set; }

        /// <summary>
        ///  path of the file for language members
        ///  </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        [Description("path of the file for language members")]
        public string LangMemFile
        { private get; set; }

        /// <summary>
        /// name of the file for language objects
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        [Description("name of the file for language objects")]
        public string LangObjFile
        { private get; set; }


        /// <summary>
        /// Write-only. When true, GetObjectDescription takes object texts from the object handler
        /// instead of the language data.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        [Description("set service mode")]
        public Boolean Service
        {
            set
            {
                _bService = value;
            }
        }

        /// <summary>
        /// current value for security level
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        [Description("set security level")]
        public Int32 SecurityLevel
        { private get; set; }

        [Browsable(false)]
        [Description("object instance data collection")]
        public object ObjInstData
        {
            // The as-cast leaves _oid null when the object lacks the interface. That turns off the
            // offline branch of GetDatapointDimension and makes offline unit reads fail.
            set { _oid = value as IRainbowObjectInstanceDataCollection2; }
        }

        #endregion


        /// <summary>
        /// Loads object and member name data for Language. LangObjFile, LangMemFile, Language and
        /// ObjInstData should be set before this call.
        /// </summary>
        public void InitLanguage()
        {
            _lang.SetQueryObjectNameData(LangObjFile, _oid, Language);
            _lang.SetQueryMemberNameData(LangMemFile, _otd, Language);
        }

        /// <summary>
        /// The same communication object goes to all three wrappers. _com is null if the object is
        /// not a RainbowCommunication.
        /// </summary>
        public void SetInterface(object oCom)
        {
            _archive.SetInterface(oCom);
            _obh.SetInterface(oCom);
            _info.SetInterface(oCom);
            _com = oCom as RainbowCommunication;
        }

        /// <summary>
        /// The provider gets a full path under the current directory, while table creation uses the
        /// name as given in its connection string. With the default name and current directory
        /// D:\work, the provider opens D:\work\ZalnovioSQLDatabase.SQLite.
        /// </summary>
        public void setDatabase(string databaseName = "ZalnovioSQLDatabase.SQLite")
        {
            string dBLocation = Environment.CurrentDirectory + "\\" + databaseName;
            dbCon = new DatabaseProvider(dBLocation, false, null);
            DatabaseProvider.CreateArchiveSQLiteTablesM1(string.Format("Data source = {0};Version=3", databaseName));
        }

        #region Archive

        #region Event handlers

        /// <summary>
        /// Logs the outcome, and every Result value clears currentDatapointRead, so no later
        /// progress event can attach to the finished datapoint.
        /// </summary>
        private void ArchiveReadValuesFinished2(int Result, String ErrorText,
                                        String ObjId, int MemberId, int NumberOfValues, Int16 State)
        {
            Console.WriteLine("ArchiveReadValuesFinished2");
            Console.WriteLine("Object id is       :" + ObjId);
            Console.WriteLine("Member id is       :0x" + MemberId.ToString("X4"));
            Console.WriteLine("Number of values is:" + NumberOfValues);
            Console.WriteLine("Result is          :" + Result);
            Console.WriteLine("State is           :" + State);
            Console.WriteLine("Error text is      :" + ErrorText);
            Console.WriteLine("");

            switch ((ReadValuesConstants)Result)
            {
                case ReadValuesConstants.Finished:
                    currentDatapointRead = null;
                    break;
                case ReadValuesConstants.Error:
                    currentDatapointRead = null;
                    break;
                case ReadValuesConstants.Unlimited:
                    currentDatapointRead = null;
                    break;
                default:
                    currentDatapointRead = null;
                    break;
            }
        }

        /// <summary>
        /// Stores one archived value for the current datapoint. The value is skipped when
        /// DatapointValue.Check finds a stored value with the same datapoint id and timestamp.
        /// </summary>
        private void ArchiveReadValuesProgress2(String ObjId, int MemberId, DateTime TimeStamp, ref object Value,
                                                   int SequenceNumber, int Index, short Type, short Status, int Counter)
        {
            Console.WriteLine(".");
            if (!DatapointValue.Check(dbCon, currentDatapointRead.Id, TimeStamp))
            {

                DatapointValue dp = new DatapointValue();
                dp.Value = Value is String ? ConvertString.ToDouble(Value.ToString(), 0.0) : Convert.ToDouble(Value);
                dp.Timestamp = TimeStamp;

                // The raw type and status shorts are cast straight to the enums, without range
                // checks.
                dp.Type = (ArchiveValueTypeEnum)Type;
                dp.SequenceNumber = (uint)SequenceNumber;
                dp.State = (ArchiveValueStatusEnum)Status;

                try
                {
                    // A failed insert is swallowed, so one bad value does not stop the rest of the
                    // read.
                    dp.Insert(dbCon, currentDatapointRead.Id);
                }
                catch(Exception exc)
                {
                    // do not need duplicate 
                }
            }
        }

        private void ArchiveReadValuesStarted(String ObjId, int MemberId, DateTime TimeStart, DateTime TimeEnd, int AutoStoreCycle, int TotalNumberOfValues)
        {
            // Fetched first because the update method, COV, stop-when-full flag and start time
            // below come from this info, not from the event arguments.
            _archiveInfo = _archive.GetInfo2(ObjId, MemberId);
            Console.WriteLine("ArchiveReadValuesStarted");
            Console.WriteLine("Object id is       :" + ObjId);
            Console.WriteLine("Member id is       :0x" + MemberId.ToString("X4"));
            Console.WriteLine("Number of values is:" + TotalNumberOfValues);
            Console.WriteLine("AutoStoreCycle is  :" + AutoStoreCycle);
            Console.WriteLine("TimeStart is       :" + TimeStart);
            Console.WriteLine("TimeEnd is         :" + TimeEnd);
            Console.WriteLine("");

            string objMemId;
            // Combines the object id and member id into the single key used for the database
            // lookup and the live member reads.
            ObjectId.Build(out objMemId, ObjId, (ushort)MemberId);

            ArchiveDatapoint adp = new ArchiveDatapoint();

            adp.ObjectMemberId = objMemId;
            adp.EndDate = TimeEnd;
            adp.AutoStoreCycle = (uint)AutoStoreCycle;
            adp.TotalNumberOfValues = TotalNumberOfValues;
            // Reads the member live whatever bOnline is, so the target must be connected.
            adp.Dimension = GetDatapointDimensionM1(objMemId);
            adp.EngineeringUnit = GetCurrentEngUnit();
            adp.Description = GetDatapointDescriptionM1(objMemId);
            adp.UpdateMethod = (ArchiveUpdateMethodEnum)Convert.ToUInt16(_archiveInfo.UpdateMethod);
            adp.COV = _archiveInfo.COV;
            // The archive's stop-when-full flag is stored as the buffer update method, after
            // conversion through UInt16.
            adp.BufferUpdateMethod = (ArchiveBufferUpdateMethodEnum)Convert.ToUInt16(_archiveInfo.StopWhenFull);
            // StartDate comes from the archive info, while EndDate comes from the event's TimeEnd.
            adp.StartDate = _archiveInfo.TimeStart;


            // The row is inserted only when the key is new. Either way GetByObjectId reloads it,
            // so adp carries the database Id that progress events need.
            if (!adp.CheckObjectId(dbCon))
            {
                InsertNewDatapoint(adp);
            }
            adp.GetByObjectId(dbCon);
            currentDatapointRead = adp;
        }

        private void InsertNewDatapoint(ArchiveDatapoint adp)
        {
           // Passes 0 where the CreateNewDatapoint overloads pass a configuration id.
           adp.InsertM2(dbCon, 0);
        }

        /// <summary>
        /// Completes an existing datapoint with dimension and unit, using the branch of
        /// GetDatapointDimension chosen by bOnline, then inserts it under iIdConfig.
        /// </summary>
        private void CreateNewDatapoint(ArchiveDatapoint adp, int iIdConfig)
        {
            adp.Dimension = GetDatapointDimension(adp.ObjectMemberId);
            adp.EngineeringUnit = (Byte)GetCurrentEngUnit();
            adp.Insert(dbCon, iIdConfig);
        }

        private ArchiveDatapoint CreateNewDatapoint(string objMemId, int iIdConfig, string strDim, Byte byEngUnit)
        {
            ArchiveDatapoint adp = new ArchiveDatapoint();
            adp.ObjectMemberId = objMemId;
            // ObjectType and MemberId are read from adp after ObjectMemberId is set, both here and
            // for UpdateMethod.
            adp.Description = GetDatapointDescription(adp.ObjectMemberId, string.Empty);
            adp.Dimension = strDim;
            adp.EngineeringUnit = byEngUnit;
            adp.UpdateMethod = GetDatapointUpdateMethod(adp.ObjectType, adp.MemberId);
            adp.Insert(dbCon, iIdConfig);
            return adp;
        }

        /// <summary>
        /// Resolves the unit mode. Default becomes Metric. Enable reads the boolean member offline
        /// from _oid or live from the object handler. For example, a live read returning true gives
        /// Imperial. A non-boolean result keeps Enable, and any other mode is returned unchanged.
        /// </summary>
        private Int16 GetCurrentEngUnit()
        {
            object tmp;
            EngUnit engUnit = (EngUnit)sEngUnit;
            switch (engUnit)
            {
                case EngUnit.Default:
                    engUnit = EngUnit.Metric; // set metric if default not used
                    break;
                case EngUnit.Enable:
                    if (!bOnline)
                    {
                        tmp = _oid.FindValue(EngUnitId, -1);
                    }
                    else
                    {
                        object dd = null;
                        tmp = _obh.ReadMember(EngUnitId, -1, ref dd);
                         
                        // The read state returned in dd is passed to ErrorFromState with the
                        // current language.
                        _info.ErrorFromState(Convert.ToInt32(dd), Language);
                    }
                    if (tmp is Boolean) engUnit = (Boolean)tmp ? EngUnit.Imperial : EngUnit.Metric;
                    break;
            }

            return (Int16)engUnit;
        }

        /// <summary>
        /// Returns "-" unless the member is an enum-text type, in which case its EnumText is
        /// returned. Exceptions also give "-".
        /// </summary>
        private string GetDatapointDimension(string strObjMemberId)
        {
            string strRet = "-";
            try
            {
                RainbowMemberInstanceData member = null;
                // A live read is used only when online with the Default unit mode; otherwise the
                // offline collection is searched if present.
                if (bOnline && sEngUnit == (Int16)EngUnit.Default)
                {
                    member = ReadObject(strObjMemberId).FindEx(strObjMemberId, -1) as RainbowMemberInstanceData;
                }
                else if (_oid != null)
                {
                    member = _oid.FindEx(strObjMemberId, -1) as RainbowMemberInstanceData;
                }
                if (member != null)
                {
                    if (member.EnumType == (Int16)RainbowMemberEnumType.RMT_EnumText)
                    {
                        strRet = member.EnumText;
                    }
                }
            }
            catch (Exception exc)
            {
            }
            return strRet;
        }
        /// <summary>
        /// Same result rules as GetDatapointDimension, but always reads live and logs exceptions
        /// instead of ignoring them.
        /// </summary>
        private string GetDatapointDimensionM1(string strObjMemberId)
        {
            string strRet = "-";
            try
            {
                RainbowMemberInstanceData member = null;  
                member = ReadObject(strObjMemberId).FindEx(strObjMemberId, -1) as RainbowMemberInstanceData;
                if (member != null)
                {
                    if (member.EnumType == (Int16)RainbowMemberEnumType.RMT_EnumText)
                    {
                        strRet = member.EnumText;
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Exception:" + exc);
            }
            return strRet;
        }

        /** Get object collection with data. remember for this test is only one member*/
        public IRainbowObjectInstanceDataCollection2 ReadObject(string strObjMemberId)
        {
            object zom = null;
            object objTypeCollect = _otd;
            // _otd is passed through a local, so any collection returned by reference stays in
            // objTypeCollect and _otd is not replaced.
            IRainbowObjectInstanceDataCollection2 objInstColl = _obh.ReadObjectSecurity(strObjMemberId,
                false,
                Language,
                ref objTypeCollect,
                SecurityLevel,
                (RainbowUnitSystemType_t)sEngUnit,
                ref zom) as IRainbowObjectInstanceDataCollection2;
            // The security-read state returned in zom is passed to ErrorFromState before the
            // collection is returned.
            _info.ErrorFromState(Convert.ToInt32(zom), Language);
            return objInstColl;
        }

        // return description
        string GetDatapointDescription(string strObjId, string name)
        {
            string description = string.Empty;
            ArchiveDatapoint adp = new ArchiveDatapoint();
            adp.ObjectMemberId = strObjId;
            if (dbCon != null && adp.GetByObjectId(dbCon))
            {
                description = adp.Description;
            }
            if (String.IsNullOrEmpty(description))
            {
                description = GetObjectDescription(strObjId);
                if (description.Length > 0)
                    description += ":" + GetMemberDescription(adp.ObjectType, adp.MemberId);
            }
            if (!string.IsNullOrEmpty(name))
            {
                description += " (" + name + ")";
            }
            return description;
        }

        /// <summary>
        /// description is still empty at the check, so the database is never consulted. The text is
        /// always built from object handler texts.
        /// </summary>
        string GetDatapointDescriptionM1(string strObjMemberId, string name="")
        {
            string description = string.Empty;
            ArchiveDatapoint adp = new ArchiveDatapoint();
            adp.ObjectMemberId = strObjMemberId;
            if (string.IsNullOrEmpty(description))
            {
                description = GetObjectDescriptionM1(strObjMemberId);
                if (description.Length > 0)
                    description += ":" + GetMemberDescriptionM1(adp.ObjectType, adp.MemberId);
            }
            if (!string.IsNullOrEmpty(name))
            {
                description += " (" + name + ")";
            }
            return description;
        }

        // return description
        private string GetObjectDescriptionM1(string objectMemberID)
        {
            string retVal = string.Empty;
            // The text comes from the object handler, but only when _lang is set; otherwise an
            // empty string is returned.
            if (_lang != null)
            {
                object unUsed = 0; // not used at the moment.
                retVal = _obh.GetText(objectMemberID, (int)RainbowMemberTextType.RMTT_ObjectDescr, Language, ref unUsed);
                if (retVal == null) retVal = string.Empty;
            }
            return retVal;
        }


        // return description
        private string GetObjectDescription(string objectID)
        {
            string retVal = string.Empty;
            if (_lang != null)
            {
                // Service mode asks the object handler; otherwise the language data is queried
                // with the object id prefixed by "!".
                if (_bService)
                {
                    object unUsed = 0; // not used at the moment.
                    retVal = _obh.GetText(objectID, (int)RainbowMemberTextType.RMTT_ObjectDescr, Language,
                        ref unUsed);
                }
                else
                {
                    retVal = _lang.QueryObjectName("!" + objectID);
                }
                if (retVal == null) retVal = string.Empty;
            }
            return retVal;
        }


        /// Gets a description text
        /// <param name="wObjType">object type</param>
        /// <param name="memberID">member identification</param>
        /// <returns>the description</returns>
        private string GetMemberDescription(UInt16 wObjType, UInt16 memberID)
        {
            string retVal = string.Empty;
            if (_lang != null)
            {
                retVal = _lang.QueryMemberName(wObjType, memberID);
                if (retVal == null) retVal = string.Empty;
            }
            return retVal;
        }

         /// <summary>
         /// Fetches the object type description on each call, then looks up the member by type and
         /// id. The result is empty when the member is not found or its name is null.
         /// </summary>
         private string GetMemberDescriptionM1(UInt16 wObjType, UInt16 memberID)
        {
            RainbowObjectTypeDescriptionCollection otd =
           _obh.GetObjectTypeDescription(wObjType) as RainbowObjectTypeDescriptionCollection;

            object tmp = wObjType;
            RainbowMemberDescription member = ((IRainbowObjectTypeDescriptionCollection2)otd).FindEx(ref tmp, memberID);
            string description = string.Empty;
            if (member != null)
            {
                description = (string)member.Name;
                if (description == null) description = string.Empty;
            }
            return description;
        }

        // check if archive is available on target
        bool IsArchiveAvailabeOnTarget()
        {
            // Any exception, including a failed probe, leaves the result false.
            bool retVal = false;
            try
            {
                if (_archive.IsBusy()) // busy is ok -> is avilable
                    return true;

                _archive.GetInfo2("0x10 0x1", 6); // ask for archives object and access (archive spy type) to archive. To check if is available.
                retVal = true;
            }
            catch (Exception exc)
            {
            }
            return retVal;
        }

        /// <summary>
        /// Maps the member's COV type to an update method. RCOV_NO gives Cycle. Any other type, and
        /// also a member missing from _otd, gives COV.
        /// </summary>
        ArchiveUpdateMethodEnum GetDatapointUpdateMethod(UInt16 wObjType, UInt16 wMemId)
        {
            object tmp = wObjType;
            RainbowMemberDescription member = _otd.FindEx(ref tmp, wMemId);
            if (member != null && member.COVType == RainbowCOV_t.RCOV_NO) return ArchiveUpdateMethodEnum.Cycle; // we assume if COV type is no, is cycle
            return ArchiveUpdateMethodEnum.COV; // we assume if cov type is different than no, is COV
        }

        #endregion

        #endregion


        /**
         * service mode
         * */
        bool _bService = false;
        /// <summary>
        /// Effective online flag. A true request is kept only if the target archive answers.
        /// </summary>
        bool bOnline;
        /// <summary>
        /// online or offline trend
        /// </summary>
        public bool Online
        {
            // false is stored directly, while true is replaced by the result of the availability
            // check.
            set
            {
                bOnline = value;
                if(bOnline)
                {
                    bOnline = IsArchiveAvailabeOnTarget();
                }
            }
        }

        /// <summary>
        /// engineering unit mode used when reading members.
        /// </summary>
        public int EngineeringUnit
        {
            set
            {
                // Convert.ToInt16 throws OverflowException for values outside the Int16 range, so
                // the previous mode is kept.
                this.sEngUnit = Convert.ToInt16(value);
            }
        }
    }
}
