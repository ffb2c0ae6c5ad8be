/*
 * Levels of input column order support, with explicit values 0, 1 and 2, from none to full.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    public enum InputColumnOrderSupportType {
        None = 0,
        NoDirectionSupport = 1,
        FullSupport = 2,
    }
}
