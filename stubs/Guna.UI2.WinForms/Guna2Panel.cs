// Stand-in for the Guna UI2 WinForms library: Guna2Panel, Guna2PictureBox and Guna2Separator.
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>A panel that paints a (rounded) fill, a border and per-side custom borders.</summary>
    public class Guna2Panel : Panel
    {
        private Color _fillColor = Color.Transparent;

        public Guna2Panel() => SetStyle(Draw.Owned, true);

        public Color FillColor { get => _fillColor; set { _fillColor = value; Invalidate(); } }
        public Color BorderColor { get; set; } = Color.Black;
        public int BorderRadius { get; set; }
        public int BorderThickness { get; set; }
        public Color CustomBorderColor { get; set; } = Color.Black;
        public Padding CustomBorderThickness { get; set; }
        public CustomizableEdges CustomizableEdges { get; } = new CustomizableEdges();
        /// <summary>
        /// ShadowDecoration and UseTransparentBackground are kept but never read in this stub, so
        /// setting ShadowDecoration.Enabled paints no shadow, unlike Guna's panel, which draws one
        /// around itself.
        /// </summary>
        public ShadowDecoration ShadowDecoration { get; } = new ShadowDecoration();
        public bool UseTransparentBackground { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw.Box(e.Graphics, ClientRectangle, BorderRadius, FillColor, BorderColor, BorderThickness, CustomizableEdges);
            var t = CustomBorderThickness;
            if (t != Padding.Empty && CustomBorderColor.A > 0)
                using (var b = new SolidBrush(CustomBorderColor))
                {
                    e.Graphics.FillRectangle(b, 0, 0, Width, t.Top);
                    e.Graphics.FillRectangle(b, 0, Height - t.Bottom, Width, t.Bottom);
                    e.Graphics.FillRectangle(b, 0, 0, t.Left, Height);
                    e.Graphics.FillRectangle(b, Width - t.Right, 0, t.Right, Height);
                }
            base.OnPaint(e);
        }
    }

    /// <summary>A picture box that paints a fill behind its image and can turn the image.</summary>
    public class Guna2PictureBox : PictureBox
    {
        private float _imageRotate;

        public Guna2PictureBox() => SetStyle(ControlStyles.SupportsTransparentBackColor, true);

        public Color FillColor { get; set; } = Color.Transparent;
        public CustomizableEdges CustomizableEdges { get; } = new CustomizableEdges();
        public float ImageRotate { get => _imageRotate; set { _imageRotate = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw.Box(e.Graphics, ClientRectangle, 0, FillColor, Color.Empty, 0, CustomizableEdges);
            if (ImageRotate != 0)
            {
                e.Graphics.TranslateTransform(Width / 2f, Height / 2f);
                e.Graphics.RotateTransform(ImageRotate);
                e.Graphics.TranslateTransform(-Width / 2f, -Height / 2f);
            }
            base.OnPaint(e);
            e.Graphics.ResetTransform();
        }
    }

    /// <summary>A horizontal line across the middle of the control.</summary>
    public class Guna2Separator : Control
    {
        public Guna2Separator() { SetStyle(Draw.Owned, true); Size = new Size(200, 10); }

        public Color FillColor { get; set; } = Color.Silver;

        protected override void OnPaint(PaintEventArgs e)
        {
            using var pen = new Pen(FillColor);
            e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
        }
    }
}
