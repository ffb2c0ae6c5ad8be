namespace Phoenix.Core.Theme
{
    /// <summary>
    /// Insets of a view.
    /// </summary>
    public class PhxInsets
    {
    }
}
