/*
 * Supported store fronts: the Apple App Store and the Google Play Store.
 */
namespace Phoenix.Core.Data;

public enum StoreFront
{
    AppleAppStore,
    GooglePlayStore
}
