namespace Phoenix.Core.Theme
{
    /// <summary>
    /// A string resource of the theme.
    /// </summary>
    public interface IPhxStringResource
    {
    }
}
