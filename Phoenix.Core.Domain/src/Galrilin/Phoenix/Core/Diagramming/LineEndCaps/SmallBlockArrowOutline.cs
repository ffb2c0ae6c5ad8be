/*
 * Uses the same triangle as SmallBlockArrow but unfilled, with ordering index 3. Its offset of 4
 * equals the triangle's depth.
 */
using System.Drawing.Drawing2D;

namespace Galrilin.Phoenix.Core.Diagramming.LineEndCaps
{
    [System.Serializable]
    public class SmallBlockArrowOutline : SmallBlockArrow
    {
        public SmallBlockArrowOutline() { }

        public override int GetOrderIndex()
        {
            return 3;
        }

        public override bool IsFilledIn()
        {
            return false;
        }

        public override int GetOffset()
        {
            return 4;
        }
    }
}
