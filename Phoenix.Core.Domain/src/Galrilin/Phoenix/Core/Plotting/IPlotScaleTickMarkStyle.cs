using System.Drawing;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Defines all the appearance properties for the tick marks of a plot Scale (i.e. X, X2, Y and Y2).
	/// </summary>
	public interface IPlotScaleTickMarkStyle : ICascadingStyle<IPlotScaleTickMarkStyle>, IStyleBase, IModifiable
	{
		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the tick mark's size (length).</summary>
		[CascadingStyleProperty(1.0f)]
		float Size { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the style (i.e. OutSide, InSide, Cross) for the Scale tick-marks.</summary>
		[CascadingStyleProperty(TickMarkStyle.Outside)]
		TickMarkStyle Style { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets a value indicating whether the tick-marks are visible or not.</summary>
		[CascadingStyleProperty(true)]
		bool Visible { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the color of the tick-mark lines.</summary>
		[CascadingStyleProperty("Black")]
		Color LineColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the stroke line style (dashed, dotted, etc).</summary>
		[CascadingStyleProperty(LineStyle.Solid)]
		LineStyle LineStyle { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the tick-marks line width.</summary>
		[CascadingStyleProperty(1)]
		int LineWidth { get; set; }

	}
}
