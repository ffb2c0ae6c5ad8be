/*
 * Declares a disposable builder that produces a PDF asynchronously from DEAPdfParameters.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports;
using System;
using System.Threading.Tasks;

namespace Phoenix.Application.Interfaces.Services.PrinterServices.DEA
{
    public interface IDEAReportBuilderService : IDisposable
    {
        Task BuildPdfAsync(DEAPdfParameters dEAPdfParameters);
    }
}
