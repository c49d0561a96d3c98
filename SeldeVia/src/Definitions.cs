/*
 * Shared constants: file names and extensions, font names and a registry key path, UI colours,
 * object-handler error codes, and the HMI file naming scheme.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;


using RainbowData;

namespace SeldeVia
{
	/// <summary>
	/// Summary description for Definitions.
	/// </summary>
	public static class Definitions
	{
		#region Public Constants
		/// <summary>
		/// This character is reserved as the marker for modified items, so it should not appear in
		/// ordinary names.
		/// </summary>
		public const char ModifyMarker = '*'; // Reservated char
		public const string FormatFont = "Courier New";
		public const string DefaultLanguageNames = "Application,Com 1,Com 2";
		/// <summary>
		/// The page number replaces {0}, so 3 gives "Page3".
		/// </summary>
		public const string WatchPageDefaultFormat = "Page{0}";
		public const char ObjectNoExceptionNotFound = '?';
		public const string GlobalTextSourceExtension = ".xls";
		public const string GlobalTextExtension = ".csv";
		public const string WebFontFile = "Icon.tte";
		public const string WebFontBitmapFile = "Icon.euf";
		public const string FontFile = "Climatix Icon.ttf";
		public const string FontName = "Climatix Icon";
		public const string FontKeyDefault = 	"SystemDefaultEUDCFont";
		/// <summary>
		/// The backslashes are C# escapes, so the value is a single registry path with single
		/// backslashes.
		/// </summary>
		public const string FontKey = "HKEY_CURRENT_USER\\EUDC\\1252";

		#endregion
		#region Public  Static Style
		public static readonly Color InactiveColor = Color.FromArgb(0xDD, 0xDD, 0xDD);
		public static readonly Color ColorLinked = Color.Green;
		/// <summary>
		/// Alpha 0xFF makes this colour fully opaque, the same as the three-argument form used for
		/// the other colours.
		/// </summary>
		public static readonly Color ColorWriteable = Color.FromArgb(0xFF, 0xC0, 0xFF, 0xC0);
		public static readonly Color ColorNotLinked = Color.Gray;
		public static readonly Color NotFoundColor = Color.Red;
		public static readonly Color FilterColor = Color.FromArgb(0xBE, 0xD2, 0xFF);

		#endregion


		#region Public Enumerations
		/// <summary>
		/// Codes 0 to 13 run consecutively; NoLanguage uses 0x4000, well apart from that sequence.
		/// </summary>
		public enum ObjectHandlerError
		{
			Success 						= 0,
			TooMayObjects 			= 1,
			WrongObjectType			= 2,
			DoubleObjectId			= 3,
			WrongMemberId				= 4,
			WrongObjectId				= 5,
			Timeout 						= 6,
			WrongMvt						= 7,
			DoubleDeviceObject	= 8,
			DepthFm							= 9,
			CreateNotAllowed		= 10,
			MaxObjType					= 11,
			DoubleObjType				= 12,
			HeapMemory					= 13,
			NoLanguage					= 0x4000,
		}

		#endregion

		#region HMI Definitions
		/// <summary>
		/// Each group (user, system, OEM, DM) names a database, a template, a language file and a
		/// global language file. The watch-page group has no plain language file and adds a
		/// settings file and a log file.
		/// </summary>
		public static class HMI
		{
			public const string DatabaseUserFile = "HMI.mdb";
			public const string TemplateUserFile = "HMI_Templ.txt";
			public const string LanguageUserFile = "HMI_Lang.csv";
			public const string LanguageUserGlobalFile = "HMI_Lang_Global.csv";

			public const string DatabaseSystemFile = "HMI_System.mdb";
			public const string TemplateSystemFile = "HMI_System_Templ.txt";
			public const string LanguageSystemFile = "HMI_System_Lang.csv";
			public const string LanguageSystemGlobalFile = "HMI_System_Lang_Global.csv";

			public const string DatabaseOemFile = "HMI_SystemOEM.mdb";
			public const string TemplateOemFile = "HMI_SystemOEM_Templ.txt";
			public const string LanguageOemFile = "HMI_SystemOEM_Lang.csv";
			public const string LanguageOemGlobalFile = "HMI_SystemOEM_Lang_Global.csv";

			public const string DatabaseDmFile = "HMI_DM.mdb";
			public const string TemplateDmFile = "HMI_DM_Templ.txt";
			public const string LanguageDmFile = "HMI_DM_Lang.csv";
			public const string LanguageDmGlobalFile = "HMI_DM_Lang_Global.csv";

			public const string DatabaseWatchPageFile = "HMI_WP.mdb";
			public const string TemplateWatchPageFile = "HMI_WP_Templ.txt";
			public const string LanguageWatchPageGlobalFile = "HMI_WP_Lang_Global.csv";

			public const string SettingsWatchPageFile = "HMI_WP.xml";
			public const string LoggingFile = "WP_HMI.log";
			/// <summary>
			/// These formats build the same pattern for any base name: "HMI" gives "HMI.mdb",
			/// "HMI_Templ.txt", "HMI_Lang.csv" and "HMI_Lang_Global.csv", which match the user
			/// group's fixed names.
			/// </summary>
			public const string DatabaseFileFormat = "{0}.mdb";
			public const string TemplateFileFormat = "{0}_Templ.txt";
			public const string LanguageFileFormat = "{0}_Lang.csv";
			public const string LanguageGlobalFileFormat = "{0}_Lang_Global.csv";

			/// <summary>
			/// Name of the folder that holds the HMI files.
			/// </summary>
			public const string Directory = "HMI";
		}
		#endregion
	}

}
