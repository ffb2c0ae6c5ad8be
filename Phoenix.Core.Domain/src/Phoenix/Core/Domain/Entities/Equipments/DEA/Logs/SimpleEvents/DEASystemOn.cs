/*
 * DEA log event for the equipment turning on, sharing the equipment label with the off event and
 * using green EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEASystemOn : DEALog
    {
        public DEASystemOn() : base()
        {
            TranslationName = "Equipamento";
            TranslationTagName = "Ligado";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
