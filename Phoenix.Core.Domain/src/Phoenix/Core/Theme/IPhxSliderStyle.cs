/*
 * Slider style with tint colors and images for the minimum and maximum, plus thumb images per view
 * state.
 */
using System;

namespace Phoenix.Core.Theme
{
    public interface IPhxSliderStyle :
        IPhxViewStyle
    {
        IPhxColorResource MinimumTintColor { get; }

        IPhxColorResource MaximumTintColor { get; }

        String MinimumImage { get; }

        String MaximumImage { get; }

        IPhxStyleViewState<string> ThumbSelector { get; }
    }
}
