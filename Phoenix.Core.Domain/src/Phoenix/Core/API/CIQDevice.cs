namespace Phoenix.Core.API
{
    /// <summary>
    /// A device known to the IQ service.
    /// </summary>
    public class CIQDevice
    {
    }
}
