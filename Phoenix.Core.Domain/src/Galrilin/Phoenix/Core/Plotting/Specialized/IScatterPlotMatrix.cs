/*
 * Declares a scatter plot matrix plot. It ties together its cascading style, its definition, the
 * one graph it draws, and its scales.
 */
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Data.SqlClient;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Printing;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;


namespace Galrilin.Phoenix.Core.Plotting.Specialized
{
	public interface IScatterPlotMatrix : IPlotBase, IObject, IModifiable, IAuditable
	{
		IScatterPlotMatrixStyle Style { get; }

		IScatterPlotMatrixDefinition Definition { get; }

		IScatterPlotMatrixGraph Graph { get; }

		/// <summary>
		/// Scales are stored by string key, and each scale also carries a Key property of its own.
		/// </summary>
		ScatterPlotMatrixObjectCollection<string, IScatterPlotMatrixScale> Scales { get; }
	}
}
