/*
 * Read-only pair of a rectangle and a rotation angle, which Connector returns so callers can test
 * hits against its rotated text area.
 */
using System.Drawing;

namespace Galrilin.Phoenix.Core.Diagramming
{
	public struct AngleRectangleInfo
	{
		private RectangleF rectangle;
		private double angle;

		public AngleRectangleInfo(RectangleF rectangle, double angle)
		{
			this.rectangle = rectangle;
			this.angle = angle;
		}

		public RectangleF Rectangle
		{
			get { return rectangle; }
		}

		public double Angle
		{
			get { return angle; }
		}
	}
}
