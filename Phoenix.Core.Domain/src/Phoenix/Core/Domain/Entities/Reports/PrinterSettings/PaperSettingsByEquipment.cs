/*
 * Associates one equipment type with its paper service settings, so print settings can be looked
 * up per equipment; both values are stored as given and are read-only afterwards.
 */
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;

namespace Phoenix.Core.Domain.Entities.Reports.PrinterSettings
{
    public sealed class PaperSettingsByEquipment
    {
        public EnumEquipmentTypes EquipmentType { get; private set; }
        public PaperServiceSettings PapperSettings { get; private set; }

        public PaperSettingsByEquipment(EnumEquipmentTypes equipmentType, PaperServiceSettings papperSettings)
        {
            EquipmentType = equipmentType;
            PapperSettings = papperSettings;
        }
    }
}
