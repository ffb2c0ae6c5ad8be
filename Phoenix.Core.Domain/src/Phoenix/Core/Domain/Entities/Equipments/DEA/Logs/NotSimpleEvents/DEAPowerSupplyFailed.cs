using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for a power supply failure, with the rails that failed, shown in red.
    /// </summary>
    public class DEAPowerSupplyFailed : DEALog
    {
        public DEAPowerSupplyFailed() : base()
        {
            TranslationName = "Fonte de alimentação";
            TranslationTagName = "Falha";
            EPalletColors = EnumPalletColors.RED_PALLET;
        }
    }
}
