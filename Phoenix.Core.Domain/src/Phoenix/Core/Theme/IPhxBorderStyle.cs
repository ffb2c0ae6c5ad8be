/*
 * Border style: a width, a single color and a color for each view state.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxBorderStyle :
        IPhxStyle
    {
        float Width { get; }

        IPhxColorResource Color { get; }

        IPhxStyleViewState<IPhxColorResource> ColorSelector { get; }
    }
}
