using System;

namespace Galrilin.Phoenix.Core.Pipes
{
	/// <summary>
	/// One window found by EnumWindows.
	/// </summary>
	public class EnumWindowsItem{
		/// <summary>
		/// Creates the item for a window handle
		/// </summary>
		public EnumWindowsItem(IntPtr hWnd){
			Handle = hWnd;
		}

		/// <summary>
		/// The window handle
		/// </summary>
		public IntPtr Handle { get; }
	}
}
