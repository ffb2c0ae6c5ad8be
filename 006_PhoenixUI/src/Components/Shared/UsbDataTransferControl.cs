using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Shared
{
    /// <summary>
    /// The USB data transfer page: lists the serial ports, connects to the device and downloads its
    /// logs. Plain page for now; the USB transfer job fills it.
    /// </summary>
    public class UsbDataTransferControl : UserControl
    {
        /// <summary>
        /// Raised with the paths of downloaded log files to open.
        /// </summary>
        public event EventHandler<List<string>> OnRequiredProcessFiles;
        public event EventHandler OnCloseUsbDataTransfer;
        /// <summary>
        /// Raised when files were added to the history, so the home page can offer them.
        /// </summary>
        public event EventHandler OnShowHistoryFiles;

        /// <summary>
        /// Closes any open connection to the device, as when the window closes.
        /// </summary>
        public Task ForceCloseConnectionAsync() => Task.CompletedTask;
    }
}
