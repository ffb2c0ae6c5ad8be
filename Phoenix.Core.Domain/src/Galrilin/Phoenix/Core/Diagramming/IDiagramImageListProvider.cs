using System.Windows.Forms;
namespace Galrilin.Phoenix.Core.Diagramming
{
    /// <summary>
    /// Provides the images used for diagram objects.
    /// </summary>
    public interface IDiagramImageListProvider
    {
        /// <summary>
        /// Gets the list of diagram object images.
        /// </summary>
        ImageList DiagramObjectImages { get; }
    }
}
