/*
 * Defines a filled flared arrow. The path runs from a notch at (0,-5) to the barb at (5,-7), to
 * the tip at the origin, to the barb at (-5,-7), and back to the notch, which makes the back
 * concave. Ordering index 4.
 */
using System.Drawing.Drawing2D;

namespace Galrilin.Phoenix.Core.Diagramming.LineEndCaps
{
    [System.Serializable]
    public class LargeFlareArrow : LineEndCap
    {
        public LargeFlareArrow() { }

        public override int GetOrderIndex()
        {
            return 4;
        }

        public override GraphicsPath GetLineEndCapPath()
        {
            var path = new GraphicsPath();
            path.AddLine( 0, -5,  5, -7);
            path.AddLine( 5, -7,  0,  0);
            path.AddLine( 0,  0, -5, -7);
            path.AddLine(-5, -7,  0, -5);
            return path;
        }
    }
}
