namespace Galrilin.Phoenix.Core.Plotting
{

	/// <summary>
	/// Defines the available scale types (i.e. X, X2, Y and Y2)
	/// </summary>
	public enum ScaleType
	{
		/// <summary>Specifies the primary x-scale used for plotting.</summary>
		X,

		// ---------------------------------------------------------------------
		/// <summary>Specifies the primary y-scale used for plotting.</summary>
		Y,

		// ---------------------------------------------------------------------
		/// <summary>Specifies the secondary x-scale for plotting.</summary>
		X2,

		// ---------------------------------------------------------------------
		/// <summary>Specifies the secondary y-scale for plotting.</summary>
		Y2

		// ---------------------------------------------------------------------
	}
}
