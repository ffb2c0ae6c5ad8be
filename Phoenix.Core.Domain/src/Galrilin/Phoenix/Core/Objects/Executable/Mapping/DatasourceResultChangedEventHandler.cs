/*
 * Delegate type for datasource result change events, raised as DatasourceResultSetting and
 * DatasourceResultSet on the mapping and parameter interfaces.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    public delegate void DatasourceResultChangedEventHandler(object sender, DatasourceResultChangedEventArgs e);
}
