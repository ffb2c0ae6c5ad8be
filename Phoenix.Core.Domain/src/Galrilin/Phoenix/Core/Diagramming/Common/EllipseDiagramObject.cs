/*
 * Draws a diagram object as an ellipse filling its client rectangle, tests points against the
 * ellipse equation, and works out the rectangle inside the ellipse that text is clipped to. DoDraw
 * paints an optional offset shadow, then the back color inset by the border, then the border
 * itself. It restores the graphics smoothing and pixel-offset modes afterwards, even when drawing
 * throws. A double-click starts editing through BeginEdit.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Diagramming.Common
{
    [System.Serializable]
    public class EllipseDiagramObject : DiagramObject
    {
        public EllipseDiagramObject() { }

        protected EllipseDiagramObject(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public override bool Contains(Point point)
        {
            // Despite their names, these hold the squared half-width and squared half-height (a²
            // and b²). A point is inside when dx²/a² + dy²/b² ≤ 1. For example, a 100x50 ellipse
            // at (0,0) has its centre at (50,25), and the point (90,25) gives 1600/2500 = 0.64, so
            // it is inside.
            var semiMajorAxis = System.Math.Pow((Width / 2.0), 2);
            var semiMinorAxis = System.Math.Pow((Height / 2.0), 2);
            var centerX = (X + (Width / 2.0));
            var centerY = (Y + (Height / 2.0));
            var Xterm = System.Math.Pow((point.X - centerX), 2) / semiMajorAxis;
            var Yterm = System.Math.Pow((point.Y - centerY), 2) / semiMinorAxis;
            return ((float)(Xterm + Yterm) <= 1);
        }

        public override RectangleF GetTextClipRectangle(Point location)
        {
            // These are the half-axes inside the border. tempX = a/√2 and tempY works out to b/√2,
            // so the rectangle's corners sit on the ellipse at 45°. For example, Width 100, Height
            // 60 and border 0 give a=50, b=30, tempX≈35.36 and tempY≈21.21. The result is a 70x42
            // rectangle offset by (15,9).
            double semiMajorAxis = (Width - (BorderWidth * 2)) / 2;
            double semiMinorAxis = (Height - (BorderWidth * 2)) / 2;
            var tempX = semiMajorAxis / System.Math.Sqrt(2);
            var tempY = semiMinorAxis * System.Math.Sqrt(1 - System.Math.Pow(tempX, 2) /
                                        System.Math.Pow(semiMajorAxis, 2));
            var newWidth = (int)(Width - (BorderWidth * 2) - ((semiMajorAxis - tempX) * 2));
            var newHeight = (int)(Height - (BorderWidth * 2) - ((semiMinorAxis - tempY) * 2));
            // The offset is rounded with Convert.ToInt32, while the width and height above are
            // truncated by the int casts.
            return new RectangleF(location.X + BorderWidth + System.Convert.ToInt32(semiMajorAxis - tempX),
                             location.Y + BorderWidth + System.Convert.ToInt32(semiMinorAxis - tempY),
                             newWidth, newHeight);
        }

        protected override void DoDraw(Graphics graphics, Point location)
        {
            // The previous modes are saved so the finally block can put them back for whoever
            // shares this Graphics.
            var oldSmoothingMode = graphics.SmoothingMode;
            var oldPixelOffsetMode = graphics.PixelOffsetMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            try
            {
                // A shadow appears only when a shadow color is set and the offset is positive. It
                // is drawn first, at full client size shifted by the offset, so the body covers
                // all but its offset edge.
                if ((ShadowColor != Color.Empty) && (ShadowOffset > 0))
                {
                    using (
                        Brush shadowBrush = new SolidBrush(GetDrawingShadowColor()))
                    {
                        graphics.FillEllipse(shadowBrush,
                                             location.X + ShadowOffset,
                                             location.Y + ShadowOffset,
                                             ClientRectangle.Width, ClientRectangle.Height);
                    }
                }

                using (var borderPen = new Pen(GetDrawingBorderColor(), BorderWidth))
                {
                    borderPen.DashStyle = BorderStyle;
                    using (
                        var backColorBrush = new SolidBrush(GetDrawingBackColor()))
                        {
                        // The fill is inset by the whole pen width on every side. With pen 2 on a
                        // 100x60 object, it fills 96x56 at location+(2,2).
                        graphics.FillEllipse(
                            backColorBrush,
                            new Rectangle(
                                new Point(location.X + (int)borderPen.Width,
                                          location.Y + (int)borderPen.Width),
                                new Size(ClientRectangle.Width - (int)borderPen.Width * 2,
                                         ClientRectangle.Height - (int)borderPen.Width * 2)));
                        // A pen strokes centred on its path, so insetting by half the pen width
                        // keeps the outer edge inside the client rectangle. With pen 2 on 100x60,
                        // the ellipse is 98x58 at location+(1,1), and its outer edge spans 0..100.
                        graphics.DrawEllipse(
                            borderPen,
                            new Rectangle(
                                new Point(location.X + (int)(borderPen.Width / 2),
                                          location.Y + (int)(borderPen.Width / 2)),
                                new Size((int)(ClientRectangle.Width - borderPen.Width),
                                         (int)(ClientRectangle.Height - borderPen.Width))));
                    }
                }
            }
            finally
            {
                graphics.SmoothingMode = oldSmoothingMode;
                graphics.PixelOffsetMode = oldPixelOffsetMode;
            }
        }

        /// <summary>
        /// Starts an edit through the attached DiagramInformation, if any, and reports true to the
        /// caller.
        /// </summary>
        public override bool HandleDoubleClick(Point point)
        {
            BeginEdit();
            return true;
        }
    }
}
