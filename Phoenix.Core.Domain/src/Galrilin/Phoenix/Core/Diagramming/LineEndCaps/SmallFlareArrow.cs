/*
 * Defines a filled flared arrow with its tip at the origin, barbs at (±3,-4) and a notch at
 * (0,-3); the path runs notch, right barb, tip, left barb and back to the notch. Its ordering
 * index of 0 makes it sort first.
 */
using System.Drawing.Drawing2D;

namespace Galrilin.Phoenix.Core.Diagramming.LineEndCaps
{
    [System.Serializable]
    public class SmallFlareArrow : LineEndCap
    {
        public SmallFlareArrow() { }

        public override int GetOrderIndex()
        {
            return 0;
        }

        public override GraphicsPath GetLineEndCapPath()
        {
            var path = new GraphicsPath();
            path.AddLine( 0, -3,  3, -4);
            path.AddLine( 3, -4,  0,  0);
            path.AddLine( 0,  0, -3, -4);
            path.AddLine(-3, -4,  0, -3);
            return path;
        }
    }
}
