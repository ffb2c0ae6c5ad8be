// Stand-in for the Guna UI2 WinForms library: Guna2Button and Guna2ControlBox.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>
    /// A flat button that paints its fill, border, image and text from the style of its state
    /// (disabled, pressed, hover, checked, or none), and raises Click from the mouse, Enter and Space.
    /// </summary>
    public class Guna2Button : Control
    {
        private bool _checked, _hover, _pressed, _defaultAutoSize;
        private Color _fillColor = Color.FromArgb(94, 148, 255);
        private Image _image;

        public Guna2Button()
        {
            SetStyle(Draw.Owned | ControlStyles.Selectable, true);
            Size = new Size(180, 45);
            ForeColor = Color.White;
        }

        public bool Checked { get => _checked; set { _checked = value; Invalidate(); } }
        public Color FillColor { get => _fillColor; set { _fillColor = value; Invalidate(); } }
        public Image Image { get => _image; set { _image = value; Invalidate(); } }
        public Color BorderColor { get; set; } = Color.DarkGray;
        public int BorderRadius { get; set; }
        public int BorderThickness { get; set; }
        public StateStyle CheckedState { get; } = new StateStyle();
        public StateStyle HoverState { get; } = new StateStyle();
        public StateStyle DisabledState { get; } = new StateStyle();
        public Color FocusedColor { get; set; }
        public Color PressedColor { get; set; } = Color.Black;
        public int PressedDepth { get; set; } = 10;
        public HorizontalAlignment ImageAlign { get; set; } = HorizontalAlignment.Center;
        public Point ImageOffset { get; set; }
        public Size ImageSize { get; set; } = new Size(20, 20);
        public HorizontalAlignment TextAlign { get; set; } = HorizontalAlignment.Center;
        public Point TextOffset { get; set; }
        public bool TextFormatNoPrefix { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.SystemDefault;
        public ShadowDecoration ShadowDecoration { get; } = new ShadowDecoration();
        public bool UseTransparentBackground { get; set; }

        /// <summary>Sizes the button to its image and text.</summary>
        public bool DefaultAutoSize { get => _defaultAutoSize; set { _defaultAutoSize = value; FitSize(); } }

        public override Size GetPreferredSize(Size proposedSize)
        {
            var text = TextRenderer.MeasureText(Text ?? "", Font);
            int w = Padding.Horizontal + (Image != null ? ImageSize.Width + (Text?.Length > 0 ? 5 : 0) : 0) + (Text?.Length > 0 ? text.Width : 0);
            return new Size(w + 4, Math.Max(text.Height, Image != null ? ImageSize.Height : 0) + Padding.Vertical + 4);
        }

        private void FitSize() { if (_defaultAutoSize) Size = GetPreferredSize(Size.Empty); }
        protected override void OnTextChanged(EventArgs e) { FitSize(); Invalidate(); base.OnTextChanged(e); }
        protected override void OnFontChanged(EventArgs e) { FitSize(); base.OnFontChanged(e); }
        protected override void OnMouseEnter(EventArgs e) { _hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _hover = _pressed = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { _pressed = e.Button == MouseButtons.Left; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { _pressed = false; Invalidate(); base.OnMouseUp(e); }
        protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
        protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }
        protected override void OnEnabledChanged(EventArgs e) { Invalidate(); base.OnEnabledChanged(e); }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter) OnClick(EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var s = !Enabled ? DisabledState : _hover ? HoverState : Checked ? CheckedState : null;
            var fill = Draw.Or(s?.FillColor ?? Color.Empty, Checked ? Draw.Or(CheckedState.FillColor, FillColor) : FillColor);
            if (_pressed && PressedDepth > 0) fill = Blend(fill, PressedColor, PressedDepth);
            var border = Focused && !FocusedColor.IsEmpty ? FocusedColor : Draw.Or(s?.BorderColor ?? Color.Empty, BorderColor);
            var fore = Draw.Or(s?.ForeColor ?? Color.Empty, Checked ? Draw.Or(CheckedState.ForeColor, ForeColor) : ForeColor);
            var font = Draw.Or(s?.Font, Checked ? Draw.Or(CheckedState.Font, Font) : Font);
            var image = !Enabled ? Draw.Or(DisabledState.Image, Image) : Checked ? Draw.Or(CheckedState.Image, Image) : Image;

            var g = e.Graphics;
            var r = new Rectangle(Point.Empty, Size);
            if (ShadowDecoration.Enabled)
            {
                Draw.Box(g, r, BorderRadius, Color.FromArgb(Math.Min(255, ShadowDecoration.Depth) / 4, ShadowDecoration.Color), Color.Empty, 0);
                r = new Rectangle(r.X + ShadowDecoration.Shadow.Left, r.Y + ShadowDecoration.Shadow.Top,
                    r.Width - ShadowDecoration.Shadow.Horizontal, r.Height - ShadowDecoration.Shadow.Vertical);
            }
            Draw.Box(g, r, BorderRadius, fill, border, BorderThickness);

            var content = new Rectangle(r.X + Padding.Left, r.Y + Padding.Top, r.Width - Padding.Horizontal, r.Height - Padding.Vertical);
            var textRect = content;
            if (image != null)
            {
                int textWidth = Text?.Length > 0 ? TextRenderer.MeasureText(Text, font).Width : 0;
                int x = ImageAlign == HorizontalAlignment.Left ? content.X + 2
                    : ImageAlign == HorizontalAlignment.Right ? content.Right - ImageSize.Width - 2
                    : content.X + (content.Width - ImageSize.Width - (textWidth > 0 ? textWidth + 5 : 0)) / 2;
                var imageRect = new Rectangle(x + ImageOffset.X, content.Y + (content.Height - ImageSize.Height) / 2 + ImageOffset.Y, ImageSize.Width, ImageSize.Height);
                g.DrawImage(image, imageRect);
                if (ImageAlign == HorizontalAlignment.Right) textRect.Width = x - content.X;
                else textRect = Rectangle.FromLTRB(x + ImageSize.Width + 5, content.Y, content.Right, content.Bottom);
            }
            textRect.Offset(TextOffset);
            g.TextRenderingHint = TextRenderingHint;
            Draw.Text(g, Text, font, fore, textRect, image != null && ImageAlign == HorizontalAlignment.Center ? HorizontalAlignment.Left : TextAlign, TextFormatNoPrefix);
        }

        private static Color Blend(Color c, Color with, int depth)
        {
            float k = Math.Min(depth, 100) / 100f;
            return Color.FromArgb(c.A, (int)(c.R + (with.R - c.R) * k), (int)(c.G + (with.G - c.G) * k), (int)(c.B + (with.B - c.B) * k));
        }
    }

    /// <summary>A close box: paints a cross in IconColor and closes its form when clicked, unless CustomClick leaves that to the Click handlers.</summary>
    public class Guna2ControlBox : Control
    {
        private bool _hover;

        public Guna2ControlBox()
        {
            SetStyle(Draw.Owned, true);
            Size = new Size(45, 29);
        }

        public bool Animated { get; set; }
        public Color BorderColor { get; set; } = Color.Transparent;
        public int BorderRadius { get; set; }
        public Enums.ControlBoxStyle ControlBoxStyle { get; set; }
        public bool CustomClick { get; set; }
        public float CustomIconSize { get; set; } = 10F;
        public Color FillColor { get; set; } = Color.FromArgb(139, 152, 166);
        public Color IconColor { get; set; } = Color.White;

        protected override void OnMouseEnter(EventArgs e) { _hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _hover = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!CustomClick) FindForm()?.Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var fill = _hover && FillColor.A > 0 ? ControlPaint.Light(FillColor) : FillColor;
            Draw.Box(e.Graphics, ClientRectangle, BorderRadius, fill, BorderColor, 1);
            float h = CustomIconSize / 2, cx = Width / 2f, cy = Height / 2f;
            using var pen = new Pen(IconColor, 1.5f);
            e.Graphics.DrawLine(pen, cx - h, cy - h, cx + h, cy + h);
            e.Graphics.DrawLine(pen, cx - h, cy + h, cx + h, cy - h);
        }
    }
}
