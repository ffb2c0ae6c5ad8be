/*
 * Scroll bar style adding thumb colors per view state and a thumb corner radius.
 */
namespace Phoenix.Core.Theme
{
    /// <summary>
    /// Scrollbar style
    /// </summary>
    public interface IPhxScrollBarStyle :
        IPhxViewStyle
    {
        IPhxStyleViewState<IPhxColorResource> ThumbColorSelector { get; }

        IPhxDimenResource ThumbCornerRadius { get; }
    }
}
