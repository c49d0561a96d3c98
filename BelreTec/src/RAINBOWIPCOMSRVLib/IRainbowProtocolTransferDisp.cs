/*
 * Declares a COM interface that extends IRainbowProtocolConfiguration with a string property and
 * status, start, stop and send calls, all dispatched by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWIPCOMSRVLib
{
    [ComImport]
    [Guid("8F0633B4-9449-4360-8267-5A1D89C897F2")]
    [TypeIdentifier]
    public interface IRainbowProtocolTransferDisp : IRainbowProtocolConfiguration
    {
        
        /// <summary>
        /// Marshaled as a BSTR on both get and set.
        /// </summary>
        [DispId(1)]
        string InterfaceParameter
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns a plain int.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetStatus();



        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Start();



        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Stop();


        /// <summary>
        /// Both arguments are sent as BSTRs, and the call has DispId 10.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Send([In][MarshalAs(UnmanagedType.BStr)] string Info, [In][MarshalAs(UnmanagedType.BStr)] string Data);
               



    }



}
