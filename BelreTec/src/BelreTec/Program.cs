/*
 * Main only starts a WPF application and runs one window until it closes. The other static
 * routines are separate console experiments against a building-automation device, its archive
 * database and a local SQLite file. Each routine builds a connection through ArchiveControl or the
 * Communication helper, then reads members, type descriptions, a node tree, archived values or one
 * Datapoint row. It prints what it gets and disconnects at the end. The OArch_ and OHier_ methods
 * have the shape of archive and hierarchy callbacks: they log their arguments to the console or a
 * fixed text file, some signal a named event through a scripting object, and several always end by
 * throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Windows;
using RAINBOWCOMHANDLERLib;
using RAINBOWOBJECTHANDLERSRVLib;
using RAINBOWUTILITYSRVLib;
using Microsoft.Win32;

using System.Data;
using System.Data.SQLite;
using RainbowData;

namespace BelreTec
{
    /// <summary>
    /// Holds the entry point and a set of independent routines; no fields are shared, so every
    /// routine builds and tears down its own connection objects.
    /// </summary>
    class Program
    {
        /// <summary>
        /// WPF needs the UI thread to be a single-threaded apartment, and the COM components used
        /// by the other routines are also created on this thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Application App = new System.Windows.Application();

            // Run blocks and pumps messages until the application shuts down, so Main returns only
            // after the window has closed.
            App.Run(new SimpleDemo.MainWindow4());
        }

        /// <summary>
        /// Connects, asks the object handler for the type description hierarchy for language 16,
        /// looks up one member description in it, prints its name and, after a key press,
        /// disconnects.
        /// </summary>
        public static void readMemberDescription()
        {
            string exeFolder = Environment.CurrentDirectory;
            string filename = @"ZalnovioSQLDatabase02.SQLite";
            string mDbFile = exeFolder + "\\" + filename;
            string mSQLiteCStrA = String.Concat("Data source = ", filename, ";Version=3");

            ArchiveControl myArchive = new ArchiveControl();
            // The database is given by bare file name, while the three interface properties below
            // are set on _com before that same object is passed to SetInterface and before Connect
            // is called.
            myArchive.setDatabase("Tellania.SQLite");
            myArchive._com.InterfaceParameter = "203.0.113.10";
            myArchive._com.InterfaceType = "TCP";
            myArchive._com.TargetType = 0;
            myArchive.SetInterface(myArchive._com);
            myArchive.Language = 1;
            myArchive._com.Connect(false);

            // The explicit cast to this interface fails with InvalidCastException if _obh does not
            // support it, so a different handler object would stop the routine here.
            IRainbowObjectHandler5 myObjectHandler = (IRainbowObjectHandler5)myArchive._obh;
            int LngId = 16;
            bool ChildLimit = false;
            // Type.Missing marks the optional by-ref argument as omitted when passed to the COM
            // method.
            object InfoObjTypes = Type.Missing;

            // With the as operator, a result of any other type becomes null, and the FindEx call
            // below would then throw NullReferenceException.
            RainbowObjectTypeDescriptionCollection ObjectHierarchy = myObjectHandler.GetObjectTypeDescription(LngId, ChildLimit, ref InfoObjTypes) as RainbowObjectTypeDescriptionCollection;
            object IndexOrName;
            // Declared as object because FindEx takes it by ref; here it carries a boxed int.
            IndexOrName = 16;
            RainbowMemberDescription memberDescription = (RainbowMemberDescription)((IRainbowObjectTypeDescriptionCollection2)ObjectHierarchy).FindEx(ref IndexOrName, 3, true);
            Console.WriteLine("MemberDescription: " + memberDescription.Name);
            // ReadKey blocks until a key is pressed, so the connection stays open while the output
            // is read and Disconnect runs only afterwards.
            Console.ReadKey();
            // Disconnect 
            myArchive._com.Disconnect(false);
        }

        /// <summary>
        /// Reads one member instance by its id string and prints its enum type and enum text, then
        /// disconnects after a key press; it uses no instance state despite not being static.
        /// </summary>
        public void readEnumText()
        {
            string exeFolder = Environment.CurrentDirectory;
            string filename = @"ZalnovioSQLDatabase02.SQLite";
            string mDbFile = exeFolder + "\\" + filename;
            string mSQLiteCStrA = String.Concat("Data source = ", filename, ";Version=3");


            // The nested initializer without new assigns into the _com object the constructor
            // already created, so _com must be non-null after construction or this line throws.
            var myArchive = new ArchiveControl() {

                _com = { InterfaceParameter = "192.168.1.88", InterfaceType = "TCP", TargetType = 0 }
};

            myArchive.setDatabase("ZalnovioSQLDatabase02.SQLite");
            myArchive.SetInterface(myArchive._com);
            myArchive.Language = 1;

            myArchive._com.Connect(false);

            // ReadObject and FindEx receive the same id string; if FindEx returns something other
            // than member instance data, the as cast yields null and the next line throws.
            RainbowMemberInstanceData memData = myArchive.ReadObject("0x10 0x1 0x2").FindEx("0x10 0x1 0x2", -1, true)
                as RainbowMemberInstanceData;

            Console.WriteLine("archMID:EnumType: " + memData.EnumType);
            Console.WriteLine("archMID:EnumText: " + memData.EnumText);

            Console.ReadKey();
            myArchive._com.Disconnect(false);
        }
        /// <summary>
        /// Builds a datapoint key, opens the local SQLite database through DatabaseProvider,
        /// selects the matching Datapoint row and copies its columns into an ArchiveDatapoint,
        /// printing each field.
        /// </summary>
        public static void functionReadfromDatabase()
        {
           
            string exeFolder = Environment.CurrentDirectory;
            string filename = @"ZalnovioSQLDatabase02.SQLite";
            string mDbFile = exeFolder + "\\" + filename;
            string mSQLiteCStrA = String.Concat("Data source = ", filename, ";Version=3");

            // Uses the full path built from the current directory, so the result depends on where
            // the process was started, not where the executable lives.
            var myDb = new DatabaseProvider(mDbFile, false, null);

            string objectMemberIdA;
            {
                // Build writes the member id string into the out variable from the object id text
                // and the number given.
                ObjectId.Build(out objectMemberIdA, "0x10 0x1", 2);
            }

            ArchiveDatapoint mDatapointA = new ArchiveDatapoint();
            // The query parameters below are taken from ObjectType, ObjectUniqueId and MemberId,
            // so they depend on what setting ObjectMemberId fills in.
            mDatapointA.ObjectMemberId = objectMemberIdA;

            Console.WriteLine("datapoint" + mDatapointA.Id);
            Console.WriteLine("datapoint" + mDatapointA.ObjectId);
            Console.WriteLine("datapoint" + mDatapointA.ObjectUniqueId);
            
            SQLiteConnection mDb = myDb.Connection;
            Console.WriteLine("db.connection" + mDb.ConnectionString);
            bool flag = false;
            // A row matches only when all three key columns equal the bound values; parameters
            // keep the values out of the SQL text.
            using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM Datapoint WHERE (ObjectType = @ot) AND (UniqueId = @ui) AND (MemberId = @mi)", mDb))
            {
                // Bind parameters
                //parametrizovany dotaz
                command.Parameters.AddWithValue("@ot", (short)mDatapointA.ObjectType);
                // The unique id is unsigned but stored signed; in the default unchecked context a
                // value of 3000000000 is bound as -1294967296, and the (uint) cast on read turns
                // it back into 3000000000.
                command.Parameters.AddWithValue("@ui", (int)mDatapointA.ObjectUniqueId);
                command.Parameters.AddWithValue("@mi", (short)mDatapointA.MemberId);
                Console.WriteLine("1111");
                // Read data
                using (SQLiteDataReader dbReader = command.ExecuteReader())
                {
                    // Only the first matching row is read; with no match the datapoint keeps its
                    // initial values and none of the field lines are printed.
                    if (dbReader.Read())
                    {
                        // Columns are read by position from SELECT *, so the table must keep this
                        // order of 14 columns (indices 0 to 13); reordering or inserting a column
                        // shifts every later read.
                        int column = 0;

                        mDatapointA.Id = dbReader.GetInt32(column++);
                        mDatapointA.ObjectType = (ushort)dbReader.GetInt16(column++);
                        mDatapointA.ObjectUniqueId = (uint)dbReader.GetInt32(column++);
                        mDatapointA.MemberId = (ushort)dbReader.GetInt16(column++);
                        // A NULL in a column read with a typed getter such as GetString makes the
                        // getter throw instead of returning a default.
                        mDatapointA.Description = dbReader.GetString(column++);
                        mDatapointA.COV = dbReader.GetFloat(column++);
                        // Read as a signed 16-bit value and then cast to uint, so a stored -1
                        // becomes 4294967295.
                        mDatapointA.AutoStoreCycle = (uint)dbReader.GetInt16(column++);
                        mDatapointA.Dimension = dbReader.GetString(column++);
                        // The stored byte is reinterpreted as signed, so 255 becomes -1 and 200
                        // becomes -56.
                        mDatapointA.EngineeringUnit = (sbyte)dbReader.GetByte(column++);
                        // Dates are stored as OLE Automation day counts, where the fractional part
                        // is the time of day; a fraction of 0.25 gives 06:00 on that day.
                        mDatapointA.StartDate = DateTime.FromOADate(dbReader.GetDouble(column++));
                        mDatapointA.EndDate = DateTime.FromOADate(dbReader.GetDouble(column++));
                        // Casting a byte to an enum does no range check, so an undefined stored
                        // value is kept and prints as its number.
                        mDatapointA.UpdateMethod = (ArchiveUpdateMethodEnum)dbReader.GetByte(column++);
                        mDatapointA.BufferUpdateMethod = (ArchiveBufferUpdateMethodEnum)dbReader.GetByte(column++);
                        // The last column uses the index without incrementing it, since no further
                        // column is read.
                        mDatapointA.ItemChecked = dbReader.GetBoolean(column);
                        Console.WriteLine("datapoint.Id:=" + mDatapointA.Id);
                        Console.WriteLine("datapoint.ObjectType:=" + mDatapointA.ObjectType);
                        Console.WriteLine("datapoint.ObjectUniquieId:=" + mDatapointA.ObjectUniqueId);
                        Console.WriteLine("datapoint.MemberId:=" + mDatapointA.MemberId);
                        Console.WriteLine("datapoint.Description:=" + mDatapointA.Description);
                        Console.WriteLine("datapoint.COV:=" + mDatapointA.COV);
                        Console.WriteLine("datapoint.AutoStoreCycle:=" + mDatapointA.AutoStoreCycle);
                        Console.WriteLine("datapoint.Dimension:=" + mDatapointA.Dimension);
                        Console.WriteLine("datapoint.EngineeringUnit:=" + mDatapointA.EngineeringUnit);
                        Console.WriteLine("datapoint.StartDate:=" + mDatapointA.StartDate);
                        Console.WriteLine("datapoint.EndDate:=" + mDatapointA.EndDate);
                        Console.WriteLine("datapoint.UpdateMethod:=" + mDatapointA.UpdateMethod);
                        Console.WriteLine("datapoint.BufferUpdateMethod:=" + mDatapointA.BufferUpdateMethod);
                        Console.WriteLine("datapoint.ItemChecked:=" + mDatapointA.ItemChecked);
                    }

                }
                Console.WriteLine("flag" + flag);
            }

        }

        /// <summary>
        /// Connects and asks the archive component to read stored values for a fixed date range,
        /// then waits for a key press before disconnecting.
        /// </summary>
        public static void functionReadArchive()
        {
            //This function read values from archived file
            var myArchive = new ArchiveControl() { _com = { InterfaceParameter = "203.0.113.10", InterfaceType = "TCP", TargetType = 0 } };
            // The interface is configured before Connect, as in the other ArchiveControl routines.
            myArchive.setDatabase("SQL_Tellania_Sprint1.SQLite");
            myArchive.SetInterface(myArchive._com);
            //Datum a cas
            DateTime mDateTimeStart = new DateTime(2017, 1, 23);
            DateTime mDateTimeEnd = new DateTime(2017, 2, 10);
            
            //Connection to device
            myArchive._com.Connect(false);

            //Read values, 
            myArchive._archive.ReadValues2("", "|;", mDateTimeStart, mDateTimeEnd, 0);
            // This message is printed when ReadValues2 returns, not through any callback; the key
            // wait below keeps the connection open while the read continues or its results are
            // inspected.
            Console.WriteLine("Read values from archived finished");
            Console.ReadKey();
            // Disconnec
            myArchive._com.Disconnect(false);

        }
        /// <summary>
        /// Returns true only when the registry value exists under the local machine key, is stored
        /// as a 32-bit number and is non-zero.
        /// </summary>
        static bool CheckTimerRead()
        {
            bool mFlagValuesInTime = false;

            // OpenSubKey with one argument opens the key read-only, and it returns null when the
            // key is missing, which gives false.
            RegistryKey rkey = Registry.LocalMachine.OpenSubKey(@"Software\SBT\RainbowScope");
            if (rkey != null)
            {
                object regValue = rkey.GetValue("EnableArchiveRead");

                // A DWORD value comes back as int; a QWORD comes back as long and a string value
                // as string, and both of those leave the flag false.
                if (regValue != null && regValue is int)
                {
                    // A stored DWORD of 0xFFFFFFFF comes back as int -1, and Convert.ToUInt32
                    // throws OverflowException for it instead of returning true.
                    mFlagValuesInTime = Convert.ToUInt32(regValue) != 0;
                }
            }
            return mFlagValuesInTime;
        }
        /// <summary>
        /// Rebuilds a node tree from an XML file, prints it to the console and writes the same tree
        /// as text next to the XML file.
        /// </summary>
        public static void readNodeDataFromXml()
        {
            Console.WriteLine("01_Start programu");

            Node NodeVariable = new Node();
            // The folder and the file name are passed separately; each file name carries its own
            // leading backslash.
            Node NodeVariable2 = Node.DeserializeXmlTree(NodeVariable, "C:\\Users\\USER\\Documents", "\\ScopeTree.xml");
            Node.PrintTree(NodeVariable2);

            Node.PrintTreeToFile(NodeVariable2, "C:\\Users\\USER\\Documents", "\\ScopeTree.txt");
        }

        /// <summary>
        /// Writes three fixed lines to WriteLines.txt in the user's documents folder.
        /// </summary>
        public static void printDataToFile()
        {
            string[] lines = { "First line", "Second line", "Third line" };


            // Personal maps to the user's documents folder; this StreamWriter constructor creates
            // the file or overwrites an existing one, and the using block flushes and closes it.
            using (StreamWriter outputFile = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\WriteLines.txt"))
            {
                foreach (string line in lines)
                    outputFile.WriteLine(line);
            }
        }

        /// <summary>
        /// Opens an IP communication, attaches an object handler to it, reads the root object
        /// through the Communication helper and disconnects.
        /// </summary>
        public static void readData()
        {
            Console.WriteLine("01_Start programu");
            Communication mReadData = new Communication();

            Console.WriteLine("02_zjisteni parametru interface");
            string mInterfaceParameter = "203.0.113.20";
            string mInterfaceType = "62046";

            Console.WriteLine("03_Pripojeni komunikacniho interface");
            // The second argument is passed as the interface type parameter of CreateIPCOM, as in
            // the other Communication routines.
            RainbowCommunication myCommunication = mReadData.CreateIPCOM(mInterfaceParameter, mInterfaceType);

            Console.WriteLine("04_Prirazeni komunikacni vrstvy object handleru");
            RainbowObjectHandler myObjectHandler = mReadData.ConnectObjectHandler(myCommunication);

            mReadData.readRootObject(myObjectHandler);

            Console.WriteLine("05_Vycteni zdroju");

            Console.WriteLine("06_Ukonceni systemovych prostredku");

            // Disconnect is not in a finally block, so an exception in the reads above leaves the
            // connection open.
            myCommunication.Disconnect(false);
        }
        /// <summary>
        /// Same connection steps as readData, but walks the object nodes through readObjectsNode
        /// with false as its last argument.
        /// </summary>
        public static void readNodeData()
        {
            Console.WriteLine("01_Start programu");
            Communication mReadNodeData = new Communication();

            Console.WriteLine("02_zjisteni parametru interface");
            string mInterfaceParameter = "203.0.113.20";
            string mInterfaceType = "62046";

            Console.WriteLine("03_Pripojeni komunikacniho interface");
            RainbowCommunication myCommunication = mReadNodeData.CreateIPCOM(mInterfaceParameter, mInterfaceType);

            Console.WriteLine("04_Prirazeni komunikacni vrstvy object handleru");
            RainbowObjectHandler myObjectHandler = mReadNodeData.ConnectObjectHandler(myCommunication);
            Console.WriteLine("05_Vycteni zdroju");

            mReadNodeData.readObjectsNode(myCommunication, myObjectHandler, false);


            Console.WriteLine("06_Ukonceni systemovych prostredku");
            myCommunication.Disconnect(false);
        }
        /// <summary>
        /// Handles the end of an archive read: Result 0 with a non-empty ObjectId logs that member
        /// and its value count to the file and the console. Result 0 with an empty ObjectId, Result
        /// 1 and any other code print a line and set the ReadArchiveFin event.
        /// </summary>
        static void OArch_ReadValuesFinished21(int Result, string ErrorText, string ObjectId, int MemberId, int NumberOfValues, Int16 State)
        {
            Console.WriteLine("OArch_ReadValuesFinished21");
            // The directory must already exist, or CreateText throws DirectoryNotFoundException.
            string mfilepath = "c:\\temp\\MyArchive.txt";

            RainbowScripting smallScriptA = new RainbowScripting() as RainbowScripting;
            // Hex without padding, so MemberId 10 gives "0xA" and 255 gives "0xFF".
            string memberId = ObjectId + " 0x" + MemberId.ToString("X");

            // CreateText truncates the file on every call, so the file only holds what this call
            // writes.
            using (System.IO.StreamWriter mFile = System.IO.File.CreateText(mfilepath))
            {
                switch (Result)
                {
                    case 0:
                        // A null ObjectId would throw here; the empty string is what selects the
                        // branch that signals completion.
                        if (ObjectId.Length > 0)
                        {
                            mFile.WriteLine("Finished: Mem=" + memberId
                            + ", Total=" + NumberOfValues);
                            Console.WriteLine("Finished: Mem=" + memberId
                            + ", Total=" + NumberOfValues);
                        }
                        else
                        {
                            Console.WriteLine("Finished: Reading.");
                            smallScriptA.SetEvent("ReadArchiveFin", false);
                        }
                        break;
                    case 1:
                        Console.WriteLine("Canceled +Mem =" + memberId);
                        smallScriptA.SetEvent("ReadArchiveFin", false);
                        break;
                    default:
                        // Result is shown in hex, so a code of 4096 prints as "0x1000".
                        Console.WriteLine("Result code:0x" + Result.ToString("X"));
                        Console.WriteLine("Error: Mem=" + memberId + ", Err=" + ErrorText);
                        smallScriptA.SetEvent("ReadArchiveFin", false);
                        break;
                }
            }
        }
        /// <summary>
        /// Logs one archived value with its timestamp, sequence number, index, type, status and
        /// counter to the console and to the log file.
        /// </summary>
        static void OArch_ReadValuesProgress21(string ObjectId, int MemberId, DateTime TimeStamp, ref object Value, int SequenceNumber,
int Index, Int16 Type, Int16 Status, int Counter)
        {
            Console.WriteLine("OArch_ReadValuesProgress21");
            string mfilepath = "c:\\temp\\MyArchive.txt";

            RainbowScripting smallScriptB = new RainbowScripting() as RainbowScripting;

            Console.WriteLine("Mem=" + ObjectId + " 0x" + MemberId.ToString("X")
                + ", Time=" + TimeStamp + ", Val=" + Value + ", No=" + SequenceNumber
                + ", Idx=" + Index + ", TT=" + Type + ", Stat=" + Status + ", Cnt=" + Counter);

            // Recreating the file here discards earlier samples, so only the most recent value
            // line remains on disk.
            using (System.IO.StreamWriter mFile2 = System.IO.File.CreateText(mfilepath))
            {
                mFile2.WriteLine("Mem=" + ObjectId + " 0x" + MemberId.ToString("X")
                + ", Time=" + TimeStamp + ", Val=" + Value + ", No=" + SequenceNumber
                + ", Idx=" + Index + ", TT=" + Type + ", Stat=" + Status + ", Cnt=" + Counter);
            }
        }
        /// <summary>
        /// Logs the start of a member read with its total value count; it also recreates the same
        /// log file, erasing any earlier content.
        /// </summary>
        static void OArch_ReadValuesStarted1(string ObjectId, int MemberId, DateTime TimeStart, DateTime TimeEnd, int AutoStoreCycle, int TotalNumberOfValues)
        {
            Console.WriteLine("ReadValuesStarted1");
            using (System.IO.StreamWriter mFile3 = System.IO.File.CreateText("c:\\temp\\MyArchive.txt"))
            {
                mFile3.WriteLine("Start: Mem=" + ObjectId + " 0x" + MemberId.ToString("X")
                + ", Num=" + TotalNumberOfValues);
                Console.WriteLine("Start: Mem=" + ObjectId + " 0x" + MemberId.ToString("X")
                + ", Num=" + TotalNumberOfValues);
            }
        }
        /// <summary>
        /// Every Result sets the ReadHierFin event after printing, and every path then reaches the
        /// throw, so the method never returns normally.
        /// </summary>
        static void OHier_ReadHierarchyFinished(int Result, string ErrorText)
        {
            RainbowScripting smallScript = new RainbowScripting() as RainbowScripting;
            switch (Result)
            {
                case 0:
                    Console.WriteLine("Finished: Reading.");
                    smallScript.SetEvent("ReadHierFin", false);
                    break;
                case 1:
                    Console.WriteLine("Canceled ");
                    smallScript.SetEvent("ReadHierFin", false);
                    break;
                default:
                    Console.WriteLine("Error " + ErrorText);
                    smallScript.SetEvent("ReadHierFin", false);
                    break;
            }
            throw new Exception("OHier_ReadHierarchyFinished expection");
        }
        /// <summary>
        /// Prints the member and hierarchy name, then always throws.
        /// </summary>
        static void OHier_ReadHierarchy1(string ObjectId, int MemberId, string HierName, bool Group, object ObjTypeDesc)
        {
            Console.WriteLine("Start: Mem=" + ObjectId + " 0x" + MemberId.ToString("X")
                 + ", Name=" + HierName);
            throw new Exception("OHier_ReadHierarchy1 expection");
        }

        /// <summary>
        /// Creates an IP communication, connects it and enumerates archive values read through a
        /// separately created web object handler, printing each value.
        /// </summary>
        public static void openCOMChannelArchivWeb()
        {
            Console.WriteLine("01_Start programu");
            Communication mTest = new Communication();

            Console.WriteLine("02_zjisteni parametru interface");
            string mInterfaceParameter = "192.168.1.88";
            string mInterfaceType = "4242";

            Console.WriteLine("03_Pripojeni komunikacniho interface");
            RainbowCommunication myCommunication = mTest.CreateIPCOM(mInterfaceParameter, mInterfaceType);

            Console.WriteLine("04_Prirazeni komunikacni vrstvy object handleru");
            // This handler is constructed on its own and is not given myCommunication in the shown
            // code.
            var myObjectHandler = new RAINBOWWEBLib.RainbowObjectHandler();
            myCommunication.Connect(false);
            // The arguments are the object member id, a separator, two empty strings, 0, -1 and
            // -1; foreach requires the returned value to be enumerable.
            foreach (var val in myObjectHandler.ReadArchiveValues("0x0010 0x00000001 0x0003", "|", "", "",0,-1,-1))
            {
                Console.WriteLine("Read arch val is :" + val);
            }
            myCommunication.Disconnect(false);
        }

        /// <summary>
        /// Connects to the device, reads a series of configuration and reference members with
        /// property 256, writes true to two of them and disconnects.
        /// </summary>
        public static void openCOMChannel()
        {
            Console.WriteLine("01_Start programu");
            Communication mTest = new Communication();

            Console.WriteLine("02_zjisteni parametru interface");
            string mInterfaceParameter = "192.168.1.88";
            string mInterfaceType = "4242";

            Console.WriteLine("03_Pripojeni komunikacniho interface");
            RainbowCommunication myCommunication = mTest.CreateIPCOM(mInterfaceParameter, mInterfaceType);

            Console.WriteLine("04_Prirazeni komunikacni vrstvy object handleru");
            RainbowObjectHandler myObjectHandler = mTest.ConnectObjectHandler(myCommunication);

            Console.WriteLine("05_Vycteni zdroju");


            Console.WriteLine("-------------------------------------------------------------");
            // ReadMember returns an object; string concatenation calls its ToString, and a null
            // result prints as an empty string.
            Console.WriteLine("Hodnota cfgStore1 je    " + myObjectHandler.ReadMember("0x2311 0x0000BB29", 256));
            Console.WriteLine("Hodnota cfgStore2 je    " + myObjectHandler.ReadMember("0x2311 0x00008B4A", 256));
            Console.WriteLine("Hodnota cfgStore3 je    " + myObjectHandler.ReadMember("0x2311 0x00009B6B", 256));



            Console.WriteLine("Hodnota cfgDX je        " + myObjectHandler.ReadMember("0x2311 0x0000A4A9", 256));

            Console.WriteLine("Hodnota cfgMaterial je  " + myObjectHandler.ReadMember("0x2302 0x000008B9", 256));

            Console.WriteLine("Hodnota cfgEnableAll je " + myObjectHandler.ReadMember("0x2302 0x0000E184", 256));
            bool hodnota;
            hodnota = true;
            // The value is printed on the line above before this write, so the console shows the
            // value as it was before the write.
            myObjectHandler.WriteMember("0x2302 0x0000E184", 256, hodnota);



            Console.WriteLine("-------------------------------------------------------------");

            // The cast from object is an unboxing or reference conversion, so it throws
            // InvalidCastException if the device returns a value of another type; this first
            // member is read and printed twice.
            Console.WriteLine("Type X1 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x000090BF", 256));
            Console.WriteLine("Type X1 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x000090BF", 256));
            Console.WriteLine("Type X2 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x0000A0DC", 256));
            Console.WriteLine("Type X3 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x0000B0FD", 256));
            Console.WriteLine("Type X4 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x0000C01A", 256));
            Console.WriteLine("Type X5 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x0000D03B", 256));
            Console.WriteLine("Type X6 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x0000E058", 256));
            Console.WriteLine("Type X7 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x0000F079", 256));
            Console.WriteLine("Type X8 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x00000196", 256));
            Console.WriteLine("Type B1 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x00007C07", 256));
            Console.WriteLine("Type B2 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x00004C64", 256));
            Console.WriteLine("Type B3 je  " + (TypeX)myObjectHandler.ReadMember("0x2302 0x00005C45", 256));

            Console.WriteLine("Config X je " + myObjectHandler.ReadMember("0x2302 0x000058BC", 256));
            // This member is read with property 18 instead of 256 and belongs to a different
            // object type.
            Console.WriteLine("Hodnota Reset je " + myObjectHandler.ReadMember("0x0020 0x00000001", 18));


            bool hodnota2;
            hodnota2 = true;
            // The Config X member printed above is written after its read, so the output again
            // shows the earlier value.
            myObjectHandler.WriteMember("0x2302 0x000058BC", 256, hodnota2);

            Console.WriteLine("-------------------------------------------------------------");
            Console.WriteLine("TOa.Ref     " + myObjectHandler.ReadMember("0x2304 0x89280BD8", 256));
            Console.WriteLine("HuOa.Ref    " + myObjectHandler.ReadMember("0x2304 0x89283AD0", 256));
            Console.WriteLine("TSu1.Ref    " + myObjectHandler.ReadMember("0x2304 0x892865BC", 256));
            Console.WriteLine("TSu2.Ref    " + myObjectHandler.ReadMember("0x2304 0x89288B6E", 256));
            Console.WriteLine("TM1.Ref     " + myObjectHandler.ReadMember("0x2304 0x892895AA", 256));
            Console.WriteLine("TM2.Ref     " + myObjectHandler.ReadMember("0x2304 0x89287B78", 256));
            Console.WriteLine("TM3.Ref     " + myObjectHandler.ReadMember("0x2304 0x8928D129", 256));
            Console.WriteLine("TM4.Ref     " + myObjectHandler.ReadMember("0x2304 0x8928B6FD", 256));
            Console.WriteLine("TM5.Ref     " + myObjectHandler.ReadMember("0x2304 0x89281CAC", 256));
            Console.WriteLine("TM6.Ref     " + myObjectHandler.ReadMember("0x2304 0x8928F27E", 256));
            Console.WriteLine("TM7.Ref     " + myObjectHandler.ReadMember("0x2304 0x8928582F", 256));
            Console.WriteLine("TM8.Ref     " + myObjectHandler.ReadMember("0x2304 0x89283DD6", 256));
            Console.WriteLine("TFR.Ref     " + myObjectHandler.ReadMember("0x2304 0x8928A106", 256));
            Console.WriteLine("TInfo.Ref   " + myObjectHandler.ReadMember("0x2308 0x89289492", 256));
            Console.WriteLine("HuR.Ref     " + myObjectHandler.ReadMember("0x2308 0x89288F78", 256));
            Console.WriteLine("Fan.Ref     " + myObjectHandler.ReadMember("0x2304 0x89288C12", 256));
            Console.WriteLine("FanRvrs.Ref " + myObjectHandler.ReadMember("0x2304 0x8928194F", 256));
            Console.WriteLine("Dmp.Ref     " + myObjectHandler.ReadMember("0x2304 0x89282CE0", 256));
            Console.WriteLine("DmpH.Ref    " + myObjectHandler.ReadMember("0x2304 0x8928C5F6", 256));
            Console.WriteLine("Hum.Ref     " + myObjectHandler.ReadMember("0x2304 0x89284C6D", 256));
            Console.WriteLine("HumEx.Ref   " + myObjectHandler.ReadMember("0x2304 0x8928D3C0", 256));
            Console.WriteLine("GasH.Ref    " + myObjectHandler.ReadMember("0x2308 0x8928AF31", 256));
            Console.WriteLine("-------------------------------------------------------------");
            Console.WriteLine("07_Ukonceni systemovych prostredku");
            // Reached only if every read and write above succeeded; any exception skips the
            // disconnect.
            myCommunication.Disconnect(false);
        }
        /// <summary>
        /// Prints the finish arguments; "X4" pads the member id to four hex digits, so 26 prints as
        /// "001A".
        /// </summary>
        static void OArch_ReadValuesFinished(int Result, string ErrorText, string ObjectId, int MemberId, int NumberOfValues)
        {
            Console.WriteLine("                      ");
            Console.WriteLine("ReadValuesFinished");
            Console.WriteLine(" Result:" + Result);
            Console.WriteLine("Error Text:" + ErrorText);
            Console.WriteLine("ObjectId:" + ObjectId);
            Console.WriteLine("MemberId:0x" + MemberId.ToString("X4"));
            Console.WriteLine("NumberNumberOfValues:" + NumberOfValues);
            Console.WriteLine("                      ");
        }

        /// <summary>
        /// Prints the object, member and sequence number, then always throws.
        /// </summary>
        static void OArch_ReadValuesProgress(string ObjectId, int MemberId, DateTime TimeStamp, ref object Value, int SequenceNumber)
        {
            Console.WriteLine("                      ");
            Console.WriteLine("RedValuesProgres");
            Console.WriteLine("ObjectID:" + ObjectId);
            Console.WriteLine("MemberId:" + MemberId);
            Console.WriteLine("SequenceNumber:" + SequenceNumber);
            Console.WriteLine("                      ");
            throw new System.Exception("Chyba v prubehu cteni hodnot");
        }

        /// <summary>
        /// Prints the read range, store cycle and total count, then always throws.
        /// </summary>
        static void OArch_ReadValuesStarted(string ObjectId, int MemberId, DateTime TimeStart, DateTime TimeEnd, int AutoStoreCycle, int TotalNumberOfValues)
        {
            Console.WriteLine("                      ");
            Console.WriteLine("ReadValuesStarted:");
            Console.WriteLine("ObjectID:" + ObjectId);
            Console.WriteLine("MemberId:0x" + MemberId.ToString("X4"));
            Console.WriteLine("TimeStart:" + TimeStart);
            Console.WriteLine("TimeEnd:" + TimeEnd);
            Console.WriteLine("AutoStoreCycle" + AutoStoreCycle);
            Console.WriteLine("TotalNumberOfValues:" + TotalNumberOfValues);
            Console.WriteLine("                      ");
            throw new System.Exception("Chyba pri startu cteni hodnot");
        }

        /// <summary>
        /// Prints every argument of the extended progress callback, then always throws.
        /// </summary>
        static void OArch_ReadValuesProgress2(string ObjectId, int MemberId, DateTime TimeStamp, ref object Value, int SequenceNumber,
            int Index, Int16 Type, Int16 Status, int Counter)
        {
            Console.WriteLine("                      ");
            Console.WriteLine("ReadValuesProgres2:");
            Console.WriteLine("ObjectID:" + ObjectId);
            Console.WriteLine("MemberId:0x" + MemberId.ToString("X4"));
            Console.WriteLine("TimeStamp:" + TimeStamp);
            Console.WriteLine("ValueProgress:" + Value);
            Console.WriteLine("SequenceNumber:" + SequenceNumber);
            Console.WriteLine("Index:" + Index);
            Console.WriteLine("Type:" + Type);
            Console.WriteLine("Status:" + Status);
            Console.WriteLine("Counter:" + Counter);
            Console.WriteLine("                      ");
            throw new System.Exception("Chyba v prubehu cteni hodnot");
        }

        /// <summary>
        /// Same branching as OArch_ReadValuesFinished21, but the event is named ReadArchFin, so a
        /// waiter on ReadArchiveFin is not released by this handler and the other way round.
        /// </summary>
        static void OArch_ReadValuesFinished2(int Result, string ErrorText, string ObjectId, int MemberId, int NumberOfValues, Int16 State)
        {
            Console.WriteLine("                      ");
            Console.WriteLine("ReadValuesFinished2");
            Console.WriteLine("Result:0x" + Result.ToString("X"));
            Console.WriteLine("Error Text:" + ErrorText);
            Console.WriteLine("ObjectId:" + ObjectId);
            Console.WriteLine("MemberId:" + MemberId);
            Console.WriteLine("NumberNumberOfValues:" + NumberOfValues);
            Console.WriteLine("State" + State);
            Console.WriteLine("                      ");

            // The as cast after new can never yield null here; one scripting object is created per
            // call to set the event.
            RainbowScripting newScriptC = new RainbowScripting() as RainbowScripting;
            switch (Result)
            {
                case 0:
                    if (ObjectId.Length > 0)
                    {
                        Console.WriteLine("One member read succesfully " + ObjectId);
                    }
                    else
                    {
                        Console.WriteLine("Finished reading");
                        newScriptC.SetEvent("ReadArchFin", false);
                    }
                    break;
                case 1:
                    Console.WriteLine("Canceled " + ObjectId);
                    newScriptC.SetEvent("ReadArchFin", false);
                    break;
                default:
                    Console.WriteLine("Error " + ObjectId);
                    newScriptC.SetEvent("ReadArchFin", false);
                    break;
            }
        }

        /// <summary>
        /// Connects, writes the root node tree to an XML file through SerializeRootNode and
        /// disconnects; the folder and file name default to the same pair that readNodeDataFromXml
        /// reads back.
        /// </summary>
        public static void readRootNodeData(string myDocPath = "C:\\Users\\USER\\Documents", string textFileName = "\\ScopeTree.xml")
        {
            Console.WriteLine("01_Start programu");
            Communication mReadNodeData = new Communication();

            Console.WriteLine("02_zjisteni parametru interface");
            string mInterfaceParameter = "203.0.113.20";
            string mInterfaceType = "62046";

            Console.WriteLine("03_Pripojeni komunikacniho interface");
            RainbowCommunication myCommunication = mReadNodeData.CreateIPCOM(mInterfaceParameter, mInterfaceType);

            Console.WriteLine("04_Prirazeni komunikacni vrstvy object handleru");
            RainbowObjectHandler myObjectHandler = mReadNodeData.ConnectObjectHandler(myCommunication);


            // The folder and file name are passed separately, matching how readNodeDataFromXml
            // passes them to DeserializeXmlTree.
            mReadNodeData.SerializeRootNode(myObjectHandler, myDocPath, textFileName);

            Console.WriteLine("06_Ukonceni systemovych prostredku");
            myCommunication.Disconnect(false);


        }
    }
}
