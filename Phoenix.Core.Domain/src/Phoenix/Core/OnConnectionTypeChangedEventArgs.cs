using System;

namespace Phoenix.Core
{
    /// <summary>
    /// Raised when the network connection type changes.
    /// </summary>
    public class OnConnectionTypeChangedEventArgs : EventArgs
    {
    }
}
