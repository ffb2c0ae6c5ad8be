namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Determines how a chart will display an axis. 
    /// </summary>
    public enum AxisVisibleState
    {
        /// <summary>
        /// The chart will automatically try to show or hide a particular axis depending on conditions.
        /// </summary>
        Auto,
        /// <summary>
        /// An axis will always be shown.
        /// </summary>
        True,
        /// <summary>
        /// An axis will always be hidden.
        /// </summary>
        False,
    }
}
