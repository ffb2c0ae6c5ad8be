namespace Phoenix.Core.Theme
{
    /// <summary>
    /// A dimension resource of the theme.
    /// </summary>
    public interface IPhxDimenResource
    {
    }
}
