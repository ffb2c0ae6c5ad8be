/*
 * Describes a mapping context and its requirements: whether it allows several column mappings, and
 * whether a sort order or numerical data is required.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using System;
    using Galrilin.Phoenix.Core.Data.Mapping;

    public interface IContextInformation : IModifiable {
        Guid Id { get; }

        IMappingContext Context { get; set; }

        bool AllowsMultipleColumnMappings { get; set; }

        bool SortOrderRequired { get; set; }

        bool NumericalDataRequired { get; set; }
    }
}
