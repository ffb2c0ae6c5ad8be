/*
 * Image style: an image resource, images per view state and a template-image flag.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxImageStyle :
        IPhxViewStyle
    {
        IPhxStringResource Image { get; }

        IPhxStyleViewState<string> ImageSelector { get; }

        bool TemplateImage { get; }
    }
}
