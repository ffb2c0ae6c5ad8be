/*
 * Sets which kind of source a datasource parameter accepts: any datasource, or only a datasource
 * result. The Plotting namespace has a separate enum with the same name.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    public enum DatasourceType {
        AnyDatasource,
        ResultDatasourceOnly,
    }
}
