/*
 * Base style contract; ShallowCopy returns IPhxStyle, so callers must cast the copy to reach
 * derived members.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxStyle
    {
        IPhxStyle ShallowCopy();
    }
}
