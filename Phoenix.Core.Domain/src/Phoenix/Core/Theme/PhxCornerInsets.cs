namespace Phoenix.Core.Theme
{
    /// <summary>
    /// Corner radii of a view.
    /// </summary>
    public class PhxCornerInsets
    {
    }
}
