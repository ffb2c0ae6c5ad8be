/*
 * Returns the Excel load settings to use for a given file name.
 */
namespace Galrilin.Phoenix.Core.Data
{
    public interface ISupportsWorksheetProperties
    {
        ExcelFileLoadProperties GetLoadProperties(string fileName);
    }
}
