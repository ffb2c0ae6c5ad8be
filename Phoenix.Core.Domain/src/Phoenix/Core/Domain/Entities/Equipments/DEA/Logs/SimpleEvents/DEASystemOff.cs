/*
 * DEA log event for the equipment turning off, sharing the equipment label with the on event and
 * using black EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEASystemOff : DEALog
    {
        public DEASystemOff()
        {
            TranslationName = "Equipamento";
            TranslationTagName = "Desligado";
            EPalletColors = EnumPalletColors.BLACK_PALLET;
        }
    }
}
