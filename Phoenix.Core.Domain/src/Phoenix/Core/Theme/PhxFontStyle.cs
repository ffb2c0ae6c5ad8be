/*
 * Font style values that use distinct bits, so they can be OR-ed, e.g. Bold|Italics gives 3.
 */
namespace Phoenix.Core.Theme
{
    public enum PhxFontStyle
    {
        /// <summary>
        /// Normal is 0, meaning no style bits are set.
        /// </summary>
        Normal = 0,
        Bold = 1,
        Italics = 2,
        Underline = 4,
        Strikethrough = 8
    }
}
