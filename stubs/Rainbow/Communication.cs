// Stands in for the RAINBOW communication, language, TCP client, USB and scripting servers. The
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

namespace RAINBOWDATAMANAGERSRVLib
{
    using System.Collections.Generic;
    using System.IO;
    using RAINBOWOBJECTHANDLERSRVLib;

    /// <summary>
    /// Object names come from the instance data's hierarchy names, member names from the type
    /// description; lines "id=text" of an existing language file override them (ids
    /// "0xTTTT 0xUUUUUUUU" for objects, "0xTTTT 0xMMMM" for members).
    /// </summary>
    public class RainbowLanguageClass : RainbowLanguage
    {
        readonly Dictionary<string, string> _names = new Dictionary<string, string>();

        static string Key(string id)
        {
            string[] p = id.TrimStart('!').Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            return p.Length < 2 ? id : Device.Id((ushort)Device.Num(p[0]), (uint)Device.Num(p[1]), -1);
        }

        void Load(string file)
        {
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                    if (line.Contains("="))
                        _names[Key(line.Substring(0, line.IndexOf('=')))] = line.Substring(line.IndexOf('=') + 1);
        }

        public void SetQueryObjectNameData(string ObjLangFile, object ObjInstDataCol, int Language = -1)
        {
            var c = ObjInstDataCol as RainbowObjectInstanceDataCollectionClass;
            if (c != null)
                foreach (RainbowMemberInstanceData_t d in c.Items)
                    _names[Device.Id(d.ObjectType, d.UniqueId, -1)] = d.Hierarchy.Substring(d.Hierarchy.LastIndexOf('/') + 1);
            Load(ObjLangFile);
        }

        public void SetQueryMemberNameData(string MemLangFile, object ObjTypeDescCol, int Language = -1)
        {
            var c = ObjTypeDescCol as RainbowObjectTypeDescriptionCollectionClass;
            if (c != null)
                foreach (RainbowMemberDescription_t d in c.Items)
                    _names[Device.Id(d.ObjectType, d.MemberId, -1)] = d.MemberName;
            Load(MemLangFile);
        }

        public string QueryObjectName(string ObjectId)
        {
            string s;
            return _names.TryGetValue(Key(ObjectId), out s) ? s : null;
        }

        public string QueryMemberName(int ObjectType, int MemberId)
        {
            string s;
            return _names.TryGetValue(Device.Id((ushort)ObjectType, (uint)MemberId, -1), out s) ? s : null;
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
