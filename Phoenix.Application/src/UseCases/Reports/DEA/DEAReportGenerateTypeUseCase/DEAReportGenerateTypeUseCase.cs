/*
 * Chooses the DEA report builder for a page size and orientation. It asks the mapping service for
 * DEA printer settings and takes the first entry whose paper settings match both values. It then
 * creates a new instance of that entry's PrinterServiceInstanceType, so each call returns a fresh
 * builder.
 */
using System;
using Phoenix.Application.Interfaces.Services.PrinterServices;
using Phoenix.Application.Interfaces.Services.PrinterServices.DEA;
using Phoenix.Application.Interfaces.UseCases.Reports.DEA.DEAReportGenerateTypeUseCase;
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;
using Phoenix.Core.Domain.Entities.Reports.Enums;
using Phoenix.Core.Domain.Entities.Reports.PrinterSettings;
using Phoenix.Core.Domain.Validation;
using System.Linq;

namespace Phoenix.Application.UseCases.Reports.DEA.DEAReportGenerateTypeUseCase
{
    public sealed class DEAReportGenerateTypeUseCase
        : IDEAReportGenerateTypeUseCase
    {
        private readonly IPrintSettingsMappingEquipmentService _MapperEquipmentsPrinterSettingsService;
        public DEAReportGenerateTypeUseCase(IPrintSettingsMappingEquipmentService mapperEquipmentsPrinterSettingsService)
        {
            _MapperEquipmentsPrinterSettingsService = mapperEquipmentsPrinterSettingsService;
        }
        public IDEAReportBuilderService GetTypePrinterSettingsServiceBy(
                    EnumSizePaper sizePage,
                    EnumOrientationPaper orientationPaper
        )
        {
            var printerSettingsGroupBy
                            = _MapperEquipmentsPrinterSettingsService
                                .GetPrinterSettingsGroupBy(EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA);

            var paperSettings = printerSettingsGroupBy?
                                        .Where(p => p.PapperSettings.SizeType.Size == sizePage)?
                                        .Where(p => p.PapperSettings.OrientationType.Orientation == orientationPaper)?
                                        .FirstOrDefault();

            // A null group list from the mapper also ends up here, since the null-conditional
            // chain then yields null.
            if (paperSettings == null)
                throw new AppException("O tipo de orientação e tamanho de página não foi incluído" +
                                        " para geração de relatório para equipamentos do tipo DEA.");


            // Activator needs a public parameterless constructor on the configured type. If that
            // type does not implement IDEAReportBuilderService, the as cast returns null rather
            // than throwing.
            return Activator.CreateInstance(paperSettings.PapperSettings.PrinterServiceInstanceType)
                                                                    as IDEAReportBuilderService;
        }
    }
}
