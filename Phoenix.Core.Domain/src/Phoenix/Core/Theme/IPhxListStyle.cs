/*
 * List style: separator color, width, insets and style, section index color, item cell height and
 * spacing, and fading edge length.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxListStyle :
        IPhxViewStyle
    {
        IPhxColorResource SeparatorColor { get; }

        float SeparatorWidth { get; }

        PhxInsets SeparatorInsets { get; }

        IPhxColorResource SectionIndexColor { get; }

        IPhxDimenResource ItemCellHeight { get; }

        /// <summary>
        /// Custom is value 0, so it is the default for this property.
        /// </summary>
        PhxListSeparatorStyle SeparatorStyle { get; }

        float FadingEdgeLength { get; }

        IPhxDimenResource ItemSpacing { get; }
    }
}
