/*
 * Shows the checked state in two ways: the Checked setter recolours the title and invalidates the
 * control, and OnPaint then draws a 3-pixel bar along the bottom edge, but only while checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Shared.TabControl.SubComponents
{
    /// <summary>
    /// A tab button of a tab strip: its title, underlined and darker while checked. A press on the
    /// title counts as a click on the button.
    /// </summary>
    [DefaultEvent("Click")]
    public class TabButtonChildControl : UserControl
    {
        private readonly Label LblTitle;
        private bool _checked;

        public TabButtonChildControl()
        {
            LblTitle = new Label
            {
                AutoSize = true,
                Dock = DockStyle.Fill,
                Padding = new Padding(8, 12, 8, 12),
                Font = new Font("Segoe UI Semibold", 11F),
            };
            // The label fills the control, so without this a click on the title would never reach
            // the control's Click handlers.
            LblTitle.Click += (s, e) => OnClick(e);
            Controls.Add(LblTitle);
            // Runs the setter once so the title starts in the unchecked colour.
            Checked = false;
        }

        [Browsable(true)]
        public string Title { get => LblTitle.Text; set => LblTitle.Text = value; }

        [Browsable(true)]
        public bool Checked
        {
            get => _checked;
            set
            {
                _checked = value;
                LblTitle.ForeColor = value ? Color.FromArgb(2, 114, 177) : Color.FromArgb(120, 120, 133);
                // Repaints so OnPaint adds or removes the underline.
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Checked) return;
            using (var brush = new SolidBrush(Color.FromArgb(2, 114, 177)))
                e.Graphics.FillRectangle(brush, 0, Height - 3, Width, 3);
        }
    }
}
