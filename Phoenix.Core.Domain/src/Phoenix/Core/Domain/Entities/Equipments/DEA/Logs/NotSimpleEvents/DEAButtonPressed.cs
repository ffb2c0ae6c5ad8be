using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for the shock button pressed, shown in green.
    /// </summary>
    public class DEAButtonPressed : DEALog
    {
        public DEAButtonPressed() : base()
        {
            TranslationName = "Botão";
            TranslationTagName = "Pressionado";
            EPalletColors = EnumPalletColors.GREEN_PALLET;
        }
    }
}
