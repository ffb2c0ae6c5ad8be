using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Galrilin.Phoenix.Core.Diagramming.Common
{
    /// <summary>
    /// Draws rectangles with rounded corners.
    /// </summary>
    public static class GraphicsUtils
    {
        public static void FillRoundRectangle(Graphics graphics, Brush brush, Rectangle rectangle, int radius)
        {
            using (GraphicsPath path = GetRoundRectangle(rectangle, radius))
            {
                graphics.FillPath(brush, path);
            }
        }

        public static void DrawRoundRectangle(Graphics graphics, Pen pen, Rectangle rectangle, int radius)
        {
            using (GraphicsPath path = GetRoundRectangle(rectangle, radius))
            {
                graphics.DrawPath(pen, path);
            }
        }

        private static GraphicsPath GetRoundRectangle(Rectangle rectangle, int radius)
        {
            int diameter = Math.Max(1, Math.Min(radius * 2, Math.Min(rectangle.Width, rectangle.Height)));
            GraphicsPath path = new GraphicsPath();
            path.AddArc(rectangle.X, rectangle.Y, diameter, diameter, 180, 90);
            path.AddArc(rectangle.Right - diameter, rectangle.Y, diameter, diameter, 270, 90);
            path.AddArc(rectangle.Right - diameter, rectangle.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(rectangle.X, rectangle.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
