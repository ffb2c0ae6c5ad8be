using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    /// <summary>
    /// Log entry for the FBR disconnected, shown in black.
    /// </summary>
    public class DEAFBRDisconnected : DEALog
    {
        public DEAFBRDisconnected() : base()
        {
            TranslationName = "FBR";
            TranslationTagName = "Desconectado";
            EPalletColors = EnumPalletColors.BLACK_PALLET;
        }
    }
}
