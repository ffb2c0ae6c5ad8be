using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Objects.WorkflowExproting;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Provides access to IGraphDefinitions, ITitleStyles, IAxisStyles, and ILegendStyles.
    /// </summary>
    public interface IPlotDefinition : IPlotDefinitionBase, ILatticeInfoProvider
    {
        /// <summary>
        /// Gets a list of graph definitions this plot is associated with.
        /// </summary>
        IList<IGraphDefinition> GraphDefinitions { get; }

        /// <summary>
        /// Creates a new graph definition.
        /// </summary>
        /// <param name="graphType">Tye type of graph to create</param>
        /// <returns>The new graph definition.</returns>
        IGraphDefinition CreateGraphDefinition(GraphType graphType);

        /// <summary>
        /// Gets or sets a object containing the herarchy definition for defining the appearance of the Plot Title.
        /// </summary>
        IPlotStyle Style { get; set; }

        /// <summary>
        /// Gets the list of ReferenceLines that are plotted in this plot definition.
        /// </summary>
        IReferenceLine[] ReferenceLines { get; }

        /// <summary>
        /// Gets the list of Annotations that are plotted in this plot definition.
        /// </summary>
        IAnnotation[] Annotations { get; }

        /// <summary>
        /// Gets the change of a particular settings has been done.
        /// </summary>
        /// <returns></returns>
        Dictionary<string, bool> GetPropertyChecks();

        /// <summary>
        /// Logarithmic flags and bases for each axis. A base only matters while its matching flag
        /// is true.
        /// </summary>
        bool IndependentScaleIsLogarithmic { get; set; }
        bool DependentScaleIsLogarithmic { get; set; }
        bool SecondaryDependentScaleIsLogarithmic { get; set; }

        double IndependentScaleLogarithmicBase { get; set; }
        double DependentScaleLogarithmicBase { get; set; }
        double SecondaryDependentScaleLogarithmicBase { get; set; }

        /// <summary>
        /// Auto-scale-best flags exist for the independent and primary dependent axes only.
        /// </summary>
        bool IndependentIsAutoScaleBest { get; set; }
        bool DependentIsAutoScaleBest { get; set; }

        /// <summary>
        /// Gets or sets the independent title string. It's used only when RtfTitleSource property is set to UserDefind.
        /// </summary>
        string IndependentTitle { get; set; }

        /// <summary>
        /// Gets or sets the dependent title string. It's used only when RtfTitleSource property is set to UserDefind.
        /// </summary>
        string DependentTitle { get; set; }

        /// <summary>
        /// Gets or sets bool bInvertOrientation : if true, Independend scale will be set to Left, and Dependend scale will be at 
        /// the bottom of the graph
        /// </summary>
        bool InvertOrientation { get; set; }

        /// <summary>
        /// Copies settings from another plot definition into this one.
        /// </summary>
        void Update(IPlotDefinition definition);

        /// <summary>
        /// This definition event fires only for internal use.
        /// </summary>
        event EventHandler<GraphDefinitionAddedEventArgs> GraphDefinitionAdded;
        /// <summary>
        /// This definition event fires only for internal use.
        /// </summary>
        event EventHandler<GraphDefinitionRemovedEventArgs> GraphDefinitionRemoved;
    }
}
