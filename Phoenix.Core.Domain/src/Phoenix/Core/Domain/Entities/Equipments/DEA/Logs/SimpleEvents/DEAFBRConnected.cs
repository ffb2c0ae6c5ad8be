using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    /// <summary>
    /// Log entry for the FBR connected, shown in green.
    /// </summary>
    public class DEAFBRConnected : DEALog
    {
        public DEAFBRConnected() : base()
        {
            TranslationName = "FBR";
            TranslationTagName = "Conectado";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
