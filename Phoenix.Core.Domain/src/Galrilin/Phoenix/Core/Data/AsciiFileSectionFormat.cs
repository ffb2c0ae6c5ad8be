/*
 * Layouts an ASCII file section can use, either Delimited or FixedWidth; Delimited is the zero
 * default.
 */
namespace Galrilin.Phoenix.Core.Data
{
    public enum AsciiFileSectionFormat
    {
        Delimited,
        FixedWidth
    }
}
