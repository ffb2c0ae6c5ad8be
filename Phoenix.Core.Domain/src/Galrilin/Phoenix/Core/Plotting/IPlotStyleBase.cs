using System.Collections.Generic;
using System.Drawing;
using Galrilin.Phoenix.Core.Charting;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Defines all the appearance properties for a Plot object.
	/// </summary>
	/// <remarks>
	/// <para>Cascading style properties are only assigned default values when the <see cref="ICascadingStyle{T}.CreateCascadingChild"/> method is called.
	/// See the <see cref="ICascadingStyle{T}"/> class documentation for more information.</para>
	/// </remarks>
	public interface IPlotStyleBase
	{

		// ---------------------------------------------------------------------
		/// <summary>Gets the color of the background of the Plot.</summary>
		/// <remarks>Setting the color to "Empty" will not show a Plot background (only the ChartArea(s) will be visible).</remarks>
		[CascadingStyleProperty("White")]
		Color BackColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the color of the background of the area(s) containing the ChartScale(s) (X, Y, X2 &amp; Y2 Scales), but not the Plot's Title or
		/// the Plot's Legend (if any).</summary>
		[CascadingStyleProperty("White")]
		Color ChartAreasBackColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the second color of the gradient background of the Plot.</summary>
		/// <remarks>Setting this color to "Empty", and the <see cref="BackGradientType"/> property to None, will not show a Plot background (this means that
		/// only the ChartArea(s) will be visible).</remarks>
		[CascadingStyleProperty("Empty")]
		Color BackGradientEndColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the setting that specifies the style of the background gradient of the Plot.</summary>
		[CascadingStyleProperty(GradientType.None)]
		GradientType BackGradientType { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the color of the Plot's border.</summary>
		[CascadingStyleProperty("Black")]
		Color BorderColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the style of the border lines of the Plot.</summary>
		[CascadingStyleProperty(LineStyle.NotSet)]
		LineStyle BorderStyle { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the width of the border lines of the Plot.</summary>
		[CascadingStyleProperty(1)]
		int BorderWidth { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets appearance properties for the <see cref="Phoenix.Core.Plotting.Title"/> of the Plot.</summary>
		IPlotTitleStyle Title { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets appearance properties for the <see cref="Caption"/> of the Plot.</summary>
		IPlotTitleStyle Caption { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets appearance properties for the <see cref="Legend"/> of the Plot.</summary>
		IPlotLegendStyle Legend { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets appearance properties for the <see cref="Layout"/> of the Plot.</summary>
		IPlotLayoutStyle Layout { get; }

		// ---------------------------------------------------------------------
		/// <summary>Set the list of rendered chart objects by this style object.</summary>
		void SetRenderedChartObjects(IList<IChart> objects);

		// ---------------------------------------------------------------------
		/// <summary>Called when the style object or one of its property requires re-rendering.</summary>
		/// <remarks>For example when the <see cref="IPlotStyleBase.BackColor"/> property changes.</remarks>
		event System.EventHandler RequiresRender;

		// ---------------------------------------------------------------------
		/// <summary>Called when the scales or plot layout requires re-layouting.</summary>
		event System.EventHandler RequiresLayout;

		// ---------------------------------------------------------------------
		/// <summary>Called when the <see cref="IPlotStyleBase.BackColor"/> property changes.</summary>
		event System.EventHandler BackColorChanged;

		// ---------------------------------------------------------------------
		/// <summary>Called when the <see cref="IPlotStyleBase.ChartAreasBackColor"/> property changes.</summary>
		event System.EventHandler ChartAreasBackColorChanged;

	}
}
