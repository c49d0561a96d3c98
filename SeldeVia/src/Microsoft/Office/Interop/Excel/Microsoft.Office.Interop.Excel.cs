/*
 * Declares a small part of the Excel COM object model: opening a workbook through the Workbooks
 * collection, saving and closing it through _Workbook, and the file format and access mode
 * enumerations used by SaveAs. The Guid and TypeIdentifier attributes give each type the identity
 * of the Excel type it matches, so the runtime treats them as equivalent. Each method carries its
 * dispatch id, and optional parameters are passed as VARIANTs, so omitted arguments can be left
 * out.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// Enumerable so workbooks can be iterated with foreach; the default member makes _Default the
	/// indexer.
	/// </summary>
	[ComImport]
	[Guid("000208DB-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[DefaultMember("_Default")]
	public interface Workbooks : IEnumerable
	{
		/// <summary>
		/// Open declares 15 parameters, so LCIDConversion(15) puts the current locale id after the
		/// last one.
		/// </summary>
		[LCIDConversion(15)]
		[DispId(1923)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Workbook Open([In][MarshalAs(UnmanagedType.BStr)] string Filename, [In][Optional][MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Format, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Password, [In][Optional][MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In][Optional][MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Origin, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Delimiter, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Editable, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Notify, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Converter, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AddToMru, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Local, [In][Optional][MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
	}

	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlFileFormat")]
	public enum XlFileFormat
	{
		xlAddIn = 18,
		xlCSV = 6,
		xlCSVMac = 22,
		xlCSVMSDOS = 24,
		xlCSVWindows = 23,
		xlDBF2 = 7,
		xlDBF3 = 8,
		xlDBF4 = 11,
		xlDIF = 9,
		xlExcel2 = 16,
		xlExcel2FarEast = 27,
		xlExcel3 = 29,
		xlExcel4 = 33,
		xlExcel5 = 39,
		/// <summary>
		/// xlExcel5 and xlExcel7 share the value 39, so converting 39 back to a name can give
		/// either one.
		/// </summary>
		xlExcel7 = 39,
		xlExcel9795 = 43,
		xlExcel4Workbook = 35,
		xlIntlAddIn = 26,
		xlIntlMacro = 25,
		/// <summary>
		/// The negative values are part of the enumeration as declared and must be kept exactly.
		/// </summary>
		xlWorkbookNormal = -4143,
		xlSYLK = 2,
		xlTemplate = 17,
		xlCurrentPlatformText = -4158,
		xlTextMac = 19,
		xlTextMSDOS = 21,
		xlTextPrinter = 36,
		xlTextWindows = 20,
		xlWJ2WD1 = 14,
		xlWK1 = 5,
		xlWK1ALL = 31,
		xlWK1FMT = 30,
		xlWK3 = 15,
		xlWK4 = 38,
		xlWK3FM3 = 32,
		xlWKS = 4,
		xlWorks2FarEast = 28,
		xlWQ1 = 34,
		xlWJ3 = 40,
		xlWJ3FJ3 = 41,
		xlUnicodeText = 42,
		xlHtml = 44,
		xlWebArchive = 45,
		xlXMLSpreadsheet = 46
	}

	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSaveAsAccessMode")]
	public enum XlSaveAsAccessMode
	{
		/// <summary>
		/// The numeric values are what SaveAs receives, so their order here does not matter.
		/// </summary>
		xlExclusive = 3,
		xlNoChange = 1,
		xlShared = 2
	}

	[ComImport]
	[Guid("000208DA-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface _Workbook
	{
		/// <summary>
		/// Close has three parameters, so the locale id is passed fourth, after them.
		/// </summary>
		[LCIDConversion(3)]
		[DispId(277)]
		void Close([In][Optional][MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Filename, [In][Optional][MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);

		/// <summary>
		/// SaveAs has twelve parameters, so the locale id comes last; AccessMode is typed and
		/// defaults to xlNoChange instead of being a VARIANT.
		/// </summary>
		[LCIDConversion(12)]
		[DispId(1925)]
		void SaveAs([In][Optional][MarshalAs(UnmanagedType.Struct)] object Filename, [In][Optional][MarshalAs(UnmanagedType.Struct)] object FileFormat, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Password, [In][Optional][MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [In][Optional][MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In][Optional][DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AddToMru, [In][Optional][MarshalAs(UnmanagedType.Struct)] object TextCodepage, [In][Optional][MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Local);
	}
}
