/*
 * Switch style with tint, on-tint and thumb colors.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxSwitchStyle :
        IPhxViewStyle
    {
        IPhxColorResource TintColor { get; }

        IPhxColorResource OnTintColor { get; }

        IPhxColorResource ThumbColor { get; }
    }
}
