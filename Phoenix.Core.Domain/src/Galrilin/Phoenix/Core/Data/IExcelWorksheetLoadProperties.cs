/*
 * Per-worksheet import settings, reached through IExcelFileLoadProperties' indexer: header and
 * unit layout, start row and row count, missing-value text, skip and permission flags.
 * ColumnImportInformation is get-only, so callers change the list in place rather than replacing
 * it.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Data
{
    public interface IExcelWorksheetLoadProperties
    {
        List<ColumnImportInformation> ColumnImportInformation { get; }

        bool IgnoreBadData { get; set; }
        bool FirstRowHeaders { get; set; }
        bool HasUnitsRow { get; set; }
        bool HasUnitsinHeader { get; set; }
        bool ReplaceLineFeedBySpaces { get; set; }
        int NumberOfRowsToImport { get; set; }
        int StartRow { get; set; }
        string MissingValue { get; set; }
        bool SkipWorksheet { get; set; }
        bool CanIgnoreColumns { get; set; }
        bool CanChangeDataType { get; set; }
    }
}
