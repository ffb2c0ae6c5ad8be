using System;
using System.Drawing;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Diagramming.Common;
namespace Galrilin.Phoenix.Core.Diagramming
{
    /// <summary>
    /// Service responsible for managing access to diagram objects and their relationship to diagram object types.
    /// </summary>
    public interface IDiagrammingService : IService
    {
        /// <summary>
        /// Registers a line end cap.
        /// </summary>
        /// <param name="lineEndCapType">Line end cap type to register.</param>
        void RegisterLineEndCap(Type lineEndCapType);

        /// <summary>
        /// Unregisters a line end cap.
        /// </summary>
        /// <param name="lineEndCapType">Line end cap to unregister.</param>
        void UnregisterLineEndCap(Type lineEndCapType);

		/// <summary>
		/// Unregisters all line end caps.
		/// </summary>
		void UnregisterAllLineEndCap();

        /// <summary>
        /// Registers a diagram object image.
        /// </summary>
        /// <param name="id">ID of the image to register.</param>
        /// <param name="image">The image to register.</param>
        void RegisterDiagramObjectImage(Guid id, Image image);

        /// <summary>
        /// Unregisters a diagram object image.
        /// </summary>
        /// <param name="id">Image to unregister.</param>
        void UnregisterDiagramObjectImage(Guid id);

        /// <summary>
        /// Gets a diagram object image from its id.
        /// </summary>
        /// <param name="id">ID of the diagram object image to get.</param>
        /// <returns>Returns a diagram object image based on its id, otherwise throws an exception.</returns>
        Image GetDiagramObjectImage(Guid id);

		/// <summary>
		/// Gets an array of registered line end cap types.
		/// </summary>
		/// <returns>Registered line end cap types</returns>
		Type[] GetLineEndCapTypes();
    }
}
