// Stands in for the RAINBOWCOMHANDLERLib, RAINBOWDATAMANAGERSRVLib, RAINBOWIPCOMSRVLib, ZaltaVio (USB),
// RAINBOWUTILITYSRVLib and RAINBOWWEBLib type libraries: the coclasses and base interfaces that
// 002 uses and that its interop files do not declare.
global using IRainbowProtocolTransferDisp = RAINBOWIPCOMSRVLib.IRainbowProtocolTransferDisp;

namespace RAINBOWCOMHANDLERLib
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("DFE90D3A-C1BC-4A5A-81CB-E3128CCE069A"), CoClass(typeof(RainbowCommunicationClass))]
    public interface RainbowCommunication : IRainbowComConfiguration { }
}

namespace RAINBOWDATAMANAGERSRVLib
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("19578AAD-BC3C-4B2C-BFDE-845AFFCA38A2")]
    public interface IRainbowLanguage3 { }

    [ComImport, Guid("BFBB728F-DE97-4F2C-8BB1-B4DD5B6C84C9")]
    public interface RainbowLanguage : IRainbowLanguage4 { }
}

namespace RAINBOWIPCOMSRVLib
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("C59112EB-3FCC-4CB2-9861-AC80E78F33D4")]
    public interface IRainbowProtocolConfiguration { }

    [ComImport, Guid("53CDD517-3DFF-4AAB-AEF8-0175815CC25C"), CoClass(typeof(RainbowTCPClientClass))]
    public interface RainbowTCPClient : IRainbowProtocolTransferDisp { }
}

namespace ZaltaVio
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Shadows System.Runtime.InteropServices.TypeIdentifierAttribute for the linked interop file.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class TypeIdentifierAttribute : Attribute { }

    [ComImport, Guid("31E27876-8F13-4E7B-9476-9B2B8C439800"), CoClass(typeof(RainbowUSBClass))]
    public interface RainbowUSB : IRainbowUsbConfiguration { }
}

namespace RAINBOWUTILITYSRVLib
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("29E6C54A-0EE5-496C-9CD6-7BB60901F803"), CoClass(typeof(RainbowScriptingClass))]
    public interface RainbowScripting
    {
        void SetEvent(string Name, bool Reset);
    }
}

namespace RAINBOWWEBLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F69ED0B0-6446-41F3-BFD8-C05D384CD8E5"), CoClass(typeof(RainbowObjectHandlerClass))]
    public interface RainbowObjectHandler
    {
        Array ReadArchiveValues(string Ids, string Separator, string StartTime, string EndTime, int Granularity, int Language, int MaxValues);
    }
}

/// <summary>
/// Shadows System.Runtime.InteropServices.TypeIdentifierAttribute for the linked interop files
/// that import that namespace at file level.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.All)]
internal sealed class TypeIdentifierAttribute : System.Attribute { }
