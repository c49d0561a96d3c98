/*
 * Loads and saves cached collections of object type information, object type descriptions and
 * object instance data, and shows a message label and a Cancel button while that work runs. In
 * online mode, Read and Write start asynchronous operations on a RainbowFileCache, and the results
 * come back in oCache_ReadObjectFilesFinished. In offline mode, ReadOffline loads the files
 * synchronously through RainbowData. The file-name properties hold comma-separated online and
 * offline paths. After a successful online read, the offline paths are replaced by the file names
 * that the returned collections report, so a later ReadOffline or Write uses what the last online
 * read produced. Read and Write use the file properties, Language, SecurityLevel, EngineeringUnit
 * and Online as they are set at the time of the call.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using RAINBOWOBJECTHANDLERSRVLib;

namespace SeldeVia
{
	/// <summary>
	/// control to read and write RAINBOW file cache
	/// </summary>
	public class CacheFileControl : UserControl
	{
#region control events
		/// <summary>
		/// Started and Finished carry an int code and a text; Finished gets 0 or 1 from
		/// ReadOffline, or the cache's Result after an online read.
		/// </summary>
		public event InfoEvent ControlStarted;
		public event InfoEvent ControlFinished;
		public event ErrorHandler ControlText;
		public event ErrorHandler ControlInformation;
		public event ErrorHandler ControlWarning;
		public event ErrorHandler ControlError;

		/// <summary>
		/// Each On* helper raises its event only when a handler is attached, and passes this
		/// control as the sender.
		/// </summary>
		private void OnControlStarted(int iInfo, string strInfo)
		{
			if (ControlStarted != null) {
				ControlStarted(this, iInfo, strInfo);
			}
		}

		private void OnControlFinished(int iInfo, string strInfo)
		{
			if (ControlFinished != null) {
				ControlFinished(this, iInfo, strInfo);
			}
		}

		private void OnControlText(string strText)
		{
			if (ControlText != null) {
				ControlText(this, strText);
			}
		}

		private void OnControlInformation(string strText)
		{
			if (ControlInformation != null) {
				ControlInformation(this, strText);
			}
		}

		private void OnControlWarning(string strText)
		{
			if (ControlWarning != null) {
				ControlWarning(this, strText);
			}
		}

		private void OnControlError(string strText)
		{
			if (ControlError != null) {
				ControlError(this, strText);
			}
		}
		#endregion

		private const string PropertyCategory = "Misc";
		private IContainer components;
		private TableLayoutPanel tableCache;
		private Button btnCancel;
		private Label lblMsg;
		/// <summary>
		/// True from the start of an asynchronous read or write until the finished handler runs;
		/// EnableControls uses it to show the label and the Cancel button.
		/// </summary>
		private bool bIsLoading;
		private bool bStartup;
		private bool bOnline;
		/// <summary>
		/// Remembered from Read; it makes the finished handler start a second read for the default
		/// data file, and it lets Save write files.
		/// </summary>
		private bool _bReadDefault;
		/// <summary>
		/// Passed to both reads started by one Read call, and cleared once a read succeeds.
		/// </summary>
		private bool _bForceRead;

		/// <summary>
		/// The online paths are handed to the cache for online reads; the offline paths are used by
		/// ReadOffline and Write, and a successful online read overwrites them.
		/// </summary>
		private string strObjTypeInfoFileOnline;
		private string strObjTypeInfoFileOffline;
		private string strObjTypeDescFileOnline;
		private string strObjTypeDescFileOffline;
		private string strObjInstDataFileOnline;
		private string strObjInstDataFileOffline;
		private string strObjInstDataDefaultFileOnline;
		private string strObjInstDataDefaultFileOffline;

		/// <summary>
		/// oCache performs the asynchronous reads and writes and reports completion through its
		/// event; oData reads files synchronously for offline mode.
		/// </summary>
		private readonly RainbowFileCache oCache;
		private readonly RAINBOWOBJECTHANDLERSRVLib.RainbowData oData;

		/// <summary>
		/// constructor
		/// </summary>
		public CacheFileControl()
		{
			InitializeComponent();

			oCache = new RainbowFileCache();
			// Subscribing here routes every finished cache read, including the second read for
			// default data, to one handler.
			oCache.ReadObjectFilesFinished += oCache_ReadObjectFilesFinished;
			oData = new RAINBOWOBJECTHANDLERSRVLib.RainbowData();
		}

		private void InitializeComponent()
		{
			this.tableCache = new TableLayoutPanel();
			this.btnCancel = new Button();
			this.lblMsg = new Label();
			this.tableCache.SuspendLayout();
			this.SuspendLayout();
			//
			// tableCache
			//
			this.tableCache.ColumnCount = 2;
			this.tableCache.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableCache.ColumnStyles.Add(new ColumnStyle());
			this.tableCache.Controls.Add(this.btnCancel, 0, 0);
			this.tableCache.Controls.Add(this.lblMsg, 0, 0);
			this.tableCache.Dock = DockStyle.Fill;
			this.tableCache.Location = new Point(0, 0);
			this.tableCache.Name = "tableCache";
			this.tableCache.RowCount = 1;
			this.tableCache.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableCache.Size = new Size(349, 26);
			this.tableCache.TabIndex = 0;
			//
			// btnCancel
			//
			this.btnCancel.BackColor = Color.Transparent;
			this.btnCancel.Cursor = Cursors.Default;
			this.btnCancel.Dock = DockStyle.Fill;
			this.btnCancel.ImeMode = ImeMode.NoControl;
			this.btnCancel.Location = new Point(298, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(48, 20);
			this.btnCancel.TabIndex = 45;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			//
			// lblMsg
			//
			this.lblMsg.BackColor = Color.Transparent;
			this.lblMsg.Dock = DockStyle.Fill;
			this.lblMsg.ImeMode = ImeMode.NoControl;
			this.lblMsg.Location = new Point(3, 3);
			this.lblMsg.Margin = new Padding(3);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new Size(289, 20);
			this.lblMsg.TabIndex = 44;
			this.lblMsg.Text = "###";
			this.lblMsg.TextAlign = ContentAlignment.MiddleLeft;
			//
			// CacheFileControl
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableCache);
			this.Name = "CacheFileControl";
			this.Size = new Size(349, 26);
			this.tableCache.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

#region properties
		/// <summary>
		/// set caption text for message boxes
		/// </summary>
		[Category(PropertyCategory),
			Browsable(true),
			Description("Set caption text for message boxes.")
		]
		public override string Text
		{
			// Assigned values are discarded; the getter is inherited unchanged.
			set
			{
				/* ignore */
			}
		}

		/// <summary>
		/// determine if object type information has been updated at last read
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("determine if object type information has been updated at last read")
		]
		public bool ObjectTypeInformationUpdated { get; private set; }

		/// <summary>
		/// determine if object type description has been updated at last read
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("determine if object type description has been updated at last read")
		]
		public bool ObjectTypeDescriptionUpdated { get; private set; }

		/// <summary>
		/// determine if object instance data has been updated at last read
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("determine if object instance data has been updated at last read")
		]
		public bool ObjectInstanceDataUpdated { get; private set; }

		/// <summary>
		/// set object type information collection file
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("set object type information collection file")
		]
		public string ObjectTypeInformationFile
		{
			// Returns file names without directories, e.g. online "C:\a\Info.xml" and offline
			// "D:\b\Info2.xml" give "Info.xml,Info2.xml"; the comma and offline name appear only
			// when an offline path is set.
			get
			{
				string result = Path.GetFileName(strObjTypeInfoFileOnline);

				if (!String.IsNullOrEmpty(strObjTypeInfoFileOffline)) {
					result = result + ',';
					result = result + Path.GetFileName(strObjTypeInfoFileOffline);
				}

				return result;
			}
			// The first comma-separated entry becomes the online path and the second the offline
			// path; further entries are ignored, and a null or empty value clears both.
			set
			{
				strObjTypeInfoFileOnline = String.Empty;
				strObjTypeInfoFileOffline = String.Empty;

				if (!String.IsNullOrEmpty(value)) {
					string[] strFiles = value.Split(',');

					if (strFiles.Length > 0) {
						strObjTypeInfoFileOnline = strFiles[0];
					}

					if (strFiles.Length > 1) {
						strObjTypeInfoFileOffline = strFiles[1];
					}
				}
			}
		}

		/// <summary>
		/// set object type description collection file
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("set object type description collection file")
		]
		public string ObjectTypeDescriptionFile
		{
			// Same name-only format as ObjectTypeInformationFile: the online name, plus ",offline"
			// when an offline path is set.
			get
			{
				string result = Path.GetFileName(strObjTypeDescFileOnline);

				if (!String.IsNullOrEmpty(strObjTypeDescFileOffline)) {
					result = result + ',';
					result = result + Path.GetFileName(strObjTypeDescFileOffline);
				}

				return result;
			}
			set
			{
				strObjTypeDescFileOnline = String.Empty;
				strObjTypeDescFileOffline = String.Empty;

				if (!String.IsNullOrEmpty(value)) {
					string[] strFiles = value.Split(',');

					if (strFiles.Length > 0) {
						strObjTypeDescFileOnline = strFiles[0];
					}

					if (strFiles.Length > 1) {
						strObjTypeDescFileOffline = strFiles[1];
					}
				}
			}
		}

		/// <summary>
		/// set object instance data collection file
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("set object instance data collection file")
		]
		public string ObjectInstanceDataFile
		{
			// Always yields at least two commas in the order online,defaultOnline,offline; the
			// default offline name is appended only when set, e.g. "Data.xml,DataDef.xml,".
			get
			{
				string result = Path.GetFileName(strObjInstDataFileOnline);
				result = result + ',';

				if (!String.IsNullOrEmpty(strObjInstDataDefaultFileOnline)) {
					result = result + Path.GetFileName(strObjInstDataDefaultFileOnline);
				}

				result = result + ',';

				if (!String.IsNullOrEmpty(strObjInstDataFileOffline)) {
					result = result + Path.GetFileName(strObjInstDataFileOffline);
				}

				if (!String.IsNullOrEmpty(strObjInstDataDefaultFileOffline)) {
					result = result + ',';
					result = result + Path.GetFileName(strObjInstDataDefaultFileOffline);
				}

				return result;
			}
			// Entries are taken in the order online, default online, offline, default offline;
			// every path is cleared first, so entries that are left out stay empty.
			set
			{
				strObjInstDataFileOnline = String.Empty;
				strObjInstDataFileOffline = String.Empty;
				strObjInstDataDefaultFileOnline = String.Empty;
				strObjInstDataDefaultFileOffline = String.Empty;

				if (!String.IsNullOrEmpty(value)) {
					string[] strFiles = value.Split(',');

					if (strFiles.Length > 0) {
						strObjInstDataFileOnline = strFiles[0];
					}

					// Without a second entry the default path is derived, e.g. "C:\d\Data.xml"
					// gives "C:\d\DataDef.xml"; a bare name such as "Data.xml" has no directory,
					// so the default stays empty.
					if (strFiles.Length > 1) {
						strObjInstDataDefaultFileOnline = strFiles[1];
					} else {
						/* calculate file name for default data */
						string file = Path.GetFileNameWithoutExtension(strObjInstDataFileOnline) + "Def";
						string path = Path.GetDirectoryName(strObjInstDataFileOnline);
						string ext = Path.GetExtension(strObjInstDataFileOnline);

						if (!String.IsNullOrEmpty(path)) {
							strObjInstDataDefaultFileOnline = Path.Combine(path, file) + ext;
						}
					}

					if (strFiles.Length > 2) {
						strObjInstDataFileOffline = strFiles[2];
					}

					if (strFiles.Length > 3) {
						strObjInstDataDefaultFileOffline = strFiles[3];
					}
				}
			}
		}

		/// <summary>
		/// get object type information collection
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("get object type information collection")
		]
		public Object ObjectTypeInformation { get; private set; }

		/// <summary>
		/// get object type description collection
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("get object type description collection")
		]
		public Object ObjectTypeDescription { get; private set; }

		/// <summary>
		/// get object instance data collection
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("get object instance data collection")
		]
		public Object ObjectInstanceData { get; private set; }

		/// <summary>
		/// get object instance data collection for default settings
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("get object instance data collection for default settings")
		]
		public Object ObjectInstanceDataDefault { get; private set; }

		/// <summary>
		/// set the current language.
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("set the current language.")
		]
		public int Language { get; set; }

		/// <summary>
		/// set the engineering unit support.
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("set the engineering unit support.")
		]
		public int EngineeringUnit { get; set; }

		/// <summary>
		/// set security level.
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("set security level.")
		]
		public int SecurityLevel { get; set; }

		/// <summary>
		/// set control according to connection state
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("set control according to connection state")
		]
		public bool Online {
			// Changing the connection state immediately updates the label and button visibility.
			set
			{
				bOnline = value;
				EnableControls();
			}
		}
#endregion

#region public methods
		/// <summary>
		/// set communication interface
		/// </summary>
		[Description("set communication interface")]
		public void SetInterface(Object oCom)
		{
			// The second argument passed to the cache is always 0.
			oCache.SetInterface(oCom, 0);
		}

		/// <summary>
		/// read cache files according to online mode
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("read cache files according to online mode")
		]
		public void Read(bool bForceRead = false, bool bReadDefault = false)
		{
			btnCancel.Enabled = true;

			// Online reads return at once; the results and ControlFinished arrive later through
			// oCache_ReadObjectFilesFinished.
			if (bOnline) {
				Object strTypeInfoFile = strObjTypeInfoFileOnline;
				Object strTypeDescFile = strObjTypeDescFileOnline;
				Object strInstDataFile = strObjInstDataFileOnline;
				bStartup = true;
				_bForceRead = bForceRead;
				_bReadDefault = bReadDefault;

				ObjectTypeInformationUpdated = false;
				ObjectTypeDescriptionUpdated = false;
				ObjectInstanceDataUpdated = false;

				// Only the instance data is cleared here; the finished handler treats a null
				// ObjectInstanceData as the first pass of a read, and a non-null one as the pass
				// for default data.
				ObjectInstanceData = null;
				ObjectInstanceDataDefault = null;

				oCache.ReadObjectFilesSecurity(ref strTypeInfoFile, ref strTypeDescFile, ref strInstDataFile, string.Empty,
					Language, SecurityLevel, (RainbowUnitSystemType_t)EngineeringUnit, _bForceRead, true);

				// Set after the read is started, so the label and Cancel button appear while the
				// cache works.
				bIsLoading = true;
				EnableControls();
			} else {
				// Offline mode runs synchronously: Started, then ReadOffline, then Finished with
				// its 0 or 1 result.
				OnControlStarted(0, string.Empty);
				int result = ReadOffline();
				OnControlFinished(result, string.Empty);
			}
		}

		/// <summary>
		/// read offline cache files
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("read offline cache files")
		]
		public int ReadOffline()
		{
			// 0 means success; 1 means the type files are not configured or one of the required
			// collections could not be read.
			int result = 0;
			ObjectTypeInformation = null;
			ObjectTypeDescription = null;
			ObjectInstanceData = null;
			ObjectInstanceDataDefault = null;

			ObjectTypeInformationUpdated = false;
			ObjectTypeDescriptionUpdated = false;
			ObjectInstanceDataUpdated = false;

			// Both type files are required; without either of them nothing is read and all
			// collections stay null.
			if (String.IsNullOrEmpty(strObjTypeInfoFileOffline) ||
				(String.IsNullOrEmpty(strObjTypeDescFileOffline))) {
				OnControlWarning(string.Format("No type description available! Please connect to device to read."));
				result = 1;
			} else {
				ObjectTypeInformation = oData.ReadObjectTypeInformationFile(strObjTypeInfoFileOffline);
				ObjectTypeDescription = oData.ReadObjectTypeDescriptionFile(strObjTypeDescFileOffline);

				// A failed type read sets result 1, but the instance data is still attempted.
				if ((object.ReferenceEquals(ObjectTypeInformation, null)) ||
					(object.ReferenceEquals(ObjectTypeDescription, null))) {
					result = 1;
				}

				/* data is optional */
				if (!String.IsNullOrEmpty(strObjInstDataFileOffline)) {
					ObjectInstanceData = oData.ReadObjectInstanceDataFile(strObjInstDataFileOffline);
				}

				/* default data is optional */
				if (!String.IsNullOrEmpty(strObjInstDataDefaultFileOffline)) {
					ObjectInstanceDataDefault = oData.ReadObjectInstanceDataFile(strObjInstDataDefaultFileOffline);
				}

				// Without its own default file, the default data shares the instance data object,
				// which Save uses to avoid writing the same collection twice.
				if (object.ReferenceEquals(ObjectInstanceDataDefault, null)) {
					ObjectInstanceDataDefault = ObjectInstanceData;
				}

				// Instance data is required for success even though its file is optional; with no
				// offline data path configured, the result is 1.
				if (object.ReferenceEquals(ObjectInstanceData, null)) {
					result = 1;
				}
			}

			return result;
		}

		/// <summary>
		/// save object instance data files
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("save object instance data files")
		]
		public void Save()
		{
			// Writes only when the last Read asked for default data; the instance data is written
			// first, then the default data if it is a separate object, each with an empty file
			// name and false.
			if (!object.ReferenceEquals(ObjectInstanceData, null) && (_bReadDefault)) {
				RainbowObjectInstanceDataCollection oCol = ObjectInstanceData as RainbowObjectInstanceDataCollection;

				if (!object.ReferenceEquals(oCol, null)) {
					oCol.WriteFile(string.Empty, false);
				}

				if (!object.ReferenceEquals(ObjectInstanceDataDefault, null) &&
					(!object.ReferenceEquals(ObjectInstanceDataDefault, ObjectInstanceData))) {
					oCol = ObjectInstanceDataDefault as RainbowObjectInstanceDataCollection;

					if (!object.ReferenceEquals(oCol, null)) {
						oCol.WriteFile(string.Empty, false);
					}
				}
			}
		}

		/// <summary>
		/// write cache files
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("write cache files")
		]
		public void Write(string File, bool WriteAllMembers, string StateTextFile)
		{
			// Write acts only in online mode; offline it just enables the Cancel button.
			btnCancel.Enabled = true;

			if (bOnline) {
				Object strTypeDescFile = strObjTypeDescFileOnline;
				// An empty File falls back to the offline instance data path, which after an
				// online read is the file name reported by the cache.
				Object strInstDataFile = String.IsNullOrEmpty(File) ? strObjInstDataFileOffline : File;

				bStartup = true;
				oCache.WriteObjectInstanceDataFile(ref strInstDataFile, ref strTypeDescFile, WriteAllMembers,
					StateTextFile, true);
				bIsLoading = true;
				EnableControls();
			}
		}

		/// <summary>
		/// cancel reading or writing
		/// </summary>
		[Category(PropertyCategory),
			Browsable(false),
			Description("cancel reading or writing")
		]
		public void Cancel()
		{
			// A cancelled read reports Result 1 to the finished handler, which raises a warning.
			oCache.Cancel();
		}
#endregion

		/// <summary>
		/// enable or disable controls
		/// </summary>
		private void EnableControls()
		{
			// The label and Cancel button are visible only while an operation runs and the control
			// is online.
			bool bEnable = !bIsLoading;

			lblMsg.ForeColor = SystemColors.ControlText;
			lblMsg.Visible = !bEnable && bOnline;

			btnCancel.Visible = !bEnable && bOnline;
		}

		/// <summary>
		/// get result of read object application files
		/// </summary>
		/// <param name="Result"></param>
		/// <param name="ErrorText"></param>
		/// <param name="ObjTypeInfoCol"></param>
		/// <param name="ObjTypeDescCol"></param>
		/// <param name="ObjInstDataCol"></param>
		private void oCache_ReadObjectFilesFinished(int Result, string ErrorText, Object ObjTypeInfoCol, Object ObjTypeDescCol, Object ObjInstDataCol)
		{
			// Type collections are cleared on every result; instance data survives a zero Result
			// so that the first-pass data remains when the default pass finishes.
			ObjectTypeInformation = null;
			ObjectTypeDescription = null;

			if (Result != 0) {
				ObjectInstanceData = null;
				ObjectInstanceDataDefault = null;
			}

			// A negative Result is an error and 1 is a cancel; any other value takes the success
			// path.
			if (Result < 0) {
				OnControlError(string.Format("Error reading object application data: {0} !", ErrorText));
			} else if (Result == 1) {
				OnControlWarning("Operation has been cancelled!");
			} else {
				Object strTypeInfoFile;
				Object strTypeDescFile;
				Object strInstDataFile;

				ObjectTypeInformation = ObjTypeInfoCol;
				ObjectTypeDescription = ObjTypeDescCol;

				// Language -1 with SecurityLevel 0 is the same pair the default read uses, so one
				// read fills both the user and the default data.
				if ((Language == -1) && (SecurityLevel == 0)) {
					/* read default data file - department = ALL, menu = TSK */
					ObjectInstanceData = ObjInstDataCol;
					ObjectInstanceDataDefault = ObjInstDataCol;
				} else {
					/* read user specific data - depends on selected security data */
					if (object.ReferenceEquals(ObjectInstanceData, null)) {
						ObjectInstanceData = ObjInstDataCol;

						/* read default file also: Department = ALL, MenuID = TSK */
						if (_bReadDefault) {
							strTypeInfoFile = strObjTypeInfoFileOnline;
							strTypeDescFile = strObjTypeDescFileOnline;
							strInstDataFile = strObjInstDataDefaultFileOnline;

							oCache.ReadObjectFilesSecurity(ref strTypeInfoFile, ref strTypeDescFile, ref strInstDataFile, string.Empty,
								-1, 0, (RainbowUnitSystemType_t)EngineeringUnit, _bForceRead, true);
							return;
						}
					} else {
						// Second pass: this result is the default data; when no default was
						// requested, the default stays null from Read.
						ObjectInstanceDataDefault = ObjInstDataCol;
					}
				}

				/* no forced read any more */
				_bForceRead = false;

				/* query actual file name */
				if (object.ReferenceEquals(ObjectTypeInformation, null)) {
					strObjTypeInfoFileOffline = string.Empty;
				} else {
					IRainbowObjectTypeInformationCollection2 oCol = ObjectTypeInformation as IRainbowObjectTypeInformationCollection2;

					if (!object.ReferenceEquals(oCol, null)) {
						strObjTypeInfoFileOffline = oCol.FileName;
					}
				}

				if (object.ReferenceEquals(ObjectTypeDescription, null)) {
					strObjTypeDescFileOffline = string.Empty;
				} else {
					IRainbowObjectTypeDescriptionCollection2 oCol = ObjectTypeDescription as IRainbowObjectTypeDescriptionCollection2;

					if (!object.ReferenceEquals(oCol, null)) {
						strObjTypeDescFileOffline = oCol.FileName;
					}
				}

				if (object.ReferenceEquals(ObjectInstanceData, null)) {
					strObjInstDataFileOffline = string.Empty;
				} else {
					IRainbowObjectInstanceDataCollection2 oCol = ObjectInstanceData as IRainbowObjectInstanceDataCollection2;

					if (!object.ReferenceEquals(oCol, null)) {
						strObjInstDataFileOffline = oCol.FileName;
					}
				}

				if (object.ReferenceEquals(ObjectInstanceDataDefault, null)) {
					strObjInstDataDefaultFileOffline = string.Empty;
				} else {
					IRainbowObjectInstanceDataCollection2 oCol = ObjectInstanceDataDefault as IRainbowObjectInstanceDataCollection2;

					if (!object.ReferenceEquals(oCol, null)) {
						strObjInstDataDefaultFileOffline = oCol.FileName;
					}
				}

				OnControlInformation("Files read.");
			}

			/* leave asynchroneous operation */
			bIsLoading = false;

			// The cache may call back on another thread; Invoke runs the event on the UI thread
			// and waits, and ControlFinished is raised before the controls are reset.
			MethodInvoker finished = new MethodInvoker(delegate() {
				OnControlFinished(Result, ErrorText);
			});

			if (this.InvokeRequired) {
				this.Invoke(finished);
			} else {
				finished();
			}

			// Hides the label and button, since loading has ended, and clears the message text.
			MethodInvoker reset = new MethodInvoker(delegate() {
				EnableControls();
				lblMsg.Text = string.Empty;
			});

			if (this.InvokeRequired) {
				this.Invoke(reset);
			} else {
				reset();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Same as Cancel(); the read then finishes with Result 1.
			oCache.Cancel();
		}
	}
}
