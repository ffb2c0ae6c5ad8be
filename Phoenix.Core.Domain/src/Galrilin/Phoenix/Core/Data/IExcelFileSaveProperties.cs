/*
 * Settings for writing to Excel: the column indexes to include, header and unit flags, formatted
 * output, missing-value text and the ExcelFormat.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Data
{
    public interface IExcelFileSaveProperties
    {
        List<int> ColumnsToInclude { get; set; }

        bool IncludeHeaders { get; set; }
        bool IncludeUnits { get; set; }

        bool UseFormattedData { get; set; }

        string MissingValue { get; set; }

        ExcelFormat ExcelFormat { get; set; }
    }
}
