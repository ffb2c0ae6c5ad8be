namespace Phoenix.Core.AdUnits
{
    /// <summary>
    /// The media of an ad unit.
    /// </summary>
    public class PhxAdUnitMedia
    {
    }
}
