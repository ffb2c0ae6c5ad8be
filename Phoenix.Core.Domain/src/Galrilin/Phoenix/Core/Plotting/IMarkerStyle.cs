using System.Drawing;
using Galrilin.Phoenix.Core.Charting;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Marker appearance. The default fill is Transparent, so with the defaults only the black
    /// border of an 8-size circle is drawn.
    /// </summary>
    public interface IMarkerStyle : ICascadingStyle<IMarkerStyle>
    {
        /// <summary>
        /// Gets or sets the visual appearance of a marker in the graph.
        /// </summary>
        [CascadingStyleProperty(MarkerDisplayStyle.Circle)]
        MarkerDisplayStyle MarkerDisplayStyle { get; set; }

        /// <summary>
        /// Gets or sets the color of a marker in the graph.
        /// </summary>
        [CascadingStyleProperty("Transparent")]
        Color MarkerColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the border around a marker in the graph.
        /// </summary>
        [CascadingStyleProperty("Black")]
        Color MarkerBorderColor { get; set; }

        /// <summary>
        /// Gets or sets the size of a data marker point.
        /// </summary>
        [CascadingStyleProperty(8)]
        int MarkerSize { get; set; }

        /// <summary>
        /// Gets or sets whether markers are shown at all.
        /// </summary>
        [CascadingStyleProperty(true)]
        bool DisplayMarkers { get; set; }
    }
}
