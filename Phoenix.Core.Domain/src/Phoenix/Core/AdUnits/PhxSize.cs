namespace Phoenix.Core.AdUnits
{
    /// <summary>
    /// A size of the user interface.
    /// </summary>
    public class PhxSize
    {
    }
}
