// Stands in for the RAINBOW communication, TCP client, USB and scripting servers. The
// communication object "connects" to the simulated controller of Device.cs (never to a network
// address); TCP and USB transports loop their frames back.
namespace RAINBOWCOMHANDLERLib
{
    using RAINBOWOBJECTHANDLERSRVLib;

    /// <summary>
    /// Connect opens the device file named by InterfaceParameter, when that is an existing file,
    /// else by the RAINBOW_DEVICE setting, else the sample device.
    /// </summary>
    public class RainbowCommunicationClass : RainbowCommunication
    {
        public string InterfaceType { get; set; }
        public string InterfaceParameter { get; set; }
        public int TargetType { get; set; }
        internal Device Device { get; private set; }

        public void Connect(bool Async = false)
        {
            Device = Device.Open(InterfaceParameter);
        }

        public void Disconnect(bool Force = false)
        {
            Device = null;
        }
    }
}

namespace RAINBOWIPCOMSRVLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// GetStatus: 0 stopped, 1 started. Frames are hex byte text; Send checks the frame only.
    /// </summary>
    public class RainbowTCPClientClass : RainbowTCPClient
    {
        protected int Status;

        public string InterfaceParameter { get; set; }

        public int GetStatus()
        {
            return Status;
        }

        public void Start()
        {
            Status = 1;
        }

        public void Stop()
        {
            Status = 0;
        }

        public void Send(string Info, string Data)
        {
            Frame(Data);
        }

        protected string Frame(object data)
        {
            if (Status != 1)
                throw new COMException("Not started", 7);
            foreach (string b in System.Convert.ToString(data).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
                System.Convert.ToByte(b, 16);
            return System.Convert.ToString(data);
        }
    }
}

namespace ZaltaVio
{
    using System.Runtime.InteropServices;
    using RAINBOWOBJECTHANDLERSRVLib;

    /// <summary>
    /// The one USB device is the simulated controller, known by its serial number; SendRecv
    /// answers with the frame it was sent.
    /// </summary>
    public class RainbowUSBClass : RAINBOWIPCOMSRVLib.RainbowTCPClientClass, RainbowUSB
    {
        public new void Start()
        {
            if (InterfaceParameter != Device.Open(null).SerNum)
                throw new COMException("No USB device " + InterfaceParameter, 1);
            Status = 1;
        }

        public string SendRecv(string SendInfo, ref object Data, int Timeout = 0)
        {
            return Frame(Data);
        }

        public string QueryDeviceIds(string Separator = ";")
        {
            return Device.Open(null).SerNum;
        }
    }
}

namespace RAINBOWUTILITYSRVLib
{
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Named events of this process: SetEvent sets one, or with Reset clears it.
    /// </summary>
    public class RainbowScriptingClass : RainbowScripting
    {
        internal static readonly Dictionary<string, ManualResetEvent> Events = new Dictionary<string, ManualResetEvent>();

        public void SetEvent(string Name, bool Reset)
        {
            lock (Events)
            {
                if (!Events.ContainsKey(Name))
                    Events[Name] = new ManualResetEvent(false);
                if (Reset)
                    Events[Name].Reset();
                else
                    Events[Name].Set();
            }
        }
    }
}
