namespace Galrilin.Phoenix.Core.Library
{
    /// <summary>
    /// An interface that allows an implementer to declare a default library palette for an item regardless of which
    /// palette it is placed into.
    /// </summary>
    public interface IPaletteLibraryItem
    {
        /// <summary>
        /// Gets or sets the default palette that this item will be placed on.
        /// </summary>
        ILibraryPalette LibraryDefaultPalette { get; set; }
    }
}
