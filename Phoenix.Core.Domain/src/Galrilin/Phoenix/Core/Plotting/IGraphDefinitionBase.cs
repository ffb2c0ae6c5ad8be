using System;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Saved, data-independent description of one graph. It can be compared with other definitions
    /// for overlaying, grouping and latticing.
    /// </summary>
    public interface IGraphDefinitionBase : ISerializableObject, IModifiable, IRegressionDefinitionProvider, IErrorBarGraphDefinitionProvider
    {
        /// <summary>
        /// Gets or sets the user-visible name of this graph instance.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the source of the data for this plot definition.
        /// </summary>
        DatasourceType DatasourceType { get; set; }

        /// <summary>
        /// Gets or sets the source identifier for this plot definition.
        /// </summary>
        string DatasourceIdentifier { get; set; }

        /// <summary>
        /// Type of graph (XY, Histogram, etc.) defined by this definition.
        /// </summary>
        GraphType GraphType { get; }

        /// <summary>
        /// Returns true if the graph is plotting categorical values.
        /// </summary>
        bool Categorical { get; }

        /// <summary>
        /// Gets or sets how the graph is sorted.
        /// </summary>
        SeriesSortOrder SortMethod { get; set; }

        /// <summary>
        /// Returns true if the object is valid.
        /// If the object is't able to be successfully rendered, it should be invalid.
        /// </summary>
        bool IsValid();

        /// <summary>
        /// Summary:
        ///     Checks if the graph definition is compatible. Two graph definitions are compatible-
        ///     For overlaying on y axis.
        ///     For grouping.
        ///     For latticing;
        /// Parameters:
        /// 
        ///   graphDefinition:
        ///     The graph definition to be checked if it is compatible or not.
        /// 
        /// Returns:
        ///     Graph definition compatability is returned.
        /// </summary>
        /// <param name="graphDefinition"></param>
        /// <returns></returns>
        bool IsCompatible(IGraphDefinitionBase graphDefinition);


        /// <summary>
        /// True if this graph is a system graph, part ofd default plot definition
        /// false if it is user defined graph.
        /// </summary>
        bool IsSystemDefinition { get; set; }
    }
}
