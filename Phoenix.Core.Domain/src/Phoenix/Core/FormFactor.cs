namespace Phoenix.Core
{
    /// <summary>
    /// Form factor of the device.
    /// </summary>
    public enum FormFactor
    {
    }
}
