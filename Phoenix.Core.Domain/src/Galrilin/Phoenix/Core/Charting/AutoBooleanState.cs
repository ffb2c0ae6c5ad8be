namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// Determine whether there is automatic or manual control over a true/false property or not.
    /// </summary>
    public enum AutoBooleanState
    {
        /// <summary>
        /// Automatically sets a true/false state for the associated property.
        /// </summary>
        Auto,
        /// <summary>
        /// The associated property is constantly True.
        /// </summary>
        True,
        /// <summary>
        /// The associated property is constantly False.
        /// </summary>
        False 
    }
}
