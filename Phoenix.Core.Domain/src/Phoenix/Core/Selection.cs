namespace Phoenix.Core
{
    /// <summary>
    /// An option the user can choose.
    /// </summary>
    public class Selection<T>
    {
    }
}
