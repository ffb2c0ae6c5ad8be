using System;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Data.Expressions;

namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// Indicates that the implementing export handler supports something beyond a 
	/// standard export.
	/// </summary>
	public interface IAdvancedExportHandler : IExportHandler
	{
		/// <summary>
		///	Gets the type that provides any additional information or parameters required for data gathering
		/// that is specific to the exporting operation.
		/// </summary>
		/// <returns>A <see cref="T:Type"/> that implements the <see cref="Galrilin.Phoenix.Core.Eventing.IDataGatheringHandler"/>.</returns>
		Type GetExportDataGatheringHandlerType();

        /// <summary>
        /// data is the extra input described by GetExportDataGatheringHandlerType; the bool result
        /// reports whether the export succeeded.
        /// </summary>
        bool ExportToStream(System.IO.Stream outputStream, System.Guid categoryId, object obj, object data);
	}
}
