namespace Galrilin.Phoenix.Core.Charting
{

    /// <summary>
    /// These are event data for a title selected inside a chart area.
    /// </summary>
    public class ChartAreaTitleSelectedEventArgs : ChartAreaSelectedEventArgs
    {
        ITitle title;
        /// <summary>
        /// Constructor
        /// </summary>
        public ChartAreaTitleSelectedEventArgs(IChartArea chartArea, ITitle title) : base(chartArea)
        {
            this.title = title;
        }

        public ITitle Title
        {
            get { return title; }
        }
    }
}
