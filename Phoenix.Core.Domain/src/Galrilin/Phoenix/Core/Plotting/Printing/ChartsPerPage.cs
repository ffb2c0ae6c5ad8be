namespace Galrilin.Phoenix.Core.Plotting.Printing
{
	/// <summary>
	/// Number of charts per page.
	/// </summary>
	public enum ChartsPerPage
	{
		/// <summary>
		/// 2X1 layout of charts per page
		/// </summary>
		TwoByOne,

		/// <summary>
		/// 2X2 layout of charts per page
		/// </summary>
		TwoByTwo,

		/// <summary>
		/// 3X2 layout of charts per page
		/// </summary>
		ThreeByTwo,

		/// <summary>
		/// 6X3 layout of charts per page
		/// </summary>
		SixByThree,

		/// <summary>
		/// 8X4 layout of charts per page
		/// </summary>
		EightByFour
	}
}
