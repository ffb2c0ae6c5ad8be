namespace Galrilin.Phoenix.Core.Diagramming
{
    /// <summary>
    /// Provides diagram information.
    /// </summary>
    public interface IDiagramInformationProvider
    {
        /// <summary>
        /// Gets the diagram information.
        /// </summary>
        DiagramInformation DiagramInformation { get; }
    }
}
