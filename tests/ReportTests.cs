using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using iTextSharp.text.pdf;
using Microsoft.Extensions.DependencyInjection;
using Phoenix.Application.Interfaces.Services.PrinterServices;
using Phoenix.Application.Interfaces.UseCases.Reports.DEA.DEAReportGenerateTypeUseCase;
using Phoenix.Application.UseCases.Reports.DEA.DEAReportGenerateTypeUseCase;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.SimpleEvents;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports.EventsModel;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments;
using Phoenix.Core.Domain.Entities.Reports.Enums;
using Phoenix.Core.Domain.Validation;
using Phoenix.Infrastructure.Data.Adapters.Services.PrinterServices;
using Xunit;

namespace Phoenix.Tests
{
    public class ReportTests
    {
        static IDEAReportGenerateTypeUseCase UseCase()
        {
            // Lead: once 001 compiles, replace these two registrations with services.AddInfrastructure().
            var services = new ServiceCollection();
            services.AddSingleton<IPrintSettingsMappingEquipmentService, PrintSettingsMappingEquipmentService>();
            services.AddTransient<IDEAReportGenerateTypeUseCase, DEAReportGenerateTypeUseCase>();
            return services.BuildServiceProvider().GetRequiredService<IDEAReportGenerateTypeUseCase>();
        }

        // A decoded treatment: power on, patient, shock advised, and two blocks of ECG samples.
        static DEATreatment Treatment()
        {
            var events = new List<DEALog> { new DEASystemOn(), new DEAPatientDetected(), new DEAShockAdvised() };
            for (int i = 0; i < events.Count; i++) events[i].Timestamp = 1700000000000 + i * 1000;
            var curves = Enumerable.Range(0, 2).Select(b => new DEAEcgSamples
            {
                Name = EnumLogId.E_LOG_ID_ECG_SAMPLE,
                ExtraInformation = new DEAEcgSamplesExtraInfo
                {
                    EcgSample = Enumerable.Range(0, 250).Select(i => new KeyValuePair<int, ushort>(b * 250 + i, (ushort)(2048 + 900 * Math.Sin(i / 8.0)))).ToList()
                }
            }).ToList();
            return new DEATreatment(0, events, curves);
        }

        [Theory]
        [InlineData(EnumOrientationPaper.PORTRAIT)]
        [InlineData(EnumOrientationPaper.LANDSCAPE)]
        public async Task A_report_of_a_treatment_is_a_pdf_with_the_form_events_and_curves_pages(EnumOrientationPaper orientation)
        {
            string dir = Path.Combine(Path.GetTempPath(), "phoenix-report-" + Guid.NewGuid().ToString("N"));
            string images = Directory.CreateDirectory(Path.Combine(dir, "images")).FullName;
            DEATreatment treatment = Treatment();

            // One curve image per block of samples, named as EcgChartControl.GenerateImage names them.
            foreach (var (curve, n) in treatment.LogsCurves.Select((c, n) => (c, n)))
                using (var bitmap = new Bitmap(1000, 200))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawLines(Pens.Green, curve.ExtraInformation.EcgSample.Select(s => new PointF(s.Key % 250 * 4, s.Value / 20.48f)).ToArray());
                    bitmap.Save(Path.Combine(images, $"grafico_{n + 1:0000}.png"), ImageFormat.Png);
                }

            var form = new DEAPdfFormReport(
                new DEAPdfEquipmentFormModel { ID = "DEA-0042", OperatorName = "Joao Souza" },
                new DEAPdfPatientFormModel { FullName = "Maria Aparecida Silva", Age = "54" },
                "Rua das Flores 100");
            var events = treatment.LogsEvents.Select(l => new DEAEventsReportPrintableModel(l.TranslationName, l.TranslationTagName, l.Description, l.Timestamp)).ToList();
            string pdf = Path.Combine(dir, "out", "Relatorio.pdf");

            using (var parameters = new DEAPdfParameters(pdf, images, EImageExtensions.PNG, form, events, new Bitmap(120, 60)))
            using (var builder = UseCase().GetTypePrinterSettingsServiceBy(EnumSizePaper.A4, orientation))
                await builder.BuildPdfAsync(parameters);

            var reader = new PdfReader(pdf);
            string streams = string.Concat(Enumerable.Range(1, reader.XrefSize - 1).Select(reader.GetPdfObject).OfType<PrStream>()
                .Select(s => Encoding.GetEncoding(1252).GetString(PdfReader.GetStreamBytes(s))));
            Assert.Equal(3, reader.NumberOfPages);
            Assert.Equal(orientation == EnumOrientationPaper.LANDSCAPE, reader.GetPageSizeWithRotation(1).Width > reader.GetPageSizeWithRotation(1).Height);
            Assert.Contains("(Maria Aparecida Silva)", streams);
            Assert.Contains("(Rua das Flores 100)", streams);
            Assert.Contains("(Página 3 de 3)", streams);
            // The fonts came from the FontsDirectory setting under the names the builders ask for.
            Assert.Contains("+SegoeUI-Semibold", Encoding.ASCII.GetString(File.ReadAllBytes(pdf)));
            reader.Close();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void A_paper_size_without_a_report_builder_is_refused()
        {
            Assert.Throws<AppException>(() => UseCase().GetTypePrinterSettingsServiceBy(EnumSizePaper.A3, EnumOrientationPaper.PORTRAIT));
        }
    }
}
