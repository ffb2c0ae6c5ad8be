namespace Galrilin.Phoenix.Core.Library
{
    /// <summary>
    /// Carries the library item that a drag-and-drop operation refers to.
    /// </summary>
    public class LibraryDragInformation
    {
        /// <summary>
        /// The object that the drop information maps to.
        /// </summary>
        private readonly ILibraryItem libraryItem;

        /// <summary>
        /// Constructs a <see cref="LibraryDragInformation"/> object
        /// using the given object as the item.
        /// </summary>
        public LibraryDragInformation(ILibraryItem libraryItem)
        {
            this.libraryItem = libraryItem;
        }

        /// <summary>
        /// Returns the object that the library drag mapped to.
        /// </summary>
        public ILibraryItem LibraryItem
        {
            get { return libraryItem; }
        }
    }
}
