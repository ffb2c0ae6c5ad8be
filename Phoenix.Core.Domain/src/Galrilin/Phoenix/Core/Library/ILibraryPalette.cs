using System;

namespace Galrilin.Phoenix.Core.Library
{
    /// <summary>
    /// An interface that defines the functionality of a library palette-
    /// which is a logical grouping of library items.
    /// </summary>
    public interface ILibraryPalette : IComparable<ILibraryPalette>
    {
        /// <summary>
        /// The programmatic name that identifies this library palette
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The order index of the library palette, which affects the 
        /// order in which library palettes are displayed in user interface.
        /// </summary>
        int OrderIndex { get; set; }

        /// <summary>
        /// The programmatic name that identifies the parent of this library palette
        /// </summary>
        string ParentName { get; set; }
    }
}
