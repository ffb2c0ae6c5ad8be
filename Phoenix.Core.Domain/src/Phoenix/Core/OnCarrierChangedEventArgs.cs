using System;

namespace Phoenix.Core
{
    /// <summary>
    /// Raised when the mobile carrier changes.
    /// </summary>
    public class OnCarrierChangedEventArgs : EventArgs
    {
    }
}
