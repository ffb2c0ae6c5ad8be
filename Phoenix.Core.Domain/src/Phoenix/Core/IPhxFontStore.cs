/*
 * Stores font name aliases; the generic form also returns a T font by name, with size defaulting
 * to -1.
 */
namespace Phoenix.Core
{
    public interface IPhxFontStore
    {
        void SetAlias(string alias, string name);

        string ResolveAlias(string alias);
    }

    public interface IPhxFontStore<T> : IPhxFontStore
    {
        T FontForName(string name, float size = -1);
    }
}
