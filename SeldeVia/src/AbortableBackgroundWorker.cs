/*
 * Lets a running BackgroundWorker job be stopped by aborting its thread. OnDoWork records the
 * thread running the work, and Abort raises a thread abort on it, which OnDoWork catches and
 * reports as a cancelled run.
 */
using System.ComponentModel;
using System.Threading;

namespace SeldeVia
{
    public class AbortableBackgroundWorker : BackgroundWorker
    {
        private Thread _workerThread;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            _workerThread = Thread.CurrentThread;
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                e.Cancel = true; //We must set Cancel property to true!
                Thread.ResetAbort(); //Prevents ThreadAbortException propagation
            }
            finally
            {
                // Cleared on every exit so that a later Abort call does nothing once the work has
                // ended.
                _workerThread = null;
            }
        }


        public void Abort()
        {
            if (_workerThread != null)
            {
                _workerThread.Abort();
                _workerThread = null;
            }
        }
    }
}
