/*
 * Draws a plain rectangular diagram box with an optional drop shadow, a filled background and a
 * bordered outline, and starts text editing on double-click.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Galrilin.Phoenix.Core.Diagramming.Common
{
    [Serializable()]
	public class RectangleDiagramObject : DiagramObject
	{
        #region Constructors and Destructors
        public RectangleDiagramObject()
            : base()
		{
		}

        protected RectangleDiagramObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
        #endregion

        #region Methods
        protected override void DoDraw(Graphics graphics, Point location)
		{
            using (Pen drawingPen = new Pen(GetDrawingBorderColor(), BorderWidth))			
			{
                drawingPen.DashStyle = BorderStyle;

                // The shadow is drawn first, so the box covers all of it except the offset strip.
                // It is skipped when ShadowColor is Empty or ShadowOffset is not positive.
                if (ShadowColor != Color.Empty && ShadowOffset > 0)
                {
                    Color shadowColor = GetDrawingShadowColor();

                    using (Brush brush = new SolidBrush(shadowColor))
                    {
                        graphics.FillRectangle(brush,
                                             location.X + ShadowOffset, location.Y + ShadowOffset, ClientRectangle.Width, ClientRectangle.Height);
                    }
                }

                Color backgroundColor = GetDrawingBackColor();
                using (Brush brush = new SolidBrush(backgroundColor))
                {
                    // The fill is inset by the full pen width on every side, while the outline
                    // below is inset by half of it. With a 2-pixel pen the fill starts 2 pixels in
                    // and is 4 pixels smaller, and the outline starts 1 pixel in and is 2 pixels
                    // smaller.
                    graphics.FillRectangle(brush,
                                 new Rectangle(
                                     new Point(location.X + (int)(drawingPen.Width), location.Y + (int)drawingPen.Width),
                                     new Size(ClientRectangle.Width - (int)drawingPen.Width * 2, ClientRectangle.Height - (int)drawingPen.Width * 2)
                                     ));
                }

				graphics.DrawRectangle(drawingPen, new Rectangle(new Point(location.X + (int)(drawingPen.Width / 2F), location.Y + (int)(drawingPen.Width / 2F)),
					new Size(ClientRectangle.Width - (int)(drawingPen.Width), ClientRectangle.Height - (int)(drawingPen.Width))));
			}
		}

        /// <summary>
        /// Any double-click on the box starts editing and returns true, whatever the point.
        /// </summary>
        public override bool HandleDoubleClick(Point point)
        {
            BeginEdit();
            return true;
        }
		#endregion
    }
}
