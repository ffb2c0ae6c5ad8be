using Galrilin.Phoenix.Core.Collections;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	/// <summary>
	/// The Delcaration of IPlotDefinitionProvider Interface
	/// </summary>
	public interface IPlotDefinitionProvider
	{
		/// <summary>
		/// Return the Hiererachy Type Plot Definitions
		/// </summary>
		GenericCollection<IPlotDefinition> GetPlotDefinitions();
	}
}
