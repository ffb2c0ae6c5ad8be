using System.Windows.Forms;

namespace Phoenix.UI.Views
{
    /// <summary>
    /// A TableLayoutPanel that scrolls vertically only, unless EnableHorizontalScroll is set.
    /// </summary>
    public class TLPWithoutHorizontalBar : TableLayoutPanel
    {
        public bool EnableHorizontalScroll { get; set; } = true;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (EnableHorizontalScroll) return;
            HorizontalScroll.Maximum = 0;
            HorizontalScroll.Visible = false;
            HorizontalScroll.Enabled = false;
        }
    }
}
