namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Identify a fill pattern between two colors to use in a frame.
    /// </summary>
    public enum GradientType
    {
        /// <summary>
        /// No gradient will be used.
        /// </summary>
        None,

        /// <summary>
        /// The gradient will progress from left to right
        /// </summary>
        LeftRight,

        /// <summary>
        /// The gradient will progress from the top to the bottom.
        /// </summary>
        TopBottom,

        /// <summary>
        /// The gradient will progress from the center to the outside.
        /// </summary>
        Center,

        /// <summary>
        /// The gradient will progress diagonally, from the left side to the right side.
        /// </summary>
        DiagonalLeft,

        /// <summary>
        /// The gradient will progress diagonally, from the right side to the left side.
        /// </summary>
        DiagonalRight,

        /// <summary>
        /// The gradient will progress horizontally from the center towards each side.
        /// </summary>
        HorizontalCenter,

        /// <summary>
        /// The gradient will progress vertically from the center towards the top and bottom sides.
        /// </summary>
        VerticalCenter,
    }
}
