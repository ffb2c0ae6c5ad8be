using System.Collections.Generic;
using System.ComponentModel;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Axis scale settings for range, ticks, log and title, with property change notification.
    /// </summary>
    public interface IPlotScaleBase : IModifiable, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the range scaling type for this scale.
        /// </summary>
        RangeScalingType RangeScalingType { get; set; }

        /// <summary>
        /// Gets or sets computed text to use to title the axis line.
        /// </summary>
        string RTFTitle { get; set; }

        /// <summary>
        /// Gets or sets the source to use for generating the title for the axis line.
        /// </summary>
        PlotScaleRtfTitleSource RtfTitleSource { get; set; }

        /// <summary>
        /// Gets or sets the maximum value for this scale.
        /// </summary>
        double MaximumValue { get; set; }

        /// <summary>
        /// Gets or sets the minimum value for this scale.
        /// </summary>
        double MinimumValue { get; set; }

        /// <summary>
        /// Gets or sets the number of major tick intervals that are showing.
        /// </summary>
        int MajorTickDivisions { get; set; }

        /// <summary>
        /// Gets or sets the number of minor tick intervals that are showing.
        /// Based on setting used for the Main Divisions descriptor (i.e. for a MajorTickInterval of 1.0 and a minor TickInterval of 0.1, there would be 9 <c>MinorTickDivisions</c>
        /// (10 spaces between labels, 9 dividing ticks))
        /// </summary>
        int MinorTickDivisions { get; set; }

        /// <summary>
        /// Explicit tick positions, used when UserDefinedTicks is true. The string form holds the
        /// same list as text.
        /// </summary>
        IList<double> UserDefinedTicksList { get; set; }

        string UserDefinedTicksString { get; set; }

        /// <summary>
        /// Logarithmic axis using LogarithmBase.
        /// </summary>
        bool Logarithmic { get; set; }

        double LogarithmBase { get; set; }

        /// <summary>
        /// True when the axis shows categories instead of numeric values.
        /// </summary>
        bool Categorical { get; }

        /// <summary>
        /// The start of the Axis on the Dependant axis should remain 0 irresprective of the scale.
        /// </summary>
        bool StartAxisAtZero { get; set; }

        /// <summary>
        /// Allows choice of auto or user defined ticks.
        /// </summary>
        bool UserDefinedTicks { get; set; }

        /// <summary>
        /// Pushes the current settings onto the rendered axes.
        /// </summary>
        void ApplySettings();

        /// <summary>
        /// The list of rendered charting objects related to this graph.
        /// </summary>
        List<IAxis> RenderedChartObjects { get; }
        /// <summary>
        /// Replaces RenderedChartObjects with the axes from the last render.
        /// </summary>
        void SetRenderedChartObjects(IList<IAxis> axes);
    }
}
