/*
 * Tab layout style: spacing, height, text style, fixed or scrollable mode, tab and indicator
 * gravity, indicator color and height, and minimum width of scrollable tabs.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxTabLayoutStyle :
        IPhxViewStyle
    {
        float Spacing { get; }

        float Height { get; }

        /// <summary>
        /// TextStyle is the only settable member of this interface.
        /// </summary>
        IPhxTextStyle TextStyle { get; set; }

        PhxTabMode TabMode { get; }

        PhxLayoutGravity TabGravity { get; }

        /// <summary>
        /// Gravity values are flags, e.g. Bottom|Center gives 0x18.
        /// </summary>
        PhxLayoutGravity TabIndicatorGravity { get; }

        IPhxColorResource TabIndicatorColor { get; }

        float TabIndicatorHeight { get; }

        float ScrollableTabMinWidth { get; }
    }
}
