// Stand-in for the Excel interop assembly (Microsoft.Office.Interop.Excel), which no registry
// serves. Excel is a COM server that these machines lack, so this holds only the type that 002's
// ExcelWorksheetHelper names, so that it compiles. At run time Marshal.GetTypeFromCLSID throws
// under Mono and the helper returns null / false, so it is never created.

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
    }
}
