using RAINBOWOBJECTHANDLERSRVLib;

namespace SeldeVia
{
public sealed partial class ObjectBrowserControl
	{
	/// <summary>
	/// Creates the object handler, COV and information objects on the communication object and
	/// subscribes the COV updates; null unsubscribes and drops them.
	/// </summary>
	public void SetInterface(object com)
		{
		if (_cov != null)
			{
			_cov.UpdateMultiple -= oCOV_UpdateMultiple;
			}
		_obh = null;
		_cov = null;
		_info = null;
		if (com != null)
			{
			RainbowObjectHandler obh = new RainbowObjectHandler();
			obh.SetInterface(com, 0);
			_obh = obh;
			_cov = new RainbowCOV();
			_cov.SetInterface(com, 0);
			_cov.UpdateMultiple += oCOV_UpdateMultiple;
			_info = new RainbowInformation();
			_info.SetInterface(com, 0);
			}
		}
	}
}
