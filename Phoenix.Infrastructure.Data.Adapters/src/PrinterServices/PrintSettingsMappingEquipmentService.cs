/*
 * Keeps a fixed table, built in the constructor, that pairs an equipment type with a paper size,
 * an orientation and the report-builder type for that layout. A lookup filters the table by
 * equipment type and returns the matching entries as one group keyed by that type. The table has
 * two entries, both for DEA, covering A4 portrait and A4 landscape. Builder types are held as
 * System.Type values and are not instantiated here.
 */
using Phoenix.Application.Interfaces.Services.PrinterServices;
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;
using Phoenix.Core.Domain.Entities.Reports.Enums;
using Phoenix.Core.Domain.Entities.Reports.PrinterSettings;
using Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices.DEA.A4.Portrait;
using Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices.DEA.A4.Landscape;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices
{
    /// <summary>
    /// Mapeamento de equipamentos para impressão do relatório do atendimento.
    /// </summary>
    public sealed class PrintSettingsMappingEquipmentService : IPrintSettingsMappingEquipmentService
    {
        /// <summary>
        /// Filled only by the constructor and only read afterwards.
        /// </summary>
        private readonly List<PaperSettingsByEquipment> MappersSettings = new List<PaperSettingsByEquipment>();

        public PrintSettingsMappingEquipmentService()
        {
            SetMappersSettings();
        }

        /// <summary>
        /// Para mapear o equipamento com o tipo do papel e o serviço de impressão.
        /// </summary>
        private void SetMappersSettings()
        {
            // DEA:
            MappersSettings.Add
                (new PaperSettingsByEquipment(EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA, new PaperServiceSettings
                    (new PaperSize(EnumSizePaper.A4), new PaperOrientation(EnumOrientationPaper.PORTRAIT), 
                    typeof(DEAReportBuilderA4PortraitService))));

            // GroupBy keeps source order, so the portrait entry comes before this landscape entry
            // inside the returned group.
            MappersSettings.Add
                (new PaperSettingsByEquipment(EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA, new PaperServiceSettings
                    (new PaperSize(EnumSizePaper.A4), new PaperOrientation(EnumOrientationPaper.LANDSCAPE),
                    typeof(DEAReportBuilderA4LandscapeService))));
        }

        /// <summary>
        /// Returns null when no entry has the requested type, because FirstOrDefault runs over an
        /// empty grouping; callers must check for it.
        /// </summary>
        public IGrouping<EnumEquipmentTypes, PaperSettingsByEquipment> GetPrinterSettingsGroupBy(EnumEquipmentTypes eEquipmentType)
        {
            // The Where step leaves a single key, so GroupBy yields at most one group.
            return MappersSettings.Where(m => m.EquipmentType == eEquipmentType)
                                  .GroupBy(t => t.EquipmentType)
                                  .FirstOrDefault();
        }
    }
}
