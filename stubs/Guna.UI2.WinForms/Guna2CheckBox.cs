// Stand-in for the Guna UI2 WinForms library: Guna2CheckBox and Guna2ToggleSwitch.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>A check box whose box is painted from CheckedState or UncheckedState; ticking works as CheckBox's.</summary>
    public class Guna2CheckBox : CheckBox
    {
        public Guna2CheckBox() => SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);

        public StateStyle CheckedState { get; } = new StateStyle { FillColor = Color.FromArgb(94, 148, 255), BorderColor = Color.FromArgb(94, 148, 255), BorderRadius = 2, BorderThickness = 0 };
        public StateStyle UncheckedState { get; } = new StateStyle { FillColor = Color.Transparent, BorderColor = Color.FromArgb(125, 137, 149), BorderRadius = 2, BorderThickness = 1 };

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var s = Checked ? CheckedState : UncheckedState;
            using (var b = new SolidBrush(BackColor.A == 255 ? BackColor : Parent?.BackColor ?? SystemColors.Control)) g.FillRectangle(b, ClientRectangle);
            int size = Math.Min(Height - 2, Font.Height + 2);
            var box = new Rectangle(1, (Height - size) / 2, size, size);
            Draw.Box(g, box, Math.Max(0, s.BorderRadius), s.FillColor, s.BorderColor, Math.Max(0, s.BorderThickness));
            if (Checked)
                using (var pen = new Pen(Color.White, Math.Max(1.5f, size / 8f)))
                    g.DrawLines(pen, new[] { new PointF(box.X + size * 0.22f, box.Y + size * 0.52f), new PointF(box.X + size * 0.42f, box.Y + size * 0.72f), new PointF(box.X + size * 0.78f, box.Y + size * 0.3f) });
            Draw.Text(g, Text, Font, Enabled ? ForeColor : SystemColors.GrayText, Rectangle.FromLTRB(box.Right + 4, 0, Width, Height), HorizontalAlignment.Left);
        }
    }

    /// <summary>A switch: a painted track with a knob at the right when checked; a click or Space turns it.</summary>
    public class Guna2ToggleSwitch : Control
    {
        private bool _checked;

        public Guna2ToggleSwitch()
        {
            SetStyle(Draw.Owned | ControlStyles.Selectable, true);
            Size = new Size(35, 20);
        }

        public bool Checked { get => _checked; set { _checked = value; Invalidate(); } }

        public StateStyle CheckedState { get; } = new StateStyle { FillColor = Color.FromArgb(94, 148, 255), BorderColor = Color.FromArgb(94, 148, 255), InnerColor = Color.White, InnerBorderColor = Color.White, BorderThickness = 1 };
        public StateStyle UncheckedState { get; } = new StateStyle { FillColor = Color.FromArgb(125, 137, 149), BorderColor = Color.FromArgb(125, 137, 149), InnerColor = Color.White, InnerBorderColor = Color.White, BorderThickness = 1 };

        protected override void OnClick(EventArgs e) { Checked = !Checked; base.OnClick(e); }
        protected override void OnKeyUp(KeyEventArgs e) { if (e.KeyCode == Keys.Space) Checked = !Checked; base.OnKeyUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var s = Checked ? CheckedState : UncheckedState;
            int t = Math.Max(0, s.BorderThickness);
            Draw.Box(e.Graphics, ClientRectangle, Height / 2, s.FillColor, s.BorderColor, t);
            int d = Height - 2 * (t + 2);
            var knob = new Rectangle(Checked ? Width - d - t - 2 : t + 2, t + 2, d, d);
            Draw.Box(e.Graphics, knob, d / 2, s.InnerColor, s.InnerBorderColor, 1);
        }
    }
}
