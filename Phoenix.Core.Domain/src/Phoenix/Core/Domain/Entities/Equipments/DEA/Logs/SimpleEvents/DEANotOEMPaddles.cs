/*
 * DEA log event for non-original shock paddles, labelled accordingly in Portuguese and shown with
 * red EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEANotOEMPaddles : DEALog
    {
        public DEANotOEMPaddles()
        {
            TranslationName = "Pás de choque";
            TranslationTagName = "Não original";
            EPalletColors = EnumPalletColors.RED_PALLET;
        }
    }
}
