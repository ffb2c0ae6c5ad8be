/*
 * Declares a result identifier that resolves directly to a plot result.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Plotting.Mapping;


namespace Galrilin.Phoenix.Core.Objects.Common.Plot;

public interface IPlotObjectResultId : IResultId
{
	IPlotResult GetPlotObjectResult();
}
