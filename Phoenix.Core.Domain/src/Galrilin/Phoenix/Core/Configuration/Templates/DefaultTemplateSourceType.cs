/*
 * Where a default template comes from, either FILE or PKS; FILE is the zero default.
 */
namespace Galrilin.Phoenix.Core.Configuration.Templates
{
    public enum DefaultTemplateSourceType
    {
        FILE,
        PKS,
    }
}
