using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{

	/// <summary>
	/// Defines the interface for a single column graph definition.
	/// </summary>
	public interface ISingleColumnGraphDefinition : IModifiable
	{

		// ---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the column context with which this plot definition can be plot. Only table contexts supported by this object's type
		/// will be included whn this plot is saved -- this is xml validation checked against the schema
		/// </summary>
		GenericCollection<VariableContextInformation> IncludedVariableContexts { get; set; }
	}
}
