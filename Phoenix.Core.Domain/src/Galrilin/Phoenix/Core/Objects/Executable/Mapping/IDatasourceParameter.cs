/*
 * Parameter of an executable component that takes a datasource. It holds context mappings and
 * mapping groups, the DatasourceType it accepts, and flags for the primary and sorting-source
 * roles. It also holds an internal worksheet, identified by InternalWorksheetId. A parameter can
 * depend on another through DependentDatasourceParameterId and DependentMappingContexts.
 * RebuildInternalWorksheet is given the parameter that changed, and PopulateNewWorksheet holds a
 * callback that receives the population options.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using Galrilin.Phoenix.Core.Collections;
    using Galrilin.Phoenix.Core.Data;
    using Galrilin.Phoenix.Core.Data.Mapping;
    using Galrilin.Phoenix.Core.UI;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Serializable both as ISerializableObject and as ISerializable, and disposable.
    /// </summary>
    public interface IDatasourceParameter : IParameter, IExecutableComponentIdProvider, IListItemSupport, IModifiable, IDisposable, ISerializableObject, ISerializable {
        event EventHandler PrimaryDatasourceParameterChanged;
        event DatasourceChangedEventHandler DatasourceSet;
        event DatasourceResultChangedEventHandler DatasourceResultSet;

        IDatasourceParameterId DatasourceParameterId { get; }
        bool MultisetDatasourceAllowed { get; set; }
        DatasourceType DatasourceType { get; set; }
        IContextMapping CreateContextMapping(IMappingContext context);
        ContextMappingCollection ContextMappings { get; }
        IContextMappingGroup CreateContextMappingGroup(string groupName);
        bool PrimaryDatasourceParameter { get; set; }
        bool SortingContextSourceParameter { get; set; }
        Guid InternalWorksheetId { get; }
        IDatasourceParameterId DependentDatasourceParameterId { get; set; }
        GenericOwnedCollection<IMappingContext, IDatasourceParameter> DependentMappingContexts { get; }
        void RebuildInternalWorksheet(IDatasourceParameter changedParameter);
        void SetupInternalWorksheet();
        /// <summary>
        /// Overload with a removeExistingWorksheet flag, beside the parameterless
        /// SetupInternalWorksheet.
        /// </summary>
        void SetupInternalWorksheet(bool removeExistingWorksheet);
        WorksheetPopulationHandler PopulateNewWorksheet { get; set; }
        bool IsStale { get; set; }
        bool IsMultiSorts { get; set; }
        IDatasourceMapping DatasourceMapping { get; }
    }
}
