namespace ZaltaVio
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("37C9A8E6-7AF4-486A-BE53-551021BC1902"), TypeIdentifier]
    [ComImport]
    public interface IRainbowUsbConfiguration : IRainbowProtocolTransferDisp
    {
        [DispId(1)]
        string InterfaceParameter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        int GetStatus();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Start();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Stop();
        /// <summary>
        /// Data is marshaled as a VARIANT in both directions, so the COM side can replace it;
        /// Timeout defaults to 0 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(12)]
        string SendRecv([MarshalAs(UnmanagedType.BStr), In] string SendInfo, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Data, [In] int Timeout = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(13)]
        string QueryDeviceIds([MarshalAs(UnmanagedType.BStr), In] string Separator = ";");
    }
}
