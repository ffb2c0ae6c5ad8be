using System.Net.NetworkInformation;

namespace Phoenix.Uploader.Infra.Data.Tools
{
    public sealed class InternetConnectionStatusTool
    {
        /// <summary>
        /// True when the system reports a usable network interface.
        /// </summary>
        public static bool IsConnected()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
