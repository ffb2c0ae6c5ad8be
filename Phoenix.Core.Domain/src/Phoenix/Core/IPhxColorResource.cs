namespace Phoenix.Core
{
    /// <summary>
    /// A colour resource of the theme.
    /// </summary>
    public interface IPhxColorResource
    {
    }
}
