namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Specifies resolution (DPI) of a chart during print
	/// </summary>
	public enum ResolutionDPI
	{
		/// <summary>
		/// 300 DPI
		/// </summary>
		DPI_300 = 300,

		/// <summary>
		/// 600 DPI
		/// </summary>
		DPI_600 = 600,

		/// <summary>
		/// 1200 DPI
		/// </summary>
		DPI_1200 = 1200
	}
}
