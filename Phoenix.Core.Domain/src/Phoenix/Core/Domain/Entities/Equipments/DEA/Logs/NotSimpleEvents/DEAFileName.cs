using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for the name of the file the logs belong to, shown in gray.
    /// </summary>
    public class DEAFileName : DEALog
    {
        public DEAFileName() : base()
        {
            TranslationName = "Arquivo";
            TranslationTagName = "Nome";
            EPalletColors = EnumPalletColors.GRAY_PALLET;
        }
    }
}
