/*
 * Attaches the partial CacheFiles class to a communication object through one RainbowFileCache and
 * routes the cache's read and write progress and finished events to the class's handlers. Each
 * call detaches the previous cache before it makes a new one, so repeated calls leave only one
 * cache wired up.
 */
using RAINBOWOBJECTHANDLERSRVLib;

namespace SeldeVia
{
	public sealed partial class CacheFiles
	{
		/// <summary>
		/// Binds the file cache to the communication object and subscribes its events; null
		/// unsubscribes and drops it.
		/// </summary>
		public void SetInterface(object com)
		{
			// Unsubscribing first stops a dropped cache from still calling these handlers, and
			// keeps a repeated call from subscribing them twice.
			if (_cache != null)
			{
				_cache.ReadObjectTypeInformationProgress -= oCache_ReadObjectTypeInformationProgress;
				_cache.ReadObjectTypeDescriptionProgress -= oCache_ReadObjectTypeDescriptionProgress;
				_cache.ReadObjectInstanceDataProgress -= oCache_ReadObjectInstanceDataProgress;
				_cache.WriteObjectInstanceDataProgress -= oCache_WriteObjectInstanceDataProgress;
				_cache.ReadObjectFilesFinished -= oCache_ReadObjectFilesFinished;
				_cache.WriteObjectInstanceDataFileFinished -= oCache_WriteObjectInstanceDataFileFinished;
				_cache = null;
			}
			if (com != null)
			{
				// The new cache is bound to com before its handlers are attached.
				_cache = new RainbowFileCache();
				_cache.SetInterface(com, 0);
				_cache.ReadObjectTypeInformationProgress += oCache_ReadObjectTypeInformationProgress;
				_cache.ReadObjectTypeDescriptionProgress += oCache_ReadObjectTypeDescriptionProgress;
				_cache.ReadObjectInstanceDataProgress += oCache_ReadObjectInstanceDataProgress;
				_cache.WriteObjectInstanceDataProgress += oCache_WriteObjectInstanceDataProgress;
				_cache.ReadObjectFilesFinished += oCache_ReadObjectFilesFinished;
				_cache.WriteObjectInstanceDataFileFinished += oCache_WriteObjectInstanceDataFileFinished;
			}
		}
	}
}
