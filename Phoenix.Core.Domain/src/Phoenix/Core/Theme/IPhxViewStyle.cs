/*
 * Base view style that sets background, foreground and shadow colors, corner radius and radii,
 * frame, margin, padding, background and tint colors per view state, shadow and border styles, and
 * fading edge length.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxViewStyle : IPhxStyle
    {
        IPhxColorResource BackgroundColor { get; }

        IPhxColorResource ForegroundColor { get; }

        IPhxColorResource ShadowColor { get; }

        IPhxDimenResource CornerRadius { get; }

        /// <summary>
        /// Frame and CornerRadii are the only settable members of this interface.
        /// </summary>
        PhxRect Frame { get; set; }

        PhxInsets Margin { get; }

        PhxInsets Padding { get; }

        IPhxStyleViewState<IPhxColorResource> BackgroundSelector { get; }

        IPhxStyleViewState<IPhxColorResource> BackgroundTintSelector { get; }

        IPhxShadowStyle ShadowStyle { get; }

        IPhxBorderStyle BorderStyle { get; }

        float FadingEdgeLength { get; }

        PhxCornerInsets CornerRadii { get; set; }
    }
}
