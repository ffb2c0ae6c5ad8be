/*
 * DEA log event for the equipment having been opened, tagged as tampered in Portuguese and shown
 * with red EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAEquipmentOpened : DEALog
    {
        public DEAEquipmentOpened()
        {
            TranslationName = "Equipamento";
            TranslationTagName = "Violado";
            EPalletColors = EnumPalletColors.RED_PALLET;
        }
    }
}
