namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Specify an arrow type to draw at an end of an Axis.
    /// </summary>
    public enum AxisArrowType
    {
        /// <summary>
        /// No arrow.
        /// </summary>
        None,

        /// <summary>
        /// A simple arrow.
        /// </summary>
        Triangle,

        /// <summary>
        /// A pointy arrow.
        /// </summary>
        SharpTriangle,

        /// <summary>
        /// Tears off the end of the axis.
        /// </summary>
        Lines
    }
}
