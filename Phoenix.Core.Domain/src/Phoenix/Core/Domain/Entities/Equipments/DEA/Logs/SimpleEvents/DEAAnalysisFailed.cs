/*
 * DEA log event for a failed analysis; the constructor sets the shared analysis label, a failure
 * tag and the red EPalletColors value.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAAnalysisFailed : DEALog
    {
        public DEAAnalysisFailed() : base()
        {
            TranslationName = "Análise";
            TranslationTagName = "Falha";
            EPalletColors = EnumPalletColors.RED_PALLET;
        }
    }
}
