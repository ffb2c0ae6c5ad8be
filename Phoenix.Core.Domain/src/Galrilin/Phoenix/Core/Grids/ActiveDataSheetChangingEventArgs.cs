/*
 * Declares the handler signature for the grid event raised before its active data sheet changes.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public delegate void ActiveDataSheetChangingEventHandler(object sender, ActiveDataSheetChangingEventArgs e);
}
