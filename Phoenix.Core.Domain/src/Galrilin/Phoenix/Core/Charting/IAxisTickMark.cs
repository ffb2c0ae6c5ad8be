using System.Drawing;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Defines the tick marks along an axis.
    /// </summary>
    public interface IAxisTickMark : IAxisGrid
    {
        /// <summary>
        /// Determine the length of the ticks in the tick mark.
        /// </summary>
        float Size { get; set; }

        /// <summary>
        /// Determine the shape of the tick mark when lines are drawn across the axis.
        /// </summary>
        TickMarkStyle Style { get; set; }
    }
}
