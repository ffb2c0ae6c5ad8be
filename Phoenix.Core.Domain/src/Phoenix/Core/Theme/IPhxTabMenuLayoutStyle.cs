/*
 * Tab menu layout style: header image size, scroll mode, spacing, height and fading edge length.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxTabMenuLayoutStyle :
        IPhxViewStyle
    {
        float HeaderImageSize { get; }

        PhxMenuScrollMode ScrollMode { get; }

        float Spacing { get; }

        float Height { get; }

        float FadingEdgeLength { get; }
    }
}
