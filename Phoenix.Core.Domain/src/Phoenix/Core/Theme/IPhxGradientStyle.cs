/*
 * View style that adds a gradient direction.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxGradientStyle :
        IPhxViewStyle
    {
        GradientDirection Direction { get; }
    }
}
