/*
 * Internal enum naming the four sides a connector point may take.
 */
namespace Galrilin.Phoenix.Core.Diagramming.Common
{
	internal enum ConnectorPointSide 
	{
		Right,
		Left,
		Top,
		Bottom
	}

	

}
