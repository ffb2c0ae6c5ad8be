/*
 * Width and scale values for sizing an image.
 */
namespace Phoenix.Core
{
    public interface IImageMetrics
    {
        float Width { get; }

        float Scale { get; }
    }
}
