/*
 * Two code languages, with values 0 and 1 fixed explicitly rather than left to member order.
 */
namespace Galrilin.Phoenix.Core.Types
{
    public enum CodeLanguageType
    {
        CSharp = 0,
        VisualBasic = 1
    }
}
