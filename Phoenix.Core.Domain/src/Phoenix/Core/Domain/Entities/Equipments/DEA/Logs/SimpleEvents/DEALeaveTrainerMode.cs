using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    /// <summary>
    /// Log entry for leaving trainer mode, shown in black.
    /// </summary>
    public class DEALeaveTrainerMode : DEALog
    {
        public DEALeaveTrainerMode() : base()
        {
            TranslationName = "Modo treinamento";
            TranslationTagName = "Finalizado";
            EPalletColors = EnumPalletColors.BLACK_PALLET;
        }
    }
}
