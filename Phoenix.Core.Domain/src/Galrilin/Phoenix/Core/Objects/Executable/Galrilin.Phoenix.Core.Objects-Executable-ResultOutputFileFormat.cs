/*
 * Maps each result output file format value to display text and back, so the text shown for a
 * format can be turned into the value again. GetTypeFromDisplay reuses GetDisplay for the lookup,
 * so both directions always use the same strings.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    public static class ResultOutputFileFormat
    {
        public static string GetDisplay(ResultOutputFileFormatType fileFormatType)
        {
            // Values without their own case fall back to the enum member name.
            var result = fileFormatType.ToString();
            switch (fileFormatType)
            {
                case  ResultOutputFileFormatType.Import:
                    result = "Import";
                    break;
                case ResultOutputFileFormatType.ImportAsShortcut:
                    result = "Import as Shortcut";
                    break;
                case ResultOutputFileFormatType.ImportAsBinary:
                    result = "Import as Binary";
                    break;
                case ResultOutputFileFormatType.Exclude:
                    result = "Exclude";
                    break;
            }
            return result;
        }

        public static ResultOutputFileFormatType GetTypeFromDisplay(string fileImportFormat)
        {
            ResultOutputFileFormatType? type = null;
            // Scans every enum value and compares its display text ignoring case, so "import as
            // shortcut" yields ImportAsShortcut.
            foreach (ResultOutputFileFormatType enumValue in Enum.GetValues(typeof (ResultOutputFileFormatType)))
            {
                var display = GetDisplay(enumValue);
                if (fileImportFormat.Equals(display, StringComparison.InvariantCultureIgnoreCase))
                {
                    type = enumValue;
                    break;
                }
            }

            // Text that matches no display string throws instead of returning a default value.
            if (type == null)
            {
                throw new Exception(string.Format("ResultOutputFileFormatType not found for display [{0}]", fileImportFormat));
            }

            return type.Value;
        }
    }
}
