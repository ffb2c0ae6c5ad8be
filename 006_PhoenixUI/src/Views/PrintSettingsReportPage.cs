using Phoenix.UI.Views.ViewControllers;
using System.Windows.Forms;

namespace Phoenix.UI.Views
{
    /// <summary>
    /// The report settings page (printer, paper, patient and equipment data) for printing or
    /// exporting the curves of a treatment. Plain page for now; the report job fills it.
    /// </summary>
    public class PrintSettingsReportPage : Form
    {
        private readonly CurvesViewController ControllerCurves;
        private readonly EModeReportGenerate ModeReportGenerate;

        public PrintSettingsReportPage(CurvesViewController controllerCurves, EModeReportGenerate modeReportGenerate)
        {
            ControllerCurves = controllerCurves;
            ModeReportGenerate = modeReportGenerate;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = modeReportGenerate == EModeReportGenerate.E_PRINTER_MODE ? "Imprimir relatório" : "Exportar relatório";
        }
    }
}
