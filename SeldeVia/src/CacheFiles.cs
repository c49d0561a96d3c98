using RainbowData;
using RainbowData.Objects;
using RAINBOWOBJECTHANDLERSRVLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SeldeVia
{
	/// <summary>
	/// Cache files class.
	/// </summary>
	public sealed partial class CacheFiles : IDisposable
	{
		/// <summary>
		/// Property category.
		/// </summary>
		private const string PropertyCategory = "Misc";

		/// <summary>
		/// Occurs when control started.
		/// </summary>
		public event EventHandler<InformationEventArgs> ControlStarted;

		/// <summary>
		/// Occurs when control finished.
		/// </summary>
		public event EventHandler<InformationEventArgs> ControlFinished;

		/// <summary>
		/// Occurs when control status text.
		/// </summary>
		public event EventHandler<ErrorMessageEventArgs> ControlText;

		/// <summary>
		/// Occurs when control information.
		/// </summary>
		public event EventHandler<ErrorMessageEventArgs> ControlInformation;

		/// <summary>
		/// Occurs when control warning.
		/// </summary>
		public event EventHandler<ErrorMessageEventArgs> ControlWarning;

		/// <summary>
		/// Occurs when control error.
		/// </summary>
		public event EventHandler<ErrorMessageEventArgs> ControlError;

		/// <summary>
		/// True if on startup.
		/// </summary>
		private bool _startup;

		/// <summary>
		/// True if read default file.
		/// </summary>
		private bool _readDefault;

		/// <summary>
		/// True if force to read.
		/// </summary>
		private bool _forceRead;

		/// <summary>
		/// File cache object.
		/// </summary>
		private RainbowFileCache _cache;

		/// <summary>
		/// Data object.
		/// </summary>
		private RAINBOWOBJECTHANDLERSRVLib.RainbowData _data;

		/// <summary>
		/// Object type information file (online).
		/// </summary>
		private string _objTypeInfoFileOnline = string.Empty;

		/// <summary>
		/// Object type information file (offline).
		/// </summary>
		private string _objTypeInfoFileOffline = string.Empty;

		/// <summary>
		/// Object type description file (online).
		/// </summary>
		private string _objTypeDescFileOnline = string.Empty;

		/// <summary>
		/// Object type description file (offline).
		/// </summary>
		private string _objTypeDescFileOffline = string.Empty;

		/// <summary>
		/// Object instance data file (online).
		/// </summary>
		private string _objInstDataFileOnline = string.Empty;

		/// <summary>
		/// Object instance data file (offline).
		/// </summary>
		private string _objInstDataFileOffline = string.Empty;

		/// <summary>
		/// Object instance data default file (online).
		/// </summary>
		private string _objInstDataDefaultFileOnline = string.Empty;

		/// <summary>
		/// Object instance data default file (offline).
		/// </summary>
		private string _objInstDataDefaultFileOffline = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="CacheFiles"/> class.
		/// </summary>
		public CacheFiles()
		{
			_data = new RAINBOWOBJECTHANDLERSRVLib.RainbowDataClass();
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Done before releasing the COM data object, so no cache callbacks reach a
			// half-disposed instance.
			SetInterface(null);

			if (ReferenceEquals(null, _data) == false)
			{
				// FinalReleaseComObject drops every runtime callable wrapper reference at once;
				// _data is nulled because later use would fail.
				if (System.Runtime.InteropServices.Marshal.IsComObject(_data))
				{
					System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_data);
				}
				_data = null;
			}

			ReleaseObjectDescripiton();
			ReleaseObjectInstanceData();
		}

		/// <summary>
		/// Gets or sets a value indicating whether the online mode.
		/// </summary>
		/// <value>
		///   <c>true</c> if online; otherwise, <c>false</c>.
		/// </value>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public bool Online { private get; set; }

		/// <summary>
		/// Gets a value indicating whether loading.
		/// </summary>
		/// <value>
		///   <c>true</c> if loading; otherwise, <c>false</c>.
		/// </value>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public bool Loading { get; private set; }

		/// <summary>
		/// Gets or sets the object type information file.
		/// </summary>
		/// <value>
		/// The object type information file.
		/// </value>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public string ObjectTypeInformationFile
		{
			// The getter returns only file names while the setter keeps whatever paths it is
			// given, so reading and then setting this property drops the directories.
			get
			{
				string file = System.IO.Path.GetFileName(_objTypeInfoFileOnline);

				if (string.IsNullOrEmpty(_objTypeInfoFileOffline) == false)
				{
					file += ',';
					file += System.IO.Path.GetFileName(_objTypeInfoFileOffline);
				}

				return file;
			}
			set
			{
				_objTypeInfoFileOnline = string.Empty;
				_objTypeInfoFileOffline = string.Empty;

				if (string.IsNullOrEmpty(value) == false)
				{
					// Names are taken by position from a comma list, the first for online and the
					// second for offline; any further entries are ignored.
					string[] files = value.Split(new char[] { ',' });
					if (files.Length > 0)
					{
						_objTypeInfoFileOnline = files[0];
					}
					if (files.Length > 1)
					{
						_objTypeInfoFileOffline = files[1];
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the object type description file.
		/// </summary>
		/// <value>
		/// The object type description file.
		/// </value>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public string ObjectTypeDescriptionFile
		{
			get
			{
				string file = System.IO.Path.GetFileName(_objTypeDescFileOnline);

				if (string.IsNullOrEmpty(_objTypeDescFileOffline) == false)
				{
					file += ',';
					file += System.IO.Path.GetFileName(_objTypeDescFileOffline);
				}

				return file;
			}
			set
			{
				_objTypeDescFileOnline = string.Empty;
				_objTypeDescFileOffline = string.Empty;

				if (string.IsNullOrEmpty(value) == false)
				{
					string[] files = value.Split(new char[] { ',' });
					if (files.Length > 0)
					{
						_objTypeDescFileOnline = files[0];
					}
					if (files.Length > 1)
					{
						_objTypeDescFileOffline = files[1];
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the object instance data file.
		/// </summary>
		/// <value>
		/// The object instance data file.
		/// </value>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public string ObjectInstanceDataFile
		{
			get
			{
				string file = System.IO.Path.GetFileName(_objInstDataFileOnline);

				// Always writes the online default slot, even when empty, so the string keeps
				// positions: online, online default, offline, offline default. For example
				// "a.dat,aDef.dat,b.dat".
				file += ',';
				if (string.IsNullOrEmpty(_objInstDataDefaultFileOnline) == false)
				{
					file += System.IO.Path.GetFileName(_objInstDataDefaultFileOnline);
				}
				file += ',';

				if (string.IsNullOrEmpty(_objInstDataFileOffline) == false)
				{
					file += System.IO.Path.GetFileName(_objInstDataFileOffline);
				}
				if (string.IsNullOrEmpty(_objInstDataDefaultFileOffline) == false)
				{
					file += ',';
					file += System.IO.Path.GetFileName(_objInstDataDefaultFileOffline);
				}

				return file;
			}

			set
			{
				_objInstDataFileOnline = string.Empty;
				_objInstDataFileOffline = string.Empty;
				_objInstDataDefaultFileOnline = string.Empty;
				_objInstDataDefaultFileOffline = string.Empty;

				if (string.IsNullOrEmpty(value) == false)
				{
					string[] files = value.Split(new char[] { ',' });

					if (files.Length > 0)
					{
						_objInstDataFileOnline = files[0];
					}

					if (files.Length > 1)
					{
						_objInstDataDefaultFileOnline = files[1];
					}
					else
					{
						// With a single name, the default file sits next to the data file with
						// "Def" added; for example "C:\d\inst.dat" gives "C:\d\instDef.dat". A
						// name without a directory gets no default path.
						string fileName = System.IO.Path.GetFileNameWithoutExtension(_objInstDataFileOnline);
						fileName += "Def";
						string path = System.IO.Path.GetDirectoryName(_objInstDataFileOnline);
						string extension = System.IO.Path.GetExtension(_objInstDataFileOnline);

						if (string.IsNullOrEmpty(path) == false)
						{
							_objInstDataDefaultFileOnline = System.IO.Path.Combine(path, fileName) + extension;
						}
					}

					if (files.Length > 2)
					{
						_objInstDataFileOffline = files[2];
					}

					if (files.Length > 3)
					{
						_objInstDataDefaultFileOffline = files[3];
					}
				}
			}
		}

		/// <summary>
		/// Gets the object type information.
		/// </summary>
		/// <value>
		/// The object type information.
		/// </value>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public ObjectTypeInformation ObjectTypeInformation { get; private set; }

		/// <summary>
		/// Gets the object type description.
		/// </summary>
		/// <value>
		/// The object type description.
		/// </value>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public ObjectTypeDescription ObjectTypeDescription { get; private set; }

		/// <summary>
		/// Gets the object instance data.
		/// </summary>
		/// <value>
		/// The object instance data.
		/// </value>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public ObjectInstanceData ObjectInstanceData { get; private set; }

		/// <summary>
		/// Gets the object instance data default.
		/// </summary>
		/// <value>
		/// The object instance data default.
		/// </value>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public ObjectInstanceData ObjectInstanceDataDefault { get; private set; }

		/// <summary>
		/// Gets the object type information unmanaged.
		/// </summary>
		/// <value>
		/// The object type information unmanaged.
		/// </value>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public object ObjectTypeInformationUnmanaged
		{
			get
			{
				if (ReferenceEquals(ObjectTypeInformation, null) == false)
				{
					return ObjectTypeInformation.Unmanaged;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets the object type description unmanaged.
		/// </summary>
		/// <value>
		/// The object type description unmanaged.
		/// </value>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public object ObjectTypeDescriptionUnmanaged
		{
			get
			{
				if (ReferenceEquals(ObjectTypeDescription, null) == false)
				{
					return ObjectTypeDescription.Unmanaged;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets the object instance data unmanaged.
		/// </summary>
		/// <value>
		/// The object instance data unmanaged.
		/// </value>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public object ObjectInstanceDataUnmanaged
		{
			get
			{
				if (ReferenceEquals(ObjectInstanceData, null) == false)
				{
					return ObjectInstanceData.Unmanaged;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets the object instance data default unmanaged.
		/// </summary>
		/// <value>
		/// The object instance data default unmanaged.
		/// </value>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public object ObjectInstanceDataDefaultUnmanaged
		{
			get
			{
				if (ReferenceEquals(ObjectInstanceDataDefault, null) == false)
				{
					return ObjectInstanceDataDefault.Unmanaged;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether object type information updated.
		/// </summary>
		/// <value>
		///   <c>true</c> if object type information updated; otherwise, <c>false</c>.
		/// </value>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public bool ObjectTypeInformationUpdated { get; private set; }

		/// <summary>
		/// Gets a value indicating whether object type description updated.
		/// </summary>
		/// <value>
		///   <c>true</c> if object type description updated; otherwise, <c>false</c>.
		/// </value>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public bool ObjectTypeDescriptionUpdated { get; private set; }

		/// <summary>
		/// Gets a value indicating whether object instance data updated.
		/// </summary>
		/// <value>
		///   <c>true</c> if object instance data updated; otherwise, <c>false</c>.
		/// </value>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public bool ObjectInstanceDataUpdated { get; private set; }

		/// <summary>
		/// Gets or sets the language.
		/// </summary>
		/// <value>
		/// The language.
		/// </value>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public int Language { get; set; }

		/// <summary>
		/// Gets or sets the engineering unit.
		/// </summary>
		/// <value>
		/// The engineering unit.
		/// </value>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public int EngineeringUnit { get; set; }

		/// <summary>
		/// Gets or sets the security level.
		/// </summary>
		/// <value>
		/// The security level.
		/// </value>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public int SecurityLevel { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether show view nodes.
		/// </summary>
		/// <value>
		///   <c>true</c> if show view nodes; otherwise, <c>false</c>.
		/// </value>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public bool ShowViewNodes { get; set; }

		/// <summary>
		/// Starts the read data.
		/// </summary>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public void Read(bool force = false, bool readDefault = false)
		{
			if (Online)
			{
				// With ShowViewNodes set, each file name passed to the cache gets a "$" prefix;
				// for example "oti.dat" becomes "$oti.dat".
				string prefix = ShowViewNodes ? "$" : "";
				object fileOti = prefix + _objTypeInfoFileOnline;
				object fileOtd = prefix + _objTypeDescFileOnline;
				object fileOid = prefix + _objInstDataFileOnline;

				// Lets the first progress callback with an empty id or type 0 raise ControlStarted
				// exactly once per operation.
				_startup = true;
				_forceRead = force;
				_readDefault = readDefault;

				ObjectTypeInformationUpdated = false;
				ObjectTypeDescriptionUpdated = false;
				ObjectInstanceDataUpdated = false;
				// The COM objects are released, but unless force is set the managed wrappers stay,
				// so the Build methods can reuse them when the version is unchanged.
				ReleaseObjectDescripiton();
				ReleaseObjectInstanceData();

				// A forced read drops the wrappers, so no version can match and every list is
				// rebuilt.
				if (_forceRead)
				{
					ObjectTypeInformation = null;
					ObjectTypeDescription = null;
					ObjectInstanceData = null;
					ObjectInstanceDataDefault = null;
				}

				// Asynchronous: results come back through oCache_ReadObjectFilesFinished, and
				// Loading stays true until then.
				_cache.ReadObjectFilesSecurity(ref fileOti, ref fileOtd, ref fileOid,
					"", Language, SecurityLevel, (RainbowUnitSystemType_t)EngineeringUnit, _forceRead, true);
				Loading = true;
			}
			else
			{
				// Offline reads run synchronously, with the start and finish events raised around
				// the work.
				OnControlStarted(0, string.Empty);
				int result = ReadOffline();
				OnControlFinished(result, string.Empty);
			}
		}

		/// <summary>
		/// Reads the offline.
		/// </summary>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public int ReadOffline()
		{
			int result = 0;

			ReleaseObjectDescripiton();
			ReleaseObjectInstanceData();

			ObjectTypeInformationUpdated = false;
			ObjectTypeDescriptionUpdated = false;
			// Set to true at once for offline reads, whereas the online path sets it only when
			// instance data progress starts.
			ObjectInstanceDataUpdated = true;

			// Without both type files nothing is read; result 1 is the same value the online path
			// uses for a cancel.
			if (string.IsNullOrEmpty(_objTypeInfoFileOffline) || string.IsNullOrEmpty(_objTypeDescFileOffline))
			{
				OnControlWarning(string.Format("No type description available! Please connect to device to read."));
				result = 1;
			}
			else
			{
				IRainbowObjectTypeInformationCollection otic = _data.ReadObjectTypeInformationFile(_objTypeInfoFileOffline);
				IRainbowObjectTypeDescriptionCollection otdc = _data.ReadObjectTypeDescriptionFile(_objTypeDescFileOffline);

				if (ReferenceEquals(otic, null) == false)
				{
					BuildInformation(otic);
				}
				else
				{
					result = 1;
				}

				if (ReferenceEquals(otdc, null) == false)
				{
					BuildDescription(otdc);
				}
				else
				{
					result = 1;
				}

				object oidc = null;
				object oidcDef = null;

				if (string.IsNullOrEmpty(_objInstDataFileOffline) == false)
				{
					oidc = _data.ReadObjectInstanceDataFile(_objInstDataFileOffline);
				}

				if (string.IsNullOrEmpty(_objInstDataDefaultFileOffline) == false)
				{
					oidcDef = _data.ReadObjectInstanceDataFile(_objInstDataDefaultFileOffline);
				}

				// With no separate default file, the instance data doubles as its own default and
				// gets no separate copy.
				if (ReferenceEquals(oidcDef, null))
				{
					oidcDef = oidc;
				}

				if (ReferenceEquals(oidc, null) == false)
				{
					BuildInstanceData(oidc);
					BuildInstanceDataDefault(oidcDef);
				}
				else
				{
					// With no instance data file, both instance wrappers are cleared even though
					// type information may have loaded, and the result is 1.
					ObjectInstanceData = null;
					ObjectInstanceDataDefault = null;
					result = 1;
				}
			}

			return result;
		}

		/// <summary>
		/// Releases the objects.
		/// </summary>
		public void ReleaseObjects()
		{
			ReleaseObjectDescripiton();
			ReleaseObjectInstanceData();

			ObjectTypeInformation = null;
			ObjectTypeDescription = null;
			ObjectInstanceData = null;
			ObjectInstanceDataDefault = null;
			_objTypeInfoFileOnline = string.Empty;
			_objTypeInfoFileOffline = string.Empty;
			_objTypeDescFileOnline = string.Empty;
			_objTypeDescFileOffline = string.Empty;
			_objInstDataFileOnline = string.Empty;
			_objInstDataFileOffline = string.Empty;
			_objInstDataDefaultFileOnline = string.Empty;
			_objInstDataDefaultFileOffline = string.Empty;
		}

		/// <summary>
		/// Releases the object description.
		/// </summary>
		private void ReleaseObjectDescripiton()
		{
			if (ReferenceEquals(ObjectTypeInformation, null) == false)
			{
				ObjectTypeInformation.Release();
			}

			if (ReferenceEquals(ObjectTypeDescription, null) == false)
			{
				ObjectTypeDescription.Release();
			}
		}

		/// <summary>
		/// Releases the object instance data.
		/// </summary>
		private void ReleaseObjectInstanceData()
		{
			if (ReferenceEquals(ObjectInstanceData, null) == false)
			{
				ObjectInstanceData.Release();
			}

			if (ReferenceEquals(ObjectInstanceDataDefault, null) == false)
			{
				ObjectInstanceDataDefault.Release();
			}
		}

		/// <summary>
		/// Builds the instance data.
		/// </summary>
		/// <param name="objectInstanceData">The object instance data.</param>
		private void BuildInstanceData(object objectInstanceData)
		{
			if (ReferenceEquals(objectInstanceData, null))
			{
				return;
			}

			IRainbowObjectInstanceDataCollection2 oidc2 = objectInstanceData as IRainbowObjectInstanceDataCollection2;
			if (ReferenceEquals(oidc2, null))
			{
				return;
			}

			string version = oidc2.Version;
			string file = oidc2.FileName;

			// Same version as the loaded data means the managed list is still valid; only a
			// missing COM object is reattached, and nothing is rebuilt.
			if (ReferenceEquals(ObjectInstanceData, null) == false && string.Equals(version, ObjectInstanceData.Version))
			{
				if (ReferenceEquals(ObjectInstanceData.Unmanaged, null))
				{
					ObjectInstanceData.Set(objectInstanceData, version, file);
				}

				return;
			}

			OnControlText(string.Format("Build {0} object instance data...", oidc2.Count));
			IList<MemberInstanceData> oid = Functions.GetObjectInstanceData(oidc2);

			ObjectInstanceData = new ObjectInstanceData(oid, objectInstanceData, version, file);
		}

		/// <summary>
		/// Builds the instance data default.
		/// </summary>
		/// <param name="objectInstanceData">The object instance data.</param>
		private void BuildInstanceDataDefault(object objectInstanceData)
		{
			if (ReferenceEquals(objectInstanceData, null))
			{
				return;
			}

			IRainbowObjectInstanceDataCollection2 oidc2 = objectInstanceData as IRainbowObjectInstanceDataCollection2;
			if (ReferenceEquals(oidc2, null))
			{
				return;
			}

			string version = oidc2.Version;
			string file = oidc2.FileName;

			// ObjectInstanceData must be set here, or this line throws; both callers build the
			// instance data first. A default that is the same COM object or carries the same
			// version shares the instance list, and Save then skips writing it twice.
			if (ReferenceEquals(ObjectInstanceData.Unmanaged, objectInstanceData) || string.Equals(ObjectInstanceData.Version, version))
			{
				ObjectInstanceDataDefault = ObjectInstanceData;

				return;
			}

			// A matching version keeps the existing managed list and only reattaches the COM
			// object if it was dropped, which skips a full rebuild on a repeat read.
			if (ReferenceEquals(ObjectInstanceDataDefault, null) == false && string.Equals(version, ObjectInstanceDataDefault.Version))
			{
				if (ReferenceEquals(ObjectInstanceDataDefault.Unmanaged, null))
				{
					ObjectInstanceDataDefault.Set(objectInstanceData, version, file);
				}
			}
			else
			{
				OnControlText(string.Format("Build {0} object instance data default...", oidc2.Count));
				IList<MemberInstanceData> oidDef = Functions.GetObjectInstanceData(oidc2);

				ObjectInstanceDataDefault = new ObjectInstanceData(oidDef, objectInstanceData, version, file);
			}
		}

		/// <summary>
		/// Gets the information.
		/// </summary>
		/// <param name="oti">The oti.</param>
		private static IList<MemberInformation> GetInformation(IRainbowObjectTypeInformationCollection2 oti)
		{
			if (ReferenceEquals(oti, null))
			{
				return null;
			}

			int count = oti.Count;
			IList<MemberInformation> oiList = new List<MemberInformation>(count);

			IRainbowObjectTypeInformationCollectionRaw otic = oti as IRainbowObjectTypeInformationCollectionRaw;

			// A collection without the raw interface yields an empty list, not null, so the
			// wrapper is still built with no members.
			if (ReferenceEquals(otic, null))
			{
				return oiList;
			}

			RainbowMemberInformation_t raw = new RainbowMemberInformation_t();

			// Count is read once from the collection; the raw struct is reused on every pass and
			// its fields are copied into a new MemberInformation each time.
			for (uint i = 0; i < count; i++)
			{
				otic.GetInformationRaw(i, ref raw);
				oiList.Add(new MemberInformation(raw.ObjectType, raw.Name, raw.MaxMember, raw.Group));
			}

			return oiList;
		}

		/// <summary>
		/// Builds the information.
		/// </summary>
		/// <param name="objectTypeInformation">The object type information.</param>
		private void BuildInformation(object objectTypeInformation)
		{
			if (ReferenceEquals(objectTypeInformation, null))
			{
				return;
			}

			IRainbowObjectTypeInformationCollection2 oti2 = objectTypeInformation as IRainbowObjectTypeInformationCollection2;
			if (ReferenceEquals(oti2, null))
			{
				return;
			}

			string version = oti2.Version;
			string file = oti2.FileName;

			// Same reuse rule as for instance data: a version match skips rebuilding the member
			// list.
			if (ReferenceEquals(ObjectTypeInformation, null) == false && string.Equals(version, ObjectTypeInformation.Version))
			{
				if (ReferenceEquals(ObjectTypeInformation.Unmanaged, null))
				{
					ObjectTypeInformation.Set(objectTypeInformation, version, file);
				}

				return;
			}

			int count = oti2.Count;

			OnControlText(string.Format("Build {0} object type information...", count));
			IList<MemberInformation> oi = GetInformation(oti2);

			ObjectTypeInformation = new ObjectTypeInformation(oi, objectTypeInformation, version, file);
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <param name="otd">The otd.</param>
		private static IList<MemberDescription> GetDescription(IRainbowObjectTypeDescriptionCollection2 otd)
		{
			if (ReferenceEquals(otd, null))
			{
				return null;
			}

			int count = otd.Count;
			IList<MemberDescription> mdList = new List<MemberDescription>(count);

			IRainbowObjectTypeDescriptionCollectionRaw otdc = otd as IRainbowObjectTypeDescriptionCollectionRaw;

			// Same as for type information: without the raw interface the list comes back empty.
			if (ReferenceEquals(otdc, null))
			{
				return mdList;
			}

			RainbowMemberDescription_t raw = new RainbowMemberDescription_t();

			for (uint i = 0; i < count; i++)
			{
				otdc.GetDecriptionRaw(i, ref raw);
				mdList.Add(new MemberDescription(raw.ObjectType, raw.MemberId, raw.MemberName, raw.DataType, raw.Static, raw.COVType, raw.Access, raw.LimitMember));
			}

			return mdList;
		}

		/// <summary>
		/// Builds the description.
		/// </summary>
		/// <param name="objectTypeDescription">The object type description.</param>
		private void BuildDescription(object objectTypeDescription)
		{
			if (ReferenceEquals(objectTypeDescription, null))
			{
				return;
			}

			IRainbowObjectTypeDescriptionCollection2 otd2 = objectTypeDescription as IRainbowObjectTypeDescriptionCollection2;
			if (ReferenceEquals(otd2, null))
			{
				return;
			}

			string version = otd2.Version;
			string file = otd2.FileName;

			// Same reuse rule: an equal version keeps the current list and only restores a missing
			// COM object.
			if (ReferenceEquals(ObjectTypeDescription, null) == false && string.Equals(version, ObjectTypeDescription.Version))
			{
				if (ReferenceEquals(ObjectTypeDescription.Unmanaged, null))
				{
					ObjectTypeDescription.Set(objectTypeDescription, version, file);
				}

				return;
			}

			int count = otd2.Count;

			OnControlText(string.Format("Build {0} object type descriptions...", count));
			IList<MemberDescription> d = GetDescription(otd2);

			ObjectTypeDescription = new ObjectTypeDescription(d, objectTypeDescription, version, file);
		}

		/// <summary>
		/// Starts write data.
		/// </summary>
		/// <param name="file">The file.</param>
		/// <param name="writeAllMembers">if set to <c>true</c> [write all members].</param>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public void Write(string file, bool writeAllMembers, string stateTextFile)
		{
			// Writing is only done online; offline calls do nothing and raise no events.
			if (Online)
			{
				object fileOtd = _objTypeDescFileOnline;
				// Without an explicit file, the cached offline instance file is written, whose
				// path the last finished online read set.
				object fileOidc = string.IsNullOrEmpty(file) ? _objInstDataFileOffline : file;

				_startup = true;
				_cache.WriteObjectInstanceDataFile(ref fileOidc, ref fileOtd, writeAllMembers, stateTextFile, true);
				Loading = true;
			}
		}

		/// <summary>
		/// Saves the data.
		/// </summary>
		[Browsable(false)]
		[Category(PropertyCategory)]
		public void Save()
		{
			// Save writes only after a read that asked for defaults; otherwise it does nothing.
			if (!ReferenceEquals(ObjectInstanceData, null) && _readDefault)
			{
				ObjectInstanceData.Write();

				if (!ReferenceEquals(ObjectInstanceDataDefault, null) && !ReferenceEquals(ObjectInstanceDataDefault, ObjectInstanceData))
				{
					ObjectInstanceDataDefault.Write();
				}
			}
		}

		/// <summary>
		/// Cancels the read and write operation.
		/// </summary>
		[Category(PropertyCategory)]
		[Browsable(false)]
		public void Cancel()
		{
			if (ReferenceEquals(_cache, null) == false)
			{
				_cache.Cancel();
			}
		}

		#region Handler
		private void oCache_ReadObjectTypeInformationProgress(int objectType)
		{
			string text;

			// Type 0 marks the start of the type information phase; other values are object types
			// shown as four hex digits, for example 26 as 0x001A.
			if (objectType == 0)
			{
				if (_startup)
				{
					_startup = false;
					ObjectTypeInformationUpdated = true;
					OnControlStarted(0, string.Empty);
				}

				text = "Reading object type information...";
			}
			else
			{
				text = string.Format("Reading type info for object type: 0x{0:X4}.", objectType);
			}

			OnControlText(text);
		}

		private void oCache_ReadObjectTypeDescriptionProgress(int objectType, int memberId)
		{
			string text;

			if (objectType == 0)
			{
				if (_startup)
				{
					_startup = false;
					ObjectTypeDescriptionUpdated = true;
					OnControlStarted(0, string.Empty);
				}

				text = "Reading object type description...";
			}
			else
			{
				text = string.Format("Reading type description of object type: 0x{0:X4}.", objectType);
			}

			OnControlText(text);
		}

		private void oCache_ReadObjectInstanceDataProgress(string objectId)
		{
			string text;

			// An empty object id marks the start of the instance data phase; after that each id is
			// reported as it is read.
			if (string.IsNullOrEmpty(objectId))
			{
				if (_startup)
				{
					_startup = false;
					ObjectInstanceDataUpdated = true;
					OnControlStarted(0, string.Empty);
				}

				text = "Reading object instance data...";
			}
			else
			{
				text = string.Format("Reading object: {0}.", objectId);
			}

			OnControlText(text);
		}

		private void oCache_WriteObjectInstanceDataProgress(string objectId, int percent)
		{
			string text;

			// Writing has no updated flag to set; an empty id only marks the start.
			if (string.IsNullOrEmpty(objectId))
			{
				if (_startup)
				{
					_startup = false;
					OnControlStarted(0, string.Empty);
				}

				text = "Writing of object instance data started.";
			}
			else
			{
				text = string.Format("Writing object: {0}", objectId);
			}

			OnControlText(text);
		}

		/// <summary>
		/// Completion of every online read, including the chained default read started below; a
		/// non-zero result drops the description and instance data but keeps ObjectTypeInformation,
		/// so type info from an earlier read can survive a failed one.
		/// </summary>
		private void oCache_ReadObjectFilesFinished(int result, string errorText, object objTypeInfoCol, object objTypeDescCol, object objInstDataCol)
		{
			if (result != 0)
			{
				ReleaseObjectDescripiton();
				ReleaseObjectInstanceData();

				ObjectTypeDescription = null;
				ObjectInstanceData = null;
				ObjectInstanceDataDefault = null;
			}

			if (result < 0)
			{
				OnControlError(string.Format("Error reading object application data: {0} !", errorText));
			}
			else if (result == 1)
			{
				OnControlWarning("Operation has been cancelled!");
			}
			else
			{
				// Language -1 with security level 0 is what the chained default read passes, so
				// here the same collection becomes both the instance data and, through the version
				// match in BuildInstanceDataDefault, the default set.
				if ((Language == -1) && (SecurityLevel == 0))
				{
					BuildInstanceData(objInstDataCol);
					BuildInstanceDataDefault(objInstDataCol);
				}
				else
				{
					// First pass of a read with a language or security level: build the instance
					// data and, if defaults were asked for, start a second read of the default
					// file before anything else is built.
					if (ReferenceEquals(ObjectInstanceData, null) || ReferenceEquals(ObjectInstanceData.Unmanaged, null))
					{
						BuildInstanceData(objInstDataCol);

						if (_readDefault)
						{
							string prefix = ShowViewNodes ? "$" : "";
							object fileOti = prefix + _objTypeInfoFileOnline;
							object fileOtd = prefix + _objTypeDescFileOnline;
							object fileOid = prefix + _objInstDataDefaultFileOnline;

							// Starts the second read with language -1 and security level 0 and
							// returns without raising ControlFinished or clearing Loading; this
							// handler runs again when that read completes, and that second call
							// finishes the operation.
							_cache.ReadObjectFilesSecurity(ref fileOti, ref fileOtd, ref fileOid,
								"", -1, 0, (RainbowUnitSystemType_t)EngineeringUnit, _forceRead, true);
							// Type information and descriptions are built only on the final pass,
							// so they come from the second read when one is chained.
							return;
						}
					}
					else
					{
						// Second pass, or a repeat read with instance data already loaded: the
						// incoming collection is treated as the default set.
						BuildInstanceDataDefault(objInstDataCol);
					}
				}

				BuildInformation(objTypeInfoCol);
				BuildDescription(objTypeDescCol);

				// The cache's file names become the offline paths, so a later ReadOffline loads
				// what this online read produced; a missing object leaves an empty path, and
				// ReadOffline then warns or returns 1.
				_forceRead = false;
				_objTypeInfoFileOffline = ReferenceEquals(ObjectTypeInformation, null) ? string.Empty : ObjectTypeInformation.File;
				_objTypeDescFileOffline = ReferenceEquals(ObjectTypeDescription, null) ? string.Empty : ObjectTypeDescription.File;
				_objInstDataFileOffline = ReferenceEquals(ObjectInstanceData, null) ? string.Empty : ObjectInstanceData.File;
				_objInstDataDefaultFileOffline = ReferenceEquals(ObjectInstanceDataDefault, null) ? string.Empty : ObjectInstanceDataDefault.File;

				OnControlInformation("Files read.");
			}

			// Raised for success, error and cancel alike, so listeners always get a finish after a
			// started read.
			OnControlFinished(result, errorText);
			Loading = false;
		}

		private void oCache_WriteObjectInstanceDataFileFinished(int result, string errorText, bool stateFileWritten, object objInstDataCol, object objTypeDescCol)
		{
			// Negative results are errors and 1 is a cancel; anything else is reported as success.
			if (result < 0)
			{
				OnControlError(string.Format("Error writing object application data: {0} !", errorText));
			}
			else if (result == 1)
			{
				OnControlWarning("Operation has been cancelled!");
			}
			else
			{
				OnControlInformation("Files written.");
			}

			OnControlFinished(result, errorText);
			Loading = false;
		}
		#endregion

		#region Notify
		private void OnControlStarted(int state, string text)
		{
			// The delegate is copied to a local first so a handler removed on another thread
			// between the check and the call cannot cause a null reference.
			EventHandler<InformationEventArgs> handler = ControlStarted;
			if (ReferenceEquals(handler, null) == false)
			{
				InformationEventArgs e = new InformationEventArgs(state, text, null);
				handler.Invoke(this, e);
			}
		}

		private void OnControlFinished(int state, string text)
		{
			EventHandler<InformationEventArgs> handler = ControlFinished;
			if (ReferenceEquals(handler, null) == false)
			{
				InformationEventArgs e = new InformationEventArgs(state, text, null);
				handler.Invoke(this, e);
			}
		}

		private void OnControlText(string text)
		{
			EventHandler<ErrorMessageEventArgs> handler = ControlText;
			if (ReferenceEquals(handler, null) == false)
			{
				ErrorMessageEventArgs e = new ErrorMessageEventArgs(text);
				handler.Invoke(this, e);
			}
		}

		private void OnControlInformation(string text)
		{
			EventHandler<ErrorMessageEventArgs> handler = ControlInformation;
			if (ReferenceEquals(handler, null) == false)
			{
				ErrorMessageEventArgs e = new ErrorMessageEventArgs(text);
				handler.Invoke(this, e);
			}
		}

		private void OnControlWarning(string text)
		{
			EventHandler<ErrorMessageEventArgs> handler = ControlWarning;
			if (ReferenceEquals(handler, null) == false)
			{
				ErrorMessageEventArgs e = new ErrorMessageEventArgs(text);
				handler.Invoke(this, e);
			}
		}

		private void OnControlError(string text)
		{
			EventHandler<ErrorMessageEventArgs> handler = ControlError;
			if (ReferenceEquals(handler, null) == false)
			{
				ErrorMessageEventArgs e = new ErrorMessageEventArgs(text);
				handler.Invoke(this, e);
			}
		}
		#endregion
	}
}
