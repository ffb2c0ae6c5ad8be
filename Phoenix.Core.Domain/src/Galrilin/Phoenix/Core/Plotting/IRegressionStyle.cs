using System.Collections.Generic;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Charting.SeriesTypes;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{

	/// <summary>
	/// Defines the interface for a <see cref="Regression"/> object's style object.
	/// </summary>
	/// <remarks>See <see cref="IGraphStyleBase{T}"/> for more information.</remarks>
	public interface IRegressionStyle : IGraphStyleBase<IRegressionStyle>
	{

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets a value indicating whether the regression is visible.</summary>
		[CascadingStyleProperty(true)]
		bool Visible { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the rendered chart objects for the regression.</summary>
		List<IRegressionSeries> RenderedChartObjects { get; }

		/// <summary>
		/// Line style used for the absolute Loess line of the regression.
		/// </summary>
		ILineGraphStyle AbsLoessLineGraphStyle { get; }

		// ---------------------------------------------------------------------
		/// <summary>Sets the rendered chart objects for the Regression.</summary>
		void SetRenderedChartObjects(IList<IRegressionSeries> series);

	}
}
