/*
 * Extends the axis-selection data with the selected grid, so handlers get the chart area, series,
 * axis and grid together, all read-only after construction.
 */
namespace Galrilin.Phoenix.Core.Charting
{
    public class AxisGridSelectedEventArgs : AxisSelectedEventArgs
    {
        private IAxisGrid axisGrid;
        public AxisGridSelectedEventArgs(IChartArea chartArea, ISeries series, IAxis axis, IAxisGrid axisGrid)
            : base(chartArea, series, axis)
        {
            this.axisGrid = axisGrid;
        }

        public IAxisGrid AxisGrid
        {
            get { return axisGrid; }
        }
    }
}
