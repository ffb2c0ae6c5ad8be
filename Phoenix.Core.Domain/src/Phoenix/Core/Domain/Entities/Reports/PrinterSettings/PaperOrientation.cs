/*
 * Pairs a paper orientation enum value with a Portuguese display label, which ToString returns.
 */
using Phoenix.Core.Domain.Entities.Reports.Enums;

namespace Phoenix.Core.Domain.Entities.Reports.PrinterSettings
{
    public sealed class PaperOrientation
    {
        public string TranslatedName { get; private set; }
        public EnumOrientationPaper Orientation { get; private set; }

        public PaperOrientation(EnumOrientationPaper orientation)
        {
            // Only PORTRAIT and LANDSCAPE get a label; any other value leaves TranslatedName null,
            // and ToString then returns null.
            switch (orientation)
            {
                case EnumOrientationPaper.PORTRAIT:
                    TranslatedName = "Retrato";
                    break;
                case EnumOrientationPaper.LANDSCAPE:
                    TranslatedName = "Paisagem";
                    break;
            }
            Orientation = orientation;
        }

        public override string ToString()
        {
            return TranslatedName;
        }
    }
}
