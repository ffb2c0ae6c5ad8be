/*
 * DEA log event for the end of an analysis, fixing its Portuguese name and tag labels and a black
 * EPalletColors value.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAAnalysisEnd : DEALog
    {
        public DEAAnalysisEnd()
        {
            TranslationName = "Análise";
            TranslationTagName = "Fim";
            EPalletColors = EnumPalletColors.BLACK_PALLET;
        }
    }
}
