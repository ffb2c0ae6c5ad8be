/*
 * Declares a plot-object parameter that resolves the plot result mapped to it.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Plotting.Mapping;

namespace Galrilin.Phoenix.Core.Objects.Common.Plot;

public interface IPlotObjectParameter : IParameter 
{
	IPlotResult GetMappedPlotResult();
}
