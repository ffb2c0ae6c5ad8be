/*
 * Named group of context mappings, with a localizable caption and a DisplayOnly flag.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using Galrilin.Phoenix.Core.Types;

    public interface IContextMappingGroup : IModifiable {
        string Name { get; set; }

        ResourceString DisplayCaption { get; set; }

        bool DisplayOnly { get; set; }
    }
}
