using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	/// <summary>
	/// Executable Parameter for Executable Plot Facet
	/// </summary>
	public interface IPlotParameter: IParameter
	{
		/// <summary>
		/// Get the Mapped Plot
		/// </summary>
		IPlotBase GetMappedPlot();
	}
}
