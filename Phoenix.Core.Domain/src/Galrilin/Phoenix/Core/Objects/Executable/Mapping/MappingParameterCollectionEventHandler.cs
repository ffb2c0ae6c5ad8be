/*
 * Event delegate generic over T and U, passed through to MappingParameterCollectionEventArgs.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    public delegate void MappingParameterCollectionEventHandler<T, U>(object sender, MappingParameterCollectionEventArgs<T, U> e);
}
