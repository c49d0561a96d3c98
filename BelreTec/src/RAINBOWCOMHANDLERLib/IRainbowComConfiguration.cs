/*
 * Declares a COM interface that the runtime matches by its Guid. Each member is called through its
 * DispId, and no member has a managed body. Two string properties and an int property hold
 * configuration, and Connect and Disconnect take optional flags.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWCOMHANDLERLib
{
    /// <summary>
    /// With TypeIdentifier, the runtime treats this declaration as equivalent to any other
    /// interface declared with the same Guid.
    /// </summary>
    [ComImport]
    [Guid("30FE3AF1-254E-4EA5-92CA-3B3F86AB1630")]
    [TypeIdentifier]
    public interface IRainbowComConfiguration
    {

        /// <summary>
        /// Strings travel as COM BSTRs in both directions, as the MarshalAs attributes on get and
        /// set specify.
        /// </summary>
        [DispId(1)]
        string InterfaceType
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }


        [DispId(2)]
        string InterfaceParameter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }


        /// <summary>
        /// A plain int crosses the COM boundary unchanged, so it needs no MarshalAs.
        /// </summary>
        [DispId(3)]
        int TargetType
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }



        /// <summary>
        /// The default false applies only to callers that omit the argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Connect([In]bool Async = false);


        /// <summary>
        /// Force also defaults to false when the caller leaves it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Disconnect([In]bool Force = false);





    }



}
