namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Sort order strategies
	/// </summary>
	public enum SortOrderType
	{
		/// <summary>
		/// Source data order
		/// </summary>
		SourceData,

		/// <summary>
		/// Ascending (lowest to highest) order
		/// </summary>
		Ascending,

		/// <summary>
		/// Descending (highest to lowest) order
		/// </summary>
		Descending,

		/// <summary>
		/// Custom (user-defined) order
		/// </summary>
		Custom
	}
}
