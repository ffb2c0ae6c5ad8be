using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	/// <summary>
	/// A IComparisonPlotTableResult interface to pass between results and effective results.
	/// </summary>
	public interface IComparisonPlotTableResultId: IResultId
	{
		/// <summary>
		/// Resolves this id to the comparison plot table result it stands for.
		/// </summary>
		IComparisonPlotTableResult GetComparisonPlotTableResult();
	}

}
