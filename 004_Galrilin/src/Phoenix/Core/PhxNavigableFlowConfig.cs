namespace Phoenix.Core
{
    /// <summary>
    /// Configuration of a navigable flow.
    /// </summary>
    public class PhxNavigableFlowConfig
    {
    }
}
