using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
	/// <summary>
	/// Defines all the appearance properties for a Plot object.
	/// </summary>
	/// <remarks>
	/// <para>Cascading style properties are only assigned default values when the <see cref="ICascadingStyle{T}.CreateCascadingChild"/> method is called.
	/// See the <see cref="ICascadingStyle{T}"/> class documentation for more information.</para>
	/// </remarks>
	public interface IPlotStyle : ICascadingStyle<IPlotStyle>, IStyleBase, IModifiable, IPlotStyleBase
	{

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the content of the lattice Plot titles.</summary>
		/// <remarks>If the style is applied to the Plot, the title style will be overridden. To be effective, this style must
		/// be applied directly to the graph.</remarks>
		[CascadingStyleProperty(LatticeTitleStyle.VariableNameValue)]
		LatticeTitleStyle LatticeTitleStyle { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the font used for displaying the lattice title texts.</summary>
		[DefaultPlotConfigurationProperty("LatticeTitleFont", true)]
		System.Drawing.Font LatticeTitleFont { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the color of the Plot lattice title text.</summary>
		[CascadingStyleProperty("Black")]
		System.Drawing.Color LatticeTitleColor { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets a value indicating whether the Plot lattice titles will be visible or not.</summary>
		/// <remarks>If the style is applied to the Plot, the title style will be overridden. To be effective, this style must
		/// be applied directly to the graph.</remarks>
		[CascadingStyleProperty(true)]
		bool LatticeTitleVisible { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets or sets the docking offset (if any) for the Plot lattice title relative to the docking area.</summary>
		/// <remarks>If the style is applied to the Plot, the title style will be overridden. To be effective, this style must
		/// be applied directly to the graph.</remarks>
		[DefaultPlotConfigurationProperty("LatticeTitleDockOffset", true)]
		int LatticeTitleDockOffset { get; set; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the style for the x-scale.</summary>
		IPlotScaleStyle Independent { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the style for the y-scale.</summary>
		IPlotScaleStyle Dependent { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the style for the x2-scale.</summary>
		IPlotScaleStyle Independent2 { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets the style for the y2-scale.</summary>
		IPlotScaleStyle Dependent2 { get; }

		// ---------------------------------------------------------------------
		/// <summary>Gets style properties for a scale.</summary>
		/// <param name="scaleType">The type of scale.</param>
		/// <returns>The scale style for the given scale type.</returns>
		IPlotScaleStyle GetPlotScaleStyle(ScaleType scaleType);

	}
}
