namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Scale title source for rich text.
	/// </summary>
	public enum PlotScaleRtfTitleSource
	{
		/// <summary>
		/// Not set.
		/// </summary>
		NotSet,

		/// <summary>
		/// User-defined
		/// </summary>
		User,

		/// <summary>
		/// Plot definition
		/// </summary>
		PlotDefinition,

		/// <summary>
		/// Application
		/// </summary>
		Application
	}
}
