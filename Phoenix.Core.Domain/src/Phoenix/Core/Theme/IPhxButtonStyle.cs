/*
 * Button style built on text style that adds title colors and images per view state. It also sets
 * image and title insets, an accessory image style, image size and gravity, and template-image and
 * manual-selector flags.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxButtonStyle :
        IPhxTextStyle
    {
        IPhxStyleViewState<IPhxColorResource> TitleColor { get; }

        IPhxStyleViewState<string> Image { get; }

        bool TemplateImage { get; }

        PhxInsets ImageEdgeInsets { get; }

        PhxInsets TitleEdgeInsets { get; }

        IPhxImageStyle AccessoryStyle { get; }

        bool ManualSelector { get; }

        PhxRect ImageSize { get; }

        /// <summary>
        /// PhxLayoutGravity is a flags enum, so gravities combine, e.g. Left|Top gives 0x5.
        /// </summary>
        PhxLayoutGravity ImageGravity { get; }
    }
}
