/*
 * Item style with a selection color, text styles for three lines, accessory and image styles, and
 * an orientation.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxItemStyle :
        IPhxViewStyle
    {
        IPhxColorResource SelectionColor { get; }

        IPhxTextStyle Line1TextStyle { get; }

        IPhxTextStyle Line2TextStyle { get; }

        IPhxTextStyle Line3TextStyle { get; }

        IPhxImageStyle AccessoryStyle { get; }

        IPhxImageStyle ImageStyle { get; }

        PhxViewOrientation Orientation { get; }
    }
}
