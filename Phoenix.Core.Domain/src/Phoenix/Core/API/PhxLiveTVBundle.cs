namespace Phoenix.Core.API
{
    /// <summary>
    /// A bundle of live TV channels.
    /// </summary>
    public class PhxLiveTVBundle
    {
    }
}
