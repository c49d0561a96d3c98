using RainbowData;
using RAINBOWCOMHANDLERLib;
using RAINBOWOBJECTHANDLERSRVLib;
using SeldeVia;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A private copy of the stand-in's sample device (or of another device file), connected, in a
    /// working folder.
    /// </summary>
    internal sealed class Sim
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly RainbowCommunicationClass Com = new RainbowCommunicationClass();
        private readonly RainbowObjectHandlerClass _obh = new RainbowObjectHandlerClass();

        public Sim(string device = "RainbowDevice.xml")
        {
            Directory.CreateDirectory(Dir);
            Com.InterfaceParameter = Path.Combine(Dir, "device.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, device), Com.InterfaceParameter);
            Com.Connect();
            _obh.SetInterface(Com);
        }

        /// <summary>
        /// The device data as a host reads them, with the default instance data.
        /// </summary>
        public CacheFiles Read()
        {
            var cache = new CacheFiles { Online = true, ObjectTypeInformationFile = Path.Combine(Dir, "oti"), ObjectTypeDescriptionFile = Path.Combine(Dir, "otd"), ObjectInstanceDataFile = Path.Combine(Dir, "oid") };
            cache.SetInterface(Com);
            int result = -1;
            cache.ControlFinished += (s, e) => result = e.Info;
            cache.Read(true, true);
            WaitFor(() => result == 0);
            return cache;
        }

        public object Member(string id, int member)
        {
            object state = 0;
            return _obh.ReadMemberSecurity(id, member, -1, RainbowUnitSystemType_t.UNITSYSTEM_NONE, ref state);
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Selects the item of a combo box that holds the ListItem of id.
        /// </summary>
        public static void Select(object o, string combo, object id)
        {
            var cb = Field<ComboBox>(o, combo);
            cb.SelectedIndex = cb.Items.IndexOf(new ListItem(id));
        }

        public static void Click(object o, string menu)
        {
            Field<ToolStripItem>(o, menu).PerformClick();
        }

        /// <summary>
        /// Runs the message loop until done, since the device answers on it.
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Runs the action on the dialog of type T once it shows, while the caller waits in it.
        /// </summary>
        public static void OnDialog<T>(Action<T> action) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Dispose();
                    action(form);
                }
            };
            timer.Start();
        }
    }
}
