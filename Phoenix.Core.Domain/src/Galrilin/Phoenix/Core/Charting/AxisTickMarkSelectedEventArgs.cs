/*
 * Extends axis-selection data with the selected tick mark, so a handler gets the chart area,
 * series, axis and tick mark from one object, none changeable afterwards.
 */
namespace Galrilin.Phoenix.Core.Charting
{
    public class AxisTickMarkSelectedEventArgs : AxisSelectedEventArgs
    {
       private IAxisTickMark axisTickMark;
        public AxisTickMarkSelectedEventArgs(IChartArea chartArea, ISeries series, IAxis axis, IAxisTickMark axisTickMark)
            : base(chartArea, series, axis)
        {
            this.axisTickMark = axisTickMark;
        }

        public IAxisTickMark AxisTickMark
        {
            get { return axisTickMark; }
        }
    }
}
