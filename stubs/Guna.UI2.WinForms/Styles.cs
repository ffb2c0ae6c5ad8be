// Stand-in for the Guna UI2 WinForms library: the shared state, edge and shadow settings of its
// controls, its enums, and the drawing helpers the controls below share.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    /// <summary>Look of a control in one state (checked, hover, focused, disabled, idle...). An empty colour, null font or image, or -1 means "as the control".</summary>
    public class StateStyle
    {
        public Color BorderColor { get; set; }
        public Color CustomBorderColor { get; set; }
        public Color FillColor { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Image Image { get; set; }
        public Color PlaceholderForeColor { get; set; }
        public int BorderRadius { get; set; } = -1;
        public int BorderThickness { get; set; } = -1;
        public Color InnerBorderColor { get; set; }
        public Color InnerColor { get; set; }
    }

    /// <summary>Which corners are rounded.</summary>
    public class CustomizableEdges
    {
        public bool TopLeft { get; set; } = true;
        public bool TopRight { get; set; } = true;
        public bool BottomLeft { get; set; } = true;
        public bool BottomRight { get; set; } = true;
    }

    public class ShadowDecoration
    {
        public bool Enabled { get; set; }
        public Color Color { get; set; } = Color.Black;
        public int Depth { get; set; } = 100;
        public int BorderRadius { get; set; }
        public Padding Shadow { get; set; } = new Padding(0, 0, 3, 3);
        public Enums.ShadowMode Mode { get; set; }
        public CustomizableEdges CustomizableEdges { get; } = new CustomizableEdges();
    }

    /// <summary>
    /// Only HorizontalTop exists in this stub; Guna's enum also names placements down the left or
    /// right side and along the bottom.
    /// </summary>
    public enum TabMenuOrientation { HorizontalTop }

    internal static class Draw
    {
        public static Color Or(Color c, Color fallback) => c.IsEmpty ? fallback : c;
        public static T Or<T>(T v, T fallback) where T : class => v ?? fallback;

        public static GraphicsPath Path(RectangleF r, float radius, CustomizableEdges edges = null)
        {
            var p = new GraphicsPath();
            float d = System.Math.Min(radius * 2, System.Math.Min(r.Width, r.Height));
            if (d <= 1) { p.AddRectangle(r); return p; }
            edges ??= new CustomizableEdges();
            if (edges.TopLeft) p.AddArc(r.X, r.Y, d, d, 180, 90); else p.AddLine(r.X, r.Y, r.X, r.Y);
            if (edges.TopRight) p.AddArc(r.Right - d, r.Y, d, d, 270, 90); else p.AddLine(r.Right, r.Y, r.Right, r.Y);
            if (edges.BottomRight) p.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90); else p.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            if (edges.BottomLeft) p.AddArc(r.X, r.Bottom - d, d, d, 90, 90); else p.AddLine(r.X, r.Bottom, r.X, r.Bottom);
            p.CloseFigure();
            return p;
        }

        /// <summary>Fills and outlines a (rounded) box; transparent or empty colours and a zero thickness draw nothing.</summary>
        public static void Box(Graphics g, RectangleF r, int radius, Color fill, Color border, int thickness, CustomizableEdges edges = null)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (thickness > 0) r.Inflate(-thickness / 2f, -thickness / 2f);
            r.Width -= 0.5f; r.Height -= 0.5f;
            using var path = Path(r, radius, edges);
            if (fill.A > 0)
                using (var b = new SolidBrush(fill)) g.FillPath(b, path);
            if (thickness > 0 && border.A > 0)
                using (var pen = new Pen(border, thickness)) g.DrawPath(pen, path);
        }

        public static void Text(Graphics g, string text, Font font, Color color, RectangleF r, HorizontalAlignment align, bool noPrefix = true)
        {
            using var f = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter,
                Alignment = align == HorizontalAlignment.Left ? StringAlignment.Near : align == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Center,
                HotkeyPrefix = noPrefix ? System.Drawing.Text.HotkeyPrefix.None : System.Drawing.Text.HotkeyPrefix.Show };
            using var b = new SolidBrush(color);
            g.DrawString(text ?? "", font, b, r, f);
        }

        public const ControlStyles Owned = ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
            | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor;
    }
}

namespace Guna.UI2.WinForms.Enums
{
    public enum ControlBoxStyle { Default, Custom }
    public enum ShadowMode { Rectangle, Circle }
    public enum TextTransform { None, UpperCase }
}

namespace Guna.UI2.WinForms.Suite
{
    /// <summary>Imported (<c>using static</c>) by the program; it reads nothing from it.</summary>
    public static class Descriptions { }
}
