using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    /// <summary>
    /// Log entry for the end of two minutes of CPR, shown in black.
    /// </summary>
    public class DEACPR2MinutesFinished : DEALog
    {
        public DEACPR2MinutesFinished() : base()
        {
            TranslationName = "RCP 2 minutos";
            TranslationTagName = "Finalizada";
            EPalletColors = EnumPalletColors.BLACK_PALLET;
        }
    }
}
