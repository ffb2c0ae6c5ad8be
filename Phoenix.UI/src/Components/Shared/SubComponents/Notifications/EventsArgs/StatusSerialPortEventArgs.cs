/*
 * Carries a name and a serial-port status as event data; the constructor sets both once, and the
 * private setters leave handlers only able to read them.
 */
using Phoenix.UI.Components.Shared.SubComponents.Notifications.Enums;
using System;

namespace Phoenix.UI.Components.Shared.SubComponents.Notifications.EventsArgs
{
    public class StatusSerialPortEventArgs : EventArgs
    {
        public string Name { get; private set; }
        public EnumStatusSerialPort Status { get; private set; }

        public StatusSerialPortEventArgs(string name, EnumStatusSerialPort status)
        {
            this.Name = name;
            this.Status = status;
        }
    }
}
