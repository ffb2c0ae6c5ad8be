namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Specifies reference line range scaling type.
	/// </summary>
	public enum RangeScalingType
	{
		/// <summary>
		/// Scale is either the default or an application setting specifies this.
		/// </summary>
		Custom,

		/// <summary>
		/// Relative y-value for a table sparkline plot of a single row or x-data for a plot.
		/// </summary>
		AutoRelative,

		/// <summary>
		/// AutoAll is the y-value range across all variables of a table sparklines.
		/// </summary>
		AutoAll
	}
}
