using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for the capacitor fully charged, shown in green.
    /// </summary>
    public class DEACapacitorCharged : DEALog
    {
        public DEACapacitorCharged() : base()
        {
            TranslationName = "Capacitor";
            TranslationTagName = "Carregado";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
