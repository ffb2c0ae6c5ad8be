/*
 * Binds a datasource to a set of mapping contexts. It holds the MappedContexts dictionary, the
 * worksheet and datasource result it is mapped to, the owning datasource parameter, and a profile
 * identifier and position. It raises paired Setting and Set events for datasource and datasource
 * result changes, and a separate event when IsMappedToDatasource changes. It is also a worksheet
 * provider and a non-generic collection.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using Galrilin.Phoenix.Core.Data;
    using Galrilin.Phoenix.Core.Data.Mapping;
    using System;
    using System.Collections;

    public interface IDatasourceMapping : IWorksheetProvider, IMultipleWorksheetProvider, ICollection, IEnumerable, IModifiable {
        event DatasourceChangedEventHandler DatasourceSetting;
        event DatasourceChangedEventHandler DatasourceSet;
        event DatasourceResultChangedEventHandler DatasourceResultSetting;
        event DatasourceResultChangedEventHandler DatasourceResultSet;
        event EventHandler IsMappedToDatasourceChanged;

        void Clear();
        void DeserializationComplete();
        void DeterminePredefinedMappings();
        void AddEvents();
        /// <summary>
        /// Builds the per-context column assignment object for the given mapping context.
        /// </summary>
        IMappedContextInformation CreateMappedContextInformation(IMappingContext mappingContext);

        bool ContainsMultipleDatasources { get; set; }

        ProfileIdentifier ProfileId { get; set; }

        int ProfilePosition { get; set; }
        MappedContextDictionary MappedContexts { get; }
        bool IsMappedToDatasource { get; }
        IWorksheet MappedWorksheet { get; }
        IDatasourceResultId MappedDatasourceResultId { get; }
        IDatasourceParameter DatasourceParameter { get; }
    }
}
