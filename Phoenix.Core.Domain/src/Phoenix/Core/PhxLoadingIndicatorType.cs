namespace Phoenix.Core;

/// <summary>
/// Determines the behaviour of the loading indicator control.
/// </summary>
public enum PhxLoadingIndicatorType
{
	/// <summary>
	/// Native uses the platform indicator; the others use an animation or an image.
	/// </summary>
	Native,
	Lottie,
	Image
}
