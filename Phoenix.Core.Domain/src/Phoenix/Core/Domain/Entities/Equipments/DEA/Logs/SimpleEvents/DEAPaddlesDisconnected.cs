/*
 * DEA log event for the shock paddles being disconnected, using the paddles label, a disconnected
 * tag and black EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAPaddlesDisconnected : DEALog
    {
        public DEAPaddlesDisconnected()
        {
            TranslationName = "Pás de choque";
            TranslationTagName = "Desconectadas";
            EPalletColors = EnumPalletColors.BLACK_PALLET;
        }
    }
}
