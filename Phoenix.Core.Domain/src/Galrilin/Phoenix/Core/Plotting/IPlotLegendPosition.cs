/*
 * Declares a cascading legend position, made of an auto-position flag plus X, Y, Width and Height
 * values with attribute defaults, and an event for position changes.
 */
using System;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
    public interface IPlotLegendPosition : ICascadingStyle<IPlotLegendPosition>
    {
        [CascadingStyleProperty(true)]
        bool UseAutoPosition { get; set; }

        [CascadingStyleProperty(50.0)]
        double X { get; set; }

        [CascadingStyleProperty(5.0)]
        double Y { get; set; }

        [CascadingStyleProperty(25.0)]
        double Width { get; set; }

        [CascadingStyleProperty(25.0)]
        double Height { get; set; }
        event EventHandler PositionChanged;
    }
}
