using System.Drawing;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Defines all the appearance properties for a plot Scale (i.e. X, X2, Y and Y2).
	/// </summary>
	public interface IPlotScaleStyleBase : ICascadingStyle<IPlotScaleStyleBase>, IStyleBase, IModifiable
	{

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets a value indicating whether the Scale is visible or not.</summary>
		/// <remarks>Default value is true.</remarks>
		[CascadingStyleProperty(true)]
		bool Visible { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the color of the Scale line.</summary>
		[CascadingStyleProperty("Black")]
		Color LineColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the Scale stroke line style (dashed, dotted, etc).</summary>
		[CascadingStyleProperty(LineStyle.Solid)]
		LineStyle LineStyle { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the Scale line width.</summary>
		[CascadingStyleProperty(2)]
		int LineWidth { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the alignment of the Scale title.</summary>
		[CascadingStyleProperty(AxisTitleAlignment.AxisCenter)]
		AxisTitleAlignment TitleAlignment { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the color of the Scale title text.</summary>
		[CascadingStyleProperty("Black")]
		Color TitleColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the font of the Scale title.</summary>
		[DefaultPlotConfigurationProperty("AxisLabelFont", true)]
		Font TitleFont { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets a value indicating whether to show the Scale labels or not.</summary>
		[CascadingStyleProperty(true)]
		bool LabelsVisible { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets a value indicating whether to show the Scale title or not.</summary>
		[CascadingStyleProperty(true)]
		bool TitleVisible { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the Scale labels font.</summary>
		[DefaultPlotConfigurationProperty("TickLabelFont", true)]
		Font LabelFont { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the color of the Scale labels text.</summary>
		[CascadingStyleProperty("Black")]
		Color LabelFontColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the Scale labels rotation angle.</summary>
		/// <remarks>Default value is zero. "0" means that the labels are shown horizontally.</remarks>
		[CascadingStyleProperty(0)]
		int LabelFontAngle { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the format (i.e. #,##0.0 or 'C') of the Scale labels.</summary>
		[DefaultPlotConfigurationProperty("TickLabelFormat", false)]
		string LabelFormat { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets appearance properties (Width, Color, etc.) for the grid lines of the Scale.</summary>
		IPlotScaleGridStyle MajorGrid { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets appearance properties (Width, Color, etc.) for the minor grid lines of the Scale.</summary>
		IPlotScaleGridStyle MinorGrid { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets appearance properties (Style, Size, etc.) for the tick marks of the Scale.</summary>
		IPlotScaleTickMarkStyle MajorTickMark { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets appearance properties (Style, Size, etc.) for the tick marks of the Scale.</summary>
		IPlotScaleTickMarkStyle MinorTickMark { get; }

	}
}
