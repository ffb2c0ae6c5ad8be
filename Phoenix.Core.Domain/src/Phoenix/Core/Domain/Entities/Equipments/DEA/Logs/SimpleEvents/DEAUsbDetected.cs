/*
 * DEA log event for a USB cable being connected, with its Portuguese labels and green
 * EPalletColors.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    public class DEAUsbDetected : DEALog
    {
        public DEAUsbDetected() : base()
        {
            TranslationName = "Cabo USB";
            TranslationTagName = "Conectado";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
