/*
 * Overrides the profile view with a given type name.
 */
namespace Phoenix.Core
{
    public interface IPhxRuntimeViewLookup
    {
        void OverrideProfileView(string type);
    }
}
