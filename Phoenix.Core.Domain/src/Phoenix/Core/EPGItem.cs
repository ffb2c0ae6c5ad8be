namespace Phoenix.Core
{
    /// <summary>
    /// A programme of the electronic programme guide.
    /// </summary>
    public class EPGItem
    {
    }
}
