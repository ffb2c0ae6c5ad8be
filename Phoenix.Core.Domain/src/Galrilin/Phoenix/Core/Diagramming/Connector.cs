/*
 * Draws and hit-tests a line between two diagram objects, with an optional custom end cap and text
 * laid along the line. The two end points come from GetBestConnectorPoint on the end objects each
 * time they are needed. As a result, every geometry query (drawing, center point, text box,
 * nearness test) rebuilds a LineDefinition from where the objects are now rather than from stored
 * coordinates. If an end object is missing, the connector is neither drawn nor intersection-tested
 * unless a subclass returns true from DrawNullObjects. In that case a substitute end point is
 * derived from the other object. Changing either end object flags the diagram as modified and
 * repaints the parent control. Clone copies the connector through the registered IFormatter.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.IO;
using Microsoft.Practices.ServiceLocation;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Diagramming.LineEndCaps;

namespace Galrilin.Phoenix.Core.Diagramming
{
	[Serializable]
	public class Connector : DrawnObjectBase, ICloneable
	{
		#region Fields

		/// <summary>
		/// The objects the line runs between; either may be null, and getStartPoint and getEndPoint
		/// then supply a substitute point.
		/// </summary>
		private DiagramObject startObject;
		private DiagramObject endObject;

		[NonSerialized]
		private bool selected;

		/// <summary>
		/// Shape drawn at the end point; when null the pen keeps its ordinary end.
		/// </summary>
		private LineEndCap lineEndCap;

		/// <summary>
		/// Cleared by SuspendDrawingText to hide the label while the line itself keeps being drawn.
		/// </summary>
		[NonSerialized]
		private bool doDrawText = true;

		#endregion

		#region Construction

		/// <summary>
		/// The line colour is taken from BackColor, which DoDraw uses for the pen. The label font
		/// keeps the inherited family at 7 points, and the end cap starts as a SmallFlareArrow.
		/// </summary>
		public Connector()
		{
			BackColor = Color.Black;
			lineEndCap = new SmallFlareArrow();
            Font = new Font(Font.FontFamily, 7f);
		}

		/// <summary>
		/// Serialization constructor; all restoring is left to the base class.
		/// </summary>
		protected Connector(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#endregion

		#region Properties

		public DiagramObject StartObject
		{
			get { return startObject; }
			set
			{
				// Only a real change flags the diagram modified and repaints, so reassigning the
				// same object does nothing.
				if (startObject != value)
				{
					startObject = value;
					FlagDiagramInformationModified();
					InvalidateParentControl();
				}
			}
		}

		public DiagramObject EndObject
		{
			get { return endObject; }
			set
			{
				// Same rule as StartObject: only a change flags and repaints.
				if (endObject != value)
				{
					endObject = value;
					FlagDiagramInformationModified();
					InvalidateParentControl();
				}
			}
		}

		public bool Selected
		{
			get { return selected; }
			// Repaints on every assignment, even an unchanged one, so the selection handles drawn
			// in DoDraw appear or vanish at once.
			set
			{
				selected = value;
				InvalidateParentControl();
			}

		}

		public bool IsConnectedToPlaceHolder
		{
			// True when either end is a placeholder object; drawing then uses half-transparent
			// line and text colours.
			get { return ((StartObject != null && StartObject.IsPlaceHolder) || (EndObject != null && EndObject.IsPlaceHolder)); }
		}

		/// <summary>
		/// Copies only styling (colours, border, font, cap) from another connector, not its ends or
		/// text. BeginUpdate and EndUpdate bracket the copies, and the finally keeps them paired if
		/// a setter throws.
		/// </summary>
		public void ApplyFromConnector(Connector connector)
		{
			BeginUpdate();
			try
			{
				BackColor = connector.BackColor;
				BorderColor = connector.BorderColor;
				BorderStyle = connector.BorderStyle;
				BorderWidth = connector.BorderWidth;
				Font = connector.Font;
				FontColor = connector.FontColor;
				LineEndCap = connector.LineEndCap;
			}
			finally
			{
				EndUpdate();
			}
		}

		public LineEndCap LineEndCap
		{
			get { return lineEndCap; }
			set
			{
				// Only a changed value flags the diagram modified; DoDraw reads the cap again on
				// each paint.
				if (lineEndCap != value)
				{
					lineEndCap = value;
					FlagDiagramInformationModified();
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Two connectors are equal when they join the very same start and end instances and carry
		/// equal text; styling is ignored. GetHashCode uses the same three parts, so equal
		/// connectors hash alike.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj != null && obj is Connector)
			{
				Connector connector = (Connector)obj;
				return ReferenceEquals(connector.StartObject, startObject) &&
						ReferenceEquals(connector.EndObject, EndObject) &&
						connector.Text == Text;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// A missing end contributes 1 in place of its hash; e.g. both ends null and a text
			// hash of 7 give 13 + 51 + 707 = 771.
			return (StartObject != null ? StartObject.GetHashCode() : 1) * 13 +
					(EndObject != null ? EndObject.GetHashCode() : 1) * 51 +
					this.Text.GetHashCode() * 101;
		}

		public bool IsPointInTextRectangle(Point point)
		{
			// Takes the unrotated text box from GetTextClipRectangleInfo, rounds it to whole
			// pixels and rotates it by 360 minus the line angle (e.g. 30 becomes 330) before the
			// containment test.
			AngleRectangleInfo info = GetTextClipRectangleInfo();
			RotatedRectangle rectangle = MathUtils.RotateRectangle(Rectangle.Round(info.Rectangle), 360 - info.Angle);
			return MathUtils.IsPointInsideRectangle(point, rectangle);
		}

		public bool IsPointOnLine(Point point)
		{
			// Exact test: the line's Y at the point's X must equal the point's Y. IsPointNearLine
			// is the form with a tolerance.
			LineDefinition lineDef = getLineDefinition();
			double checkPtY = lineDef.GetYValue(point.X);
			return (checkPtY == point.Y);
		}

		public bool IsPointNearLine(Point point, int maxDistance)
		{
			LineDefinition lineDef = getLineDefinition();

			// Numerator over denominator is the perpendicular distance from the point to the
			// infinite line through both ends: the cross product divided by the distance between
			// the ends.
			double numerator = Math.Abs(((lineDef.EndPoint.X - lineDef.StartPoint.X) * (lineDef.StartPoint.Y - point.Y)) -
								((lineDef.StartPoint.X - point.X) * (lineDef.EndPoint.Y - lineDef.StartPoint.Y)));
			double denominator = Math.Sqrt(Math.Pow(lineDef.EndPoint.X - lineDef.StartPoint.X, 2) +
										   Math.Pow(lineDef.EndPoint.Y - lineDef.StartPoint.Y, 2));
			// A zero denominator means both ends coincide, and then no point counts as near.
			if (denominator != 0)
			{
				double distance = numerator / denominator;
				// The limit on the distance to each end rejects points far out along the infinite
				// line past either end. Example: ends (0,0) and (10,0), ChordLength 10, point
				// (5,3), maxDistance 5 give distance 30/10 = 3 and limit sqrt(25+100) ≈ 11.18.
				// Both end distances are ≈ 5.83, so the result is true. Point (30,0) has distance
				// 0 but lies 30 from the start, so it is false.
				double newMaxDistance = (Math.Sqrt(Math.Pow(maxDistance, 2) + Math.Pow(lineDef.ChordLength, 2)));
				double startPointDistance = Math.Sqrt(Math.Pow(lineDef.StartPoint.X - point.X, 2) + Math.Pow(lineDef.StartPoint.Y - point.Y, 2));
				double endPointDistance = Math.Sqrt(Math.Pow(lineDef.EndPoint.X - point.X, 2) + Math.Pow(lineDef.EndPoint.Y - point.Y, 2));
				return (startPointDistance <= newMaxDistance && endPointDistance <= newMaxDistance && distance <= maxDistance);
			}
			return false;
		}

		public Point GetLineCenterPoint()
		{
			LineDefinition lineDef = getLineDefinition();
			Point ptMiddle;
			// Height is half the vertical span, truncated. When it is non-zero, the center Y is
			// stepped that far from the end toward the start and X comes from the line equation;
			// e.g. start (0,0), end (10,20) gives height 10 and posY 20 - 10 = 10. A span under 2
			// pixels truncates to 0, so the other branch halves the X span instead; e.g. start
			// (0,5), end (40,5) gives posX 20.
			int height = (int)Math.Abs((lineDef.EndPoint.Y - lineDef.StartPoint.Y) / 2F);
			if (height != 0)
			{
                int posY;
				if (lineDef.EndPoint.Y > lineDef.StartPoint.Y)
				{
					posY = lineDef.EndPoint.Y - height;
				}
				else
				{
					posY = lineDef.EndPoint.Y + height;
				}
                ptMiddle = new Point((int)lineDef.GetXValue(posY), posY);
			}
			else
			{
                int posX = lineDef.StartPoint.X + (int)Math.Abs((lineDef.EndPoint.X - lineDef.StartPoint.X) / 2F);
				ptMiddle = new Point(posX, (int)lineDef.GetYValue(posX));
			}
            return ptMiddle;
		}

		/// <summary>
		/// The same box DrawText fills, before rotation: it starts 2 pixels right of the start
		/// point and is ChordLength - 10 wide and getTextHeight tall. It is paired with the line
		/// angle so callers can rotate it.
		/// </summary>
		public AngleRectangleInfo GetTextClipRectangleInfo()
		{
			LineDefinition lineDef = getLineDefinition();

			RectangleF rect = new RectangleF(new PointF(lineDef.StartPoint.X + 2, (float)lineDef.StartPoint.Y),
				new SizeF(Convert.ToSingle(lineDef.ChordLength) - 10, (float)getTextHeight()));

			return new AngleRectangleInfo(rect, lineDef.Angle);
		}

		/// <summary>
		/// Hides only the label until ResumeDrawingText is called; both methods repaint right away.
		/// </summary>
		public void SuspendDrawingText()
		{
			doDrawText = false;
			InvalidateParentControl();
		}

		public void ResumeDrawingText()
		{
			doDrawText = true;
			InvalidateParentControl();
		}

		public bool DoesLineIntersectWithRectangle(Rectangle rect)
		{
			bool doesIntersect = false;

			// Returns false when an end is missing, unless DrawNullObjects allows drawing such
			// connectors.
			if ((startObject != null && endObject != null) || DrawNullObjects)
			{
				PointF[] points = GetLinePoints();
				// Tests each consecutive pair of points as its own segment, so subclasses that
				// return bent paths from GetLinePoints are covered. The loop stops at the first
				// hit, and points are rounded to integers for LineDefinition.
				for (int ptIndex = 0; ptIndex < (points.Length-1) && !doesIntersect; ptIndex++)
				{
					Point startPoint = new Point(Convert.ToInt32(points[ptIndex].X), Convert.ToInt32(points[ptIndex].Y));
					Point endPoint = new Point(Convert.ToInt32(points[ptIndex + 1].X), Convert.ToInt32(points[ptIndex + 1].Y));

					LineDefinition lineDef = new LineDefinition(startPoint, endPoint);
					doesIntersect |= lineDef.Intersects(rect);
				}
			}
			return doesIntersect;
		}

		/// <summary>
		/// The default handles no keys and reports false; subclasses may override it.
		/// </summary>
		public virtual bool HandleKeyDown(Keys keyCode, Keys modifier)
		{
			return false;
		}

		public PointF[] GetLinePoints()
		{
			return GetLinePoints(getStartPoint(), getEndPoint());
		}

		/// <summary>
		/// The base shape is a straight two-point line. Subclasses may return more points for a
		/// bent path, which DoesLineIntersectWithRectangle then follows.
		/// </summary>
		public virtual PointF[] GetLinePoints(Point startPoint, Point endPoint)
		{
			List<PointF> points = new List<PointF>();
			points.Add(new PointF(startPoint.X, startPoint.Y));
			points.Add(new PointF(endPoint.X, endPoint.Y));

			return points.ToArray();
		}

		private Point getEndPoint()
		{
			Point ptEnd;
			// With no end object, the end point lies 20 pixels right of the start object's right
			// edge, at its vertical middle rounded up. E.g. X 100, Width 50, Y 10, Height 15 give
			// (170, 18).
			if (endObject == null)
			{
				ptEnd = new Point(startObject.X + startObject.Width + 20, (int)Math.Ceiling(startObject.Y + startObject.Height / 2D));
			}
			else
			{
				ptEnd = endObject.GetBestConnectorPoint(startObject, this);
			}
			return ptEnd;
		}

		private Point getStartPoint()
		{
			// if we have a null start point, we are assuming a start point is out to the left of the end point some distance
			Point ptStart;

			// X is 0 and Y is the end object's vertical middle rounded up, as in getEndPoint.
			if (startObject == null)
			{
				ptStart = new Point(0, (int)Math.Ceiling(endObject.Y + endObject.Height / 2D));
			}
			else
			{
				ptStart = startObject.GetBestConnectorPoint(endObject, this);
			}
			return ptStart;
		}

		/// <summary>
		/// False by default, so DoDraw, DrawText and DoesLineIntersectWithRectangle skip connectors
		/// with a missing end. A subclass returning true must keep at least one end set, since each
		/// substitute point reads the other object.
		/// </summary>
		protected virtual bool DrawNullObjects
		{
			get { return false; }
		}

		protected override void DoDraw(Graphics graphics, Point location)
		{
			if ((startObject != null && endObject != null) || DrawNullObjects)
			{
				Point startPoint = getStartPoint();
				Point endPoint = getEndPoint();

				// The pen colour is BackColor, at half alpha for placeholder connections; dash
				// style and width come from the border settings.
				using (Pen pen = new Pen(getDrawingBackColor(), BorderWidth))
				{
					pen.DashStyle = BorderStyle;

					if (lineEndCap != null)
					{
						pen.EndCap = LineCap.Custom;

						using (GraphicsPath path = lineEndCap.GetLineEndCapPath())
						{
							// Filled caps pass the path as the fill path and outline caps as the
							// stroke path; GetOffset supplies the base inset along the line.
							if (lineEndCap.IsFilledIn())
							{
								pen.CustomEndCap = new CustomLineCap(path,null, LineCap.Custom, lineEndCap.GetOffset());
							}
							else
							{
								pen.CustomEndCap = new CustomLineCap(null,path, LineCap.Custom, lineEndCap.GetOffset());
							}
						}
					}
					// Anti-aliasing is switched on only for this line. The finally restores the
					// caller's modes, so later drawing on the shared Graphics is unaffected.
					SmoothingMode originalSmoothingMode = graphics.SmoothingMode;
					PixelOffsetMode originalPixelOffsetMode = graphics.PixelOffsetMode;
					graphics.SmoothingMode = SmoothingMode.AntiAlias;
					graphics.PixelOffsetMode = PixelOffsetMode.Default;
					try
					{
						DrawConnectorLine(graphics, pen, startPoint, endPoint);
					}
					finally
					{
						graphics.SmoothingMode = originalSmoothingMode;
						graphics.PixelOffsetMode = originalPixelOffsetMode;
					}

					// With no cap, CustomEndCap was never set, so it is only disposed when one
					// was assigned.
					if (lineEndCap != null)
					{
						pen.CustomEndCap.Dispose();
					}

					if (selected)
					{
						LineDefinition lineDef = getLineDefinition();
						// Selection handles are 7x7 squares centred on the start, the end and
						// GetLineCenterPoint; the offset of 3 puts the point in the middle pixel.
						Rectangle rect = new Rectangle(new Point(lineDef.StartPoint.X - 3, lineDef.StartPoint.Y - 3), new Size(7, 7));
						graphics.DrawRectangle(Pens.Black, rect);
						rect = new Rectangle(new Point(lineDef.EndPoint.X - 3, lineDef.EndPoint.Y - 3), new Size(7, 7));
						graphics.DrawRectangle(Pens.Black, rect);
						Point ptMiddle = GetLineCenterPoint();
						rect = new Rectangle(new Point(ptMiddle.X - 3, ptMiddle.Y - 3), new Size(7, 7));
						graphics.DrawRectangle(Pens.Black, rect);
					}
				}
			}
		}

		/// <summary>
		/// Override point for the line shape; the pen already carries colour, dash style and end
		/// cap.
		/// </summary>
		protected virtual void DrawConnectorLine(Graphics graphics, Pen pen, Point startPoint, Point endPoint)
		{
			graphics.DrawLine(pen, startPoint, endPoint);
		}

		protected override void DrawText(Graphics graphics, Point location)
		{
			if ((startObject != null && endObject != null) || DrawNullObjects)
			{
                if (doDrawText)
                {
                    using (StringFormat format = getTextFormat())
                    {
                        Matrix originalMatrix = graphics.Transform;
                        try
                        {
                            // The rotation is appended to a copy of the current transform and
                            // pivots on the start point shifted by location, so the text runs
                            // along the line. The finally puts the original transform back even if
                            // DrawString throws.
                            Matrix matrix = graphics.Transform.Clone();
                            LineDefinition lineDef = getLineDefinition();
                            float angle = Convert.ToSingle(lineDef.Angle);
                            Point ptRotate = new Point(lineDef.StartPoint.X + location.X, lineDef.StartPoint.Y + location.Y);
                            matrix.RotateAt(angle, ptRotate, MatrixOrder.Append);

                            // The box matches GetTextClipRectangleInfo; the StringFormat centres
                            // the text in it and ends cut text with an ellipsis.
                            int height = getTextHeight();

                            RectangleF rect = new RectangleF(new PointF(lineDef.StartPoint.X + 2, (float)lineDef.StartPoint.Y),
                                new SizeF(Convert.ToSingle(lineDef.ChordLength) - 10, height));
                            graphics.Transform = matrix;
                            TextRenderingHint originalRenderingHint = graphics.TextRenderingHint;
                            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                            try
                            {
                                using (Brush brush = new SolidBrush(getDrawingFontColor()))
                                {
                                    graphics.DrawString(Text, Font, brush, rect, format);
                                }
                            }
                            finally
                            {
                                graphics.TextRenderingHint = originalRenderingHint;
                            }
                        }
                        finally
                        {
                            graphics.Transform = originalMatrix;
                        }
                    }
                }
			}
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Makes a deep copy by serializing into memory and reading it back with the IFormatter
		/// from the service locator. The stream is closed even if either step throws.
		/// </summary>
		public object Clone()
		{
			object obj;
			MemoryStream memoryStream = new MemoryStream();
			try
			{
				IFormatter formatter = ServiceLocator.Current.GetInstance<IFormatter>();
				formatter.Serialize(memoryStream, this);
				memoryStream.Seek(0, SeekOrigin.Begin);
				obj = formatter.Deserialize(memoryStream);
			}
			finally
			{
				memoryStream.Close();
			}
            // The copy is detached from its diagram by clearing DiagramInformation.
            Connector clone = obj as Connector;
            if (clone != null)
            {
                clone.DiagramInformation = null;
            }
			return obj;
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// Placeholder connections draw their text at alpha 128, about half opacity, keeping the
		/// RGB of FontColor.
		/// </summary>
		private Color getDrawingFontColor()
		{
			if (!IsConnectedToPlaceHolder)
				return FontColor;
			return Color.FromArgb(128, FontColor);
		}

		/// <summary>
		/// Rebuilt on every call from the current end points, so moving an object changes every
		/// geometry result at once.
		/// </summary>
		private LineDefinition getLineDefinition()
		{
			Point ptStart = getStartPoint();
			Point ptEnd = getEndPoint();

			return new LineDefinition(ptStart, ptEnd);
		}

		private Color getDrawingBackColor()
		{
			if (!IsConnectedToPlaceHolder)
				return BackColor;
			return Color.FromArgb(128, BackColor);
		}

		/// <summary>
		/// Height of one line of text ("W"), measured at the text box width with the same format,
		/// with a floor of 20 pixels. E.g. a measured 14.2 becomes 20, and 23.7 becomes 23 after
		/// truncation.
		/// </summary>
		private int getTextHeight()
		{
			int height;
			using (Graphics graphics = GetGraphics())
			{
				SizeF textSize = graphics.MeasureString("W", Font, (int)getLineDefinition().ChordLength - 10, getTextFormat());
				if (textSize.Height < 20f)
				{
					textSize.Height = 20f;
				}
				height = (int)textSize.Height;
			}
			return height;
		}

		/// <summary>
		/// A new instance on each call. LineLimit shows only lines that fit completely, and
		/// EllipsisCharacter trims text that does not fit.
		/// </summary>
		private StringFormat getTextFormat()
		{
			return new StringFormat()
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center,
				Trimming = StringTrimming.EllipsisCharacter,
				FormatFlags = StringFormatFlags.LineLimit
			};
		}

		#endregion
	}
}
