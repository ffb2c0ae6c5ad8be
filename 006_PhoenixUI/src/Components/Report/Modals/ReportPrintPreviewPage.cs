using System.Windows.Forms;

namespace Phoenix.UI.Components.Report.Modals
{
    /// <summary>
    /// Print preview of a report PDF. Plain page for now; the print job fills it.
    /// </summary>
    public class ReportPrintPreviewPage : Form
    {
        private readonly string PdfPath;

        public ReportPrintPreviewPage(string pdfPath)
        {
            PdfPath = pdfPath;
            Text = System.IO.Path.GetFileName(pdfPath);
        }
    }
}
