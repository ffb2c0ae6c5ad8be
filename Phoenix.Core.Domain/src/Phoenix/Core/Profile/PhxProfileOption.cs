namespace Phoenix.Core.Profile
{
    /// <summary>
    /// An option of a user profile.
    /// </summary>
    public class PhxProfileOption
    {
    }
}
