namespace Galrilin.Phoenix.Core.Plotting.Printing
{
	/// <summary>
	/// Determines if aspect ratio of a chart is maintained when laying it out on a page.
	/// </summary>
	public enum ChartLayoutType
	{
		/// <summary>
		/// Maintain chart aspect ratio
		/// </summary>
		MainTainAspectRatio,

		/// <summary>
		/// Fits available page area and may result in chart appearing deformed relative to original chart.
		/// </summary>
		FitToArea
	}
}
