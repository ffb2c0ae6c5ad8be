/*
 * Lists the auto-fit choices for sizing: none, height or width alone, or both in a stated order.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public enum AutoFitPolicy
	{
		None			= 0,
		HeightOnly		= 1,
		WidthOnly		= 2,
		HeightThenWidth	= 3,
		WidthThenHeight	= 4,
	}
}
