/*
 * Declares the COM interfaces, enums and event-handler delegates through which managed code calls
 * a Rainbow object-handler server: archive registration and value reads, error texts, object-tree
 * navigation, member reads and writes, and lookups in returned collections. Every type carries
 * TypeIdentifier, so the runtime matches it to the server's type library by GUID or by scope and
 * name, not by the declaring assembly. Each method is InternalCall with no managed body, so every
 * call crosses into COM. Optional defaults let C# callers leave out trailing arguments, and in/out
 * VARIANT parameters such as State are marshaled back to the caller after the call.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Archive interface extending IRainbowArchive3; SetInterface is declared again because a .NET
    /// COM interface does not take its base's slots, so each member's position and DispId here must
    /// line up with the server's layout.
    /// </summary>
    [ComImport, Guid("EE2CC372-9642-4ACF-B8C1-477747BDAE27"), TypeIdentifier]
    public interface IRainbowArchive4 : IRainbowArchive3
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In, Optional, DefaultParameterValue(0)] int Target);
        /// <summary>
        /// When a caller omits arguments, the compiler fills in MemberId -1, both COV values 0.1
        /// and AutoStoreCycle 0 from the DefaultParameterValue attributes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Register([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(-1)] int MemberId, [In, Optional, DefaultParameterValue((float) 0.1f)] float COV1, [In, Optional, DefaultParameterValue((float) 0.1f)] float COV2, [In, Optional, DefaultParameterValue(0)] int AutoStoreCycle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfiguration([In, Optional, DefaultParameterValue("|"), MarshalAs(UnmanagedType.BStr)] string Separator);
        /// <summary>
        /// Ids and Separator are plain strings that the server parses, and the default Separator
        /// holds two characters; both times share one DateTimeConstant, so a call without them
        /// sends an equal start and end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void ReadValues2([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string Ids, [In, Optional, DefaultParameterValue("|;"), MarshalAs(UnmanagedType.BStr)] string Separator, [In, Optional, DateTimeConstant(599264352000000000L)] DateTime StartTime, [In, Optional, DateTimeConstant(599264352000000000L)] DateTime EndTime, [In, Optional, DefaultParameterValue((short) 0)] short Granularity);
        /// <summary>
        /// The result comes back as an interface pointer and is wrapped in a RainbowArchiveInfo
        /// runtime-callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowArchiveInfo GetInfo2([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId);
        /// <summary>
        /// Like Register, but with a single COV value plus UpdateMethod and StopWhenFull flags;
        /// DispId 0x10 is 16, right after GetInfo2's 15.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void Register2([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(-1)] int MemberId, [In, Optional, DefaultParameterValue(false)] bool UpdateMethod, [In, Optional, DefaultParameterValue((float) 0.1f)] float COV, [In, Optional, DefaultParameterValue(0)] int AutoStoreCycle, [In, Optional, DefaultParameterValue(false)] bool StopWhenFull);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        bool IsBusy();
    }

    /// <summary>
    /// Error-text interface extending IRainbowInformation; Language defaults to -1 on both error
    /// methods.
    /// </summary>
    [ComImport, Guid("21032E4B-CC22-45E8-99FF-604F0B0BEEB3"), TypeIdentifier]
    public interface IRainbowInformationSecurity : IRainbowInformation
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In, Optional, DefaultParameterValue(0)] int Target);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorText([In] int State, [In, Optional, DefaultParameterValue(-1)] int Language);
        /// <summary>
        /// Takes the same arguments as GetErrorText but returns nothing to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void ErrorFromState([In] int State, [In, Optional, DefaultParameterValue(-1)] int Language);
    }

    /// <summary>
    /// Object-tree interface; most methods take an optional in/out State VARIANT that the server
    /// can change.
    /// </summary>
    [ComImport, Guid("6E94B41B-87FD-409E-9D9D-4F94BD279900"), TypeIdentifier]
    public interface IRainbowObjectHandler5 : IRainbowObjectHandler4
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In, Optional, DefaultParameterValue(0)] int Target);
        /// <summary>
        /// An omitted ref State is passed by C# as Type.Missing, which COM receives as a missing
        /// optional argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectTypeDescriptionCollection GetObjectTypeDescription([In, Optional, DefaultParameterValue(0)] int ObjectType, [In, Optional, DefaultParameterValue(false)] bool Async, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object State);
        /// <summary>
        /// Every result comes back through ref VARIANTs; only ObjectId is required, so a caller can
        /// ask for just the fields it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void GetRootObject([In, Out, MarshalAs(UnmanagedType.Struct)] ref object ObjectId, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object Name, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object OSVersion, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object SerNum, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object State);
        /// <summary>
        /// Children of ParentObjectId are returned as a SAFEARRAY mapped to System.Array; callers
        /// must check the element type at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        Array GetChildObjects([In, MarshalAs(UnmanagedType.BStr)] string ParentObjectId, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object State);
        /// <summary>
        /// With the defaults, names are joined by "/" and Hierarchy is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHierarchyName([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(-1)] int MemberId, [In, Optional, DefaultParameterValue(-1)] int Language, [In, Optional, DefaultParameterValue("/"), MarshalAs(UnmanagedType.BStr)] string Separator, [In, Optional, DefaultParameterValue(true)] bool Hierarchy, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object State);
        /// <summary>
        /// Unlike the other lookups, whose MemberId defaults to -1, this one defaults to the fixed
        /// member number 0x1100.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(0x1100)] int MemberId, [In, Optional, DefaultParameterValue(-1)] int Language, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object State);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ReadMember([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(-1)] int MemberId, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object State);
        /// <summary>
        /// MemberId has no default here, and Value is in/out, so the caller's variable may hold a
        /// changed value after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void WriteMember([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Value, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object State);
        /// <summary>
        /// ObjectTypeDesc is marked In only, so it is not copied back even though it is passed by
        /// ref; UnitSystem defaults to UNITSYSTEM_NONE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowObjectInstanceDataCollection ReadObjectSecurity([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(false)] bool Dynamic, [In, Optional, DefaultParameterValue(-1)] int Language, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ObjectTypeDesc, [In, Optional, DefaultParameterValue(0)] int SecLevel, [In, Optional, DefaultParameterValue(RainbowUnitSystemType_t.UNITSYSTEM_NONE)] RainbowUnitSystemType_t UnitSystem, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object State);
    }

    /// <summary>
    /// DefaultMember("Item") marks the default member, and IEnumerable lets foreach walk the items
    /// through the COM enumerator.
    /// </summary>
    [ComImport, Guid("6B785CC8-72C9-4249-AEC5-145766D9C18A"), DefaultMember("Item"), TypeIdentifier]
    public interface IRainbowObjectInstanceDataCollection : IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// The items are also returned in one SAFEARRAY, which suits callers that need them all at
        /// once.
        /// </summary>
        Array List { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
    }

    /// <summary>
    /// Adds lookups by object and member; with NoExceptionNotFound left false, a missing entry is
    /// reported as a COM error.
    /// </summary>
    [ComImport, Guid("AEA03DC2-FA12-4DC8-A161-910E39FC1CF4"), TypeIdentifier, DefaultMember("Item")]
    public interface IRainbowObjectInstanceDataCollection2 : IRainbowObjectInstanceDataCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRainbowMemberInstanceData FindEx([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(-1)] int MemberId, [In, Optional, DefaultParameterValue(false)] bool NoExceptionNotFound);
        /// <summary>
        /// Returns only the stored value as a VARIANT, where FindEx returns the whole member
        /// record.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object FindValue([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, Optional, DefaultParameterValue(-1)] int MemberId, [In, Optional, DefaultParameterValue(false)] bool NoExceptionNotFound);
    }

    [ComImport, Guid("9CEE9765-C217-45C9-9410-2093FAF30664"), TypeIdentifier, DefaultMember("Item")]
    public interface IRainbowObjectTypeDescriptionCollection2 : IRainbowObjectTypeDescriptionCollection
    {
        /// <summary>
        /// ObjectType is passed as a ref VARIANT and MemberId is required.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RainbowMemberDescription FindEx([In, MarshalAs(UnmanagedType.Struct)] ref object ObjectType, [In] int MemberId, [In, Optional, DefaultParameterValue(false)] bool NoExceptionNotFound);
    }

    /// <summary>
    /// The numeric values cross COM as integers, so each must equal the server's value; RCOV_VALUE2
    /// is 3, after RCOV_NO at 2.
    /// </summary>
    [TypeIdentifier("e8a65490-20e5-4e8f-b059-883a18ba3b76", "RAINBOWOBJECTHANDLERSRVLib.RainbowCOV_t")]
    public enum RainbowCOV_t
    {
        RCOV_VALUE = 0,
        RCOV_FORCE = 1,
        RCOV_NO = 2,
        RCOV_VALUE2 = 3
    }

    /// <summary>
    /// UNITSYSTEM_NONE is 0 and is the default that ReadObjectSecurity sends.
    /// </summary>
    [TypeIdentifier("e8a65490-20e5-4e8f-b059-883a18ba3b76", "RAINBOWOBJECTHANDLERSRVLib.RainbowUnitSystemType_t")]
    public enum RainbowUnitSystemType_t
    {
        UNITSYSTEM_NONE = 0,
        UNITSYSTEM_ON = 1,
        UNITSYSTEM_METRIC = 2,
        UNITSYSTEM_IMPERIAL = 3
    }

    /// <summary>
    /// Handler signature for the alarm keep-alive error event; the server is identified by a 16-bit
    /// ServerId.
    /// </summary>
    [TypeIdentifier("e8a65490-20e5-4e8f-b059-883a18ba3b76", "RAINBOWOBJECTHANDLERSRVLib._IRainbowAlarmEvents_KeepAliveErrorEventHandler")]
    public delegate void _IRainbowAlarmEvents_KeepAliveErrorEventHandler([In] short ServerId);

    /// <summary>
    /// Progress callback for archive reads; Value arrives as a ref VARIANT, and SequenceNumber,
    /// Index and Counter come with each value.
    /// </summary>
    [TypeIdentifier("e8a65490-20e5-4e8f-b059-883a18ba3b76", "RAINBOWOBJECTHANDLERSRVLib._IRainbowArchiveEvents_ReadValuesProgress2EventHandler")]
    public delegate void _IRainbowArchiveEvents_ReadValuesProgress2EventHandler([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId, [In] DateTime TimeStamp, [In, MarshalAs(UnmanagedType.Struct)] ref object Value, [In] int SequenceNumber, [In] int Index, [In] short Type, [In] short Status, [In] int Counter);

    /// <summary>
    /// Sent when a read starts, with its time range, AutoStoreCycle and TotalNumberOfValues.
    /// </summary>
    [TypeIdentifier("e8a65490-20e5-4e8f-b059-883a18ba3b76", "RAINBOWOBJECTHANDLERSRVLib._IRainbowArchiveEvents_ReadValuesStartedEventHandler")]
    public delegate void _IRainbowArchiveEvents_ReadValuesStartedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In] int MemberId, [In] DateTime TimeStart, [In] DateTime TimeEnd, [In] int AutoStoreCycle, [In] int TotalNumberOfValues);

    /// <summary>
    /// The changed data arrives as a late-bound IDispatch object for the given ObjectId.
    /// </summary>
    [TypeIdentifier("e8a65490-20e5-4e8f-b059-883a18ba3b76", "RAINBOWOBJECTHANDLERSRVLib._IRainbowCOVEvents_UpdateEventHandler")]
    public delegate void _IRainbowCOVEvents_UpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In, MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCOV);

    /// <summary>
    /// Reports the end of a file-cache read: Result and ErrorText describe the outcome, and the
    /// three collections arrive as IDispatch objects.
    /// </summary>
    [TypeIdentifier("e8a65490-20e5-4e8f-b059-883a18ba3b76", "RAINBOWOBJECTHANDLERSRVLib._IRainbowFileCacheEvents_ReadObjectFilesFinishedEventHandler")]
    public delegate void _IRainbowFileCacheEvents_ReadObjectFilesFinishedEventHandler([In] int Result, [In, MarshalAs(UnmanagedType.BStr)] string ErrorText, [In, MarshalAs(UnmanagedType.IDispatch)] object ObjTypeInfoCol, [In, MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol, [In, MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCol);
}
