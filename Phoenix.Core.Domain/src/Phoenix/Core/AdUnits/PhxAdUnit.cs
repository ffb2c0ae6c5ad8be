namespace Phoenix.Core.AdUnits
{
    /// <summary>
    /// An ad unit.
    /// </summary>
    public class PhxAdUnit
    {
    }
}
