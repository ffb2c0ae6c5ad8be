/*
 * Event data for a double-click on an axis: the constructor stores the axis and its chart area,
 * exposes them read-only and keeps nulls as given.
 */
using System;
namespace Galrilin.Phoenix.Core.Charting
{
    public class AxisDoubleClickedEventArgs : EventArgs
    {
        private IAxis axis;
        private IChartArea chartArea;

        public AxisDoubleClickedEventArgs(IChartArea chartArea, IAxis axis)
        {
            this.axis = axis;
            this.chartArea = chartArea;
        }



        public IAxis Axis
        {
            get { return axis; }
        }

        public IChartArea ChartArea
        {
            get { return chartArea; }
        }
    }
}
