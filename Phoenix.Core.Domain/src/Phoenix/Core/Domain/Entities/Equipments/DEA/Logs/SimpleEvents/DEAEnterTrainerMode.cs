using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents
{
    /// <summary>
    /// Log entry for entering trainer mode, shown in green.
    /// </summary>
    public class DEAEnterTrainerMode : DEALog
    {
        public DEAEnterTrainerMode() : base()
        {
            TranslationName = "Modo treinamento";
            TranslationTagName = "Iniciado";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
