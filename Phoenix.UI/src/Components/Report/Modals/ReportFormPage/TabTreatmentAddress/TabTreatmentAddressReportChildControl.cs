/*
 * Wraps one multiline text box, limited to 100 characters, and exposes its current text.
 */
namespace Phoenix.UI.Components.Report.Modals.ReportFormPage.TabTreatmentAddress;
public partial class TabTreatmentAddressReportChildControl : System.Windows.Forms.UserControl
{
    public TabTreatmentAddressReportChildControl()
	{
		InitializeComponent();
    }

    public string GetTreatmentAddress()
    {
        // Returns the raw text, untrimmed.
        return TextBoxCommit.Text;
    }
}
