using Phoenix.UI.Components.Shared.TabControl.SubComponents;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Report.Modals.ReportFormPage.TabControl
{
    public partial class TabReportFormControl : UserControl
    {
        public TabReportFormControl()
        {
            InitializeComponent();

            SetPropertiesToInitialize();
        }



        #region Events
        public event EventHandler<EnumTabReportControl> OnTabClick;
        #endregion



        #region ComponentMethods
        private void SetPropertiesToInitialize()
        {
            // ToggleCheckedTabs and SetEnableTabButtonBy cast each button's Tag to
            // EnumTabReportControl, so every button in FLPTabButtons needs a tag; this must run
            // after InitializeComponent creates the buttons.
            TabButtonOne.Tag = EnumTabReportControl.E_TAB_REPORT_EQUIPMENT;
            TabButtonTwo.Tag = EnumTabReportControl.E_TAB_PATIENT_REPORT;
            TabButtonThree.Tag = EnumTabReportControl.E_TAB_REPORT_TREATMENT_ADDRESS;
        }
        #endregion


        public void SetEnableTabButtonBy(EnumTabReportControl eTabReportControl)
        {
            // Include the EnumTabReportControl.E_TAB_REPORT_TREATMENT_ADDRESS case to support and
            // insure the user does not need to go back to the address page just to update
            // the device type property of the ReportAddressEntity. This may happen when
            // the user edits the report from the Report Main Page and need to update the
            // report reading with the PI values, for example.

            switch (eTabReportControl)
            {
                // Other values leave the tabs unchanged.
                case EnumTabReportControl.E_TAB_REPORT_TREATMENT_ADDRESS:
                case EnumTabReportControl.E_TAB_REPORT_EQUIPMENT:
                case EnumTabReportControl.E_TAB_PATIENT_REPORT:

                    var tabControlBtnToClick =
                            FLPTabButtons.Controls.OfType<TabButtonChildControl>()
                                                  .Where(c => ((EnumTabReportControl)c.Tag == eTabReportControl))
                                                  .FirstOrDefault();

                    // Null when no button carries the requested tag; then nothing changes and no
                    // event is raised.
                    if (tabControlBtnToClick != null)
                    {
                        ToggleCheckedTabs(tabControlBtnToClick);
                    }

                    break;
            }
        }



        #region Events
        private void TabButton_Click(object sender, EventArgs e)
        {
            var tabButtonChildControl = sender as TabButtonChildControl;

            ToggleCheckedTabs(tabButtonChildControl);
        }

        private void ToggleCheckedTabs(TabButtonChildControl tabButtonChildControl)
        {
            var tabControlsToProcess = FLPTabButtons.Controls.OfType<TabButtonChildControl>()
                                                             .Where(c => c != tabButtonChildControl)
                                                             .ToList();

            // Selecting the tab that is already checked does nothing, so OnTabClick fires only on
            // a change, whether it comes from a click or from SetEnableTabButtonBy.
            if (!tabButtonChildControl.Checked)
            {
                tabButtonChildControl.Checked = true;
                tabButtonChildControl.Invalidate();

                tabControlsToProcess.ForEach(c =>
                {
                    c.Checked = false;
                    c.Invalidate();
                });

                // The sender is the chosen button, not this control.
                OnTabClick?.Invoke(tabButtonChildControl, (EnumTabReportControl)tabButtonChildControl.Tag);
            }
        }
        #endregion
    }
}
