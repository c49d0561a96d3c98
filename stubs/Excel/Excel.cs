// Stand-in for Microsoft Excel, the host program that "Import Excel File" drives through COM:
// Application and Workbook beside the embedded interop declarations of 001 (compiled into 001).
// Workbooks.Open reads the first sheet with ExcelDataReader; SaveAs writes it as Unicode text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        Workbooks Workbooks { get; }

        bool DisplayAlerts { get; set; }

        void Quit();
    }

    public interface Workbook : _Workbook
    {
    }

    [ProgId("Excel.Application")]
    [Guid("00024500-0000-0000-C000-000000000046")]
    public class ApplicationClass : Application
    {
        readonly WorkbooksClass _workbooks = new WorkbooksClass();

        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }

        public bool DisplayAlerts { get; set; }

        /// <summary>
        /// Closes the workbooks still open, without saving them.
        /// </summary>
        public void Quit()
        {
            _workbooks.Books.Clear();
        }
    }

    class WorkbooksClass : Workbooks
    {
        internal readonly List<WorkbookClass> Books = new List<WorkbookClass>();

        public IEnumerator GetEnumerator()
        {
            return Books.GetEnumerator();
        }

        /// <summary>
        /// Reads the cells of the first sheet as the texts Excel shows.
        /// </summary>
        Workbook Workbooks.Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            var rows = new List<string[]>();
            using (var stream = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                while (reader.Read())
                {
                    rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i), CultureInfo.CurrentCulture)).ToArray());
                }
            }
            var book = new WorkbookClass(this, rows);
            Books.Add(book);
            return book;
        }
    }

    class WorkbookClass : Workbook
    {
        readonly WorkbooksClass _workbooks;
        readonly List<string[]> _rows;

        internal WorkbookClass(WorkbooksClass workbooks, List<string[]> rows)
        {
            _workbooks = workbooks;
            _rows = rows;
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            _workbooks.Books.Remove(this);
        }

        /// <summary>
        /// Only xlUnicodeText: UTF-16 with byte order mark, tab-separated, CR LF; a cell holding a
        /// tab, quote or line break is quoted, its quotes doubled.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            if (!Equals(FileFormat, XlFileFormat.xlUnicodeText))
            {
                throw new NotSupportedException("SaveAs: only xlUnicodeText");
            }
            File.WriteAllText((string)Filename, string.Concat(_rows.Select(row => string.Join("\t", row.Select(cell =>
                cell.IndexOfAny(new[] { '\t', '"', '\r', '\n' }) >= 0 ? "\"" + cell.Replace("\"", "\"\"") + "\"" : cell)) + "\r\n")), Encoding.Unicode);
        }
    }
}
