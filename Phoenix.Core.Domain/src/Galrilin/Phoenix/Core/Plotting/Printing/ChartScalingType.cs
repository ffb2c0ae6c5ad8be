namespace Galrilin.Phoenix.Core.Plotting.Printing
{
	/// <summary>
	/// Sets the scaling type
	/// </summary>
	public enum ChartScalingType
	{
		/// <summary>
		/// Keep chart width, height as is and ignore printer scaling factors.
		/// </summary>
		ActualSize,

		/// <summary>
		/// Fit chart into best resolution.
		/// </summary>
		BestFit
	}
}
