// Stand-in for the Guna UI2 WinForms library: Guna2TextBox.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// A text box in a painted (rounded) frame. A borderless TextBox inside takes the typing; the
    /// frame paints its fill and border from the state (disabled, focused, hover) and, while the box
    /// is empty and unfocused, the placeholder text in the box's place.
    /// </summary>
    public class Guna2TextBox : Control
    {
        private readonly System.Windows.Forms.TextBox _box = new System.Windows.Forms.TextBox { BorderStyle = BorderStyle.None };
        private bool _hover;
        private Point _textOffset;
        private string _placeholderText = "";

        public Guna2TextBox()
        {
            SetStyle(Draw.Owned | ControlStyles.Selectable, true);
            _box.TextChanged += (s, e) => { ShowBox(); OnTextChanged(e); };
            _box.GotFocus += (s, e) => Invalidate();
            _box.LostFocus += (s, e) => { ShowBox(); Invalidate(); };
            _box.MouseEnter += (s, e) => OnMouseEnter(e);
            _box.MouseLeave += (s, e) => OnMouseLeave(e);
            Controls.Add(_box);
            Size = new Size(200, 36);
            ForeColor = Color.FromArgb(125, 137, 149);
            Cursor = Cursors.IBeam;
        }

        public override string Text { get => _box.Text; set => _box.Text = value; }
        public string DefaultText { get => Text; set => Text = value; }
        public int MaxLength { get => _box.MaxLength; set => _box.MaxLength = value; }
        public bool Multiline { get => _box.Multiline; set { _box.Multiline = value; PerformLayout(); } }
        public char PasswordChar { get => _box.PasswordChar; set => _box.PasswordChar = value; }
        public bool ReadOnly { get => _box.ReadOnly; set => _box.ReadOnly = value; }
        public int SelectionStart { get => _box.SelectionStart; set => _box.SelectionStart = value; }
        public string SelectedText { get => _box.SelectedText; set => _box.SelectedText = value; }
        public void ScrollToCaret() => _box.ScrollToCaret();

        public string PlaceholderText { get => _placeholderText; set { _placeholderText = value ?? ""; ShowBox(); } }
        public Color PlaceholderForeColor { get; set; } = Color.Gray;
        public Color BorderColor { get; set; } = Color.FromArgb(213, 218, 223);
        public int BorderRadius { get; set; }
        /// <summary>
        /// Fixed at 1 and private in this stub, where Guna's text box has a settable
        /// BorderThickness.
        /// </summary>
        private const int BorderThickness = 1;
        public StateStyle DisabledState { get; } = new StateStyle();
        public StateStyle FocusedState { get; } = new StateStyle();
        public StateStyle HoverState { get; } = new StateStyle();
        /// <summary>
        /// IconLeftCursor, IconLeftSize and IconRightSize are kept but never read in this stub,
        /// which draws no side icons; Guna's text box can show an image at either side.
        /// </summary>
        public Cursor IconLeftCursor { get; set; } = Cursors.Default;
        public Size IconLeftSize { get; set; } = new Size(20, 20);
        public Size IconRightSize { get; set; } = new Size(20, 20);
        public Point TextOffset { get => _textOffset; set { _textOffset = value; PerformLayout(); } }

        /// <summary>The inner box hides while empty and unfocused so that the placeholder shows.</summary>
        private void ShowBox() { _box.Visible = _box.Focused || _box.TextLength > 0 || _placeholderText.Length == 0; Invalidate(); }

        private void Edit()
        {
            _box.Visible = true;
            _box.Focus();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Edit(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); Edit(); }
        protected override void OnMouseEnter(EventArgs e) { _hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _hover = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnFontChanged(EventArgs e) { _box.Font = Font; PerformLayout(); base.OnFontChanged(e); }
        protected override void OnEnabledChanged(EventArgs e) { _box.Enabled = Enabled; Invalidate(); base.OnEnabledChanged(e); }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int inset = BorderThickness + 6;
            var r = new Rectangle(inset + TextOffset.X, inset + TextOffset.Y, Math.Max(1, Width - 2 * inset), Math.Max(1, Height - 2 * inset));
            if (!Multiline) r = new Rectangle(r.X, (Height - _box.PreferredHeight) / 2 + TextOffset.Y, r.Width, _box.PreferredHeight);
            _box.Bounds = r;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var s = !Enabled ? DisabledState : _box.Focused ? FocusedState : _hover ? HoverState : null;
            var fill = Draw.Or(s?.FillColor ?? Color.Empty, Color.White);
            var fore = Draw.Or(s?.ForeColor ?? Color.Empty, ForeColor);
            _box.BackColor = fill.A == 255 ? fill : Color.White;
            _box.ForeColor = fore;
            Draw.Box(e.Graphics, ClientRectangle, BorderRadius, fill, Draw.Or(s?.BorderColor ?? Color.Empty, BorderColor), BorderThickness);
            if (!_box.Visible)
                Draw.Text(e.Graphics, _placeholderText, Font, Draw.Or(s?.PlaceholderForeColor ?? Color.Empty, PlaceholderForeColor),
                    new RectangleF(_box.Left, _box.Top, _box.Width, Multiline ? Font.Height : _box.Height), HorizontalAlignment.Left);
        }
    }
}
