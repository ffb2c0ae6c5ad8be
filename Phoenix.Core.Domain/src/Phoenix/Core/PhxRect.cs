namespace Phoenix.Core
{
    /// <summary>
    /// A rectangle of the user interface.
    /// </summary>
    public class PhxRect
    {
    }
}
