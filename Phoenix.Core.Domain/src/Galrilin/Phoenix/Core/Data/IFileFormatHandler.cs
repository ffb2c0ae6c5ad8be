/*
 * Loading and saving for one file format, registered with IDataService per extension. Workbook and
 * worksheet loads each come as a returning form and as a form that fills a caller-supplied object.
 */
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Data
{
    public interface IFileFormatHandler
    {
        IObject LoadFile(string fileName);
        IWorkbook LoadWorkbookFromFile(string fileName);
        void LoadWorkbookFromFile(IWorkbook workbook, string fileName);
        IWorksheet LoadWorksheetFromFile(string fileName);
        void LoadWorksheetFromFile(IWorksheet worksheet, string fileName);
        void SaveFile(IWorkbook workbook);
        void SaveFile(IWorkbook workbook, string fileName);
    }
}
