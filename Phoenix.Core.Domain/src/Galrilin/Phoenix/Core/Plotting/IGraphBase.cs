using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Objects.WorkflowExproting;
using Galrilin.Phoenix.Core.Printing;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Shared contract for a graph placed in a plot, with its data binding, grouping and rendered
    /// output. IGraph narrows Definition and Style to the concrete graph types and adds the owning
    /// plot.
    /// </summary>
    public interface IGraphBase : ISerializableObject, IModifiable, IErrorBarGraphProvider
    {
        /// <summary>
        /// The unique identifier for this object.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets or sets the group that this graph instance belongs to.
        /// </summary>
        Guid GroupId { get; set; }

        /// <summary>
        /// Gets or sets the name of this instance.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Custom text identifying what this graph is actually plotting.
        /// </summary>
        string CustomName { get; set; }

        /// <summary>
        /// Gets the primary worksheet referenced by the graph.
        /// </summary>
        IWorksheet Worksheet { get; set; }
        /// <summary>
        /// Gets or sets the ID information for the datasource this plot is using.
        /// </summary>
        IDatasourceResultId DatasourceResultId { get; set; }
        /// <summary>
        /// Contains a list of variables to group the values by.
        /// </summary>
        List<string> GroupVariables { get; set; }
        /// <summary>
        /// Kind of chart series this graph renders as. It is read-only here, so callers cannot
        /// change it through this contract.
        /// </summary>
        SeriesType SeriesType { get; }

        /// <summary>
        /// Determines whether this graph is valid.
        /// If the graph is't able to be successfully rendered, it should be invalid.
        /// </summary>
        bool IsValid();

        /// <summary>
        /// The list of rendered charting objects related to this graph.
        /// </summary>
        List<ISeries> RenderedChartObjects { get; }

        /// <summary>
        /// Replaces the list returned by RenderedChartObjects with the series produced by the last
        /// render.
        /// </summary>
        void SetRenderedChartObjects(IList<ISeries> series);

        /// <summary>
        /// Raised when the graph's name changes. IPlot re-publishes this as GraphNameChanged.
        /// </summary>
        event EventHandler NameChanged;

        //PD-17889 Get the settings for independent variable, dependent variable to use for footer.
        string GetSettingsText();
    }
}
