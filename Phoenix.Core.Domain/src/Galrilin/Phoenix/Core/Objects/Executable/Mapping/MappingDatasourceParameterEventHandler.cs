/*
 * Generic event delegate whose argument type is MappingDatasourceParameterEventArgs of T.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    public delegate void MappingDatasourceParameterEventHandler<T>(object sender, MappingDatasourceParameterEventArgs<T> e);
}
