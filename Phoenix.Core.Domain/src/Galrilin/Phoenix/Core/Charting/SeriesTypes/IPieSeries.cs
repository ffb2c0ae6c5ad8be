/*
 * Extends the base series with label line sizes and color, a minimum relative pie size, an integer
 * start angle and a label style chosen from PieLabelStyle.
 */
using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting.SeriesTypes
{
    public interface IPieSeries : ISeries
    {
        float LabelsHorizontalLineSize { get; set; }
        float LabelsRadialLineSize { get; set; }
        float MinimumRelativePieSize { get; set; }
        Color LabelsLineColor { get; set; }
        int StartAngle { get; set; }
        PieLabelStyle PieLabelStyle { get; set; }
    }
}
