/*
 * Cascading style for error bars: center marker style and size, which bars are visible,
 * side-by-side drawing, color, border width, use of the companion color, and point width in
 * pixels. Each property takes its default from its attribute. The style also holds the rendered
 * error bar series, read as RenderedChartObjects and set through SetRenderedChartObjects.
 */
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Charting.SeriesTypes;
using Galrilin.Phoenix.Core.Objects;
using System.Collections.Generic;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface IErrorBarGraphStyle : ICascadingStyle<IErrorBarGraphStyle>, IStyleBase, IModifiable
  {
    [CascadingStyleProperty(ErrorBarMarkerStyle.None)]
    ErrorBarMarkerStyle CenterMarkerStyle { get; set; }

    [CascadingStyleProperty(5)]
    int MarkerSize { get; set; }

    [CascadingStyleProperty(ErrorBarVisibleState.Both)]
    ErrorBarVisibleState ErrorBarVisibility { get; set; }

    /// <summary>
    /// Uses AutoBooleanState rather than bool, with a default of False.
    /// </summary>
    [CascadingStyleProperty(AutoBooleanState.False)]
    AutoBooleanState DrawSideBySide { get; set; }

    [CascadingStyleProperty("Black")]
    Color Color { get; set; }

    [CascadingStyleProperty(1)]
    int BorderWidth { get; set; }

    [CascadingStyleProperty(false)]
    bool UseCompanionColor { get; set; }

    /// <summary>
    /// Defaults to 15, separate from the MarkerSize default of 5.
    /// </summary>
    [CascadingStyleProperty(15)]
    int ErrorBarPixelPointWidth { get; set; }

    List<IErrorBarSeries> RenderedChartObjects { get; }

    void SetRenderedChartObjects(IList<IErrorBarSeries> series);
  }
}
