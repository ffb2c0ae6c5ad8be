/*
 * Adds one datasource parameter's requirements for a context: its group, whether it is required,
 * whether it is the data sort context, the level of input column order support, and a minimum and
 * maximum number of mapped columns. IsRequiredChanged exposes changes to the required flag.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using Galrilin.Phoenix.Core.Types;
    using System;

    public interface IContextMapping : IContextInformation, IModifiable {
        event EventHandler IsRequiredChanged;

        IContextMappingGroup ContextMappingGroup { get; set; }

        bool IsRequired { get; set; }

        bool IsDataSortContext { get; set; }

        InputColumnOrderSupportType InputColumnOrderSupport { get; set; }

        int MaximumRequiredColumnMappings { get; set; }

        int MinimumRequiredColumnMappings { get; set; }

        IDatasourceParameter DatasourceParameter { get; set; }
    }
}
