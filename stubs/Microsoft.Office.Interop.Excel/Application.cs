// Stand-in for Microsoft.Office.Interop.Excel (Excel driven through COM): the types the
// application calls. Excel is not installed here, so creating the Application fails the way COM
// does when the class is not registered; nothing past that point can run.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFixedFormatType
    {
        xlTypePDF = 0,
        xlTypeXPS = 1
    }

    public interface Workbook
    {
        void ExportAsFixedFormat(XlFixedFormatType Type, object Filename, object Quality, object IncludeDocProperties,
            object IgnorePrintAreas, object From, object To, object OpenAfterPublish, object FixedFormatExtClassPtr);

        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface Workbooks
    {
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
    }

    public class Application
    {
        /// <summary>REGDB_E_CLASSNOTREG, COM's answer for a class that no installed program provides.</summary>
        private const int ClassNotRegistered = unchecked((int)0x80040154);

        public Application()
        {
            throw new COMException("Microsoft Excel is not installed: its COM class is not registered.", ClassNotRegistered);
        }

        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public bool DisplayDocumentActionTaskPane { get; set; }

        public Workbooks Workbooks
        {
            get { return null; }
        }

        public void Quit()
        {
        }
    }
}
