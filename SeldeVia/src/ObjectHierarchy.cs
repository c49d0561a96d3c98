/*
 * Collects the ids of objects reported while reading a hierarchy and passes them on through
 * events. StartReadObjects clears the list and starts the read with the stored type information
 * and description collections. Each new id is recorded once and raised through Info, and the
 * completion callback raises ReadObjectsFinished with the result, error text and a copy of all
 * gathered ids. The type collections can be set directly or read through _data from a file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using RainbowData;
using RAINBOWOBJECTHANDLERSRVLib;

namespace SeldeVia
{
	[SuppressMessage("Microsoft.Maintainability", "CA1812")]
	public sealed partial class ObjectHierarchy : IDisposable
	{
		private const string PropertyCategory = "Misc";

		private IRainbowObjectTypeInformationCollection _oti;
		private IRainbowObjectTypeDescriptionCollection _otd;
		private RainbowHierarchy _hier;
		private RAINBOWOBJECTHANDLERSRVLib.RainbowData _data;
		private readonly List<string> _objects = new List<string>();

		public event EventHandler<InformationEventArgs> Info;
		public event EventHandler<ReadFinshedEventArgs> ReadObjectsFinished;

		public void Dispose()
		{
			// Passes null to SetInterface and clears both type collections so no references
			// remain.
			SetInterface(null);
			ObjectTypeDescription = null;
			ObjectTypeInformation = null;
		}

		[Category(PropertyCategory)]
		[Browsable(false)]
		public string ObjectTypeInformationFile { set { if (!ReferenceEquals(_data, null)) { _oti = _data.ReadObjectTypeInformationFile(value); } } }

		[Category(PropertyCategory)]
		[Browsable(false)]
		public object ObjectTypeInformation { set { _oti = value as IRainbowObjectTypeInformationCollection; } }

		[Category(PropertyCategory)]
		[Browsable(false)]
		public string ObjectTypeDescriptionFile { set { if (!ReferenceEquals(_data, null)) { _otd = _data.ReadObjectTypeDescriptionFile(value); } } }

		[Category(PropertyCategory)]
		[Browsable(false)]
		public object ObjectTypeDescription { set { _otd = value as IRainbowObjectTypeDescriptionCollection; } }

		[Category(PropertyCategory)]
		[Browsable(false)]
		public string[] ObjectList { get { return _objects.ToArray(); } }

		public void StartReadObjects()
		{
			_objects.Clear();
			// _hier must be set before this call. The list is cleared first so that ids from an
			// earlier read are not carried over.
			_hier.ReadHierarchy(_oti, _otd, string.Empty, -1, "/", true);
		}

		private void oHier_ReadHierarchy2(string objectId, int memberId, string hierName, bool group, object objTypeDesc, string parentObjectId)
		{
			// An id reported more than once is stored and announced only on its first report.
			if (!_objects.Contains(objectId))
			{
				_objects.Add(objectId);
				OnInfo(objectId, memberId);
			}
		}

		private void oHier_ReadHierarchyFinished(int result, string errorText)
		{
			OnReadFinished(result, errorText);
		}

		private void OnReadFinished(int result, string errorText)
		{
			var rof = ReadObjectsFinished;
			if (!ReferenceEquals(rof, null))
			{
				// Handlers get a copy of the list, so a later StartReadObjects clearing _objects
				// does not change the array they hold.
				var e = new ReadFinshedEventArgs(result, errorText, _objects.ToArray());
				rof(this, e);
			}
		}

		private void OnInfo(string objectId, int memberId)
		{
			// The delegate is copied to a local so that a handler removed between the null check
			// and the call cannot cause a null invocation.
			var inf = Info;
			if (!ReferenceEquals(inf, null))
			{
				const object value = null;
				var e = new InformationEventArgs(memberId, objectId, value);
				inf(this, e);
			}
		}

		public class ReadFinshedEventArgs : EventArgs
		{
			public readonly int Result;
			public readonly string Error;
			public readonly string[] Objects;

			public ReadFinshedEventArgs(int r, string e, string[] o)
			{
				Result = r;
				Error = e;
				Objects = o;
			}
		}
	}
}
