/*
 * Event delegate generic over T and U, passed through to MappingParameterDictionaryEventArgs.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    public delegate void MappingParameterDictionaryEventHandler<T, U>(object sender, MappingParameterDictionaryEventArgs<T, U> e);
}
