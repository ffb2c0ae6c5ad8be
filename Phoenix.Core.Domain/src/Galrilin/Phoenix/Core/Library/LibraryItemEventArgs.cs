/*
 * Event data that carries one library item, set once in the constructor and read through
 * LibraryItem.
 */
using System;

namespace Galrilin.Phoenix.Core.Library
{
    /// <summary>
    /// Summary description for LibraryItemEventArgs.
    /// </summary>
    public class LibraryItemEventArgs : EventArgs
    {
        private ILibraryItem libraryItem;

        public LibraryItemEventArgs(ILibraryItem libraryItem)
        {
            this.libraryItem = libraryItem;
        }

        public ILibraryItem LibraryItem
        {
            get { return libraryItem; }
        }
    }
}
