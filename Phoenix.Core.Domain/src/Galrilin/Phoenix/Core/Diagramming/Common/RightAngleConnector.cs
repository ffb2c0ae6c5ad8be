/*
 * Routes a connector between two diagram objects as a polyline of horizontal and vertical
 * segments. GetLinePoints works out which side of each object an end point lies on. It then picks
 * a straight line, a three-segment route through the midpoint, a single-corner route, or a detour
 * that leaves and re-enters on the same side. DrawConnectorLine passes the resulting points to the
 * overridable DrawLines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Galrilin.Phoenix.Core.Diagramming.Common
{
    [Serializable()]
    public class RightAngleConnector : Connector
    {
        #region BaseConnector methods and properties
        public RightAngleConnector() :
            base()
        {
        }

        protected RightAngleConnector(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override PointF[] GetLinePoints(Point startPoint, Point endPoint)
        {
            List<PointF> points = new List<PointF>();

            // if one point is on the left side and the other is on the right side
            // then we'll draw a line horizontal, vertical, horizontal.
            // otherwise, if the start point is to the top and the ending point is to the bottom then we'll draw 
            // a line down from the top and right towards the ending point then further down to the bottom.
            // otherwise we'll draw lines around the same side or with a single corner.

            ConnectorPointSide startPointSide = StartObject == null ? ConnectorPointSide.Right : getConnectorPointSide(StartObject, startPoint);
            // An end with no attached object has no side to derive, so the start defaults to Right
            // and the end to Left, which routes a free end like a left-to-right link.
            ConnectorPointSide endPointSide = EndObject == null ? ConnectorPointSide.Left : getConnectorPointSide(EndObject, endPoint);

            // For facing left and right sides, the route is a straight line when the Y values
            // match. Otherwise it runs horizontal, vertical, horizontal, with the vertical run at
            // the midpoint. Example: start (10,20) and end (110,80) give middleX 60 and the points
            // (10,20), (60,20), (60,80), (110,80).
            if (startPointSide == ConnectorPointSide.Left && endPointSide == ConnectorPointSide.Right ||
                startPointSide == ConnectorPointSide.Right && endPointSide == ConnectorPointSide.Left)
            {
                if (startPoint.Y == endPoint.Y)
                {
                    // then we'll just draw one line 
                    points.AddRange(new PointF[] { startPoint, endPoint });
                }
                else
                {
                    // draw three lines - go horizotal, vertical, horizontal
                    float totalDistanceToEnd = endPoint.X - startPoint.X;
                    float halfOfTotalDistanceToEnd = totalDistanceToEnd / 2.0F;

                    float middleX = startPoint.X + halfOfTotalDistanceToEnd;

                    points.AddRange(new PointF[] { startPoint, new PointF(middleX, startPoint.Y), new PointF(middleX, endPoint.Y), endPoint });
                }
            }
            else if (startPointSide == ConnectorPointSide.Top && endPointSide == ConnectorPointSide.Bottom
                    || startPointSide == ConnectorPointSide.Bottom && endPointSide == ConnectorPointSide.Top)
            {
                // Facing top and bottom sides mirror that case: vertical, horizontal, vertical,
                // with the horizontal run at half the Y distance. For example, start (20,10) to
                // end (80,110) turns at y 60.
                if (startPoint.X == endPoint.X)
                {
                    // then we'll just draw a straight line
                    points.AddRange(new PointF[] { startPoint, endPoint });
                }
                else
                {
                    // draw three lines - go down, sideways, down
                    float totalDistanceToEnd = endPoint.Y - startPoint.Y;
                    float halfOfTotalDistanceToEnd = totalDistanceToEnd / 2.0F;

                    float middleY = startPoint.Y + halfOfTotalDistanceToEnd;

                    points.AddRange(new PointF[] { startPoint, new PointF(startPoint.X, middleY),
                                                   new PointF(endPoint.X, middleY), endPoint });
                }
            }
            else
            {
                // When both ends are on the same side the line needs an outward detour; otherwise
                // one corner is enough.
                if (startPointSide == endPointSide)
                {
                    points.AddRange(getConnectorPointsForSameSide(startPoint, endPoint, startPointSide));
                }
                else if (startPointSide == ConnectorPointSide.Top || startPointSide == ConnectorPointSide.Bottom)
                {
                    // Leaving from the top or bottom, the line goes vertically to the end's Y and
                    // then horizontally, so it leaves at right angles to its side.
                    points.AddRange(new PointF[] { startPoint, new PointF(startPoint.X, endPoint.Y), endPoint });
                }
                else if (startPointSide == ConnectorPointSide.Right || startPointSide == ConnectorPointSide.Left)
                {
                    // Leaving from the left or right, the line runs horizontally to the end's X
                    // first, then vertically.
                    points.AddRange(new PointF[] { startPoint, new PointF(endPoint.X, startPoint.Y), endPoint });
                }
            }

            return points.ToArray();
        }

        /// <summary>
        /// Draws the points from the base class's parameterless GetLinePoints through DrawLines, so
        /// a subclass can change the line styling by overriding DrawLines alone.
        /// </summary>
        protected override void DrawConnectorLine(Graphics graphics, Pen pen, Point startPoint, Point endPoint)
        {
            PointF[] points = GetLinePoints();

            DrawLines(graphics, pen, points);
        }

        /// <summary>
        /// Routine to draw lines. Override to draw brackets on lines or make them dashed.
        /// </summary>
        protected virtual void DrawLines(Graphics graphics, Pen pen, PointF[] points)
        {
            graphics.DrawLines(pen, points);
        }

        private void drawConnectorLineToSameSide(Graphics graphics, Pen pen, Point startPoint, Point endPoint, ConnectorPointSide startObjectSide)
        {
            int extraPointDistanceEachDirection = 16;

            if (startObjectSide == ConnectorPointSide.Left)
            {
                float x = 0;
                if (startPoint.X > endPoint.X)
                {
                    x = endPoint.X - extraPointDistanceEachDirection;
                }
                else
                {
                    x = startPoint.X - extraPointDistanceEachDirection;
                }

                // make sure the x isn't off screen
                if (x < 0)
                {
                    x = 0;
                }

                DrawLines(graphics, pen, new PointF[] { startPoint, new PointF(x, startPoint.Y),
                                                               new PointF(x, endPoint.Y), endPoint });
            }
            else if (startObjectSide == ConnectorPointSide.Right)
            {
                float x = 0;
                if (startPoint.X > endPoint.X)
                {
                    x = startPoint.X + extraPointDistanceEachDirection;
                }
                else
                {
                    x = endPoint.X + extraPointDistanceEachDirection;
                }

                DrawLines(graphics, pen, new PointF[] { startPoint, new PointF(x, startPoint.Y),
                                                               new PointF(x, endPoint.Y), endPoint });

            }
            else if (startObjectSide == ConnectorPointSide.Top)
            {
                float y = 0;
                if (startPoint.Y > endPoint.Y)
                {
                    y = endPoint.Y - extraPointDistanceEachDirection;
                }
                else
                {
                    y = startPoint.Y - extraPointDistanceEachDirection;
                }

                // make sure the x isn't off screen
                if (y < 0)
                {
                    y = 0;
                }

                DrawLines(graphics, pen, new PointF[] { startPoint, new PointF(startPoint.X, y),
                                                               new PointF(endPoint.X, y), endPoint });

            }
            else if (startObjectSide == ConnectorPointSide.Bottom)
            {
                float y = 0;
                if (startPoint.Y > endPoint.Y)
                {
                    y = startPoint.Y + extraPointDistanceEachDirection;
                }
                else
                {
                    y = endPoint.Y + extraPointDistanceEachDirection;
                }

                DrawLines(graphics, pen, new PointF[] { startPoint, new PointF(startPoint.X, y),
                                                               new PointF(endPoint.X, y), endPoint });
            }
        }

        /// <summary>
        /// Builds a four-point detour that steps 16 pixels beyond whichever end point lies further
        /// out on that side, so the middle segment clears both ends. Left and top detours are
        /// clamped at 0; right and bottom detours are not. Example, left side: start (50,10) and
        /// end (30,90) give x 14 and the points (50,10), (14,10), (14,90), (30,90). With start
        /// (10,10) the value -6 is clamped to 0.
        /// </summary>
        private PointF[] getConnectorPointsForSameSide(Point startPoint, Point endPoint, ConnectorPointSide startObjectSide)
        {
            List<PointF> points = new List<PointF>();

            int extraPointDistanceEachDirection = 16;

            if (startObjectSide == ConnectorPointSide.Left)
            {
                float x = 0;
                if (startPoint.X > endPoint.X)
                {
                    x = endPoint.X - extraPointDistanceEachDirection;
                }
                else
                {
                    x = startPoint.X - extraPointDistanceEachDirection;
                }

                // make sure the x isn't off screen
                if (x < 0)
                {
                    x = 0;
                }

                points.AddRange(new PointF[] { startPoint, new PointF(x, startPoint.Y),
                                               new PointF(x, endPoint.Y), endPoint });
            }
            else if (startObjectSide == ConnectorPointSide.Right)
            {
                float x = 0;
                if (startPoint.X > endPoint.X)
                {
                    x = startPoint.X + extraPointDistanceEachDirection;
                }
                else
                {
                    x = endPoint.X + extraPointDistanceEachDirection;
                }

                points.AddRange(new PointF[] { startPoint, new PointF(x, startPoint.Y),
                                               new PointF(x, endPoint.Y), endPoint });

            }
            else if (startObjectSide == ConnectorPointSide.Top)
            {
                float y = 0;
                if (startPoint.Y > endPoint.Y)
                {
                    y = endPoint.Y - extraPointDistanceEachDirection;
                }
                else
                {
                    y = startPoint.Y - extraPointDistanceEachDirection;
                }

                // make sure the x isn't off screen
                if (y < 0)
                {
                    y = 0;
                }

                points.AddRange(new PointF[] { startPoint, new PointF(startPoint.X, y),
                                               new PointF(endPoint.X, y), endPoint });

            }
            else if (startObjectSide == ConnectorPointSide.Bottom)
            {
                float y = 0;
                if (startPoint.Y > endPoint.Y)
                {
                    y = startPoint.Y + extraPointDistanceEachDirection;
                }
                else
                {
                    y = endPoint.Y + extraPointDistanceEachDirection;
                }

                points.AddRange(new PointF[] { startPoint, new PointF(startPoint.X, y),
                                               new PointF(endPoint.X, y), endPoint });
            }

            return points.ToArray();
        }

        /// <summary>
        /// Classifies the point by exact comparison with the edges of the object's client
        /// rectangle, tested in the order left, top, bottom, right. A corner on both the left and
        /// top edges counts as left, and a point on no edge also falls back to left.
        /// </summary>
        private ConnectorPointSide getConnectorPointSide(DiagramObject diagramObject, Point point)
        {
            ConnectorPointSide side = ConnectorPointSide.Left;
            Rectangle screenRectangle = diagramObject.ClientRectangle;

            if (screenRectangle.X == point.X)
            {
                side = ConnectorPointSide.Left;
            }
            else if (screenRectangle.Y == point.Y)
            {
                side = ConnectorPointSide.Top;
            }
            else if (screenRectangle.Bottom == point.Y)
            {
                side = ConnectorPointSide.Bottom;
            }
            else if (screenRectangle.Right == point.X)
            {
                side = ConnectorPointSide.Right;
            }

            return side;
        }
        #endregion
    }
}
