using RAINBOWOBJECTHANDLERSRVLib;

namespace SeldeVia
{
	public sealed partial class ObjectHierarchy
	{
		/// <summary>
		/// Creates the hierarchy reader on the communication object, subscribing its events, and
		/// the data object that reads the type files; null drops them.
		/// </summary>
		public void SetInterface(object com)
		{
			if (_hier != null)
			{
				_hier.ReadHierarchy2 -= oHier_ReadHierarchy2;
				_hier.ReadHierarchyFinished -= oHier_ReadHierarchyFinished;
			}
			_hier = null;
			_data = null;
			if (com != null)
			{
				_hier = new RainbowHierarchy();
				_hier.SetInterface(com, 0);
				_hier.ReadHierarchy2 += oHier_ReadHierarchy2;
				_hier.ReadHierarchyFinished += oHier_ReadHierarchyFinished;
				_data = new RAINBOWOBJECTHANDLERSRVLib.RainbowData();
			}
		}
	}
}
