using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.WorkflowExproting;
using Galrilin.Phoenix.Core.Printing;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Live plot built from a definition. It owns graphs, scales, reference lines and annotations,
    /// and raises events as they change.
    /// </summary>
    public interface IPlot : IPlotBase, ILatticeInfoProvider
    {
        /// <summary>
        /// Gets the definition of this plot.
        /// </summary>
        new IPlotDefinition Definition { get; }
        /// <summary>
        /// Gets a object that contains style-related settings for this plot.
        /// </summary>
        new IPlotStyle Style { get; }

        /// <summary>
        /// Gets a readonly list containing the names of all graphs that are plotted in this plot.
        /// </summary>
        IList<IGraph> Graphs { get; }

        /// <summary>
        /// Gets or sets a objects containing the scale that is plotted along the horizontal axis.
        /// </summary>
        IPlotScale Independent { get; }

        /// <summary>
        /// Gets or sets a objects containing the scale that is plotted along the primary vertical axis.
        /// </summary>
        IPlotScale Dependent { get; }

        /// <summary>
        /// Custom order list for the X axis.
        /// </summary>
        IList<string> XAxisCustomOrderList { get; set; }
        /// <summary>
        /// Defines how X axis should be sorted.
        /// </summary>
        SortOrderType XAxisSortOrder { get; set; }

        /// <summary>
        /// Custom order list for the Legends.
        /// </summary>
        IList<string> LegendCustomOrderList { get; set; }

        /// <summary>
        /// Defines how legends should be sorted.
        /// </summary>
        SortOrderType LegendSortOrder { get; set; }

        /// <summary>
        /// Gets or sets a objects containing the scale that is plotted along the secondary vertical axis.
        /// </summary>
        IPlotScale Dependent2 { get; }

        /// <summary>
        /// Gets the list of ReferenceLines that is plotted in this plot.
        /// </summary>
        IReferenceLine[] ReferenceLines { get; }
        /// <summary>
        /// Creates a new <see cref="IReferenceLine"/> and adds it to the plot.
        /// </summary>
        /// <returns>The new <see cref="IReferenceLine"/>.</returns>
        IReferenceLine NewReferenceLine();
        /// <summary>
        /// Creates a new <see cref="IReferenceLine"/>, sets it's value, and adds it to the plot.
        /// </summary>
        /// <param name="value">The value of the new <see cref="IReferenceLine"/>.</param>
        /// <returns>The new <see cref="IReferenceLine"/>.</returns>
        IReferenceLine NewReferenceLine(double value);
        /// <summary>
        /// Creates a new <see cref="IReferenceLine"/>, sets it's scale, and adds it to the plot.
        /// </summary>
        /// <param name="scale">The scale of the new <see cref="IReferenceLine"/>.</param>
        /// <returns>The new <see cref="IReferenceLine"/>.</returns>
        IReferenceLine NewReferenceLine(ScaleType scale);
        /// <summary>
        /// Creates a new <see cref="IReferenceLine"/>, sets it's scale and value, and adds it to the plot.
        /// </summary>
        /// <param name="scale">The scale of the new <see cref="IReferenceLine"/>.</param>
        /// <param name="value">The value of the new <see cref="IReferenceLine"/>.</param>
        /// <returns>The new <see cref="IReferenceLine"/>.</returns>
        IReferenceLine NewReferenceLine(ScaleType scale, double value);
        /// <summary>
        /// Remove an instance of an <see cref="IReferenceLine"/> from the plot.
        /// </summary>
        /// <param name="referenceLine">The instance of the <see cref="IReferenceLine"/> to remove.  The instance
        /// must be one in which has already been added to the plot, typically from using one of the <see cref="NewReferenceLine()"/>
        /// overloads.</param>
        void RemoveReferenceLine(IReferenceLine referenceLine);

        /// <summary>
        /// Gets the Annotations that are plotted with in this plot.
        /// </summary>
        IAnnotation[] Annotations { get; }
        /// <summary>
        /// Creates a new <see cref="IAnnotation"/> and adds it to the plot.
        /// </summary>
        /// <returns></returns>
        IAnnotation NewAnnotation();
        /// <summary>
        /// Remove an instance of an <see cref="IAnnotation"/> from the plot.
        /// </summary>
        /// <param name="annotation">The instance of the <see cref="IAnnotation"/> to remove.  The instance must be
        /// one in which has already been added to the plot, typically from using the <see cref="NewAnnotation()"/> overload.</param>
        void RemoveAnnotation(IAnnotation annotation);

        /// <summary>
        /// Creates a new graph instance to display in this plot and appends it to the graph collection.
        /// </summary>
        /// <param name="graphType">The type of graph to create.</param>
        /// <returns>The new graph instance</returns>
        IGraph CreateGraph(GraphType graphType);

        /// <summary>
        /// Creates a new graph instance to display in this plot and appends it to the graph collection.
        /// </summary>
        /// <returns>The new graph instance</returns>
        IGraph CreateGraph(IGraphDefinition graphDefinition);

        /// <summary>
        /// Creates a graph in the given group, so that graphs sharing a GroupId can be overlaid or
        /// grouped together.
        /// </summary>
        IGraph CreateGraph(Guid groupId, GraphType graphType);
        /// <summary>
        /// Adjust the display order of the supplied graph instance up on position.
        /// </summary>
        /// <param name="graph">The graph instance to adjust</param>
        void MoveGraphUp(IGraph graph);

        /// <summary>
        /// Adjust the display order of the supplied graph instance up on position.
        /// </summary>
        /// <param name="graph">The graph instance to adjust</param>
        void MoveGraphDown(IGraph graph);

        /// <summary>
        /// Removes the specified Graph from the overall Plot.
        /// </summary>
        /// <param name="graph">The graph to be removed.</param>
        void RemoveGraph(IGraph graph);

        /// <summary>
        /// Gets the units associated with the specified graph and axistype.
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="axisType"></param>
        /// <returns></returns>
        IUnit GetGraphAxisUnit(IGraph graph, AxisType axisType);

        /// <summary>
        /// Selection events raised when the user picks a part of the rendered chart. The event args
        /// carry the selected object.
        /// </summary>
        event EventHandler<PlotObjectSelectedEventArgs<IPlotScale>> ScaleSelected;
        event EventHandler<PlotObjectSelectedEventArgs<IGraph>> GraphSelected;
        event EventHandler<PlotObjectSelectedEventArgs<IPlotLegendStyle>> LegendSelected;
        event EventHandler<PlotObjectSelectedEventArgs<IGraphStyle>> LegendItemSelected;
        /// <summary>
        /// Graph collection events. Add, remove and reorder through CreateGraph, RemoveGraph and
        /// MoveGraphUp/Down are the operations these report.
        /// </summary>
        event EventHandler<GraphEventArgs<IPlot, IGraph>> GraphAdded;
        event EventHandler<GraphRemovedEventArgs<IPlot, IGraph>> GraphRemoved;
        event EventHandler<GraphEventArgs<IPlot, IGraph>> GraphOrderChanged;
        /// <summary>
        /// Forwards a contained graph's NameChanged together with the owning plot.
        /// </summary>
        event EventHandler<GraphEventArgs<IPlot, IGraph>> GraphNameChanged;
        /// <summary>
        /// Raised by NewReferenceLine/RemoveReferenceLine and NewAnnotation/RemoveAnnotation
        /// respectively.
        /// </summary>
        event EventHandler<PlotEventArgs<IReferenceLine>> ReferenceLineAdded;
        event EventHandler<PlotEventArgs<IReferenceLine>> ReferenceLineRemoved;
        event EventHandler<PlotEventArgs<IAnnotation>> AnnotationAdded;
        event EventHandler<PlotEventArgs<IAnnotation>> AnnotationRemoved;
    }
}
