/*
 * Extends axis-selection data with a stripe line, exposed as AxisStripeLine; the base classes
 * store the chart area, series and axis, and none can change after construction.
 */
namespace Galrilin.Phoenix.Core.Charting
{
    public class AxisStripeLineSelectedEventArgs : AxisSelectedEventArgs
    {
        private IStripeLine stripeLine;
        public AxisStripeLineSelectedEventArgs(IChartArea chartArea, ISeries series, IAxis axis, IStripeLine stripeLine)
            : base(chartArea, series, axis)
        {
            this.stripeLine = stripeLine;
        }

        public IStripeLine AxisStripeLine
        {
            get { return stripeLine; }
        }

    }
}
