/*
 * Delegate type for events that carry MappedContextEventArgs.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    public delegate void MappedContextEventHandler(object sender, MappedContextEventArgs e);
}
