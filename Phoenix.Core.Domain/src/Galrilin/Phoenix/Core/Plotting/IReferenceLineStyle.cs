using System.Collections.Generic;
using System.Drawing;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Style for a reference line and its title. TitleFont takes its default from the plot
	/// configuration; the other properties carry cascading defaults: black, solid, one unit wide,
	/// title at EndStart.
	/// </summary>
	public interface IReferenceLineStyle : ICascadingStyle<IReferenceLineStyle>, IStyleBase, IModifiable
	{

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the font for the reference line title text.</summary>
		[DefaultPlotConfigurationProperty("ReferenceLineTitleFont", true)]
		Font TitleFont { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the color of the reference line title text.</summary>
		[CascadingStyleProperty("Black")]
		Color TitleColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the line style (dashed, dotted, etc) of the reference line.</summary>
		[CascadingStyleProperty(LineStyle.Solid)]
		LineStyle LineStyle { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the line width of the reference line.</summary>
		[CascadingStyleProperty(1)]
		int LineWidth { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the color of the reference line.</summary>
		[CascadingStyleProperty("Black")]
		Color LineColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the position of the reference line title text.</summary>
		[CascadingStyleProperty(ReferenceLineTitlePosition.EndStart)]
		ReferenceLineTitlePosition TitlePosition { get; set; }

		// ---------------------------------------------------------------------
		void SetRenderedChartObjects(IList<IStripeLine> objects);

	}
}
