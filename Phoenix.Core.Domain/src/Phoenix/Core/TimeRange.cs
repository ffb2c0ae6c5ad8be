namespace Phoenix.Core
{
    /// <summary>
    /// A period of time.
    /// </summary>
    public class TimeRange
    {
    }
}
