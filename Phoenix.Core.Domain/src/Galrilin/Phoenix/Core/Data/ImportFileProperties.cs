/*
 * Plain settings for importing a delimited file. Delimiter and Units start as empty strings; the
 * flags, start row and row count start at false and zero.
 */
using System.Windows;


namespace Galrilin.Phoenix.Core.Data
{
    public class ImportFileProperties
    {
        public string Delimiter { get; set; } = string.Empty;

        public string Units { get; set; } = string.Empty;

        public ImportFileProperties()
        {
        }

        public bool FirstRowHeaders { get; set; }

        public bool MissingValue { get; set; }

        public int StartRow { get; set; }

        public bool ReplaceLineFeedBySpaces{ get; set; }

        public int NumberOfRowsToImport { get; set; }
    }
  }
