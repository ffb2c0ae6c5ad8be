/*
 * Builds everything in the constructor: a title label, one Guna2Button per tab type held in
 * TabsHeader, and the minimize and close buttons. Each tab button carries its type in Tag.
 * TabButton_Click reads that Tag back to check the tab and pick the event: the three basic tabs
 * have their own events, while Curves and Events share OnClickAdvancedPage, which receives the
 * type. The header starts with the advanced tabs hidden and Home checked.
 */
using Guna.UI2.WinForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Shared.Header
{
    /// <summary>
    /// The title bar of the main window: its tabs (Home, USB transfer, Settings, and Curves and
    /// Events once log files are open) and the minimize and close buttons of the borderless form.
    /// A clicked tab is checked here and reported through the OnClick* events.
    /// </summary>
    public class HeaderControl : UserControl
    {
        public event EventHandler OnClickHomePage;
        public event EventHandler OnClickSettingsPage;
        public event EventHandler OnClickUsbDataTransferPage;
        public event EventHandler<EHeaderTabType> OnClickAdvancedPage;

        /// <summary>
        /// The order here is the display order; the third constructor argument marks the tabs that
        /// ShowAdvancedTabButtons toggles.
        /// </summary>
        private readonly List<TabHeaderMapper> TabsHeader;
        private readonly FlowLayoutPanel FLPTabs;
        private readonly FlowLayoutPanel FLPWindowButtons;
        private readonly Label LblTitle;

        public HeaderControl()
        {
            BackColor = Color.FromArgb(65, 65, 75);
            LblTitle = new Label
            {
                Dock = DockStyle.Left,
                AutoSize = true,
                Padding = new Padding(16, 14, 24, 0),
                Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold),
                ForeColor = Color.White,
                Text = "Phoenix",
            };
            FLPTabs = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, BackColor = Color.Transparent };
            FLPWindowButtons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, BackColor = Color.Transparent };

            TabsHeader = new List<TabHeaderMapper>
            {
                new TabHeaderMapper(EHeaderTabType.E_BASIC_TAB_HOME, BuildTabButton("Início"), false),
                new TabHeaderMapper(EHeaderTabType.E_BASIC_TAB_USB_TRANSFER, BuildTabButton("Transferência USB"), false),
                new TabHeaderMapper(EHeaderTabType.E_BASIC_TAB_SETTINGS, BuildTabButton("Configurações"), false),
                new TabHeaderMapper(EHeaderTabType.E_ADVANCED_TAB_CURVES, BuildTabButton("Curvas"), true),
                new TabHeaderMapper(EHeaderTabType.E_ADVANCED_TAB_EVENTS, BuildTabButton("Eventos"), true),
            };
            TabsHeader.ForEach(t =>
            {
                // TabButton_Click casts this Tag back to EHeaderTabType, so only buttons tagged
                // here may use that handler.
                t.TabControl.Tag = t.TabType;
                t.TabControl.Click += TabButton_Click;
                FLPTabs.Controls.Add(t.TabControl);
            });

            var btnMinimize = BuildWindowButton("_");
            // Minimizes only when the header sits on a Form; otherwise the click does nothing.
            btnMinimize.Click += (s, e) => { if (FindForm() is Form form) form.WindowState = FormWindowState.Minimized; };
            var btnClose = BuildWindowButton("X");
            btnClose.Click += (s, e) => FindForm()?.Close();
            FLPWindowButtons.Controls.AddRange(new Control[] { btnMinimize, btnClose });

            // The Fill panel is added first, so it is docked last and takes only the width left
            // between the title on the left and the window buttons on the right.
            Controls.Add(FLPTabs);
            Controls.Add(LblTitle);
            Controls.Add(FLPWindowButtons);

            ShowAdvancedTabButtons(false);
            SetCheckedTabBy(EHeaderTabType.E_BASIC_TAB_HOME);
        }

        /// <summary>
        /// Its colours are the unchecked ones that SetCheckedTabBy restores.
        /// </summary>
        private Guna2Button BuildTabButton(string text) => new Guna2Button
        {
            Text = text,
            Size = new Size(168, 52),
            Margin = new Padding(0),
            Cursor = Cursors.Hand,
            FillColor = Color.FromArgb(65, 65, 75),
            ForeColor = Color.FromArgb(199, 198, 204),
            Font = new Font("Segoe UI Semibold", 10F),
        };

        private Guna2Button BuildWindowButton(string text) => new Guna2Button
        {
            Text = text,
            Size = new Size(46, 52),
            Margin = new Padding(0),
            Cursor = Cursors.Hand,
            FillColor = Color.FromArgb(65, 65, 75),
            ForeColor = Color.White,
            Font = new Font("Segoe UI Semibold", 10F),
        };

        private void TabButton_Click(object sender, EventArgs e)
        {
            var tabType = (EHeaderTabType)((Control)sender).Tag;
            SetCheckedTabBy(tabType);
            switch (tabType)
            {
                case EHeaderTabType.E_BASIC_TAB_HOME: OnClickHomePage?.Invoke(this, EventArgs.Empty); break;
                case EHeaderTabType.E_BASIC_TAB_USB_TRANSFER: OnClickUsbDataTransferPage?.Invoke(this, EventArgs.Empty); break;
                case EHeaderTabType.E_BASIC_TAB_SETTINGS: OnClickSettingsPage?.Invoke(this, EventArgs.Empty); break;
                // Every other type, here Curves and Events, goes to the shared advanced event.
                default: OnClickAdvancedPage?.Invoke(this, tabType); break;
            }
        }

        /// <summary>
        /// First throws when no entry has the type; TabsHeader has one entry for each of the five
        /// enum values.
        /// </summary>
        public TabHeaderMapper GetTabHeaderMaperBy(EHeaderTabType tabType) => TabsHeader.First(t => t.TabType == tabType);

        /// <summary>
        /// Checks the given tab and unchecks the others.
        /// </summary>
        public void SetCheckedTabBy(EHeaderTabType tabType)
        {
            TabsHeader.ForEach(t =>
            {
                t.TabControl.Checked = t.TabType == tabType;
                // The checked tab gets a darker fill and white text, and every other tab gets back
                // the colours BuildTabButton gave it.
                t.TabControl.FillColor = t.TabControl.Checked ? Color.FromArgb(40, 52, 70) : Color.FromArgb(65, 65, 75);
                t.TabControl.ForeColor = t.TabControl.Checked ? Color.White : Color.FromArgb(199, 198, 204);
            });
        }

        public void ShowAdvancedTabButtons(bool show)
        {
            // Only visibility changes; the checked state is left as it is.
            TabsHeader.Where(t => t.IsTabAdvanced).ToList().ForEach(t => t.TabControl.Visible = show);
        }
    }
}
