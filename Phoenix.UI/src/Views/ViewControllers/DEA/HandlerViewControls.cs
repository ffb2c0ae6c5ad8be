/*
 * Bundles references to one tab's widgets (header panels, day label, total label, navigation
 * picture buttons, date-button strip and body table) so the same controller logic can drive either
 * the curves tab or the events tab. Each controller's constructor fills this struct of settable
 * properties.
 */
using System.Windows.Forms;

namespace Phoenix.UI.Views.ViewControllers.DEA
{
    /// <summary>
    /// Used to handle the main interface's form primitives and its components
    /// </summary>
    public struct HandlerViewControls
    {
        public ScrollableControl BodyMainInForm { get; set; }

        public TabPage CurrentTabPage { get; set; }

        public ScrollableControl HeaderPanel { get; set; }

        public ScrollableControl HeaderLeftPanel { get; set; }

        public ScrollableControl HeaderLeftNavigationPanel { get; set; }

        public ScrollableControl HeaderCenterPanelWithNavigationButtons { get; set; }

        public FlowLayoutPanel GroupButtonsDateTimes { get; set; }

        public ScrollableControl HeaderRightPanel { get; set; }

        public Label DaysRegisters { get; set; }

        /// <summary>
        /// Left null by the curves tab; the events tab writes its per-day treatment count here.
        /// </summary>
        public Label TotalEvents { get; set; }

        public PictureBox ButtonBackwardAll { get; set; }

        public PictureBox ButtonStepBackward { get; set; }

        public PictureBox ButtonForwardAll { get; set; }

        public PictureBox ButtonStepForward { get; set; }

        public TableLayoutPanel GroupMainControls { get; set; }
    }
}
