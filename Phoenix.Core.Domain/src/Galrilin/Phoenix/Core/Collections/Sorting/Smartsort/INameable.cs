namespace Galrilin.Phoenix.Core.Collections.Sorting.Smartsort
{
    /// <summary>
    /// Represents any object that has a "Name" property.
    /// </summary>
    public interface INameable
    {
        /// <summary>
        /// Exposes a name for an object.
        /// </summary>
        string Name { get; }
    }
}
