using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Diagramming.Common;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Base class for ExecutableConnectors
	/// </summary>
	[Serializable]
	public abstract class ExecutableConnectorBase : RightAngleConnector
	{
		/// <summary>
		/// Default constructor for serialization.
		/// </summary>
		public ExecutableConnectorBase()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the class being deserialized.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
		protected ExecutableConnectorBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>Retrieves the color that should be used when drawing a horizontal line</summary>
		/// <returns>Color</returns>		
		protected virtual Color GetHorizontalPenColor()
		{
			// Light Orange
			return Highlighted ? HightlightColor : Color.FromArgb(215, 186, 167);
		}

		/// <summary>Retrieves the color that should be used when drawing a vertical line</summary>
		/// <returns>Color</returns>
		protected virtual Color GetVerticalPenColor()
		{
			// Dark Orange
			return Highlighted ? HightlightColor : Color.FromArgb(176, 118, 79);
		}

		/// <summary>Draws all the segment lines for the connector</summary>
		/// <param name="graphics">The graphics context to draw upon</param>
		/// <param name="pen">A pen to use for drawing.  This contains the color and dash style mainly</param>
		/// <param name="points">A list of points.  Every two points represent the beginning and end of a line</param>
		protected override void DrawLines(Graphics graphics, Pen pen, PointF[] points)
		{
			// Horizontal segments are drawn 2 pixels wide and vertical ones 1 pixel, in different
			// colors.
			Pen horzPen = new Pen(GetHorizontalPenColor(), 2);
			Pen vertPen = new Pen(GetVerticalPenColor(), 1);
			try
			{
				// Keeps the dash style of the pen the caller supplied.
				horzPen.DashStyle = pen.DashStyle;
				vertPen.DashStyle = pen.DashStyle;

                bool lastPairWasHorizontal = false;

				// We could draw mitered corners by just drawing solid lines, but we're limited to square mitered corners, and we want a little more control
				for (int i = 0; i < points.Length - 1; i++)
				{
					PointF currPoint = points[i];
					PointF nextPoint = points[i + 1];
					
					Pen curPen;
					// Equal X means a vertical segment; any other pair is treated as horizontal.
					if (currPoint.X == nextPoint.X)
					{
						// Vertical line
						if (lastPairWasHorizontal)
						{
							// Pulls the start of a vertical segment one pixel back toward its end
							// so it does not overdraw the thicker horizontal line at the corner.
							int yOffset = nextPoint.Y < currPoint.Y ? 1 : -1;
							currPoint = new PointF(currPoint.X, currPoint.Y + yOffset);
							lastPairWasHorizontal = false;
						}

						curPen = vertPen;
					}
					else
					{
						// Horizontal line
						lastPairWasHorizontal = true;
						curPen = horzPen;
					}
					
					// Only the last segment gets the end cap.
					if (i == points.Length - 2 && LineEndCap != null)
					{
						curPen.EndCap = LineCap.Custom;
						using (GraphicsPath graphicsPath = LineEndCap.GetLineEndCapPath())
						{
							// A filled cap uses the path as fill; otherwise it is used as the
							// outline only.
							if (LineEndCap.IsFilledIn())
							{
								curPen.CustomEndCap =
									new CustomLineCap(graphicsPath, null, LineCap.Custom, LineEndCap.GetOffset());
							}
							else
							{
								curPen.CustomEndCap =
									new CustomLineCap(null, graphicsPath, LineCap.Custom, LineEndCap.GetOffset());
							}
						}
					}

					graphics.DrawLine(curPen, currPoint, nextPoint);
				}
				
			}
			finally
			{
                // Guaranteed dispose
				horzPen.Dispose();
				vertPen.Dispose();
			}
		}
	}
}
