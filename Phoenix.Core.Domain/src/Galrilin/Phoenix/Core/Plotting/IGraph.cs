using System.Collections.Generic;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Provides parameters and generated chart images for a single graph in a plot.
    /// A single plot may have multiple graphs overlayed on a single axis.
    /// A single graph may have multiple dependant variables all plotted against the same independant variable.
    /// </summary>
    public interface IGraph : IGraphBase
    {
        /// <summary>
        /// Gets the plot that contains this graph instance.
        /// </summary>
        IPlot Owner { get; set; }

        /// <summary>
        /// Gets or sets the name of the independant variable to plot.
        /// </summary>
        string IndependentVariable { get; set; }

        /// <summary>
        /// Gets or sets the name of the dependant variables to plot.
        /// </summary>
        IList<string> DependentVariables { get; set; }

		/// <summary>
		/// Gets or sets the flag to designate whether to use the secondary Y-axis on the right side of the plot.
		/// </summary>
		bool UseAxisY2 { get; set; }

        /// <summary>
        /// Contains the name of the column that is used for labeling data points.
        /// </summary>
        string DataLabelVariable { get; set; }
        /// <summary>
        /// Contains the list of columns that should be included in data labels.
        /// </summary>
        GenericCollection<string> IncludeColumnVariables { get; set; }

        /// <summary>
        /// Definition of this graph.
        /// </summary>
        new IGraphDefinition Definition { get; }

        /// <summary>
        /// Style of this graph
        /// </summary>
        new IGraphStyle Style { get; }

        /// <summary>
        /// Gets or sets how the Independent and Dependent variables are sorted.
        /// </summary>
        SeriesSortOrder SortMethod { get; set; }

        /// <summary>
        /// Summary:
        ///     This determines if the passed in graph has compatible settings to be grouped/overlayed 
        ///     with this graph on the same axes.
        ///     This is the same settings that are required on graph definitions.
        /// Parameters:
        /// 
        ///   graph:
        ///     The graph we're comparing to.
        ///     
        /// Returns:
        ///     True if the graph has settings compatible with this graph.
        /// </summary>
        /// <param name="graph"></param>
        /// <returns></returns>
        bool IsCompatible(IGraph graph);

        #region Lattice information

        /// <summary>
        /// Gets and sets we need to use to calculate lattice rows.
        /// </summary>
        List<string> LatticeRowVariables { get; set; }

        /// <summary>
        /// Gets and sets we need to use to calculate lattice columns.
        /// </summary>
        List<string> LatticeColumnVariables { get; set; }

        /// <summary>
        /// Gets and sets we need to use to calculate lattice pages.
        /// </summary>
        List<string> LatticePageVariables { get; set; }

        #endregion
        /// <summary> 
        /// Offset for either X or Y (depends on whether this is horizontal bar plot or vertical column plot) axis to offset stacked bar graphs
        /// </summary>
        double? Offset { get; set; }
    }
}
