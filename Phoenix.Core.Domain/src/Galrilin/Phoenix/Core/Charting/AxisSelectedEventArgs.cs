/*
 * Adds an axis to the series-selection data; the chart area and series go to the base constructor,
 * and the axis stays here.
 */
namespace Galrilin.Phoenix.Core.Charting
{
    public class AxisSelectedEventArgs : SeriesSelectedEventArgs
    {
        private IAxis axis;
        public AxisSelectedEventArgs(IChartArea chartArea, ISeries series, IAxis axis) :  base(chartArea, series)
        {
            this.axis = axis;
        }

        public IAxis Axis
        {
            get { return axis; }
        }
    }
}
