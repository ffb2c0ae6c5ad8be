/*
 * Wraps a paper size enum value together with a display name taken straight from the enum member's
 * identifier, which ToString returns.
 */
using Phoenix.Core.Domain.Entities.Reports.Enums;
using Phoenix.Core.Domain.Validation;

namespace Phoenix.Core.Domain.Entities.Reports.PrinterSettings
{
    public sealed class PaperSize
    {
        public string TranslatedName { get; private set; }
        public EnumSizePaper Size { get; private set; }

        public PaperSize(EnumSizePaper size)
        {
            try
            {
                // For a value with no named member, Enum.GetName returns null, so TranslatedName
                // and ToString become null.
                TranslatedName = System.Enum.GetName(typeof(EnumSizePaper), size);
            }
            catch (System.Exception)
            {
                throw new AppException("O enumerador informado para o tipo de papel não existe.");
            }
            Size = size;
        }

        public override string ToString()
        {
            return TranslatedName;
        }
    }
}
