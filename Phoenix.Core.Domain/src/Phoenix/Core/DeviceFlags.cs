namespace Phoenix.Core
{
    /// <summary>
    /// Properties of the device.
    /// </summary>
    public enum DeviceFlags
    {
    }
}
