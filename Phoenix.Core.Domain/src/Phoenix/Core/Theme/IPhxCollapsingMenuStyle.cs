/*
 * Collapsing menu style: a visible-height trigger and a color for the content scrim.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxCollapsingMenuStyle : 
        IPhxViewStyle
    {
        float ScrimVisibleHeightTrigger { get; }

        IPhxColorResource ContentScrimColor { get; }
    }
}
