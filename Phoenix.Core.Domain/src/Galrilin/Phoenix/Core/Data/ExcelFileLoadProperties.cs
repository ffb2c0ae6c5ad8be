/*
 * Collects the settings for loading one Excel file: its name, an optional password and
 * per-worksheet load settings keyed by worksheet name. Reading the indexer for a name not yet
 * present creates and stores default worksheet settings. As a result, every name ever read ends up
 * in WorksheetImportInformation.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Data
{
    public class ExcelFileLoadProperties : IExcelFileLoadProperties
    {
        #region Constructor

        public ExcelFileLoadProperties()
        {
        }

        public ExcelFileLoadProperties(string fileName)
        {
            _fileName = fileName;
        }

        #endregion

        private string _fileName;
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string Password { get; set; }

        private readonly Dictionary<string, IExcelWorksheetLoadProperties> _worksheetImportInformation = new Dictionary<string, IExcelWorksheetLoadProperties>();
        public Dictionary<string, IExcelWorksheetLoadProperties> WorksheetImportInformation
        {
            get
            {
                return _worksheetImportInformation;
            }
        }

        #region IExcelFileLoadProperties Members

        /// <summary>
        /// Keys use the dictionary's default string comparison, which is case-sensitive; a null
        /// name makes the dictionary throw ArgumentNullException.
        /// </summary>
        public IExcelWorksheetLoadProperties this[string worksheetName]
        {
            get
            {
                if (!_worksheetImportInformation.ContainsKey(worksheetName))
                {
                    _worksheetImportInformation[worksheetName] = new ExcelWorksheetLoadProperties();
                }
                return _worksheetImportInformation[worksheetName];
            }
            set
            {
                _worksheetImportInformation[worksheetName] = value;
            }
        }

        #endregion


    }
}
