using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for a feedback sent to the FBR, shown in blue.
    /// </summary>
    public class DEAFBRFeedbackSent : DEALog
    {
        public DEAFBRFeedbackSent() : base()
        {
            TranslationName = "FBR";
            TranslationTagName = "Feedback enviado";
            EPalletColors = EnumPalletColors.BLUE_PALLET;
        }
    }
}
