/*
 * Navigation style made of an image style and a title text style.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxNavigationStyle :
        IPhxViewStyle
    {
        IPhxImageStyle NavigationImage { get; }

        IPhxTextStyle NavigationTitle { get; }
    }
}
