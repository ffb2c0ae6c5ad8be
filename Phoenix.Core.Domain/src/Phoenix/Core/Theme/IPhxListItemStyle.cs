/*
 * List item style that adds a separator color and size.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxListItemStyle :
        IPhxItemStyle
    {
        IPhxColorResource SeparatorColor { get; }

        float SeparatorSize { get; }
    }
}
