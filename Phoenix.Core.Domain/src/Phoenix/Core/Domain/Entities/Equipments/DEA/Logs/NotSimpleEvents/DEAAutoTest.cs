using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for a self-test run, with one result per checked part, shown in blue.
    /// </summary>
    public class DEAAutoTest : DEALog
    {
        public DEAAutoTest() : base()
        {
            TranslationName = "Autoteste";
            TranslationTagName = "Executado";
            EPalletColors = EnumPalletColors.BLUE_PALLET;
        }
    }
}
