namespace Galrilin.Phoenix.Core.Plotting
{

	/// <summary>
	/// Curve types used to fit a regression; Loess is configured through
	/// IRegressionDefinition.LoessOptions.
	/// </summary>
	public enum RegressionType
	{
		/// <summary>
		/// Natural logarithmic curve will be used for regression.
		/// </summary>
		Ln,

		// ---------------------------------------------------------------------
		/// <summary>
		/// Natural straight line will be used for regression.
		/// </summary>
		Linear,

		// ---------------------------------------------------------------------
		/// <summary>
		/// Loess curve will be used for regression.
		/// </summary>
		Loess

	}
}
