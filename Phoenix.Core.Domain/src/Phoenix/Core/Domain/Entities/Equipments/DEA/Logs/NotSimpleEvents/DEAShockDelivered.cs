using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for a shock delivered, with its energy, shown in blue.
    /// </summary>
    public class DEAShockDelivered : DEALog
    {
        public DEAShockDelivered() : base()
        {
            TranslationName = "Choque";
            TranslationTagName = "Aplicado";
            EPalletColors = EnumPalletColors.BLUE_PALLET;
        }
    }
}
