namespace Phoenix.Core
{
    /// <summary>
    /// Result of a navigation, whatever its value type.
    /// </summary>
    public interface IPhxNavigationResult
    {
    }
}
