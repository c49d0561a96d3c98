/*
 * Declares a COM interface that adds four members, with DispIds 3 to 6, to IRainbowLanguage3. Two
 * setters take a file name and an IDispatch collection, and two queries return names as strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWDATAMANAGERSRVLib
{
    [ComImport]
    [Guid("70315D9A-5616-47F7-8941-2BAE19F855C3")]
    [TypeIdentifier]
    public interface IRainbowLanguage4 : IRainbowLanguage3
    {

        /// <summary>
        /// The collection is marshaled as an IDispatch pointer. Language is -1 whenever the caller
        /// omits it.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetQueryObjectNameData([In][MarshalAs(UnmanagedType.BStr)]string ObjLangFile, [In][MarshalAs(UnmanagedType.IDispatch)]object ObjInstDataCol, [In]int Language = -1);


        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetQueryMemberNameData([In][MarshalAs(UnmanagedType.BStr)]string MemLangFile, [In][MarshalAs(UnmanagedType.IDispatch)]object ObjTypeDescCol, [In]int Language = -1);


        /// <summary>
        /// Takes an object id string and returns a BSTR.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string QueryObjectName([In][MarshalAs(UnmanagedType.BStr)]string ObjectId);


        /// <summary>
        /// The lookup takes two ints, an object type and a member id.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string QueryMemberName([In]int ObjectType, [In]int MemberId);
                
    }



}
