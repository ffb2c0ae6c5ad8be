namespace Phoenix.Core
{
    /// <summary>
    /// A channel found by a terrestrial scan.
    /// </summary>
    public class TerrestrialChannel
    {
    }
}
