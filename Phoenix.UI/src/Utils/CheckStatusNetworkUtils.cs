using System.Net.NetworkInformation;

namespace Phoenix.UI.Utils
{
    /// <summary>
    /// Tells whether the computer has a network connection up.
    /// </summary>
    internal static class CheckStatusNetworkUtils
    {
        internal static bool IsConnected() => NetworkInterface.GetIsNetworkAvailable();
    }
}
