namespace Phoenix.Core
{
    /// <summary>
    /// A group of ads played together.
    /// </summary>
    public class AdPod
    {
    }
}
