namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    /// <summary>
    ///     Error bar series.
    /// </summary>
    public interface IErrorBarSeries : IRectangleDataPointSeries
    {
        /// <summary>
        ///     Gets or sets companion series for the error bar series data.
        /// </summary>
        ISeries CompanionSeries { get; set; }

        /// <summary>
        ///     Gets or sets the value indicating if the companion series columns and error bars are
        ///     drawn side by side.
        /// </summary>
        AutoBooleanState DrawSideBySide { get; set; }

        /// <summary>
        ///     Gets or sets the error bar center marker style.
        /// </summary>
        ErrorBarMarkerStyle CenterMarkerStyle { get; set; }

        /// <summary>
        ///     Gets or sets the error bar series name.
        /// </summary>
        string ErrorBarSeriesName { get; set; }

        /// <summary>
        ///     Gets or sets defines the visibility state of error bar series.
        /// </summary>
        ErrorBarVisibleState ErrorBarVisibility { get; set; }

        /// <summary>
        ///     Gets or sets value indicating how error bars will be calculated.
        /// </summary>
        ErrorBarCalculationType ErrorBarCalculationType { get; set; }

        /// <summary>
        ///     Gets or sets error bars calculation parameter. This parameter's meaning depends upon the calculation method used.
        /// </summary>
        double CalculationParameter { get; set; }
    }
}
