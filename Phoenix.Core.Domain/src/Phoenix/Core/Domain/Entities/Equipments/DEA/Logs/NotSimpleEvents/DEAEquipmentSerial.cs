using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents
{
    /// <summary>
    /// Log entry for the serial number and type of the equipment, shown in gray.
    /// </summary>
    public class DEAEquipmentSerial : DEALog
    {
        public DEAEquipmentSerial() : base()
        {
            TranslationName = "Equipamento";
            TranslationTagName = "Número de série";
            EPalletColors = EnumPalletColors.GRAY_PALLET;
        }
    }
}
