/*
 * Holds how one worksheet is read during Excel import: header and unit rows, starting row, row
 * limit, missing-value text and bad-data handling. It also records whether the sheet is skipped
 * and keeps a list of per-column import settings. Every member is a plain get/set over a field or
 * auto-property, so the only behaviour lies in the defaults.
 */
using System.Collections.Generic;


namespace Galrilin.Phoenix.Core.Data
{
    public class ExcelWorksheetLoadProperties : IExcelWorksheetLoadProperties
    {
        #region Constructors

        public ExcelWorksheetLoadProperties()
        {
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// Fields are declared in two regions; all their initializers run before the empty
        /// constructor body, wherever they appear.
        /// </summary>
        private bool hasUnitsRow;
        private bool hasUnitsinHeader;
        private int startRow = 0;
        private bool skipWorksheets = false;

        #endregion

        #region IExcelWorksheetLoadProperties Members

        public List<ColumnImportInformation> ColumnImportInformation
        {
            get { return columnImportInformation; }
        }

        public bool IgnoreBadData
        {
            get { return ignoreBadData; }
            set { ignoreBadData = value; }
        }

        public bool FirstRowHeaders
        {
            get { return firstRowHeaders; }
            set { firstRowHeaders = value; }
        }

        public bool HasUnitsRow
        {
            get { return hasUnitsRow; }
            set { hasUnitsRow = value; }
        }

        public bool HasUnitsinHeader
        {
            get { return hasUnitsinHeader; }
            set { hasUnitsinHeader = value; }
        }

        public bool ReplaceLineFeedBySpaces
        {
            get;
            set;
        }

        public int NumberOfRowsToImport
        {
            get { return numberOfRowsToImport; }
            set { numberOfRowsToImport = value; }
        }

        public int StartRow
        {
            get { return startRow; }
            set { startRow = value; }
        }

        public string MissingValue
        {
            get { return missingValue; }
            set { missingValue = value; }
        }

        /// <summary>
        /// Backed by the field skipWorksheets and false by default.
        /// </summary>
        public bool SkipWorksheet
        {
            get { return skipWorksheets; }
            set { skipWorksheets = value; }
        }

        public bool CanIgnoreColumns
        {
            get { return canIgnore; }
            set { canIgnore = value; }
        }

        public bool CanChangeDataType
        {
            get { return canChangeDataType; }
            set { canChangeDataType = value; }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Defaults: bad data is ignored, the first row is treated as headers, columns may be
        /// ignored and their types changed, and the row count starts at int.MaxValue. The column
        /// list is created here and has no setter, so callers fill this one instance.
        /// </summary>
        private List<ColumnImportInformation> columnImportInformation = new List<ColumnImportInformation>();
        private bool ignoreBadData = true;
        private bool firstRowHeaders = true;
        private int numberOfRowsToImport = int.MaxValue;
        private string missingValue = "";
        private bool canIgnore = true;
        private bool canChangeDataType = true;

        #endregion
    }
}
