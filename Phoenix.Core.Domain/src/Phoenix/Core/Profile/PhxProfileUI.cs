namespace Phoenix.Core.Profile
{
    /// <summary>
    /// How a user profile is shown.
    /// </summary>
    public class PhxProfileUI
    {
    }
}
