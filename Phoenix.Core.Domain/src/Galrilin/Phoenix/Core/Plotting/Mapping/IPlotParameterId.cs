using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Plotting.Mapping
{
	/// <summary>
	/// A IPlotParameterId interface to pass between Parameters and effective Parameters 
	/// that determines the underlying Plot.Id to use.
	/// </summary>
	public interface IPlotParameterId : IParameterId
	{
		/// <summary>
		/// Get the underlying Plot object this id represents
		/// </summary>
		IPlotParameter GetPlotParameter();
	}
}
