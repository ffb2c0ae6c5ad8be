using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for paddles connected, with the patient type they set, shown in green.
    /// </summary>
    public class DEAPaddlesConnected : DEALog
    {
        public DEAPaddlesConnected() : base()
        {
            TranslationName = "Pás de choque";
            TranslationTagName = "Conectadas";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
