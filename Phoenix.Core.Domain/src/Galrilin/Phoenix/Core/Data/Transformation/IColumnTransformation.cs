using System;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Data.Transformation
{
	#region TransformColumnPlacementType
	/// <summary>
	/// Determines where the new worksheet column is placed after a transformation.
	/// </summary>
	public enum TransformColumnPlacementType
	{
		/// <summary>
		/// The array index for the new column minus the array index for the transformed column is 1.
		/// </summary>
		Adjacent,
		/// <summary>
		/// The new column is added to the back of the array of columns.
		/// </summary>
		Append
	}
	#endregion
}

namespace Galrilin.Phoenix.Core.Eventing
{
	#region ICustomImportHandler
    /// <summary>
    /// Interface for a custom import handler.
    /// </summary>
    public interface ICustomImportHandler : IImportHandler
    {
        /// <summary>
        /// GUID of specific import handler implementation.
        /// </summary>
        Guid CustomHandlerId { get; }

        /// <summary>
        /// Text displayed to the user when selecting a custom import handler.
        /// </summary>
        ResourceString DisplayCaption { get; }

        /// <summary>
        /// Indicates the type of the object that will be returned by the importer implementation.
        /// </summary>
        Type ResultObjectType { get; }

        /// <summary>
        /// Indicates that the import handler requires a filestream to import data.
        /// </summary>
        /// <remarks>A FileStream requires a valid file name, whereas, a MemoryStream has no constraints.</remarks>
        bool RequiresFileStream { get; }
    }
	#endregion
}
