using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for the capacitor starting to charge, shown in blue.
    /// </summary>
    public class DEAChargingCapacitor : DEALog
    {
        public DEAChargingCapacitor() : base()
        {
            TranslationName = "Capacitor";
            TranslationTagName = "Carregando";
            EPalletColors = EnumPalletColors.BLUE_PALLET;
        }
    }
}
