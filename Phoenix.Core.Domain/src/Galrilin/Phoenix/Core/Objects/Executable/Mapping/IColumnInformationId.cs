/*
 * Identifies a column information object by Guid and owner, and can return the object itself.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using System;

    public interface IColumnInformationId {
        Guid Id { get; }

        IExecutableComponentId OwnerId { get; }

        IColumnInformation ColumnInformation { get; }
    }
}
