// Stand-in for the Guna UI2 WinForms library: Guna2DateTimePicker.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// The WinForms date/time picker (typing, up-down, check box) with a (rounded) border in the
    /// colour of its state, and a CheckedChanged event raised whenever the check box turns, by the
    /// user or by code. The face (fill, text place) stays the WinForms picker's own, so FillColor
    /// and TextOffset are kept but not drawn.
    /// </summary>
    public class Guna2DateTimePicker : DateTimePicker
    {
        private bool _hover;
        private int _height = 36;

        public Guna2DateTimePicker()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public event EventHandler CheckedChanged;

        public new bool Checked { get => base.Checked; set => Turn(() => base.Checked = value); }
        public Color FillColor { get; set; } = Color.White;
        public Color BorderColor { get; set; } = Color.FromArgb(213, 218, 223);
        public int BorderRadius { get; set; }
        public int BorderThickness { get; set; } = 1;
        public Color FocusedColor { get; set; }
        public StateStyle CheckedState { get; } = new StateStyle();
        public StateStyle HoverState { get; } = new StateStyle();
        public ShadowDecoration ShadowDecoration { get; } = new ShadowDecoration();
        public Point TextOffset { get; set; }

        /// <summary>Keeps the height it is given, where the WinForms picker would fit it to its font.</summary>
        protected override Size DefaultSize => new Size(200, _height);

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Height) != 0) _height = height;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>Runs what may turn the check box and raises CheckedChanged if it did.</summary>
        private void Turn(Action action)
        {
            bool was = base.Checked;
            action();
            if (was != base.Checked) { Invalidate(); CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }

        protected override void OnMouseDown(MouseEventArgs e) => Turn(() => base.OnMouseDown(e));
        protected override void OnKeyPress(KeyPressEventArgs e) => Turn(() => base.OnKeyPress(e));
        protected override void OnKeyDown(KeyEventArgs e) => Turn(() => base.OnKeyDown(e));
        protected override void OnMouseEnter(EventArgs e) { _hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _hover = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var s = _hover ? HoverState : Checked && ShowCheckBox ? CheckedState : null;
            var border = Focused && !FocusedColor.IsEmpty && FocusedColor != FillColor ? FocusedColor : Draw.Or(s?.BorderColor ?? Color.Empty, BorderColor);
            using (var pen = new Pen(Parent?.BackColor ?? BackColor, 3)) e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            Draw.Box(e.Graphics, ClientRectangle, BorderRadius, Color.Empty, border, Math.Max(1, BorderThickness));
        }
    }
}
