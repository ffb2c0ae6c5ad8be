/*
 * Error bar settings of a graph definition: the calculation types, a single error value or upper
 * and lower error columns named by string, and a style. AllowErrorBars is read-only.
 */
using Galrilin.Phoenix.Core.Charting.SeriesTypes;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface IErrorBarGraphDefinitionProvider
  {
    IErrorBarGraphStyle ErrorBarStyle { get; }

    ErrorBarCalculationType ErrorBarCalculationType { get; set; }

    ErrorBarUserCalculationType UserCalculationType { get; set; }

    bool CreateErrorBars { get; set; }

    double ErrorValue { get; set; }

    string UpperErrorValueColumn { get; set; }

    string LowerErrorValueColumn { get; set; }

    bool AllowErrorBars { get; }
  }
}
