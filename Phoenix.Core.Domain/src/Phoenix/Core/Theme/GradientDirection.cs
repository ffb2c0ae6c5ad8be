namespace Phoenix.Core.Theme
{
    /// <summary>
    /// Direction of a gradient.
    /// </summary>
    public enum GradientDirection
    {
    }
}
