/*
 * Holds four corner points in order around a rectangle; MathUtils.RotateRectangle fills them, and
 * IsPointInsideRectangle walks the edges through the indexer.
 */
using System;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Utils
{
    public struct RotatedRectangle
    {
        public Point Point1;
        public Point Point2;
        public Point Point3;
        public Point Point4;

        /// <summary>
        /// Zero-based: 0 gives Point1 and 3 gives Point4, and any other index throws, so callers
        /// wrap their index with % 4.
        /// </summary>
        public Point this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return Point1;
                    case 1:
                        return Point2;
                    case 2:
                        return Point3;
                    case 3:
                        return Point4;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }
    }
}
