/*
 * Delegate type for datasource change events, such as DatasourceSetting and DatasourceSet on
 * IDatasourceMapping.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    public delegate void DatasourceChangedEventHandler(object sender, DatasourceChangedEventArgs e);
}
