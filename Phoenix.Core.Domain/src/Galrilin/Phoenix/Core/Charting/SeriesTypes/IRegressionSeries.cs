/*
 * Extends the equation series contract with Rsq, a fixed-intercept flag, a read-only LoessOptions
 * object with its UseLoess switch, an Index, and a flag for showing the equation title.
 */
using System;
using Galrilin.Phoenix.Core.Plotting;

namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface IRegressionSeries : IEquationSeries, ILineSeries, ISeries
    {
        double Rsq { get; set; }
        bool FixIntercept { get; set; }
        LoessOptions LoessOptions { get; }
        bool UseLoess { get; set; }
        int Index { get; set; }
        bool ShowEquationTitle { get; set; }
    }
}
