using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	/// <summary>
	/// The parameter for overlaying visit plot data onto a source plot.
	/// </summary>
	public interface IComparisonPlotTableParameter: IParameter
	{
		/// <summary>
		/// Makes a comparison plot parameter for overlay the visit plot.
		/// </summary>
		/// <returns>A comparison plot parameter for overlay the visit plot.</returns>
		IComparisonPlotTable GetMappedPlot();
	}
}
