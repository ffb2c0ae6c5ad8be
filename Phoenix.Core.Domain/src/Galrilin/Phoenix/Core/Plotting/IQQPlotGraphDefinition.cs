/*
 * Declares a single-column graph definition whose settings can be read back as one string.
 */
using Galrilin.Phoenix.Core.Charting.SeriesTypes;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Serialization;

namespace Galrilin.Phoenix.Core.Plotting
{
	public interface IQQPlotGraphDefinition : ISingleColumnGraphDefinition
	{
		string GetSettings();
	}
}
