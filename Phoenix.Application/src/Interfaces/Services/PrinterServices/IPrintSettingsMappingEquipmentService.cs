/*
 * Declares a lookup of paper settings for one equipment type, returned as a grouping keyed by
 * EnumEquipmentTypes over PaperSettingsByEquipment entries.
 */
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;
using Phoenix.Core.Domain.Entities.Reports.PrinterSettings;
using System.Linq;

namespace Phoenix.Application.Interfaces.Services.PrinterServices
{
    public interface IPrintSettingsMappingEquipmentService
    {
        IGrouping<EnumEquipmentTypes, PaperSettingsByEquipment> GetPrinterSettingsGroupBy(EnumEquipmentTypes eEquipmentType);
    }
}
