/*
 * Manages one SQLite connection to an archive database file and builds its schema. The constructor
 * stores the path, derives a .lck lock path beside it and calls Open, which creates a missing file
 * with the M1 tables and points the connection at it. Writes call SetModified, and Save copies the
 * working file back to strDbPath only when it is modified and the connection's data source is
 * another file. Close closes the connection, saves, drops the lock when network use was allowed,
 * and deletes a differing working copy; Dispose calls Close before disposing. Static helpers
 * create tables and indexes or run script files on their own connections.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;

namespace BelreTec
{
    internal class DatabaseProvider : IDisposable
    {
        /// <summary>
        /// Opens immediately, so constructing with a path to a missing file creates that file. The
        /// lock path sits beside the database with the extension swapped, e.g. C:\data\arch.db3
        /// gives C:\data\arch.lck.
        /// </summary>
        public DatabaseProvider(String strDbPath, Boolean AllowNetwork = false, String Script = null)
        {
            this.strDbPath = strDbPath;
            this.bAllowNetwork = AllowNetwork;
            strScriptPath = Script;
            strLockPath = Path.ChangeExtension(strDbPath, ".lck");

            dbCon = new SQLiteConnection();
            Open();
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any embedded quotes so it reads as one
        /// identifier: my"tab becomes "my""tab", and null becomes the empty identifier "".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? String.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// IF NOT EXISTS leaves an existing table untouched on repeated calls; only the table name
        /// follows the argument, and the constraint name stays PK_Config.
        /// </summary>
        public static void CreateTableArchiveConfig(SQLiteConnection dbCon, string tableName = "Config")
        {
            using (var cmdCreate = new SQLiteCommand(dbCon))
            {
                // создаем таблицу Config
                cmdCreate.CommandText = "CREATE TABLE IF NOT EXISTS " + QuoteIdentifier(tableName) + "( Id INTEGER NOT NULL CONSTRAINT PK_Config PRIMARY KEY AUTOINCREMENT,Name TEXT,Version INTEGER,BackColor INTEGER,DataWindowBackColor INTEGER,AuxLinesColor INTEGER,OverviewBarsBackColor INTEGER,OverviewBarsRangeColor INTEGER,RulerColor INTEGER)";
                Console.WriteLine("Archive config:" + cmdCreate.CommandText);
                cmdCreate.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The foreign keys name Config and YScale literally, so they point at those tables
        /// whatever tableName is passed; StartDate and EndDate take REAL affinity here.
        /// </summary>
        public static void CreateTableArchiveDatapoint(SQLiteConnection dbCon, string tableName = "Datapoint")
        {
            using (var cmdCreate = new SQLiteCommand(dbCon))
            {
                // создаем таблицу Datapoint
                cmdCreate.CommandText = "CREATE TABLE IF NOT EXISTS " + QuoteIdentifier(tableName) + "( Id INTEGER NOT NULL CONSTRAINT PK_Datapoint PRIMARY KEY AUTOINCREMENT,IdConfig INTEGER CONSTRAINT FK_Datapoint_Config REFERENCES Config(Id) ON DELETE NO ACTION ON UPDATE NO ACTION,IdYScale INTEGER CONSTRAINT FK_Datapoint_YScale REFERENCES YScale(Id) ON DELETE NO ACTION ON UPDATE NO ACTION,ObjectType INTEGER,UniqueId INTEGER,MemberId INTEGER,Description TEXT,Cov REAL,AutoStoreCycle INTEGER,Dimension TEXT,EngUnit INTEGER,StartDate REAL,EndDate REAL,UpdateMethod INTEGER,BufferUpdateMethod INTEGER,Checked INTEGER)";
                Console.WriteLine("Archive datapoint:" + cmdCreate.CommandText);
                cmdCreate.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same Datapoint layout without the IdConfig and IdYScale links, with StartDate and
        /// EndDate given NUMERIC affinity.
        /// </summary>
        public static void CreateTableArchiveDatapointM1(SQLiteConnection dbCon, string tableName = "Datapoint")
        {
            using (var cmdCreate = new SQLiteCommand(dbCon))
            {
                // создаем таблицу Datapoint
                cmdCreate.CommandText = "CREATE TABLE IF NOT EXISTS " + QuoteIdentifier(tableName) + "( Id INTEGER NOT NULL CONSTRAINT PK_Datapoint PRIMARY KEY AUTOINCREMENT,ObjectType INTEGER,UniqueId INTEGER,MemberId INTEGER,Description TEXT,Cov REAL,AutoStoreCycle INTEGER,Dimension TEXT,EngUnit INTEGER,StartDate NUMERIC,EndDate NUMERIC,UpdateMethod INTEGER,BufferUpdateMethod INTEGER,Checked INTEGER)";
                Console.WriteLine("Archive datapoint:" + cmdCreate.CommandText);
                cmdCreate.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each row is one sample tied to a Datapoint row by IdDP. Time has INTEGER affinity here,
        /// so fractional values stay REAL but whole-number values are stored as integers.
        /// </summary>
        public static void CreateTableArchiveValue(SQLiteConnection dbCon, string tableName = "Value")
        {
            using (var cmdCreate = new SQLiteCommand(dbCon))
            {
                // создаем таблицу Value
                cmdCreate.CommandText = "CREATE TABLE IF NOT EXISTS " + QuoteIdentifier(tableName) + "( Id INTEGER NOT NULL CONSTRAINT PK_Value PRIMARY KEY AUTOINCREMENT,IdDP INTEGER CONSTRAINT FK_Value_Datapoint REFERENCES Datapoint(Id) ON DELETE NO ACTION ON UPDATE NO ACTION,Content REAL,Time INTEGER,Type INTEGER,State INTEGER,SeqNumber INTEGER)";
                Console.WriteLine("Archive value:" + cmdCreate.CommandText);
                cmdCreate.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Differs from CreateTableArchiveValue only in giving Time NUMERIC affinity; the column
        /// order is the one DatapointValue.Get reads by position.
        /// </summary>
        public static void CreateTableArchiveValueM1(SQLiteConnection dbCon, string tableName = "Value")
        {
            using (var cmdCreate = new SQLiteCommand(dbCon))
            {
                // создаем таблицу Value
                cmdCreate.CommandText = "CREATE TABLE IF NOT EXISTS " + QuoteIdentifier(tableName) + "( Id INTEGER NOT NULL CONSTRAINT PK_Value PRIMARY KEY AUTOINCREMENT,IdDP INTEGER CONSTRAINT FK_Value_Datapoint REFERENCES Datapoint(Id) ON DELETE NO ACTION ON UPDATE NO ACTION,Content REAL,Time NUMERIC,Type INTEGER,State INTEGER,SeqNumber INTEGER)";
                Console.WriteLine("Archive value:" + cmdCreate.CommandText);
                cmdCreate.ExecuteNonQuery();
            }
        }

        public static void CreateTableArchiveYScale(SQLiteConnection dbCon, string tableName = "YScale")
        {
            using (var cmdCreate = new SQLiteCommand(dbCon))
            {
                // создаем таблицу YScale
                cmdCreate.CommandText = "CREATE TABLE IF NOT EXISTS " + QuoteIdentifier(tableName) + "( Id INTEGER NOT NULL CONSTRAINT PK_YScale PRIMARY KEY AUTOINCREMENT,Description TEXT,Color INTEGER,RangeMin REAL,RangeMax REAL,Dimension TEXT,ScaleGroup INTEGER,ScaleColumn INTEGER,ScaleRow INTEGER,ScaleSize INTEGER,ScaleNumber INTEGER)";
                Console.WriteLine("Archive YScale:" + cmdCreate.CommandText);
                cmdCreate.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs three statements in one command. Without IF NOT EXISTS it throws on a database that
        /// already has these indexes, and it needs the IdConfig and IdYScale columns of the non-M1
        /// Datapoint layout.
        /// </summary>
        public static void CreateTableArchiveIndex(SQLiteConnection dbCon)
        {
            using (var cmdCreate = new SQLiteCommand(dbCon))
            {
                // создаем index
                cmdCreate.CommandText = "CREATE INDEX IX_Datapoint_IdConfig ON Datapoint(IdConfig);CREATE INDEX IX_Datapoint_IdYScale ON Datapoint(IdYScale);CREATE INDEX IX_Value_IdDP ON Value(IdDP);";
                cmdCreate.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only the Value index is created, and IF NOT EXISTS lets this run again on an existing
        /// database.
        /// </summary>
        public static void CreateTableArchiveIndexM1(SQLiteConnection dbCon)
        {
            using (var cmdCreate = new SQLiteCommand(dbCon))
            {
                // создаем index
                cmdCreate.CommandText = "CREATE INDEX IF NOT EXISTS IX_Value_IdDP ON Value(IdDP);";
                cmdCreate.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Opens and disposes its own connection built from strConDb, so no provider instance is
        /// needed; the indexes come last because they need the tables.
        /// </summary>
        public static void CreateArchiveSQLiteTables(String strConDb)
        {
            // открытие подключения
            Console.WriteLine(string.Format("dbCon = {0}", strConDb));

            using (var conn = new SQLiteConnection(strConDb))
            {
                conn.Open();

                // 1. Создание таблиц
                CreateTableArchiveConfig(conn, "Config");
                CreateTableArchiveYScale(conn, "YScale");
                CreateTableArchiveDatapoint(conn, "Datapoint");
                CreateTableArchiveValue(conn, "Value");
                CreateTableArchiveIndex(conn);
            }
        }

        /// <summary>
        /// This is the schema CreateDatabase applies to new files: Datapoint and Value only, with
        /// their one index.
        /// </summary>
        public static void CreateArchiveSQLiteTablesM1(String strConDb)
        {
            // открытие подключения
            Console.WriteLine(string.Format("dbCon = {0}", strConDb));

            using (var conn = new SQLiteConnection(strConDb))
            {
                conn.Open();

                // 1. Создание таблиц
                CreateTableArchiveDatapointM1(conn, "Datapoint");
                CreateTableArchiveValueM1(conn, "Value");
                CreateTableArchiveIndexM1(conn);
            }
        }

        /// <summary>
        /// Names are quoted but datatype and options are inserted verbatim: AddColumn("Value",
        /// "Flag", "INTEGER", "DEFAULT 0") runs ALTER TABLE "Value" ADD COLUMN "Flag" INTEGER
        /// DEFAULT 0. SetModified runs only if the statement succeeds.
        /// </summary>
        public void AddColumn(string tableName, String columnName, String datatype, String options)
        {
            var strCommand = "ALTER TABLE " + QuoteIdentifier(tableName) + " ADD COLUMN " + QuoteIdentifier(columnName) + " " + datatype + " " + options;
            using (var cmd = new SQLiteCommand(strCommand, dbCon))
            {
                cmd.ExecuteNonQuery();
                SetModified();
            }
        }


        /// <summary>
        /// The connection is closed before Save, so Save copies without reopening it; the flags are
        /// reset last so a later Open starts clean.
        /// </summary>
        public void Close()
        {
            if (dbCon.State == ConnectionState.Open)
            {
                dbCon.Close();
            }

            Save();

            if (bAllowNetwork && !bIsReadOnly && !String.IsNullOrEmpty(strLockPath))
            {
                // Удалить блокировку записи
                File.Delete(strLockPath);
            }

            // Файл базы был скопирован с сетевого ресурса только если путь отличается
            if (!String.IsNullOrEmpty(strDbPath) && !String.IsNullOrEmpty(WorkingPath()) && strDbPath != WorkingPath())
            {
                File.Delete(WorkingPath());
            }

            bIsReadOnly = false;
            Full = false;
        }

        /// <summary>
        /// Does nothing when the file exists; otherwise CreateFile makes an empty file and the M1
        /// tables are built over a separate connection.
        /// </summary>
        public static void CreateDatabase(string strDb, string strScript)
        {
            if (!File.Exists(strDb))
            {
                // вручную создадим базу данных 
                String strConnectionDb = String.Format("Data source = {0};Version=3", strDb);
                try
                {
                    SQLiteConnection.CreateFile(strDb);
                }
                catch (Exception)
                {
                    throw;
                }

                // 1. Создание таблиц
                CreateArchiveSQLiteTablesM1(strConnectionDb);
            }
        }

        /// <summary>
        /// Close runs before the connection is disposed because Close still reads the connection
        /// string and may copy the file.
        /// </summary>
        public void Dispose()
        {
            Close();
            dbCon.Dispose();
        }

        /// <summary>
        /// File path the connection string points at; empty when none is set.
        /// </summary>
        private string WorkingPath()
        {
            return new SQLiteConnectionStringBuilder(dbCon.ConnectionString).DataSource;
        }

        /// <summary>
        /// Runs a SQL script file line by line on its own connection. Each line is trimmed and cut
        /// at its first "--"; a line ending in ';' runs at once, otherwise lines are joined until
        /// one ends in ';'. For example "CREATE TABLE t(" then "a INTEGER);" runs "CREATE TABLE t(
        /// a INTEGER);". Text still lacking a closing ';' at the end of the file is not executed.
        /// </summary>
        public static void ExecuteScript(String strConnDb, String strScript)
        {
            using (var myConnection = new SQLiteConnection(strConnDb))
            {
                using (var myCommand = new SQLiteCommand())
                {
                    myCommand.Connection = myConnection;
                    myConnection.Open();

                    var lines = File.ReadAllLines(strScript);
                    var bInComment = false;
                    var strCommand = String.Empty;

                    foreach (var strLine in lines)
                    {
                        var strLineText = strLine.Trim();

                        // Пропуск комментариев в строке
                        int iCommentPos = strLineText.IndexOf(SqlComment, StringComparison.Ordinal);
                        if (iCommentPos >= 0)
                        {
                            strLineText = strLineText.Substring(0, iCommentPos).Trim();
                        }

                        if (!String.IsNullOrEmpty(strLineText))
                        {
                            // bInComment is true while a statement spans several lines, and
                            // strCommand holds its text so far.
                            if (bInComment)
                            {
                                // Joined lines are separated by a space, so a line break between
                                // two words keeps them apart.
                                strCommand += " " + strLineText;

                                if (strLineText.EndsWith(SqlTermChar.ToString(CultureInfo.InvariantCulture)))
                                {
                                    myCommand.CommandText = strCommand;
                                    myCommand.ExecuteNonQuery();

                                    strCommand = String.Empty;
                                    bInComment = false;
                                }
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(strLineText))
                                {
                                    if (strLineText.EndsWith(SqlTermChar.ToString(CultureInfo.InvariantCulture)))
                                    {
                                        myCommand.CommandText = strLineText;
                                        myCommand.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        strCommand = strLineText;
                                        bInComment = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public int GetColumnCount(String tableName)
        {
            int iColumnCount = -1;

            var sqlColumnCount = "SELECT count(*) FROM pragma_table_info(@nm)";

            using (var cmd = new SQLiteCommand(sqlColumnCount, dbCon))
            {
                cmd.Parameters.AddWithValue("@nm", tableName);

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        iColumnCount = reader.GetInt32(0);
                    }
                }
            }

            return iColumnCount;
        }

        /// <summary>
        /// Only the presence of the .lck file beside the database is checked.
        /// </summary>
        public bool IsLocked()
        {
            return File.Exists(strLockPath);
        }

        public bool IsModified()
        {
            return bModified;
        }

        public Boolean IsOpen()
        {
            return (dbCon.State == ConnectionState.Open);
        }

        public Boolean IsOpenReadOnly()
        {
            return dbCon.State == ConnectionState.Open && bIsReadOnly;
        }

        public DriveType DriveType { get; }

        /// <summary>
        /// Decides from the drive type of the path's root. Network or unresolved roots are
        /// read-only unless AllowNetwork is set, and then only an existing lock file makes them
        /// read-only; CD-ROM is always read-only, and fixed and removable drives are writable. With
        /// AllowNetwork true and arch.lck present on a share, the result is true.
        /// </summary>
        public static Boolean IsReadOnly(String Database, Boolean AllowNetwork = false)
        {
            Boolean bIsReadOnly = false;
            string strDb = Database;
            string strDbLock = Path.ChangeExtension(Database, ".lck");
            DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(strDb));

            switch (driveInfo.DriveType)
            {
                case DriveType.NoRootDirectory:
                case DriveType.Network:
                    return AllowNetwork ? File.Exists(strDbLock) : true;

                case DriveType.CDRom:
                    return true;

                case DriveType.Removable:
                case DriveType.Fixed:
                default:
                    return bIsReadOnly;
            }
        }

        /// <summary>
        /// Resets both flags and the connection string first, so when strDbPath is empty or no file
        /// can be created, the connection stays closed with no string and IsOpen returns false.
        /// </summary>
        public void Open()
        {
            bIsReadOnly = false;
            bModified = false;
            dbCon.ConnectionString = string.Empty;

            if (!String.IsNullOrEmpty(strDbPath))
            {
                var pathRoot = Path.GetPathRoot(Path.GetFullPath(strDbPath));
                // A root starting with two backslashes is a UNC share and is classed as Network
                // without constructing DriveInfo.
                var driveType = pathRoot.StartsWith(@"\\", StringComparison.Ordinal) ? DriveType.Network : new DriveInfo(pathRoot).DriveType;

                // A missing file gets the M1 schema here, before the connection string is built.
                if (!File.Exists(strDbPath))
                {
                    CreateDatabase(strDbPath, strScriptPath);
                }

                if (File.Exists(strDbPath))
                {
                    // The connection always points at strDbPath itself, so WorkingPath and strDbPath
                    // come from this same path.
                    dbCon.ConnectionString = String.Format("Data Source={0};Persist Security Info=False;Max Database Size=2048", strDbPath);
                }

                if (!String.IsNullOrEmpty(dbCon.ConnectionString))
                {
                    dbCon.Open();
                    // Full is cleared on every successful open and again in Close.
                    Full = false;
                }
            }
        } // Open()

        /// <summary>
        /// Close runs first, so pending changes are saved and the lock and working copy released
        /// before Open resets the flags and reconnects.
        /// </summary>
        public void Refresh()
        {
            Close();
            Open();
        }

        /// <summary>
        /// Copies the working file back to strDbPath only when something was modified and the
        /// connection's data source is a different file. An open connection is closed around
        /// File.Copy so the file is not held, then reopened so callers keep an open connection;
        /// bModified is cleared only after the copy succeeds.
        /// </summary>
        public void Save()
        {
            if ((dbCon != null) &&
                !String.IsNullOrEmpty(strDbPath) &&
                !String.IsNullOrEmpty(WorkingPath()) &&
                bModified &&
                WorkingPath() != strDbPath)
            {
                if (dbCon.State == ConnectionState.Open)
                {
                    dbCon.Close();
                    File.Copy(WorkingPath(), strDbPath, true);
                    dbCon.Open();
                }
                else
                {
                    File.Copy(WorkingPath(), strDbPath, true);
                }

                bModified = false;
            }
        }// Save()

        /// <summary>
        /// Read-only sessions never become modified, and nothing is flagged when the connection's
        /// Database equals strDbPath.
        /// </summary>
        public void SetModified()
        {
            if (!bIsReadOnly && dbCon.Database != strDbPath)
            {
                bModified = true;
            }
        }

        /// <summary>
        /// Callers run their own commands on this shared connection, which the provider still owns
        /// and disposes.
        /// </summary>
        public SQLiteConnection Connection => dbCon;
        public Boolean Full { get; set; }

        public const String DBConFormat = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Mode=Share Deny None;";
        private const String SqlConFormatRead = "Data Source={0};Persist Security Info=False;Max Database Size=2048;Temp Path={1}";
        private const String SqlConFormat = "Data Source={0};Persist Security Info=False;Max Database Size=2048;Temp Path={1}";
        /// <summary>
        /// ExecuteScript drops text from this marker to the end of a line, and a trimmed line
        /// ending in SqlTermChar completes a statement.
        /// </summary>
        private const String SqlComment = "--";
        private const Char SqlTermChar = ';';

        /// <summary>
        /// Set once by the constructor; Close deletes the lock file only when it is true.
        /// </summary>
        private readonly Boolean bAllowNetwork;
        /// <summary>
        /// Cleared in Open and Close; while true, SetModified leaves bModified false and Close
        /// keeps the lock file.
        /// </summary>
        private bool bIsReadOnly;
        /// <summary>
        /// Raised by SetModified after writes and cleared by Open and by Save after copying.
        /// </summary>
        private bool bModified;
        private readonly SQLiteConnection dbCon;
        private readonly string strDbPath = String.Empty;
        private readonly string strLockPath = String.Empty;
        private readonly string strScriptPath = String.Empty;
    }
}
