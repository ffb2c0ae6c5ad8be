using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using iTextSharp.text.pdf;
using Microsoft.Extensions.DependencyInjection;
using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Application.Infrastructure.IoC.DependencyInjection;
using Phoenix.Application.Interfaces.Services.AppStorageService;
using Phoenix.Application.Interfaces.UseCases.Logs.DecodeRegistersUseCase;
using Phoenix.Application.Interfaces.UseCases.Reports.DEA.DEAReportGenerateTypeUseCase;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports.EventsModel;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments;
using Phoenix.Core.Domain.Entities.Reports.Enums;
using Phoenix.Core.Domain.Validation;
using Xunit;
using static Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums.EnumLogId;

namespace Phoenix.Tests
{
    public class ReportTests
    {
        // A decoded log of one treatment: power on, patient, shock advised and two blocks of ECG samples.
        static DEATreatment Treatment(IServiceProvider provider, string dir)
        {
            var ids = new[] { E_LOG_ID_SYSTEM_ON, E_LOG_ID_PATIENT_DETECTED, E_LOG_ID_SHOCK_ADVISED, E_LOG_ID_ECG_SAMPLE, E_LOG_ID_ECG_SAMPLE };
            // 125 samples of 2048 ± 900 (1148..2948), so they fit a ushort. Each sample is 2 bytes
            // in host byte order, giving 250 bytes per ECG record.
            var ecg = Enumerable.Range(0, 125).SelectMany(i => BitConverter.GetBytes((ushort)(2048 + 900 * Math.Sin(i / 4.0)))).ToArray();
            string log = Path.Combine(dir, "LOG00001.log");
            // Records are 1 s apart from 1700000000000 ms. Only the ECG records carry the sample
            // bytes.
            File.WriteAllBytes(log, ids.SelectMany((id, i) => LogsBusinessLogics.BuildLogById(id, id == E_LOG_ID_ECG_SAMPLE ? ecg : new byte[0], 1700000000000 + i * 1000)).ToArray());
            var logs = provider.GetRequiredService<IDEADecoderLogsUseCase>().ExecuteAsync(log);
            // ECG blocks become the curves and every other record becomes an event.
            return new DEATreatment(0, logs.Where(l => !(l is DEAEcgSamples)).ToList(), logs.OfType<DEAEcgSamples>().ToList());
        }

        [Theory]
        [InlineData(EnumOrientationPaper.PORTRAIT)]
        [InlineData(EnumOrientationPaper.LANDSCAPE)]
        public async Task A_report_of_a_treatment_is_a_pdf_with_the_form_events_and_curves_pages(EnumOrientationPaper orientation)
        {
            string dir = Path.Combine(Path.GetTempPath(), "phoenix-report-" + Guid.NewGuid().ToString("N"));
            string images = Directory.CreateDirectory(Path.Combine(dir, "images")).FullName;
            using var provider = new ServiceCollection().AddInfrastructure().BuildServiceProvider();
            // Created at the program's start (MainPage); under Mono it lets the settings be read once saved protected.
            provider.GetRequiredService<IAppSettingsStorageService>();
            DEATreatment treatment = Treatment(provider, dir);

            // One curve image per block of samples, named as EcgChartControl.GenerateImage names them.
            foreach (var (curve, n) in treatment.LogsCurves.Select((c, n) => (c, n)))
                using (var bitmap = new Bitmap(1000, 200))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    // The 125 samples step 8 px, reaching x = 992 within the 1000 px width.
                    // Dividing by 20.48 maps the 0..4096 range onto the 200 px height.
                    graphics.DrawLines(Pens.Green, curve.ExtraInformation.EcgSample.Select((s, x) => new PointF(x * 8, s.Value / 20.48f)).ToArray());
                    // Numbering starts at 1 with four digits: grafico_0001.png, grafico_0002.png.
                    bitmap.Save(Path.Combine(images, $"grafico_{n + 1:0000}.png"), ImageFormat.Png);
                }

            var form = new DEAPdfFormReport(
                new DEAPdfEquipmentFormModel { ID = "DEA-0042", OperatorName = "Joao Souza" },
                new DEAPdfPatientFormModel { FullName = "Maria Aparecida Silva", Age = "54" },
                "Rua das Flores 100");
            var events = treatment.LogsEvents.Select(l => new DEAEventsReportPrintableModel(l.TranslationName, l.TranslationTagName, l.Description, l.Timestamp)).ToList();
            string pdf = Path.Combine(dir, "out", "Relatorio.pdf");

            using (var parameters = new DEAPdfParameters(pdf, images, EImageExtensions.PNG, form, events, new Bitmap(120, 60)))
            using (var builder = provider.GetRequiredService<IDEAReportGenerateTypeUseCase>().GetTypePrinterSettingsServiceBy(EnumSizePaper.A4, orientation))
                await builder.BuildPdfAsync(parameters);

            var reader = new PdfReader(pdf);
            // Every stream in the file is decoded as Windows-1252 text, so the strings drawn on
            // the pages can be searched for. In a PDF stream those strings appear as literals in
            // parentheses.
            string streams = string.Concat(Enumerable.Range(1, reader.XrefSize - 1).Select(reader.GetPdfObject).OfType<PrStream>()
                .Select(s => Encoding.GetEncoding(1252).GetString(PdfReader.GetStreamBytes(s))));
            // Form, events and curves pages.
            Assert.Equal(3, reader.NumberOfPages);
            // Landscape exactly when the first page is wider than tall.
            Assert.Equal(orientation == EnumOrientationPaper.LANDSCAPE, reader.GetPageSizeWithRotation(1).Width > reader.GetPageSizeWithRotation(1).Height);
            Assert.Contains("(Maria Aparecida Silva)", streams);
            Assert.Contains("(Rua das Flores 100)", streams);
            Assert.Contains("(Página 3 de 3)", streams);
            // The fonts came from the FontsDirectory setting under the names the builders ask for.
            Assert.Contains("+SegoeUI-Semibold", Encoding.ASCII.GetString(File.ReadAllBytes(pdf)));
            // Closed before the same path is written again below.
            reader.Close();

            // A curve image that can't be read fails the report, so its page can tell the user.
            File.WriteAllText(Path.Combine(images, "grafico_0001.png"), "not an image");
            using (var parameters = new DEAPdfParameters(pdf, images, EImageExtensions.PNG, form, events, new Bitmap(120, 60)))
            using (var builder = provider.GetRequiredService<IDEAReportGenerateTypeUseCase>().GetTypePrinterSettingsServiceBy(EnumSizePaper.A4, orientation))
                await Assert.ThrowsAnyAsync<IOException>(() => builder.BuildPdfAsync(parameters));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void A_paper_size_without_a_report_builder_is_refused()
        {
            using var provider = new ServiceCollection().AddInfrastructure().BuildServiceProvider();
            // Only A4 has builders; other sizes raise AppException rather than returning null.
            Assert.Throws<AppException>(() => provider.GetRequiredService<IDEAReportGenerateTypeUseCase>().GetTypePrinterSettingsServiceBy(EnumSizePaper.A3, EnumOrientationPaper.PORTRAIT));
        }
    }
}
