/*
 * Settings for a single-column box plot: average and median markers, outliers, display of all
 * points with optional jitter, a random seed with a KeepSeed flag, a threshold on the number of
 * groups, and an optional custom IQR factor for the whiskers.
 */
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
  public interface IBoxPlotGraphDefinition : ISingleColumnGraphDefinition, IModifiable
  {
    bool ShowAverage { get; set; }

    bool ShowMedian { get; set; }

    bool DisplayOutliers { get; set; }

    bool DisplayAllDataPoints { get; set; }

    int Seed { get; set; }

    int BoxShowGroupNumberThreshold { get; set; }

    bool KeepSeed { get; set; }

    bool AddJitter { get; set; }

    bool BoxOnlyShowGroupNumberLTThreshold { get; set; }

    bool UseCustomWhiskerIQRFactor { get; set; }

    float CustomWhiskerIQRFactorValue { get; set; }

    /// <summary>
    /// Returns the settings as a single string.
    /// </summary>
    string GetSettings();
  }
}
