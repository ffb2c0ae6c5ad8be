/*
 * Settings card with five on/off switches, each beside a label in a two-column table; it reads
 * their states into one peripherals configuration value or clears them all.
 */
using Guna.UI2.WinForms;
using Phoenix.Application.Interfaces.Services.EquipmentsServices.DEA.BuildRequestsService;
using System.Linq;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents
{
    public partial class CardConfigPeripheralsChildControl : UserControl
    {
        public CardConfigPeripheralsChildControl() => InitializeComponent();

        [System.ComponentModel.Browsable(true)]
        public System.Drawing.Color FillColorMainPanel
        {
            // Maps straight onto the control's own background colour.
            get => BackColor;
            set => BackColor = value;
        }

        [System.ComponentModel.Browsable(true)]
        public SConfigPeripherals PheripheralsConfig
        {
            get
            {
                // Built fresh on each read from the switches' current states, passed in row order
                // EDH, EDL, SPO2, ECG, FBR.
                return new SConfigPeripherals
                (
                    ToggleSwitchEDHInstalled.Checked,
                    ToggleSwitchEDLInstalled.Checked,
                    ToggleSwitchSPO2Installed.Checked,
                    ToggleSwitchECGInstalled.Checked,
                    ToggleSwitchFBRInstalled.Checked
                );
            }
        }

        public void ResetProperties()
        {
            // Unchecks every toggle switch held directly in the table.
            TLPPeripheralsConfiguration.Controls.OfType<Guna2ToggleSwitch>().ToList()
            .ForEach(t => t.Checked = false);
        }
    }
}
