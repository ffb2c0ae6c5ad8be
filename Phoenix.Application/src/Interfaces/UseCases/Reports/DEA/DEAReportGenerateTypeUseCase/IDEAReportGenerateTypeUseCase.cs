/*
 * Declares choosing an IDEAReportBuilderService from a paper size and orientation, so callers get
 * a builder matched to those two settings.
 */
using Phoenix.Application.Interfaces.Services.PrinterServices.DEA;
using Phoenix.Core.Domain.Entities.Reports.Enums;

namespace Phoenix.Application.Interfaces.UseCases.Reports.DEA.DEAReportGenerateTypeUseCase
{
    public interface IDEAReportGenerateTypeUseCase
    {
        IDEAReportBuilderService GetTypePrinterSettingsServiceBy(EnumSizePaper sizePage, EnumOrientationPaper orientationPaper);
    }
}
