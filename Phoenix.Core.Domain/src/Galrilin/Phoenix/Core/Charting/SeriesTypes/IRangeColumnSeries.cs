/*
 * Extends the rectangle-point series contract with an AutoBooleanState side-by-side setting, the
 * same type the error bar series uses, plus empty-point handling.
 */
using System;

namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    ///     Range column series.
    /// </summary>
    public interface IRangeColumnSeries : IRectangleDataPointSeries
    {
        AutoBooleanState DrawSideBySide { get; set; }
        EmptyPointValueType EmptyPointValueType { get; set; }
    }
}
