namespace Phoenix.Core
{
    /// <summary>
    /// A media key pressed by the user.
    /// </summary>
    public class PhxMediaKeyEvent
    {
    }
}
