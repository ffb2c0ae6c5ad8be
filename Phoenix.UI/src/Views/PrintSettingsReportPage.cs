using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Phoenix.Application.Interfaces.Services.PrinterServices;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Reports;
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;
using Phoenix.Core.Domain.Entities.Reports.PrinterSettings;
using Phoenix.UI.Components.Curves.ECG.MapComboBox;
using Phoenix.UI.Components.Report.Modals.ReportFormPage;
using Phoenix.UI.Components.Report.Modals.ReportFormPage.TabControl;
using Phoenix.UI.ViewModels.DEA.Curves;
using Phoenix.UI.Views.Components.GunaCustoms.TextBox;
using Phoenix.UI.Views.Components.Modals;
using Phoenix.UI.Views.ViewControllers;

namespace Phoenix.UI.Views
{
    /// <summary>
    /// The report settings page for printing or exporting the curves of a treatment: the
    /// equipment, patient and treatment-address tabs and the report parameters (period, file,
    /// treatment, sampling time, paper and orientation). Confirming keeps what was filled in
    /// ReportParameters and PdfFormReport and answers OK through the fade form that shows it.
    /// </summary>
    public partial class PrintSettingsReportPage : Form
    {
        #region Properties

        private readonly CurvesViewController ControllerCurves;
        private readonly EModeReportGenerate ModeReportGenerate;
        private readonly List<SEcgCurvesInformation> EcgCurvesInformations;
        private readonly List<MapperTabReportControl> TabsMapper;

        /// <summary>
        /// Set when the page is confirmed; null until then.
        /// </summary>
        public ReportConfigParameters ReportParameters { get; private set; }
        public DEAPdfFormReport PdfFormReport { get; private set; }

        #endregion

        #region Constructors

        public PrintSettingsReportPage(CurvesViewController controllerCurves, EModeReportGenerate modeReportGenerate)
        {
            InitializeComponent();
            ControllerCurves = controllerCurves;
            ModeReportGenerate = modeReportGenerate;
            EcgCurvesInformations = ControllerCurves.GetParametersEcgCharts();
            TabsMapper = new List<MapperTabReportControl>
            {
                new MapperTabReportControl(TabEquipment, EnumTabReportControl.E_TAB_REPORT_EQUIPMENT),
                new MapperTabReportControl(TabPatient, EnumTabReportControl.E_TAB_PATIENT_REPORT),
                new MapperTabReportControl(TabTreatmentAddress, EnumTabReportControl.E_TAB_REPORT_TREATMENT_ADDRESS),
            };
            SetPropertiesToInitialize();
        }

        #endregion

        #region Methods

        private void SetPropertiesToInitialize()
        {
            BorderlessForm.SetDrag(LblTitle);
            bool printerMode = ModeReportGenerate == EModeReportGenerate.E_PRINTER_MODE;
            LblTitle.Text = printerMode ? "Imprimir relatório de atendimento" : "Exportar relatório de atendimento";
            BtnConfirm.Text = printerMode ? "Imprimir" : "Exportar";
            TabReportForm.SetEnableTabButtonBy(EnumTabReportControl.E_TAB_REPORT_EQUIPMENT);

            // The paper sizes and orientations offered are those that have a DEA report builder.
            var printerSettings = Program.GetTypeService<IPrintSettingsMappingEquipmentService>()
                .GetPrinterSettingsGroupBy(EnumEquipmentTypes.E_EQUIPMENT_TYPE_DEA)
                .Select(p => p.PapperSettings).ToList();
            ComboBoxPaper.Items.AddRange(printerSettings.GroupBy(p => p.SizeType.Size).Select(g => g.First().SizeType).ToArray());
            ComboBoxOrientation.Items.AddRange(printerSettings.GroupBy(p => p.OrientationType.Orientation).Select(g => g.First().OrientationType).ToArray());
            ComboBoxPaper.SelectedIndex = 0;
            ComboBoxOrientation.SelectedIndex = 0;

            // Each day with curves, then its files, treatments and sampling times.
            ComboBoxDate.Items.AddRange(EcgCurvesInformations.Select(c => new DateTimeComboBox(c.Date, $"{c.Date:dd/MM/yyyy}")).ToArray());
            if (ComboBoxDate.Items.Count > 0) ComboBoxDate.SelectedIndex = 0;
        }

        private SEcgCurvesInformation GetSelectedCurvesInformation() => EcgCurvesInformations[ComboBoxDate.SelectedIndex];

        private ReportConfigParameters GetReportConfigParameters()
        {
            return new ReportConfigParameters
            {
                Date = (ComboBoxDate.SelectedItem as DateTimeComboBox).Date,
                FileName = ComboBoxFile.SelectedItem as string,
                IdTreatment = (ComboBoxTreatment.SelectedItem as ComboBoxEcgCurvesTreatments).IdTreatment,
                SamplingTime = (ComboBoxSamplingTime.SelectedItem as ComboBoxEcgCurvesSampleTime).SampleTime,
                PaperType = (ComboBoxPaper.SelectedItem as PaperSize).Size,
                Orientation = (ComboBoxOrientation.SelectedItem as PaperOrientation).Orientation,
            };
        }

        #endregion

        #region Events

        private void TabReportForm_OnTabClick(object sender, EnumTabReportControl e)
        {
            // Only the chosen tab's form is shown.
            TabsMapper.ForEach(t => t.Control.Visible = t.Tab == e);
        }

        private void ComboBoxDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            SEcgCurvesInformation curvesInformation = GetSelectedCurvesInformation();
            ComboBoxFile.Items.Clear();
            ComboBoxFile.Items.AddRange(curvesInformation.FileNames);
            ComboBoxSamplingTime.Items.Clear();
            ComboBoxSamplingTime.Items.AddRange(curvesInformation.SamplingTimes.ToArray());
            ComboBoxSamplingTime.SelectedIndex = 0;
            ComboBoxFile.SelectedIndex = 0;
        }

        private void ComboBoxFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxTreatment.Items.Clear();
            ComboBoxTreatment.Items.AddRange(GetSelectedCurvesInformation().Treatments[ComboBoxFile.SelectedIndex].ToArray());
            ComboBoxTreatment.SelectedIndex = 0;
        }

        private void ComboBoxTreatment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The equipment tab shows the serial of the file's equipment and the treatment's first
            // event; without curves there is no serial, and the ID is typed in.
            var selected = ComboBoxTreatment.SelectedItem as ComboBoxEcgCurvesTreatments;
            PrintableTreatment treatment = ControllerCurves.GetEcgCurvesControlToGenerateImage(GetSelectedCurvesInformation().Date, ComboBoxFile.SelectedItem as string, selected.IdTreatment);
            TabEquipment.SetEquipmentID(treatment.CurvesControl?.GetEquipmentSerial());
            if (treatment.EventsLogs?.Count > 0) TabEquipment.SetDateTimeEvent(DateTimeOffset.FromUnixTimeMilliseconds(treatment.EventsLogs.First().Timestamp).UtcDateTime);
            treatment.CurvesControl?.Dispose();
        }

        /// <summary>
        /// A field whose text is not of its input type: its tab is shown, the message names it by
        /// its label (the text box's Tag) and the focus stays on it.
        /// </summary>
        private void TabReport_OnValidating(object sender, CancelEventArgs e)
        {
            var textBox = sender as Guna2TextBoxCustom;
            e.Cancel = true;
            TabReportForm.SetEnableTabButtonBy(TabsMapper.First(t => t.Control.Contains(textBox)).Tab);
            LblErrorMessage.Text = $"O campo \"{textBox.Tag}\" está inválido. Por favor, corrija-o para continuar.";
        }

        private void BtnConfirm_Click(object sender, EventArgs e)
        {
            LblErrorMessage.Text = string.Empty;
            // The fields of every tab are checked, also those of the tabs not shown.
            if (!ValidateChildren(ValidationConstraints.None)) return;

            ReportParameters = GetReportConfigParameters();
            PdfFormReport = new DEAPdfFormReport(TabEquipment.GetEquipmentData(), TabPatient.GetPatientData(), TabTreatmentAddress.GetTreatmentAddress());
            Owner.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Owner.DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
