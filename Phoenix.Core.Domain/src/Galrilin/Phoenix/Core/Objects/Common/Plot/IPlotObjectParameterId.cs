/*
 * Declares an identifier that resolves back to its plot-object parameter on request.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Plotting.Mapping;

namespace Galrilin.Phoenix.Core.Objects.Common.Plot;

public interface IPlotObjectParameterId : IParameterId
{
	IPlotObjectParameter GetPlotObjectParameter();
}
