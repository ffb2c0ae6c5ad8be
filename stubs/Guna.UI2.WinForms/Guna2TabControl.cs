// Stand-in for the Guna UI2 WinForms library: Guna2TabControl.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// A tab control that paints its tab buttons along the top (TabMenuBackColor, and the idle,
    /// hover or selected state of each button), or hides them so that its pages fill it.
    /// </summary>
    public class Guna2TabControl : TabControl
    {
        private bool _tabMenuVisible = true;
        private int _hoverIndex = -1;

        public Guna2TabControl()
        {
            SetStyle(Draw.Owned, true);
            SizeMode = TabSizeMode.Fixed;
            TabButtonSize = new Size(180, 40);
        }

        public StateStyle TabButtonHoverState { get; } = new StateStyle();
        public StateStyle TabButtonIdleState { get; } = new StateStyle { FillColor = Color.FromArgb(33, 42, 57), ForeColor = Color.FromArgb(156, 160, 167) };
        public StateStyle TabButtonSelectedState { get; } = new StateStyle { FillColor = Color.FromArgb(29, 37, 49), ForeColor = Color.White, InnerColor = Color.FromArgb(76, 132, 255) };
        public Size TabButtonSize { get => ItemSize; set => ItemSize = value; }
        public Color TabMenuBackColor { get; set; } = Color.FromArgb(33, 42, 57);
        /// <summary>
        /// Never read in this stub, which always lays the tab buttons along the top; Guna's tab
        /// control can also place them down the left or right side or along the bottom.
        /// </summary>
        public TabMenuOrientation TabMenuOrientation { get; set; }

        public bool TabMenuVisible
        {
            get => _tabMenuVisible;
            set { _tabMenuVisible = value; PerformLayout(); foreach (TabPage page in TabPages) page.Bounds = DisplayRectangle; Invalidate(); }
        }

        public override Rectangle DisplayRectangle =>
            TabMenuVisible ? Rectangle.FromLTRB(0, ItemSize.Height, Width, Height) : new Rectangle(Point.Empty, Size);

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int i = -1;
            for (int k = 0; TabMenuVisible && k < TabCount; k++) if (GetTabRect(k).Contains(e.Location)) i = k;
            if (i != _hoverIndex) { _hoverIndex = i; Invalidate(); }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e) { _hoverIndex = -1; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!TabMenuVisible) return;
            var g = e.Graphics;
            using (var b = new SolidBrush(TabMenuBackColor)) g.FillRectangle(b, 0, 0, Width, ItemSize.Height);
            for (int i = 0; i < TabCount; i++)
            {
                var s = i == SelectedIndex ? TabButtonSelectedState : i == _hoverIndex ? TabButtonHoverState : TabButtonIdleState;
                var r = GetTabRect(i);
                Draw.Box(g, r, 0, Draw.Or(s.FillColor, TabButtonIdleState.FillColor), s.BorderColor, s.BorderColor.A > 0 ? 1 : 0);
                if (s.InnerColor.A > 0 && s.InnerColor != s.FillColor)
                    using (var b = new SolidBrush(s.InnerColor)) g.FillRectangle(b, r.X, r.Bottom - 3, r.Width, 3);
                Draw.Text(g, TabPages[i].Text, Draw.Or(s.Font, Font), Draw.Or(s.ForeColor, ForeColor), r, HorizontalAlignment.Center);
            }
        }
    }
}
