/*
 * Each setting starts as an empty text, OK button, no icon or first default button.
 */
using System;
using System.Windows.Forms;

namespace Phoenix.UI.Views.Components.Modals
{
    /// <summary>
    /// What FadeBackgroundComponent shows in its message box.
    /// </summary>
    public class MessageBoxSettings : IDisposable
    {
        public string Title { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public MessageBoxButtons BoxButtons { get; set; } = MessageBoxButtons.OK;
        public MessageBoxIcon BoxIcon { get; set; } = MessageBoxIcon.None;
        public MessageBoxDefaultButton DefaultSelectedButton { get; set; } = MessageBoxDefaultButton.Button1;

        /// <summary>
        /// Only the two strings are set to null; the enum settings keep their values.
        /// </summary>
        public void Dispose()
        {
            Title = null;
            Message = null;
        }
    }
}
