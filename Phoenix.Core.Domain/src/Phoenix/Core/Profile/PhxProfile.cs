namespace Phoenix.Core.Profile
{
    /// <summary>
    /// A user profile.
    /// </summary>
    public class PhxProfile
    {
    }
}
