/*
 * A cascading style for one matrix scale. It reuses every plot scale appearance property and adds
 * a string key.
 */
using Galrilin.Phoenix.Core.Configuration;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Serialization;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Plotting.Specialized
{
	public interface IScatterPlotMatrixScaleStyle : ICascadingStyle<IScatterPlotMatrixScaleStyle>, IStyleBase, IModifiable, IPlotScaleStyleBase
	{
		string Key { get; set; }
	}
}
