using Phoenix.Core.Client;
using Phoenix.Core.Theme;
namespace Phoenix.Core.Authentication;

/// <summary>
/// Visual styling for a provider's sign-in screen: copy key, background by view state, and image.
/// </summary>
public interface IPhxAuthenticationProviderStyle
{
    /// <summary>
    /// Gets the sign in title.
    /// </summary>
    /// <value>The sign in title.</value>
    PhxCopyKey SignInCopyId { get; }

    /// <summary>
    /// Gets the background.
    /// </summary>
    /// <value>The background.</value>
    IPhxStyleViewState<IPhxColorResource> Background { get; }

    /// <summary>
    /// Gets the sign in image.
    /// </summary>
    /// <value>The sign in image.</value>
    ImageInfo SignInImage { get; }
}
