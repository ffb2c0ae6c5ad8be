using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Serialization;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Defines the settings for regression.
	/// </summary>
	public interface IRegressionDefinition : IModifiable
	{
		// ---------------------------------------------------------------------
		/// <summary>Gets or sets a value indicating whether regression should be generated.</summary>
		bool GenerateRegression { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the number of points to be used during regression.</summary>
		int NumRegressionPoints { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets a value indicating whether the equation title should be shown.</summary>
		bool ShowEquationTitle { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the <see cref="RegressionType"/>.</summary>
		RegressionType RegressionType { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the <see cref="LoessOptions"/> for the Loess regression.</summary>
		LoessOptions LoessOptions { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the style object.</summary>
		IRegressionStyle Style { get; }

		// ---------------------------------------------------------------------
		/// <summary>If set, regression will be drawn through origin (0, 0) i.e.
		/// it will use 0 as the regression intercept.</summary>
		bool FixInterceptAtOrigin { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Get the legend text displayed in the legend collection.</summary>
		string LegendText { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets a value if regression series should be brought to front of graph or not.</summary>
		bool BringToFront { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Get or set the state of regression settings. Set will trigger the RegressionSettingsChanged event.</summary>
		bool SettingsChanged { set; }

		// ---------------------------------------------------------------------
		/// <summary>Event that fires when GenerateRegression setting changes.</summary>
		event System.EventHandler GenerateRegressionChanged;

		// ---------------------------------------------------------------------
		/// <summary>Event that fires when any regression setting changes.</summary>
		event System.EventHandler RegressionSettingsChanged;

	}
}
