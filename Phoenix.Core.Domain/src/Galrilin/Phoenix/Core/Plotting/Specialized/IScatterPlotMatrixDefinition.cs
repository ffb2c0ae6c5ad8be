/*
 * Describes a scatter plot matrix definition: its graph definition and a style that can be
 * replaced.
 */
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;

namespace Galrilin.Phoenix.Core.Plotting.Specialized
{
	public interface IScatterPlotMatrixDefinition : IPlotDefinitionBase, IObject, IModifiable, IAuditable
	{
		IScatterPlotMatrixGraphDefinition GraphDefinition { get; }

		IScatterPlotMatrixStyle Style { get; set; }

		/// <summary>
		/// Takes another definition of the same interface as the source to update from.
		/// </summary>
		void Update(IScatterPlotMatrixDefinition definition);
	}
}
