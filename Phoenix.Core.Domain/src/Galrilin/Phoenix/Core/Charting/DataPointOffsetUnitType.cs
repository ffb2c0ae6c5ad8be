namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Determine the unit used to measure the offset between the start of a dimension and a data point.
    /// </summary>
    public enum DataPointOffsetUnitType
    {
        /// <summary>
        /// Measure the offset in terms of units on the axis.
        /// </summary>
        DataUnit,
        /// <summary>
        /// Measure the offset in terms of pixels.
        /// </summary>
        Pixel,
    }
}
