using System.Collections.Generic;
using System.Drawing;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Defines all the appearance properties for the Title or Caption of a Plot.
	/// </summary>
	public interface IPlotTitleStyle : ICascadingStyle<IPlotTitleStyle>, IStyleBase, IModifiable
	{

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the Title text.</summary>
		[CascadingStyleProperty(null)]
		string Text { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the RTF Title text.</summary>
		[CascadingStyleProperty("")]
		string RtfText { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the color of the background of the Title.</summary>
		/// <remarks>Setting the color to "Empty" will not show a background on the Title.</remarks>
		[CascadingStyleProperty("Empty")]
		Color BackColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the color of the border of the Title.</summary>
		[CascadingStyleProperty("Empty")]
		Color BorderColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the style of the border lines of the Title.</summary>
		[CascadingStyleProperty(LineStyle.NotSet)]
		LineStyle BorderStyle { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the width of the border lines of the Title.</summary>
		[CascadingStyleProperty(0)]
		int BorderWidth { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the font of the Title text.</summary>
		[DefaultPlotConfigurationProperty("PlotTitleFont", true)]
		Font Font { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the color of the Title text.</summary>
		[CascadingStyleProperty("Black")]
		Color FontColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the alignment of the Title text.</summary>
		[CascadingStyleProperty(TitleAlignment.TopCenter)]
		TitleAlignment TitleAlignment { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the docking setting for the Title.</summary>
		/// <remarks>The <see cref="Phoenix.Core.Plotting.Title.TitleDocking">Title.Docking</see> property is used only when the
		/// <see cref="Phoenix.Core.Plotting.Title.TitleAlignment">Title.Alignment</see> property is not set to "None".
		/// Docking specifies the area inside the Plot where the titles will be placed.</remarks>
		[CascadingStyleProperty(TitleDocking.Top)]
		TitleDocking TitleDocking { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets a value indicating whether the Title is visible or not.</summary>
		[CascadingStyleProperty(true)]
		bool Visible { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Title Charting objects for the Plot.</summary>
		List<IChart> RenderedChartObjects { get; }

		// ---------------------------------------------------------------------
		/// <summary>Set Title Charting objects for the Plot.</summary>
		/// <param name="titles">The list of rendered chart objects.</param>
		void SetRenderedChartObjects(IList<IChart> titles);

		// ---------------------------------------------------------------------
		/// <summary>Called when the <see cref="IPlotTitleStyle.Font"/> property changes or when the size of the title changes.</summary>
		event System.EventHandler SizeChanged;

	}
}
