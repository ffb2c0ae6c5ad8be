/*
 * Parameterless void delegate type, marked as not visible to COM interop.
 */
namespace Galrilin.Phoenix.Core.Types
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void EmptyDelegate();
}
