using System.Runtime.InteropServices;

namespace RainbowData.Objects
{
    /// <summary>
    /// The part that the managed lists share: the COM collection they were built from, its
    /// version and its cache file.
    /// </summary>
    public abstract class CacheData
    {
        protected CacheData(object unmanaged, string version, string file)
        {
            Set(unmanaged, version, file);
        }

        public object Unmanaged { get; private set; }

        public string Version { get; private set; }

        public string File { get; private set; }

        public void Set(object unmanaged, string version, string file)
        {
            Unmanaged = unmanaged;
            Version = version;
            File = file;
        }

        /// <summary>
        /// Drops the COM collection; the managed list and the version stay, so a later read of
        /// the same version only attaches the new collection.
        /// </summary>
        public void Release()
        {
            if (Unmanaged != null && Marshal.IsComObject(Unmanaged))
            {
                Marshal.ReleaseComObject(Unmanaged);
            }
            Unmanaged = null;
        }
    }
}
