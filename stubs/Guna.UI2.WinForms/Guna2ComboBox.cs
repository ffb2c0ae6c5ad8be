// Stand-in for the Guna UI2 WinForms library: Guna2ComboBox.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// A drop-down list that draws its own items (upper-cased with TextTransform, shifted by
    /// TextOffset) and a (rounded) border in the colour of its state.
    /// </summary>
    public class Guna2ComboBox : ComboBox
    {
        private bool _hover;

        public Guna2ComboBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            ItemHeight = 30;
        }

        public Color BorderColor { get; set; } = Color.FromArgb(213, 218, 223);
        public int BorderRadius { get; set; }
        public Color FocusedColor { get; set; }
        public StateStyle FocusedState { get; } = new StateStyle();
        public StateStyle HoverState { get; } = new StateStyle();
        public Point TextOffset { get; set; } = new Point(10, 0);
        public Enums.TextTransform TextTransform { get; set; }

        private StateStyle State => ContainsFocus ? FocusedState : _hover ? HoverState : null;

        protected override void OnMouseEnter(EventArgs e) { _hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _hover = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
        protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool edit = (e.State & DrawItemState.ComboBoxEdit) != 0;
            bool selected = !edit && (e.State & DrawItemState.Selected) != 0;
            var s = edit ? State : null;
            var back = selected ? SystemColors.Highlight : Draw.Or(s?.FillColor ?? Color.Empty, BackColor.A == 255 ? BackColor : Color.White);
            using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, e.Bounds);
            if (e.Index >= 0)
            {
                var text = GetItemText(Items[e.Index]);
                if (TextTransform == Enums.TextTransform.UpperCase) text = text.ToUpper();
                var r = e.Bounds;
                r.Offset(TextOffset);
                Draw.Text(e.Graphics, text, Draw.Or(s?.Font, Font), selected ? SystemColors.HighlightText : Draw.Or(s?.ForeColor ?? Color.Empty, ForeColor), r, HorizontalAlignment.Left);
            }
            base.OnDrawItem(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var border = ContainsFocus && !FocusedColor.IsEmpty ? FocusedColor : Draw.Or(State?.BorderColor ?? Color.Empty, BorderColor);
            // The border is always one pixel wide in this stub, and there is no BorderThickness
            // property; Guna2ComboBox lets you set the border thickness.
            Draw.Box(e.Graphics, ClientRectangle, BorderRadius, Color.Empty, border, 1);
        }
    }
}
