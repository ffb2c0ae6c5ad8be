/*
 * Draws LargeFlareArrow's outline unfilled, with ordering index 5. Its offset of 5 equals the
 * depth of the notch at (0,-5).
 */
using System.Drawing.Drawing2D;

namespace Galrilin.Phoenix.Core.Diagramming.LineEndCaps
{
    [System.Serializable]
    public class LargeFlareArrowOutline : LargeFlareArrow
    {
        public LargeFlareArrowOutline() { }

        public override int GetOrderIndex()
        {
            return 5;
        }

        public override bool IsFilledIn()
        {
            return false;
        }

        public override int GetOffset()
        {
            return 5;
        }
    }
}
