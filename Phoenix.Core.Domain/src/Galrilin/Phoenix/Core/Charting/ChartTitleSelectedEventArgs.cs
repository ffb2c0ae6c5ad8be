/*
 * Holds the selected title object for chart-level title selection, read-only after construction.
 */
using System;

namespace Galrilin.Phoenix.Core.Charting
{
    public class ChartTitleSelectedEventArgs : EventArgs
    {
        ITitle title;

        public ChartTitleSelectedEventArgs(ITitle title)
        {
            this.title = title;
        }
        public ITitle Title
        {
            get { return title; }
        }
    }
}
