/*
 * Defines a filled triangular end cap with its tip at the origin and its base at y=-4, running
 * from x=-3 to 3. Ordering index 2.
 */
using System.Drawing.Drawing2D;

namespace Galrilin.Phoenix.Core.Diagramming.LineEndCaps
{
    [System.Serializable]
    public class SmallBlockArrow : LineEndCap
    {
        public SmallBlockArrow() { }

        public override int GetOrderIndex()
        {
            return 2;
        }

        public override GraphicsPath GetLineEndCapPath()
        {
            var path = new GraphicsPath();
            path.AddLine(+3, -4,  0, +0);
            path.AddLine( 0, +0, -3, -4);
            path.AddLine(-3, -4, +3, -4);
            return path;
        }
    }
}
