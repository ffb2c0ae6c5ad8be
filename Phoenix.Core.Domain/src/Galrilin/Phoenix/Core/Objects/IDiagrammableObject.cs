using Galrilin.Phoenix.Core.Diagramming;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// An interface stating that this IObject can be displayed in a diagram
	/// </summary>
	public interface IDiagrammableObject
	{
		/// <summary>
		/// Used to get a diagrammable object that displays this IObject in a diagram
		/// </summary>
		/// <returns></returns>
		DiagramObject GetDiagramObjectForObject();
	}
}
