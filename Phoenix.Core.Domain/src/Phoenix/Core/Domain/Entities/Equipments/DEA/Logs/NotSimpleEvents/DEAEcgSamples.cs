using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry holding a block of ECG samples. The typed ExtraInformation reads and writes the
    /// base property, which the interpreters set.
    /// </summary>
    public class DEAEcgSamples : DEALog
    {
        public new DEAEcgSamplesExtraInfo ExtraInformation
        {
            get => base.ExtraInformation as DEAEcgSamplesExtraInfo;
            set => base.ExtraInformation = value;
        }

        public DEAEcgSamples() : base()
        {
            TranslationName = "ECG";
            TranslationTagName = "Amostras";
            EPalletColors = EnumPalletColors.BLUE_PALLET;
        }
    }
}
