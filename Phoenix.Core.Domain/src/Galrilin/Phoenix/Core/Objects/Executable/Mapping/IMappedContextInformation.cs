/*
 * Column assignments for one mapping context within a datasource mapping. They are held either as
 * an owned collection of column information or as the UseAllColumns flag. Events report columns
 * added, removed and cleared, with a before event for removal and clearing only. The Resolve
 * methods turn the assignments into column selections and, for a given worksheet, into input or
 * output sort information. The Update methods refresh the input and output sort orders, and the
 * counts split columns into instance and non-instance kinds.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using Galrilin.Phoenix.Core.Collections;
    using Galrilin.Phoenix.Core.Data;
    using Galrilin.Phoenix.Core.Data.Mapping;
    using Galrilin.Phoenix.Core.Objects.Hooks;
    using Galrilin.Phoenix.Core.Pipes;
    using System;

    public interface IMappedContextInformation : IModifiable {
        event ItemEventHandler<IColumnInformation> ColumnInformationAdded;
        event ItemEventHandler<IColumnInformation> ColumnInformationRemoved;
        event ItemEventHandler<IColumnInformation> ColumnInformationRemoving;
        event EventHandler ColumnInformationCleared;
        event EventHandler ColumnInformationClearing;

        IColumnInformation CreateColumnInformation();
        IColumnSelectionInformation[] ResolveColumnNames();
        IColumnSortInformation[] ResolveOutputSortInformation(IWorksheet worksheet);
        IColumnSortInformation[] ResolveSortInformation(IWorksheet worksheet);
        void UpdateOutputSortOrders();
        void UpdateInputSortOrders();

        IMappingContext MappingContext { get; }
        IDatasourceMapping DatasourceMapping { get; }
        bool UseAllColumns { get; set; }
        GenericOwnedCollection<IColumnInformation, IMappedContextInformation> ColumnInformation { get; }
        bool ContainsColumnInstanceInformation { get; }
        bool ContainsNonColumnInstanceInformation { get; }
        int ColumnInstanceCount { get; }
        int NonColumnInstanceCount { get; }
    }
}
