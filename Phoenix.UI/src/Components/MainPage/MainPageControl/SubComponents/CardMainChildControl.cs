using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Phoenix.UI.Components.MainPage.MainPageControl.SubComponents
{
    [DefaultEvent("Click")]
    public partial class CardMainChildControl : UserControl
    {
        public CardMainChildControl()
        {
            InitializeComponent();
        }

        #region ComponentProperties
        [Browsable(true)]
        public Image IconImage { get => Icon.Image; set => Icon.Image = value; }

        [Browsable(true)]
        public string Title { get => LblTitle.Text; set => LblTitle.Text = value; }

        [Browsable(true)]
        public string Description { get => LblDescription.Text; set => LblDescription.Text = value; }
        #endregion



        #region Events
        protected override void WndProc(ref Message m)
        {
            // WM_PARENTNOTIFY = 0x0210; its low word of WParam holds the child's mouse message.
            var msg = m.Msg == 0x0210 ? (int)(m.WParam.ToInt64() & 0xFFFF) : 0;

            /**
             * Some components in this UserControl does not have the Click
             * Event implemented or does not allow the Click Event to be
             * triggered due to special Windows Forms mechanisms (dunno why).
             * So, we need to implement and enable the Click Event of this
             * UserControl to components using Windows Proc that needs to
             * inherit the "clicks" and pass through to the UserControl.
             * 
             * WM_LBUTTONDOWN = 0x0201 = Decimal: 513
             * WM_RBUTTONDOWN = 0x0204 = Decimal: 516
            */

            if (msg == 513 || msg == 516)
            {
                // Posting the call lets this message finish before Click handlers run; a left or
                // right press counts as a click.
                BeginInvoke(new MethodInvoker(() =>
                {
                    // Handlers receive null as EventArgs.
                    OnClick(null);
                }));
            }

            // Always passed on, so the control's default message handling still runs.
            base.WndProc(ref m);
        }
        #endregion
    }
}
