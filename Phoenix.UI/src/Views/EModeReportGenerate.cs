namespace Phoenix.UI.Views
{
    /// <summary>
    /// Whether a report is printed (PDF in the user's app data and a print preview) or exported to
    /// a PDF file the user picks.
    /// </summary>
    public enum EModeReportGenerate
    {
        E_PRINTER_MODE = 0,
        E_EXPORT_MODE,
    }
}
