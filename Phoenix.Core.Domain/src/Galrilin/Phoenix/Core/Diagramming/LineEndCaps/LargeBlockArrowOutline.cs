/*
 * Uses the same triangle as LargeBlockArrow but unfilled, with ordering index 7. Its offset of 7
 * equals the triangle's depth of seven units.
 */
using System.Drawing.Drawing2D;

namespace Galrilin.Phoenix.Core.Diagramming.LineEndCaps
{
    [System.Serializable]
    public class LargeBlockArrowOutline : LargeBlockArrow
    {
        public LargeBlockArrowOutline() { }

        public override int GetOrderIndex()
        {
            return 7;
        }

        public override bool IsFilledIn()
        {
            return false;
        }

        public override int GetOffset()
        {
            return 7;
        }
    }
}
