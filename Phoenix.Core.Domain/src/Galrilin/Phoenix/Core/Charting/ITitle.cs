using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// A title of a chart or chart area.
    /// </summary>
    public interface ITitle
    {
        Color BackColor { get; set; }

        Color BorderColor { get; set; }

        LineStyle BorderStyle { get; set; }

        GradientType BackGradientType { get; set; }

        Color BackGradientEndColor { get; set; }
    }
}
