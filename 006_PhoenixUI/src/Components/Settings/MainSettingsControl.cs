using System;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Settings
{
    /// <summary>
    /// The device settings page. Plain page for now; the settings job fills it.
    /// </summary>
    public class MainSettingsControl : UserControl
    {
        public event EventHandler CloseSettings;

        /// <summary>
        /// Returns every setting on the page to its initial state, as when the page is closed.
        /// </summary>
        public void ResetAllProperties() { }
    }
}
