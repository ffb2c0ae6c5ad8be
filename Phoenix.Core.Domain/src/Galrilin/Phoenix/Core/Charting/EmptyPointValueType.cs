namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Denotes how an empty point should be graphed. 
    /// The chart will use either the average of the adjacent points or zero if no average
    /// can be calculated.
    /// </summary>
    public enum EmptyPointValueType
    {
        /// <summary>
        /// Use the average of the adjacent points for the empty point, or zero if no average can be computed.
        /// </summary>
        Average,
        /// <summary>
        /// The empty point will always be zero.
        /// </summary>
        Zero,
    }
}
