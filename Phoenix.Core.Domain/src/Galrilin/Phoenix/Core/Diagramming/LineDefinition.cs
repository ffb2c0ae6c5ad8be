/*
 * Describes a segment between two points whose StartPoint is the leftmost point, or the one with
 * the smaller Y on a vertical segment. Because of this, slope, intercept, angle and length do not
 * depend on the order in which the points were given. Segment intersection uses orientation tests;
 * rectangle intersection tests the segment against all four edges.
 */
using System;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Diagramming
{
	public class LineDefinition
	{
		private Point point1;

		private Point point2;

		public LineDefinition(Point point1, Point point2)
		{
			this.point1 = point1;
			this.point2 = point2;
		}

		public Point StartPoint
		{
			get
			{
				// For example, (10,5) and (2,8) start at (2,8), and a vertical segment from (4,9)
				// to (4,1) starts at (4,1).
				if (point1.X != point2.X)
				{
					return point1.X < point2.X ? point1 : point2;
				}
				return point1.Y < point2.Y ? point1 : point2;
			}
		}

		public Point EndPoint
		{
			// When both points are equal, StartPoint and EndPoint are the same point.
			get { return point1 == StartPoint ? point2 : point1; }
		}

		public double Angle
		{
			get { return getAngle(StartPoint, EndPoint); }
		}

		public double Slope
		{
			get { return getSlope(StartPoint, EndPoint); }
		}

		public double Intercept
		{
			get { return getIntersect(StartPoint, EndPoint); }
		}

		public double ChordLength
		{
			get { return getChordLength(StartPoint, EndPoint); }
		}

		/// <summary>
		/// A vertical segment returns its X. A horizontal one returns 0 rather than a solved x.
		/// Otherwise x = (y - b)/m, so with m=2 and b=1, y=9 gives 4.
		/// </summary>
		public double GetXValue(int y)
		{
			double slope = Slope;
			if (Double.IsInfinity(slope) || Double.IsNegativeInfinity(slope))
			{
				return point1.X;
			}
			if (slope == 0)
			{
				return 0;
			}
			return (y - Intercept) / (slope);
		}

		/// <summary>
		/// For a vertical segment, Slope is infinite, so the result is not finite.
		/// </summary>
		public double GetYValue(int x)
		{
			return (x * Slope) + Intercept;
		}

		/// <summary>
		/// True when the segment crosses any edge. A segment lying wholly inside the rectangle
		/// crosses no edge and gives false.
		/// </summary>
		public virtual bool Intersects(Rectangle rect)
		{
			var topLine = new LineDefinition(new Point(rect.X, rect.Y),
				new Point(rect.X + rect.Width, rect.Y));
			var bottomLine = new LineDefinition(new Point(rect.X, rect.Y + rect.Height),
				new Point(rect.X + rect.Width, rect.Y + rect.Height));
			var leftLine = new LineDefinition(new Point(rect.X, rect.Y),
				new Point(rect.X, rect.Y + rect.Height));
			var rightLine = new LineDefinition(new Point(rect.X + rect.Width, rect.Y),
				new Point(rect.X + rect.Width, rect.Y + rect.Height));
			return (Intersects(topLine) || Intersects(rightLine) || Intersects(bottomLine) ||
				Intersects(leftLine));
		}

		/// <summary>
		/// Equal slopes return false without testing, so overlapping collinear segments, including
		/// two vertical ones (both +Infinity), count as not intersecting.
		/// </summary>
		public virtual bool Intersects(LineDefinition line)
		{
			bool returnValue = false;
			if (line.Slope != Slope)
			{
				returnValue = intersect(this, line);
			}
			return returnValue;
		}

		/// <summary>
		/// Compares the two products of the cross product of p1→p2 and p2→p3; ties count as true.
		/// With p1=(0,0) and p2=(2,0), p3=(2,2) gives 0 ≥ 4, which is false, and p3=(2,-2) gives 0
		/// ≥ -4, which is true.
		/// </summary>
		private bool ccw(Point p1, Point p2, Point p3)
		{
			var p12 = p2.X - p1.X;
			var p13 = p3.Y - p2.Y;
			var p23 = p3.X - p2.X;
			var p32 = p2.Y - p1.Y;
			return (p32 * p23 >= p13 * p12);
		}

		/// <summary>
		/// Returns true if the line segment 'line1' and 'line2' intersect.
		/// </summary>
		private bool intersect(LineDefinition line1, LineDefinition line2)
		{
			// Two segments cross when each one's endpoints fall on opposite sides of the other.
			return (ccw(line1.StartPoint, line1.EndPoint, line2.StartPoint) != ccw(line1.StartPoint, line1.EndPoint, line2.EndPoint)) &&
				(ccw(line2.StartPoint, line2.EndPoint, line1.StartPoint) != ccw(line2.StartPoint, line2.EndPoint, line1.EndPoint));
		}

		private double getIntersect(Point startPoint, Point endPoint)
		{
			// This is b in y = mx + b, taken from the start point: b = y0 - m·x0.
			return startPoint.Y - (getSlope(startPoint, endPoint) * startPoint.X);
		}

		private double getSlope(Point startPoint, Point endPoint)
		{
			// Float division turns a vertical segment into +Infinity instead of throwing
			// DivideByZeroException; the precision is that of a float.
			return (float)(endPoint.Y - startPoint.Y) / (float)(endPoint.X - startPoint.X);
		}

		private double getChordLength(Point startPoint, Point endPoint)
		{
			return Math.Sqrt((Math.Pow((startPoint.X - endPoint.X), 2)) + (Math.Pow((startPoint.Y - endPoint.Y), 2)));
		}

		/// <summary>
		/// Gives the angle in degrees from the arctangent of the slope, in (-90, 90), with a fixed
		/// 90 for a vertical segment. For example, (0,0) to (10,10) gives 45.
		/// </summary>
		private double getAngle(Point startPoint, Point endPoint)
		{
			const double multiplier = 180/Math.PI;
			double angle = 0;

			if ((endPoint.X - startPoint.X) == 0)
			{
				angle = 90;
			}
			else
			{
				angle = Math.Atan((float) (endPoint.Y - startPoint.Y)/
				                              (float) (endPoint.X - startPoint.X))*
				               multiplier;
			}

			return angle;
		}
	}
}
