using System.Collections.Generic;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{


	/// <summary>
	/// Defines the interface for a reference line.
	/// </summary>
	public interface IReferenceLine : IModifiable
	{

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the <see cref="ScaleType"/> of the <see cref="IReferenceLine"/>.</summary>
		ScaleType ScaleType { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the style object for the reference lines.</summary>
		IReferenceLineStyle Style { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the title of the <see cref="IReferenceLine"/>.</summary>
		string Title { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the value of the <see cref="IReferenceLine"/>.</summary>
		double Value { get; set; }

		// ---------------------------------------------------------------------
		void ApplySettings();

		// ---------------------------------------------------------------------
		void SetRenderedChartObjects(IEnumerable<IStripeLine> objects = null);

	}
}
