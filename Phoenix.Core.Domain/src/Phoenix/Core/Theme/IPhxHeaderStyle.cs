/*
 * Header style made of container, label and button styles.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxHeaderStyle :
        IPhxViewStyle
    {
        IPhxViewStyle ContainerStyle { get; }
        IPhxTextStyle LabelStyle { get; }
        IPhxButtonStyle ButtonStyle { get; }
    }
}
