using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	/// <summary>
	/// Executable Result for Executable Plot Facet
	/// </summary>
	public interface IPlotResult: IResult
	{
		/// <summary>
		/// Get ResultPlotObject
		/// </summary>
		IPlotBase GetResultPlotObject();
	}
}
