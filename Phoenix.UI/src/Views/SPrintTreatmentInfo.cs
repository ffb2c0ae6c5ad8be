using Phoenix.UI.ViewModels.DEA.Curves;

namespace Phoenix.UI.Views
{
    /// <summary>
    /// The treatment chosen for a report, its index and the sampling period in seconds.
    /// </summary>
    public struct SPrintTreatmentInfo
    {
        public PrintableTreatment Treatment { get; set; }
        public int TreatmentIndex { get; set; }
        public int Period { get; set; }
    }
}
