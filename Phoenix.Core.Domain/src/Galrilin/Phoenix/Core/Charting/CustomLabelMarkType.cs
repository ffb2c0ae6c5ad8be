namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Specifies how a custom label is offset from its associated axis.
    /// </summary>
    public enum CustomLabelMarkType
    {
        /// <summary>
        /// Custom Labels have no mark.
        /// </summary>
        None,

        /// <summary>
        /// Custom Labels have a mark along the axis.
        /// </summary>
        SideMark,
        
        /// <summary>
        /// Custom Labels have a mark that extends toward the inside of the chart area.
        /// </summary>
        LineAndSideMark,
    }
}
