/*
 * Tab indexes in the report form, stored as bytes: equipment, patient, treatment address.
 */
namespace Phoenix.UI.Components.Report.Modals.ReportFormPage.TabControl
{
    public enum EnumTabReportControl : byte
    {
        E_TAB_REPORT_EQUIPMENT = 0,
        E_TAB_PATIENT_REPORT = 1,
        E_TAB_REPORT_TREATMENT_ADDRESS = 2
    }
}
