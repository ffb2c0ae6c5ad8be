using System;
using System.Collections.Generic;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Diagramming
{
    /// <summary>
    /// Orders rectangles by their top-left corner alone, ignoring size.
    /// </summary>
    public class RectangleComparer : IComparer<Rectangle>
    {
        public RectangleComparer() { }

        public int Compare(Rectangle firstRectangle, Rectangle secondRectangle)
        {
            var retVal = 0;
            // Equal corners compare as 0. A corner strictly above and to the left gives -1; one
            // strictly below and to the right gives 1. In any other case Y decides first and then
            // X, so (5,10) against (8,3) gives 1 because 10 > 3.
            if ((firstRectangle.X == secondRectangle.X) && (firstRectangle.Y == secondRectangle.Y))
            {
                retVal = 0;
            }
            else
                if ((firstRectangle.X < secondRectangle.X) && (firstRectangle.Y < secondRectangle.Y))
            {
                retVal = -1;
            }
            else
                if ((firstRectangle.X > secondRectangle.X) && (firstRectangle.Y > secondRectangle.Y))
            {
                retVal = 1;
            }
            else
                if (firstRectangle.Y != secondRectangle.Y)
            {
                retVal = firstRectangle.Y.CompareTo(secondRectangle.Y);
            }
            else
                retVal = firstRectangle.X.CompareTo(secondRectangle.X);

            return retVal;
        }
    }
}
