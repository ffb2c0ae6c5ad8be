/*
 * Segmented control style that gives one text style per view state.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxSegmentStyle : 
        IPhxViewStyle
    {
        IPhxStyleViewState<IPhxTextStyle> Segments { get; }
    }
}
