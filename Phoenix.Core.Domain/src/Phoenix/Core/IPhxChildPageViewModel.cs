/*
 * Tri-state overrides for showing the close and back buttons on a child page.
 */
namespace Phoenix.Core
{
    public interface IPhxChildPageViewModel
    {
        TriStateBool OverrideShowCloseButton { get; }
        TriStateBool OverrideShowBackButton { get; }
    }
}
