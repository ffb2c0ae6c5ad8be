using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Phoenix.Application.BusinessLogics.LogsBusinessLogics;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.UI.ViewModels.DEA.Curves;
using Phoenix.UI.Views;
using Phoenix.UI.Views.Components.Modals;
using Xunit;
using static Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums.EnumLogId;

namespace Phoenix.Tests
{
    /// <summary>
    /// The report page of the running window (DesktopFixture), opened as the toolbar's export
    /// opens it, over a log file of one treatment with 15 s of ECG.
    /// </summary>
    [Collection("Desktop window")]
    public class ReportPagesTests
    {
        private const long T0 = 1700000000000; // 14/11/2023 22:13:20 UTC
        private readonly DesktopFixture app;

        public ReportPagesTests(DesktopFixture fixture) => app = fixture;

        private static byte[] Record(EnumLogId id, long timestamp, params byte[] payload) => LogsBusinessLogics.BuildLogById(id, payload, timestamp);

        private static void Click(Control control)
            => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>
        /// Opens the log in the window, which shows it in the curves tab.
        /// </summary>
        private void OpenLog()
        {
            var ecg = Enumerable.Range(1, 30).Select(i => Record(E_LOG_ID_ECG_SAMPLE, T0 + 1000 + 500 * i,
                Enumerable.Range(0, 125).SelectMany(n => BitConverter.GetBytes((ushort)(2048 + 900 * Math.Sin(n / 4.0)))).ToArray()));
            var records = new[]
            {
                Record(E_LOG_ID_FILE_NAME, T0 - 2, Encoding.ASCII.GetBytes("231114RP")),
                Record(E_LOG_ID_EQUIPMENT_SERIAL, T0 - 1, Encoding.ASCII.GetBytes("12345\01")),
                Record(E_LOG_ID_SYSTEM_ON, T0), Record(E_LOG_ID_PATIENT_DETECTED, T0 + 500),
            }.Concat(ecg).Concat(new[] { Record(E_LOG_ID_SHOCK_ADVISED, T0 + 17000), Record(E_LOG_ID_SYSTEM_OFF, T0 + 60000) });
            string log = Path.Combine(app.Folder, "231114RP.log");
            File.WriteAllBytes(log, records.SelectMany(r => r).ToArray());
            var loading = app.OnUi(() => app.Page.LoadFiles(new[] { log }));
            Assert.True(loading.Wait(TimeSpan.FromSeconds(60)));
            DesktopTests.WaitUntil(() => DEACurvesProcessment.MVDataCurves?.MainControls.Count == 1 && DEACurvesProcessment.MVDataCurves.MainControls[0].GetFileName() == "231114RP.log");
        }

        /// <summary>
        /// Opens the log and shows the report page in export mode over its fade form.
        /// </summary>
        private PrintSettingsReportPage OpenExportPage()
        {
            OpenLog();
            return app.OnUi(() =>
            {
                var page = new PrintSettingsReportPage(DesktopTests.Get<Phoenix.UI.Views.ViewControllers.CurvesViewController>(app.Page, "ControllerCurves"), EModeReportGenerate.E_EXPORT_MODE);
                new FadeBackgroundComponent(app.Page, page).Show();
                return page;
            });
        }

        private void Close(PrintSettingsReportPage page) => app.OnUi(() => { page.Owner.Close(); page.Close(); return 0; });

        private static string Streams(PdfReader reader) => string.Concat(Enumerable.Range(1, reader.XrefSize - 1).Select(reader.GetPdfObject).OfType<PrStream>()
            .Select(s => Encoding.GetEncoding(1252).GetString(PdfReader.GetStreamBytes(s))));

        [Fact]
        public void The_export_page_builds_the_report_of_the_chosen_treatment_into_the_given_file()
        {
            var page = OpenExportPage();
            string pdf = Path.Combine(app.Folder, "Relatorio.pdf");
            app.OnUi(() =>
            {
                DesktopTests.Get<Control>(DesktopTests.Get<Control>(page, "TabPatient"), "TextBoxPatientName").Text = "Maria Aparecida Silva";
                DesktopTests.Get<ComboBox>(page, "ComboBoxSamplingTime").SelectedIndex = 1; // 10 s
                DesktopTests.Get<ComboBox>(page, "ComboBoxOrientation").SelectedIndex = 1; // Paisagem
                Click(DesktopTests.Get<Control>(page, "BtnConfirm"));
                return 0;
            });
            Assert.Equal(DialogResult.OK, page.Owner.DialogResult);

            // The window's own report handler, given the path its save dialog would return.
            var building = app.OnUi(() => (Task)typeof(MainPage).GetMethod("GenerateReportAsync", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(app.Page, new object[] { page, EModeReportGenerate.E_EXPORT_MODE, pdf }));
            Assert.True(building.Wait(TimeSpan.FromSeconds(120)));
            Close(page);

            // The form, the events and the curves: 15 s of ECG in 10 s windows, one a landscape page.
            var reader = new PdfReader(pdf);
            string streams = Streams(reader);
            Assert.Equal(4, reader.NumberOfPages);
            Assert.True(reader.GetPageSizeWithRotation(3).Width > reader.GetPageSizeWithRotation(3).Height);
            Assert.Contains("(Maria Aparecida Silva)", streams);
            // The equipment tab was filled from the file's serial and the treatment's first event.
            Assert.Contains("(12345)", streams);
            Assert.Contains("(22:13:20)", streams);
            reader.Close();
        }

        [Fact]
        public void A_birthday_that_is_no_date_keeps_the_page_open_on_the_patient_tab_and_names_the_field()
        {
            // The user's own clicks and keys through the X server, from the toolbar's export on:
            // the page is shown over the fade form's ShowDialog.
            OpenLog();
            app.UserClick(app.OnUi(() => DesktopTests.Get<Control>(app.Page, "ControlDefaultToolbar").Controls[0].Controls[4]));
            PrintSettingsReportPage page = null;
            DesktopTests.WaitUntil(() => (page = System.Windows.Forms.Application.OpenForms.OfType<PrintSettingsReportPage>().FirstOrDefault()) != null && app.OnUi(() => page.Visible));
            try
            {
                var tabs = DesktopTests.Get<Control>(page, "TabReportForm");
                var patientTab = DesktopTests.Get<Control>(page, "TabPatient");
                var birthday = DesktopTests.Get<Control>(patientTab, "TextBoxPatientBirthday");
                app.UserClick(DesktopTests.Get<Control>(tabs, "TabButtonTwo"));
                app.UserClick(birthday);
                app.UserType("31/02/1970");
                // The user goes back to the first tab and confirms.
                app.UserClick(DesktopTests.Get<Control>(tabs, "TabButtonOne"));
                app.UserClick(DesktopTests.Get<Control>(page, "BtnConfirm"));
                Assert.Contains("\"Data de nascimento\"", app.OnUi(() => DesktopTests.Get<Control>(page, "LblErrorMessage").Text));
                Assert.True(app.OnUi(() => patientTab.Visible));
                Assert.Null(page.ReportParameters);

                // Once mended, the page is confirmed and the report goes where the save dialog says.
                app.UserClick(birthday);
                app.XDoTool("key ctrl+a");
                app.UserType("28/02/1970");
                app.UserClick(DesktopTests.Get<Control>(page, "BtnConfirm"));
                DesktopTests.WaitUntil(() => System.Windows.Forms.Application.OpenForms.OfType<Form>().Any(f => f.Text == "Save As"));
                string pdf = Path.Combine(app.Folder, "Exportado.pdf");
                app.UserType(pdf);
                app.XDoTool("key Return");
                DesktopTests.WaitUntil(() =>
                {
                    try { using (var reader = new PdfReader(pdf)) return Streams(reader).Contains("(28/02/1970)"); }
                    catch (Exception) { return false; }
                }, 120);
            }
            finally { if (app.OnUi(() => page.Owner?.Visible == true)) Close(page); }
        }
    }
}
