/*
 * DEA log event for an analysis starting, labelled with the shared analysis name, a starting tag
 * and green EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAAnalysisStart : DEALog
    {
        public DEAAnalysisStart()
        {
            TranslationName = "Análise";
            TranslationTagName = "Iniciando";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
