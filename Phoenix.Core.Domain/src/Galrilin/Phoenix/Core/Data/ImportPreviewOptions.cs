/*
 * Options for previewing an import: header and unit-row handling, line-feed replacement,
 * invalid-data and delimiter behaviour, missing-value text and the starting row.
 */
namespace Galrilin.Phoenix.Core.Data
{
    public class ImportPreviewOptions
    {
        #region Constructor

        public ImportPreviewOptions()
        {
        }

        #endregion

        #region Properties

        public bool HasHeader { get; set; }

        public bool HasUnitsRow { get; set; }

        public bool HasUnitsInHeader { get; set; }

        public bool ReplaceLineFeedBySpaces { get; set; }

        public bool IgnoreInvalidData { get; set; }

        public bool TreatConsecutiveDelimitersAsOne { get; set; }

        public char FieldDelimiter { get; set; }

        public string MissingValue { get; set; }

        public int StartingRow { get; set; }

        /// <summary>
        /// The preview size is a compile-time constant with only a getter, so every instance
        /// reports 200 rows and callers cannot change it.
        /// </summary>
        private const int PREVIEW_ROW_COUNT = 200;

        public int PreviewRowCount
        {
            get { return PREVIEW_ROW_COUNT; }
        }

        #endregion
    }
}
