/*
 * Holds a file name and gives per-worksheet load settings through a string indexer on worksheet
 * name.
 */
using Galrilin.Phoenix.Core.Data;

namespace Galrilin.Phoenix.Core.Data
{
    public interface IExcelFileLoadProperties
    {
        string FileName { get; set; }
        IExcelWorksheetLoadProperties this[string worksheetName] { get; }
    }
}
