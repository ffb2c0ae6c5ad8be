namespace Phoenix.UI.Components.Shared.SubComponents.Notifications.Enums
{
    /// <summary>
    /// What changed in the list of serial ports.
    /// </summary>
    public enum EnumStatusSerialPort
    {
        E_SERIAL_PORT_NONE = 0,
        E_SERIAL_PORT_DETECTED,
        E_SERIAL_PORT_NEW_DETECTED,
        E_SERIAL_PORT_UNPLUGGED_IN,
        E_SERIAL_PORT_CONNECTION_SHUTDOWN,
    }
}
