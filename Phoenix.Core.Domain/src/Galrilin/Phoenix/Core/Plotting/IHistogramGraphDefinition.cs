using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Contains the configuration information for creating a histogram
    /// </summary>
    public interface IHistogramGraphDefinition : ISingleColumnGraphDefinition, IModifiable
    {
        /// <summary>
        /// Lower bin boundary for plotting the histogram.
        /// </summary>
        double LowerBinBoundary { get; set; }

        /// <summary>
        /// Gets or sets whether the lower boundary will be calculted or determined from LowerBinBoundary
        /// </summary>
        bool UseCustomLowerBinBoundary { get; set; }

        /// <summary>
        /// Upper bin boundary for plotting the histogram.
        /// </summary>
        double UpperBinBoundary { get; set; }

        /// <summary>
        /// Gets or sets whether the upper boundary will be calculted or determined from UpperBinBoundary
        /// </summary>
        bool UseCustomUpperBinBoundary { get; set; }

        /// <summary>
        /// Number of bins to use for plotting a histogram.
        /// </summary>
        int NumBins { get; set; }

        /// <summary>
        /// Gets or sets whether the number of bins will be calculted or determined from NumBins
        /// </summary>
        bool UseCustomNumBins { get; set; }

        /// <summary>
        /// Determines if the histogram should plot bar heights using relative or exact frequency.
        /// </summary>
        bool UseRelativeFrequency { get; set; }

        /// <summary>
        /// Max number of axis labels that should appear in the histogram. Generally used for deciding 
        /// whether to use actual bin boundaries as labels, or use auto generated boundaries.
        /// </summary>
        int MaxNumAxisLabels { get; set; }

        /// <summary>
        /// True - Custom <see cref="MaxNumAxisLabels"/> set by user.
        /// False - Default(50) raw <see cref="MaxNumAxisLabels"/> set at graph initialization .
        /// </summary>
        bool UseCustomNumAxisLabels { get; set; }

        /// <summary>
        /// Returns the settings of the graph as a string.
        /// </summary>
        /// <returns></returns>
        string GetSettings();
    }
}
