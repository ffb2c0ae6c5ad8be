/*
 * Draws a diagram box as a rounded rectangle in four layers: shadow, background fill, an
 * overridable extra background layer, and border. Subclasses change the fill by overriding
 * GetBackgroundFillBrush, or paint over it through DrawAdditionalBackgroundArea. Both run before
 * the border, so the outline stays on top.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Diagramming.Common
{
    [Serializable()]
    public class RoundedRectangleDiagramObject : DiagramObject
    {
        public RoundedRectangleDiagramObject()
            : base()
        {
        }

        protected RoundedRectangleDiagramObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override void DoDraw(Graphics graphics, Point location)
        {
            // Order matters: each layer paints over the one before it, so the border has to come
            // last.
            drawShadowArea(graphics, location);
            drawMainArea(graphics, location);
            DrawAdditionalBackgroundArea(graphics, location);
            drawBorderArea(graphics, location);
        }
        
        /// <summary>
        /// The caller disposes the returned brush, so an override must return a new brush on each
        /// call. The default uses BackColor directly.
        /// </summary>
        protected virtual Brush GetBackgroundFillBrush(RectangleF rectangle)
        {
            return new SolidBrush(BackColor);
        }

        protected virtual void DrawAdditionalBackgroundArea(Graphics graphics, Point location)
        {
        }

        /// <summary>
        /// Fills the client rectangle inset by BorderWidth on each side, which is the same
        /// rectangle the border strokes. Antialiasing is on only for this call and is restored in
        /// the finally block.
        /// </summary>
        private void drawMainArea(Graphics graphics, Point location)
        {
            RectangleF rectangle = new RectangleF(new PointF(location.X + BorderWidth, location.Y + BorderWidth),
                                                  new SizeF(ClientRectangle.Width - BorderWidth * 2,
                                                            ClientRectangle.Height - BorderWidth * 2));
            SmoothingMode originalSmoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            try
            {
                using(Brush fillBrush = GetBackgroundFillBrush(rectangle))
                {
                    GraphicsUtils.FillRoundRectangle(graphics, fillBrush, rectangle, 10);
                }
            }
            finally
            {
                graphics.SmoothingMode = originalSmoothingMode;
            }
        }

        /// <summary>
        /// The shadow is drawn whenever ShadowColor is not Empty, even with a zero ShadowOffset. It
        /// is the fill rectangle shifted by ShadowOffset, plus one extra pixel to the right.
        /// </summary>
        private void drawShadowArea(Graphics graphics, Point location)
        {
            if (ShadowColor != Color.Empty)
            {
                using (Pen drawingPen = new Pen(Color.Black, BorderWidth))
                {
                    drawingPen.DashStyle = BorderStyle;

                    RectangleF rectangle = new RectangleF(
                        new PointF(location.X + BorderWidth + ShadowOffset + 1, location.Y + BorderWidth + ShadowOffset),
                        new SizeF(ClientRectangle.Width - BorderWidth * 2, ClientRectangle.Height - BorderWidth * 2));

                    SmoothingMode originalSmoothingMode = graphics.SmoothingMode;
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    try
                    {
                        using(SolidBrush fillBrush = new SolidBrush(ShadowColor))
                        {
                            GraphicsUtils.FillRoundRectangle(graphics, fillBrush, rectangle, 10);
                        }
                    }
                    finally
                    {
                        graphics.SmoothingMode = originalSmoothingMode;
                    }
                }
            }
        }

        /// <summary>
        /// The border is stroked along the edge of the fill with the pen centred on it, so half the
        /// pen width falls outside the fill.
        /// </summary>
        private void drawBorderArea(Graphics graphics, Point location)
        {
            RectangleF rectangle = new RectangleF(new PointF(location.X + BorderWidth, location.Y + BorderWidth),
                                                  new SizeF(ClientRectangle.Width - BorderWidth * 2,
                                                            ClientRectangle.Height - BorderWidth * 2));
            SmoothingMode originalSmoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            try
            {

                using (Pen drawingPen = new Pen(GetDrawingBorderColor(), BorderWidth))
                {
                    drawingPen.DashStyle = BorderStyle;
                    GraphicsUtils.DrawRoundRectangle(graphics, drawingPen, rectangle, 10);
                }
            }
            finally
            {
                graphics.SmoothingMode = originalSmoothingMode;
            }
        }
    }
}
