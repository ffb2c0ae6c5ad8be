using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Library
{
    /// <summary>
    /// An interface used for the representation of a library item. Classes 
    /// that implement this interface are expected to be able to be added to 
    /// the core library system and to be added as a an instance in the user 
    /// interface.
    /// </summary>
    public interface ILibraryItem
    {
        /// <summary>
        /// The programmatic name that identifies this library item
        /// </summary>
        string LibraryItemName { get; }

        /// <summary>
        /// The human readable caption of the library item
        /// </summary>
        ResourceString LibraryItemCaption { get; }

        /// <summary>
        /// The help text that decribes the functionality of the library item
        /// </summary>
        ResourceString LibraryItemDescription { get; }

        /// <summary>
        /// The icon index of the icon that represents this library item in
        /// the library palette.
        /// </summary>
        int LibraryItemImageIndex { get; }

        /// <summary>
        /// The sort index of the library item, used when sorting the library items by order
        /// </summary>
        int SortIndex { get; set; }

        /// <summary>
        /// Called when the library item is chosen to be utilized by the
        /// library system.
        /// </summary>
        void Execute();
    }
}
