// Stands in for the RAINBOWOBJECTHANDLERSRVLib type library: the interfaces, coclasses, structs,
// enums and events that 001 and 002 use and that 002's interop file does not declare.
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Shadows System.Runtime.InteropServices.TypeIdentifierAttribute for 002's linked interop
    /// files, so that they compile as ordinary types that other assemblies can see.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute() { }
        /// <summary>
        /// Both arguments are dropped here, whereas
        /// System.Runtime.InteropServices.TypeIdentifierAttribute keeps them as its Scope and
        /// Identifier properties.
        /// </summary>
        public TypeIdentifierAttribute(string scope, string identifier) { }
    }

    [ComImport, Guid("2AF301FE-A5A5-4ED8-8A91-A052FDCDDF20")]
    public interface IRainbowArchive3 { }

    [ComImport, Guid("7B6A1ED1-9869-4652-9A4C-6362FF87D728")]
    public interface RainbowArchiveInfo
    {
        bool UpdateMethod { get; }
        float COV { get; }
        bool StopWhenFull { get; }
        DateTime TimeStart { get; }
    }

    [ComImport, Guid("8FC7E001-6BD7-4F3E-9600-65E2D483FE09")]
    public interface RainbowArchive : IRainbowArchive4 { }

    [ComImport, Guid("6AA35008-EA36-4130-AA91-2276FD2E5E38")]
    public interface IRainbowInformation
    {
        void SetInterface(object ComSrv, int Target = 0);
        string GetErrorText(int State, int Language = -1);
    }

    [ComImport, Guid("67DED58E-CC8F-4FFE-87FE-9D23E527B5E8"), CoClass(typeof(RainbowInformationClass))]
    public interface RainbowInformation : IRainbowInformationSecurity { }

    [ComImport, Guid("0BDAA8A7-F399-4C98-A63D-CB8F8A7403F8")]
    public interface IRainbowObjectHandler3
    {
        void Cancel();
        object ReadMemberSecurity(string ObjectId, int MemberId, int SecLevel, RainbowUnitSystemType_t UnitSystem, [Optional] ref object State);
        void WriteMemberSecurity(string ObjectId, int MemberId, ref object Value, int SecLevel, RainbowUnitSystemType_t UnitSystem, [Optional] ref object State);
        IRainbowObjectInstanceDataCollection ReadObjectSecurity(string ObjectId, bool Dynamic, int Language, [Optional] ref object ObjectTypeDesc, int SecLevel, RainbowUnitSystemType_t UnitSystem, [Optional] ref object State);
    }

    [ComImport, Guid("170B0E3E-9333-45BC-8139-30BC2800B70B")]
    public interface IRainbowObjectHandler4 : IRainbowObjectHandler3
    {
        void SetInterface(object ComSrv, int Target = 0);
        string GetHierarchyName(string ObjectId, int MemberId, int Language, string Separator, bool Hierarchy, [Optional] ref object State);
        string GetText(string ObjectId, int MemberId, int Language, [Optional] ref object State);
        string GetNextObjectText(int MemberId, int Language, ref object ObjectId, ref object Index, [Optional] ref object State);
        RainbowMemberInstanceData ReadDataPropertyMember(string ObjectId, int MemberId, int Language, int SecLevel, RainbowUnitSystemType_t UnitSystem, [Optional] ref object State);
    }

    [ComImport, Guid("E8FBF642-CC35-4C89-8ADF-B71DAFD55F26")]
    public interface IRainbowObjectHandler7 : IRainbowObjectHandler5
    {
        string GetHierarchyNameSecurity(string ObjectId, int MemberId, int Language, string Separator, bool Hierarchy, int SecLevel, [Optional] ref object State);
    }

    [ComImport, Guid("D9808AD3-BDDC-42C1-9FD2-1633E6F6840C"), CoClass(typeof(RainbowObjectHandlerClass))]
    public interface RainbowObjectHandler : IRainbowObjectHandler7 { }

    [ComImport, Guid("3A4E343B-54EA-4421-B87E-7CF318F88AB3")]
    public interface IRainbowCOVMultiple
    {
        void SetInterface(object ComSrv, int Target = 0);
        void OpenMultiple(RainbowUnitSystemType_t UnitSystem, int ProcessRate);
        void RegisterSecurity(string ObjectId, ref object COV1, ref object COV2, int SecLevel);
        void Unregister(string ObjectId);
        void Close();
    }

    public delegate void _IRainbowCOVEvents_UpdateMultipleEventHandler(object ObjInstDataCOV);
    public delegate void _IRainbowCOVEvents_KeepAliveErrorEventHandler(int Handle);

    [ComImport, Guid("3B8F8775-9856-4760-B397-8D53590E9D72"), CoClass(typeof(RainbowCOVClass))]
    public interface RainbowCOV : IRainbowCOVMultiple
    {
        event _IRainbowCOVEvents_UpdateMultipleEventHandler UpdateMultiple;
        event _IRainbowCOVEvents_KeepAliveErrorEventHandler KeepAliveError;
    }

    [ComImport, Guid("70263530-99A9-4776-905C-05A19EA069F5")]
    public interface IRainbowMemberInstanceData
    {
        ushort ObjectType { get; }
        uint ObjectUniqueId { get; }
        ushort Id { get; }
        object Value { get; }
        double LowLimit { get; }
        double HighLimit { get; }
        string ObjectHierarchy { get; }
    }

    [ComImport, Guid("CFC18918-46A7-4B8D-A2DA-BE829194D80C")]
    public interface IRainbowMemberInstanceData2 : IRainbowMemberInstanceData
    {
        short EnumType { get; }
        string EnumText { get; }
    }

    [ComImport, Guid("EF0EEC80-CD7C-4880-B8EF-9FC083C76506")]
    public interface RainbowMemberInstanceData : IRainbowMemberInstanceData2 { }

    public struct RainbowMemberInstanceData_t
    {
        public ushort ObjectType;
        public uint UniqueId;
        public ushort MemberId;
        public object Value;
        public double LowLimit;
        public double HighLimit;
        public short EnumType;
        public string EnumText;
        public string Hierarchy;
    }

    [ComImport, Guid("821CEBD3-C5CA-4B7C-B828-79DA45B23EEE")]
    public interface IRainbowObjectInstanceDataCollectionRaw
    {
        void GetInstanceDataRaw(uint Index, ref RainbowMemberInstanceData_t Data);
        void SetInstanceDataRaw(uint Index, ref RainbowMemberInstanceData_t Data);
    }

    [ComImport, Guid("60CC66E4-27B1-4897-9637-1B63E5B5AF97")]
    public interface RainbowObjectInstanceDataCollection : IRainbowObjectInstanceDataCollection2
    {
        string FileName { get; }
        string Version { get; }
        void WriteFile(string FileName, bool Compress);
    }

    /// <summary>
    /// FileName and Version for callers holding 002's IRainbowObjectInstanceDataCollection2,
    /// which does not declare them.
    /// </summary>
    public static class RainbowObjectInstanceDataCollectionExtensions
    {
        extension(IRainbowObjectInstanceDataCollection2 collection)
        {
            public string FileName => ((RainbowObjectInstanceDataCollection)collection).FileName;
            public string Version => ((RainbowObjectInstanceDataCollection)collection).Version;
        }
    }

    [ComImport, Guid("38A7D9DD-95B7-48BF-BFE7-A056147CB6E7")]
    public interface RainbowMemberDescription
    {
        string Name { get; }
        RainbowCOV_t COVType { get; }
    }

    /// <summary>
    /// Access holds the read level in the low byte and the write level in the next byte; 0xFF
    /// means never.
    /// </summary>
    public struct RainbowMemberDescription_t
    {
        public ushort ObjectType;
        public ushort MemberId;
        public string MemberName;
        public ushort DataType;
        public bool Static;
        public RainbowCOV_t COVType;
        public int Access;
        public ushort LimitMember;
    }

    public struct RainbowMemberInformation_t
    {
        public ushort ObjectType;
        public string Name;
        public ushort MaxMember;
        public ushort Group;
    }

    [ComImport, Guid("3CD1AB02-AD71-4D0F-8AE2-A0E90C71BED2")]
    public interface IRainbowObjectTypeDescriptionCollection : IEnumerable
    {
        int Count { get; }
        string FileName { get; }
        string Version { get; }
    }

    [ComImport, Guid("478269A5-6A1B-4579-B6C4-DAE934023BE5")]
    public interface IRainbowObjectTypeDescriptionCollectionRaw
    {
        void GetDecriptionRaw(uint Index, ref RainbowMemberDescription_t Data);
    }

    [ComImport, Guid("975DEF5F-036C-4700-B383-A871A018F87D")]
    public interface RainbowObjectTypeDescriptionCollection : IRainbowObjectTypeDescriptionCollection2 { }

    [ComImport, Guid("D0F00D93-572A-421A-AA00-2E90CA747452")]
    public interface IRainbowObjectTypeInformationCollection : IEnumerable
    {
        int Count { get; }
        string FileName { get; }
        string Version { get; }
    }

    [ComImport, Guid("C06A00B1-9567-4D15-B662-9A5A862352A0")]
    public interface IRainbowObjectTypeInformationCollection2 : IRainbowObjectTypeInformationCollection { }

    [ComImport, Guid("44925B3D-91AE-4F21-9F65-4556FE85925A")]
    public interface IRainbowObjectTypeInformationCollectionRaw
    {
        void GetInformationRaw(uint Index, ref RainbowMemberInformation_t Data);
    }

    [ComImport, Guid("14B02FBE-0696-4F12-A422-5D10CE32BF4B"), CoClass(typeof(RainbowDataClass))]
    public interface RainbowData
    {
        IRainbowObjectTypeInformationCollection ReadObjectTypeInformationFile(string FileName);
        IRainbowObjectTypeDescriptionCollection ReadObjectTypeDescriptionFile(string FileName);
        IRainbowObjectInstanceDataCollection ReadObjectInstanceDataFile(string FileName);
    }

    public delegate void _IRainbowFileCacheEvents_ReadObjectTypeInformationProgressEventHandler(int ObjectType);
    public delegate void _IRainbowFileCacheEvents_ReadObjectTypeDescriptionProgressEventHandler(int ObjectType, int MemberId);
    public delegate void _IRainbowFileCacheEvents_ReadObjectInstanceDataProgressEventHandler(string ObjectId);
    public delegate void _IRainbowFileCacheEvents_WriteObjectInstanceDataProgressEventHandler(string ObjectId, int Percent);
    public delegate void _IRainbowFileCacheEvents_WriteObjectInstanceDataFileFinishedEventHandler(int Result, string ErrorText, bool StateFileWritten, object ObjInstDataCol, object ObjTypeDescCol);

    [ComImport, Guid("E8DA2566-7960-4425-B1C4-19BF15A10B98"), CoClass(typeof(RainbowFileCacheClass))]
    public interface RainbowFileCache
    {
        void SetInterface(object ComSrv, int Target = 0);
        void Cancel();
        void ReadObjectFilesSecurity(ref object ObjTypeInfoFile, ref object ObjTypeDescFile, ref object ObjInstDataFile, string Department, int Language, int SecLevel, RainbowUnitSystemType_t UnitSystem, bool ForceRead, bool Async);
        void WriteObjectInstanceDataFile(ref object ObjInstDataFile, ref object ObjTypeDescFile, bool WriteAllMembers, string StateTextFile, bool Async);
        event _IRainbowFileCacheEvents_ReadObjectTypeInformationProgressEventHandler ReadObjectTypeInformationProgress;
        event _IRainbowFileCacheEvents_ReadObjectTypeDescriptionProgressEventHandler ReadObjectTypeDescriptionProgress;
        event _IRainbowFileCacheEvents_ReadObjectInstanceDataProgressEventHandler ReadObjectInstanceDataProgress;
        event _IRainbowFileCacheEvents_ReadObjectFilesFinishedEventHandler ReadObjectFilesFinished;
        event _IRainbowFileCacheEvents_WriteObjectInstanceDataProgressEventHandler WriteObjectInstanceDataProgress;
        event _IRainbowFileCacheEvents_WriteObjectInstanceDataFileFinishedEventHandler WriteObjectInstanceDataFileFinished;
    }

    public delegate void _IRainbowHierarchyEvents_ReadHierarchy2EventHandler(string ObjectId, int MemberId, string HierName, bool Group, object ObjTypeDesc, string ParentObjectId);
    public delegate void _IRainbowHierarchyEvents_ReadHierarchyFinishedEventHandler(int Result, string ErrorText);

    [ComImport, Guid("AFE78A2C-89FC-4164-96B6-AFACF1211767"), CoClass(typeof(RainbowHierarchyClass))]
    public interface RainbowHierarchy
    {
        void SetInterface(object ComSrv, int Target = 0);
        void ReadHierarchy(IRainbowObjectTypeInformationCollection ObjTypeInfoCol, IRainbowObjectTypeDescriptionCollection ObjTypeDescCol, string RootObjectId, int Language, string Separator, bool Async);
        event _IRainbowHierarchyEvents_ReadHierarchy2EventHandler ReadHierarchy2;
        event _IRainbowHierarchyEvents_ReadHierarchyFinishedEventHandler ReadHierarchyFinished;
    }

    public enum RainbowMemberId_LangText
    {
        SymbolText = 0x1100,
        DeviceText = 0x1101
    }

    public enum RainbowTextType_t
    {
        rttNotTranslated = -1
    }
}
