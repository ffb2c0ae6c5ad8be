using System;

namespace Galrilin.Phoenix.Core.Eventing
{
    /// <summary>
    /// Indicates that the implementing ImportHandler supports something beyond a standard import
    /// </summary>
	public interface IAdvancedImportHandler : IImportHandler
    {
        /// <summary>
        ///	Gets the type that provides any additional information or parameters required for data gathering
        /// that is specific to the importing operation.
        /// </summary>
        /// <returns>A <see cref="T:Type"/> that implements the <see cref="Galrilin.Phoenix.Core.Eventing.IDataGatheringHandler"/>.</returns>
        Type GetImportDataGatheringHandlerType();

		/// <summary>
		/// Imports from a stream.
		/// </summary>
		/// <param name="categoryId">MUST be a known GUID.  </param>
		/// <param name="fileName">Name of the file</param>
		/// <remarks>Only Excel files support multiple Worksheets at this point</remarks>
		object ImportFromStream( System.IO.Stream inputStream, Guid categoryId, string fileName, object data );

		/// <summary>
		/// Imports from a stream.
		/// </summary>
		/// <param name="categoryId">MUST be a known GUID.  </param>
		/// <param name="fileName">Name of the file</param>
		/// <remarks>Only Excel files support multiple Worksheets at this point</remarks>
		object ImportFromStream( System.IO.Stream inputStream, Guid categoryId, string fileName, object data, bool assignParent );

		/// <summary>
		/// Creates an instance for the data parameter of ImportFromStream, so callers need not know
		/// the concrete type of the import settings. The class constraint limits T to reference
		/// types, so a struct cannot be requested and a null result is possible.
		/// </summary>
		T CreateImportDataObjectInstance<T>() where T : class;
	}
}
