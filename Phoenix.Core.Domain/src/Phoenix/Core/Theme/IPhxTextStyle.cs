/*
 * Text style for view text. It sets color, hint color, alignment, font and size, colors per view
 * state, static text and text per state, link and highlight colors, link font style and a maximum
 * line count.
 */
using System;

namespace Phoenix.Core.Theme
{
    public interface IPhxTextStyle :
        IPhxViewStyle
    {
        IPhxColorResource TextColor { get; }

        IPhxColorResource HintColor { get; }

        PhxTextAlignment TextAlignment { get; }

        String Font { get; }

        IPhxDimenResource FontSize { get; }

        IPhxStyleViewState<IPhxColorResource> TextSelector { get; }

        String Text { get; }

        IPhxColorResource LinkColor { get; }

        IPhxColorResource HighlightColor { get; }

        /// <summary>
        /// PhxFontStyle values are distinct bits, so Bold|Underline gives 5.
        /// </summary>
        PhxFontStyle LinkFontStyle { get; }

        int MaxLines { get; }

        IPhxStyleViewState<string> StaticTextSelector { get; }
        
    }
}
