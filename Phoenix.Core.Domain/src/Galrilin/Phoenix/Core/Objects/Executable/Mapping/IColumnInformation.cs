/*
 * Declares the metadata kept for one column in a mapping: its name, localizable display name,
 * position, Guid, data type, unit, input and output sort settings, display format and width, and
 * carryover link. Each instance also records the mapping contexts it is associated with.
 * Implementations can be cloned, track modification and suspend their events. They raise one event
 * for any change to the column and two for changes to its sort indexes.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using System;
    using Galrilin.Phoenix.Core.Collections;
    using Galrilin.Phoenix.Core.Data;
    using Galrilin.Phoenix.Core.Data.Mapping;
    using Galrilin.Phoenix.Core.Types;
    using System.Data.Common;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;

    public interface IColumnInformation : IModifiable, ICloneable, IEventSuspendable {
        event EventHandler<ContextSortIndexChangedEventArgs> ContextDataSortIndexChanged;

        event EventHandler<ContextSortIndexChangedEventArgs> ContextSortIndexChanged;

        event EventHandler ColumnInformationChanged;

        /// <summary>
        /// AssociateMappingContext and DisassociateMappingContext add and remove a context;
        /// IsMappedToContext and MappingContexts report the result.
        /// </summary>
        void AssociateMappingContext(IMappingContext mappingContext);
        void DisassociateMappingContext(IMappingContext mappingContext);
        bool IsMappedToContext(IMappingContext mappingContext);
        /// <summary>
        /// The two Populate methods copy settings into this object, from a worksheet column or from
        /// another column information object.
        /// </summary>
        void PopulateFromColumn(IColumn column);
        void PopulateFromColumnInformation(IColumnInformation columnInformation);

        /// <summary>
        /// Id is an IColumnInformationId and is read-only. ColumnId is a separate Guid that can be
        /// set.
        /// </summary>
        IColumnInformationId Id { get; }

        IMappingContext[] MappingContexts { get; }

        string ColumnName { get; set; }

        ResourceString ColumnDisplayName { get; set; }

        int ColumnPosition { get; set; }

        Guid ColumnId { get; set; }
        Type ColumnDataType { get; set; }
        IUnit Unit { get; set; }
        bool IsCarryover { get; set; }
        ContextSortInformation OutputSortInformation { get; set; }
        ContextSortInformation SortInformation { get; set; }
        IDisplayFormat DisplayFormat { get; set; }
        /// <summary>
        /// Nullable, so null leaves the display width unspecified.
        /// </summary>
        int? DisplayWidth { get; set; }
        /// <summary>
        /// Read-only here, unlike the settable carryover parameter id below it.
        /// </summary>
        IColumnInformationId AssociatedColumnInformationId { get; }
        IDatasourceParameterId CarryoverDatasourceParameterId { get; set; }
    }
}
