using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	/// <summary>
	/// The result interface for overlaying visit plot data onto a source plot.
	/// </summary>
	public interface IComparisonPlotTableResult: IResult
	{
		/// <summary>
		/// Makes a result plot that overlays the visit plot to the source table.
		/// </summary>
		/// <returns>An overlay plot of the visit plot onto the source table.</returns>
		IComparisonPlotTable GetResultComparisonPlotTable();
	}
}
