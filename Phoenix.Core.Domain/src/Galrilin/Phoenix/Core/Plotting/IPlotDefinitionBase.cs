using System;
using System.Drawing;
using System.Xml;
using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Plotting
{
    /// <summary>
    /// Persisted plot definition that loads from a file, XML node or document and serializes back
    /// with ToXml.
    /// </summary>
    public interface IPlotDefinitionBase : IObject, IHelpInfoProvider
    {
        /// <summary>
        /// To be removed after switching this plot to a new naming convention.
        /// </summary>
        System.Guid DefinitionId { get; set; }
        /// <summary>
        /// Version of the saved definition format.
        /// </summary>
        int DefinitionVersion { get; set; }
        /// <summary>
        /// Executable type this definition is associated with.
        /// </summary>
        SerializableType AssociatedExecutableType { get; set; }
        /// <summary>
        /// Captures precomputed text to display as the title above the plot.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Captures precomputed text to display as the caption below the graph.
        /// </summary>
        string Caption { get; set; }
        /// <summary>
        /// Derived, read-only value: true when latticing is configured.
        /// </summary>
        bool ContainsLattice { get; }

        /// <summary>
        /// Used to toggle drawing the X=Y line.
        /// </summary>
        bool DrawXYLine { get; set; }

        /// <summary>
        /// Higher this value is more precision we get in Xline
        /// </summary>
        int NumXYLinePoints { get; set; }

        /// <summary>
        /// Line size to use when drawing the X=Y line.
        /// </summary>
        Color XYLineColor { get; set; }
        /// <summary>
        /// Thickness of the line to use when drawing the X=Y line.
        /// </summary>
        int XYLineSize { get; set; }

        /// <summary>
        /// Line type to use when drawing the X=Y line.
        /// </summary>
        LineStyle XYLineStyle { get; set; }

        /// <summary>
        /// Gets or sets the flag that shows if the XYline should show up in the legend
        /// </summary>
        bool ShowXYInLegend { get; set; }

        /// <summary>
        /// True for built-in default definitions, false for user-defined ones.
        /// </summary>
        bool IsSystemDefinition { get; set; }

        /// <summary>
        /// Loads this plot definition from the file at the specified path.
        /// </summary>
        /// <param name="path">The path of the file that contains the plot definition.</param>
        void Load(string path);

        /// <summary>
        /// Loads this plot definition from specified node.  If a node with the tag <see cref="Constants.RootNodeName"/> is
        /// passed in it will be treated as the root of this plot definition and iterated on.  If any other node is passed in
        /// will be treated as a child of <see cref="Constants.RootNodeName"/> and iterated on.
        /// 
        /// The calling method is responsible for the XmlDocument.Load functionality.
        /// </summary>
        /// <param name="node">The node that contains the plot definition.</param>
        void Load(XmlNode node);

        /// <summary>
        /// Loads this plot definition from specified document.  The calling method (either <see cref="Load(string)"/> 
        /// or <see cref="Load(XmlNode)"/> is responsible for the XmlDocument.Load functionality.  This passes the document
        /// to the single abstract Load(XmlDocument) method that each derived class must implement.
        /// 
        /// This Load method assumes that the root node of the document starts as <see cref="Constants.RootNodeName"/>.
        /// </summary>
        /// <param name="document">The xml containing the plot definition.</param>
        void Load(XmlDocument document);

        /// <summary>
        /// Exports this plot definition in the format of <see cref="Constants.RootNodeName"/> xml nodes.
        /// </summary>
        /// <returns></returns>
        string ToXml();

        /// <summary>
        /// Copies settings from another definition into this one.
        /// </summary>
        void Update(IPlotDefinitionBase definition);
    }
}
