using System;
using System.Collections;

namespace Galrilin.Phoenix.Core.Pipes{
	/// <summary>Wrapper class for the API EnumWindows</summary>
	public class EnumWindows{
	#region Private fields
		/// <summary>
		/// This is null until GetWindows is first called.
		/// </summary>
		private EnumWindowsCollection items;
	#endregion

	#region Public properties
		/// <summary>
		/// Collection of windows
		/// </summary>
		public EnumWindowsCollection Items{
			get{
				return items;
			}
		}
	#endregion

	#region Public methods
		/// <summary>
		/// Get all windows
		/// </summary>
		public void GetWindows(){
			// Each call replaces the collection, so a previously read Items keeps its old
			// contents.
			items = new EnumWindowsCollection();
			Win32.Win32Imports.EnumWindows(new Win32.Win32Imports.EnumWindowsProc(WindowEnum), 0);
		}
		/// <summary>
		/// Get all child windows of the parent window
		/// </summary>
		/// <param name="hWndParent">Parent window handle</param>
		public void GetWindows(IntPtr hWndParent){
			items = new EnumWindowsCollection();
			// EnumChildWindows also visits descendants of child windows, not only direct children.
			Win32.Win32Imports.EnumChildWindows(hWndParent, new Win32.Win32Imports.EnumWindowsProc(WindowEnum), 0);
		}
	#endregion

	#region Private methods
		/// <summary>
		/// Handles the callback from the Windows API enumeration function.
		/// </summary>
		/// <param name="hWnd">Window handle</param>
		/// <param name="lParam">Application defined value (as specified in EnumWindows)</param>
		/// <returns>To continue enumeration, return true, else return
		/// false</returns>
		private int WindowEnum(IntPtr hWnd, int lParam){
			// The native callback returns a BOOL. 0 stops the enumeration and 1 continues it.
			if(OnWindowEnum(hWnd)){
				return 1;
			}else{
				return 0;
			}
		}
	#endregion

	#region Protected methods
		/// <summary>
		/// Can be overriden by derived classes to handle window handles as
		/// they are enumerated. Default method adds the window to the
		/// internal item collection
		/// </summary>
		protected virtual bool OnWindowEnum(IntPtr hWnd){
			// An override that skips this call leaves Items empty. Returning false ends the
			// enumeration early.
			items.Add(hWnd);
			return true;
		}
	#endregion
	}

	/// <summary>
	/// Represents the collection of windows returned by EnumWindows
	/// </summary>
	public class EnumWindowsCollection : ReadOnlyCollectionBase{
	#region Public methods
		/// <summary>
		/// Adds a window to the collection
		/// </summary>
		/// <param name="hWnd">Window handle</param>
		public void Add(IntPtr hWnd){
			EnumWindowsItem item = new EnumWindowsItem(hWnd);
			// Add is public even though the base is ReadOnlyCollectionBase, so the collection can
			// be filled from outside.
			InnerList.Add(item);
		}
	#endregion

	#region Public properties
		/// <summary>
		/// Gets a specific item from the collection
		/// </summary>
		/// <param name="index">Index to retrieve from</param>
		public EnumWindowsItem this[int index]{
			get{
				// An out-of-range index throws ArgumentOutOfRangeException from the inner list.
				return (EnumWindowsItem)(InnerList[index]);
			}
		}
	#endregion
	}
}
