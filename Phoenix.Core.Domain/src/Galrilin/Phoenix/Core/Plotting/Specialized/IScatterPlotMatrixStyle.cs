/*
 * The plot-level cascading style for a scatter plot matrix. It holds the shared plot style
 * properties, lattice title settings and a keyed collection of per-scale styles.
 */
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting.Specialized
{
	public interface IScatterPlotMatrixStyle : ICascadingStyle<IScatterPlotMatrixStyle>, IStyleBase, IModifiable, IPlotStyleBase
	{
		/// <summary>
		/// These four defaults match those on IPlotStyle: name and value, the configured font,
		/// black text, visible.
		/// </summary>
		[CascadingStyleProperty(LatticeTitleStyle.VariableNameValue)]
		LatticeTitleStyle LatticeTitleStyle { get; set; }

		[DefaultPlotConfigurationProperty("LatticeTitleFont", true)]
		System.Drawing.Font LatticeTitleFont { get; set; }

		[CascadingStyleProperty("Black")]
		System.Drawing.Color LatticeTitleColor { get; set; }

		[CascadingStyleProperty(true)]
		bool LatticeTitleVisible { get; set; }

		/// <summary>
		/// Keyed by string; each entry also has its own Key property.
		/// </summary>
		ScatterPlotMatrixObjectCollection<string, IScatterPlotMatrixScaleStyle> ScaleStyles { get; }
	}
}
