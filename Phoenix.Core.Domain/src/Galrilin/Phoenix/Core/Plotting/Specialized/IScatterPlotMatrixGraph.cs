/*
 * Declares the graph inside a scatter plot matrix. It links back to its owning plot and carries
 * its definition, style, data label variable and chosen variables.
 */
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Manifests.Facets;
using Galrilin.Phoenix.Core.Objects.Serialization;
using Galrilin.Phoenix.Core.Objects;


namespace Galrilin.Phoenix.Core.Plotting.Specialized
{
	public interface IScatterPlotMatrixGraph : IGraphBase, IErrorBarGraphProvider
	{
		/// <summary>
		/// Has a setter, so the owning plot can be assigned after the graph exists.
		/// </summary>
		IScatterPlotMatrix Owner { get; set; }

		IScatterPlotMatrixGraphDefinition Definition { get; }

		string DataLabelVariable { get; set; }


		IScatterPlotMatrixGraphStyle Style { get; }

		 /// <summary>
		 /// The variables are held as plain name strings.
		 /// </summary>
		 List<string> IncludedVariables { get; set;}

		List<string> LatticePageVariables { get; set; } //Note: LatticePageVariables also refers to PanelVariable

	}
}
