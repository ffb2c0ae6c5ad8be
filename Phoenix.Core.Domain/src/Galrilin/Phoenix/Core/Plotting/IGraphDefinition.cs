using System.Collections.Generic;
using Galrilin.Phoenix.Core.Collections;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Provides overall display and formatting information for a single graph within a plot.
    /// A single plot definition may have multiple graphs overlayed on a single axis.
    /// A single graph definition may contain multiple dependant variables all plotted against 
    /// the same independant variable.
    /// </summary>
    public interface IGraphDefinition : IGraphDefinitionBase, IRegressionDefinitionProvider, IErrorBarGraphDefinitionProvider, IGroupableGraphDefinition, ILatticableGraphDefinition
    {
        /// <summary>
        /// The unique identifier for this object.
        /// </summary>
        System.Guid Id { get; }

        /// <summary>
        /// Gets or sets the plot definition that contains this graph definition.
        /// </summary>
        IPlotDefinition Owner { get; set; }

        /// <summary>
        /// Gets or sets the name and reference scope of the independant variable to plot.
        /// </summary>
        VariableContextInformation IndependentVariable { get; set; }

        /// <summary>
        /// Gets or sets the name of the dependant variables to plot.
        /// </summary>
        IList<VariableContextInformation> DependentVariables { get; set; }
		/// <summary>
		/// Gets or sets the flag to designate whether to use the secondary Y-axis on the right side of the plot.
		/// </summary>
		bool UseAxisY2 { get; set; }

		/// <summary>
		/// Contains the name and reference scope of the column that is used for labeling Data Points.
		/// </summary>
		string DataPointLabelVariableContext { get; set; }

        /// <summary>
        /// Whether the data point label is Context or not.
        /// </summary>
        bool DataPointLabelIsContext { get;set; }

        /// <summary>
        /// Gets or sets style related information for this graph.
        /// </summary>
        new IGraphStyle Style { get; }

        /// <summary>
        /// Per-type sub-definitions. Each one holds the settings that only apply when GraphType is
        /// the matching kind.
        /// </summary>
        IHistogramGraphDefinition HistogramDefinition { get; }
        IBoxPlotGraphDefinition BoxPlotGraphDefinition { get; }
        IQQPlotGraphDefinition QQPlotGraphDefinition { get; }
        IShadedPlotGraphDefinition ShadedPlotGraphDefinition { get; }
    }
}
