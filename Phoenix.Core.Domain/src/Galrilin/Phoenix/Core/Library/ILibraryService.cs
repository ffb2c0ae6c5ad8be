using System;
using System.Linq;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Library
{
	/// <summary>
	/// Raised before the Insert menu handles a click, so a handler can inspect or prepare the
	/// choice before the click handler passed to GetInsertMenu runs.
	/// </summary>
	public delegate void InsertMenuPreClickEventHandler(object sender, InsertMenuPreClickEventArgs e);
    /// <summary>
    /// Raised by the library service after RegisterLibraryItem adds an item to the core library
    /// system.
    /// </summary>
    public delegate void LibraryItemRegisteredEventHandler(object sender, LibraryItemEventArgs e);
    /// <summary>
    /// Raised by the library service after UnregisterLibraryItem removes an item from the core
    /// library system.
    /// </summary>
    public delegate void LibraryItemUnregisteredEventHandler(object sender, LibraryItemEventArgs e);

	/// <summary>
	/// An interface for a service that is used to support the registration of
	/// discrete library items within the core system. The core system provides 
	/// and exposes a standardized static library palette and library menu that
	/// are used to expose all library items to the user interface and to other
	/// algorithms within the core system. 
	/// </summary>
	public interface ILibraryService : IService
	{
		/// <summary>
		/// Used to programmatically add a library item to the core library system.
		/// </summary>
		/// <param name="libraryItem"></param>
		void RegisterLibraryItem(ILibraryItem libraryItem);

		/// <summary>
		/// Used to programmatically remove a library item from the core library system.
		/// </summary>
		/// <param name="libraryItem"></param>
		void UnregisterLibraryItem(ILibraryItem libraryItem);

        /// <summary>
        /// Gets the library palette that matches the given name and index. Palettes sort against
        /// each other through IComparable, and OrderIndex sets their display order, so the index
        /// given here should follow that same ordering.
        /// </summary>
        ILibraryPalette GetLibraryPalette(string paletteName, int paletteIndex);

		/// <summary>
		/// Gets all library items currently stored in the core library system.
		/// </summary>
		/// <returns></returns>
		ILibraryItem[] GetAllLibraries();

		/// <summary>
		/// Gets the Phoenix "Insert" menu
		/// </summary>
		/// <param name="clickEvent"></param>
		/// <param name="preClickEvent"> </param>
		/// <returns></returns>
		IMenu GetInsertMenu(ObjectEventHandler clickEvent, InsertMenuPreClickEventHandler preClickEvent);

		/// <summary>
		/// Gets the Phoenix "Send To" menu
		/// </summary>
		/// <param name="clickEvent"></param>
		/// <param name="getSelectedObject"></param>
		/// <returns></returns>
		IMenu GetSendToMenu(ObjectEventHandler clickEvent, Func<IObject> getSelectedObject);

        /// <summary>
        /// Fires when an item is registered with the library service
        /// </summary>
        event LibraryItemRegisteredEventHandler LibraryItemRegistered;

        /// <summary>
        /// Fires after an item is unregisterd from the library service
        /// </summary>
        event LibraryItemUnregisteredEventHandler LibraryItemUnregistered;

	}
}
