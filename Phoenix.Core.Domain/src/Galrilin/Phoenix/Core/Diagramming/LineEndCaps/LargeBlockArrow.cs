/*
 * Defines a filled triangular end cap with its tip at the origin and its base at y=-7, running
 * from x=-5 to 5. Its ordering index of 6 puts it after the small caps and the large flared ones.
 */
using System.Drawing.Drawing2D;

namespace Galrilin.Phoenix.Core.Diagramming.LineEndCaps
{
    [System.Serializable]
    public class LargeBlockArrow : LineEndCap
    {
        public LargeBlockArrow() { }

        public override int GetOrderIndex()
        {
            return 6;
        }

        public override GraphicsPath GetLineEndCapPath()
        {
            var path = new GraphicsPath();
            path.AddLine(+5, -7,  0, +0);
            path.AddLine( 0, +0, -5, -7);
            path.AddLine(-5, -7, +5, -7);
            return path;
        }
    }
}
