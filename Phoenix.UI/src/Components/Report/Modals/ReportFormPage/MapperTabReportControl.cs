/*
 * Pairs a Windows Forms control with the report tab it belongs to.
 */
using Phoenix.UI.Components.Report.Modals.ReportFormPage.TabControl;

namespace Phoenix.UI.Components.Report.Modals.ReportFormPage;
public class MapperTabReportControl
{
    public EnumTabReportControl Tab { get; set; }
    public System.Windows.Forms.Control Control { get; set; }

    public MapperTabReportControl(System.Windows.Forms.Control control, EnumTabReportControl tab)
    {
        Tab = tab;
        Control = control;
        // Stores the tab in Tag so code holding only the control can recover it.
        Control.Tag = Tab;
    }
}
