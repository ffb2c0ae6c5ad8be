/*
 * Output of an executable that supplies data: output column definitions, carryover contexts, the
 * source executable, and the worksheets it provides. Output columns can be checked for by name or
 * Guid and fetched by name, and new column information can be created. ReorderDataOnResultSet and
 * CleanDataOnResultSet are two settable options named for the moment a result is set.
 * ClearWorksheets clears the worksheets it holds.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using Galrilin.Phoenix.Core.Collections;
    using Galrilin.Phoenix.Core.Data;
    using Galrilin.Phoenix.Core.Data.Mapping;
    using Galrilin.Phoenix.Core.Help;
    using Galrilin.Phoenix.Core.UI;
    using System;
    using System.Collections;

    public interface IDatasourceResult : IWorksheetProvider, IMultipleWorksheetProvider, ICollection, IEnumerable, IModifiable, IListItemSupport, IResult, IExecutableComponentIdProvider, IHelpInfoProvider, IDisposable {
        event EventHandler ColumnInformationChanged;

        IDatasourceResultId DatasourceResultId { get; }
        bool ContainsMultipleDatasources { get; set; }
        bool ProvidesDatasourceProfileIds { get; set; }
        IExecutable SourceExecutable { get; }
        bool UseOnlyOutputColumnsForSort { get; set; }
        /// <summary>
        /// These two overloads check by name or by Guid, matching ColumnName and ColumnId on
        /// IColumnInformation. Only the name form has a matching getter.
        /// </summary>
        bool OutputColumnExists(string columnName);
        bool OutputColumnExists(Guid id);
        IColumnInformation GetOutputColumn(string columnName);
        GenericCollection<IColumnInformation> OutputColumns { get; }
        GenericCollection<IMappingContext> CarryoverContexts { get; }
        IColumnInformation CreateColumnInformation();

        bool ContainsDataset { get; }

        bool ReorderDataOnResultSet { get; set; }

        bool CleanDataOnResultSet { get; set; }

        void ClearWorksheets();
    }
}
