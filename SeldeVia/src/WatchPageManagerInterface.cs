using RAINBOWOBJECTHANDLERSRVLib;

namespace SeldeVia
{
    internal partial class WatchPageManager
    {
        /// <summary>
        /// Creates the object handler, change-of-value and information objects on the
        /// communication object and subscribes the change-of-value handlers, so that live values
        /// arrive. Null unsubscribes and drops them.
        /// </summary>
        public void SetInterface(object com = null)
        {
            if (!ReferenceEquals(_cov, null))
            {
                _cov.UpdateMultiple -= CovUpdateMultiple;
                _cov.KeepAliveError -= CovKeepAliveError;
            }
            CovRunning = false;
            _obh = null;
            _cov = null;
            _info = null;
            if (ReferenceEquals(com, null))
                return;
            _obh = new RainbowObjectHandler();
            ((IRainbowObjectHandler7)_obh).SetInterface(com, 0);
            _cov = new RainbowCOV();
            _cov.SetInterface(com, 0);
            _cov.UpdateMultiple += CovUpdateMultiple;
            _cov.KeepAliveError += CovKeepAliveError;
            _info = new RainbowInformation();
            ((IRainbowInformationSecurity)_info).SetInterface(com, 0);
        }
    }
}
