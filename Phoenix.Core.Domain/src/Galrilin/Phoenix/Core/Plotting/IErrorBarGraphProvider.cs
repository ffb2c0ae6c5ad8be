/*
 * Error bar settings of a graph: the calculation types, whether a user calculation type is
 * allowed, a single error value, and the rendered error bar series.
 */
using Galrilin.Phoenix.Core.Charting.SeriesTypes;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface IErrorBarGraphProvider
  {
    IErrorBarGraphStyle ErrorBarStyle { get; }

    ErrorBarCalculationType ErrorBarCalculationType { get; set; }

    ErrorBarUserCalculationType UserCalculationType { get; set; }

    bool AllowUserErrorCalculationType { get; set; }

    bool CreateErrorBars { get; set; }

    double ErrorValue { get; set; }

    /// <summary>
    /// Read as a List, while SetRenderedErrorBarChartObjects below takes an IList.
    /// </summary>
    List<IErrorBarSeries> RenderedErrorBarChartObjects { get; }

    void SetRenderedErrorBarChartObjects(IList<IErrorBarSeries> series);
  }
}
