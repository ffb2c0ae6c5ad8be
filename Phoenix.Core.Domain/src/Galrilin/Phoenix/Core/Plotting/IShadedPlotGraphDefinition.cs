using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Serialization;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Graph definition for a shaded plot over a single column, with a color for the range bars.
	/// </summary>
	public interface IShadedPlotGraphDefinition : ISingleColumnGraphDefinition
	{
		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the HTML color code for range bars.</summary>
		string RangeColor { get; set; }

		// ---------------------------------------------------------------------
		string GetSettings();

	}
}
