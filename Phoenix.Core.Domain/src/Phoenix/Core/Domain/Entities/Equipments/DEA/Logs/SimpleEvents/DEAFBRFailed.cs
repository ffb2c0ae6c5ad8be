using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    /// <summary>
    /// Log entry for an FBR failure, shown in red.
    /// </summary>
    public class DEAFBRFailed : DEALog
    {
        public DEAFBRFailed() : base()
        {
            TranslationName = "FBR";
            TranslationTagName = "Falha";
            EPalletColors = EnumPalletColors.RED_PALLET;
        }
    }
}
