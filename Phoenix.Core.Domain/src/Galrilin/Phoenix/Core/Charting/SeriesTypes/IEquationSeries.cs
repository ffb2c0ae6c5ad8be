/*
 * Extends the line series contract with a read-only equation string, settable slope and intercept,
 * and a method that generates data points from a point count and a start and end range.
 */
namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface IEquationSeries : ILineSeries
    {
        string Equation { get; }

        double Slope { get; set; }

        double Intercept { get; set; }

        void GenerateDataPoints(int numberOfPoints, double start, double end, bool useNaturalLog);
    }
}
