namespace Phoenix.Core.API
{
    /// <summary>
    /// A channel listing.
    /// </summary>
    public class PhxChannelListing
    {
    }
}
