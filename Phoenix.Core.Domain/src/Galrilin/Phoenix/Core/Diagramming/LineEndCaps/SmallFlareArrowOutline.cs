/*
 * Draws SmallFlareArrow's outline unfilled, with ordering index 1. Its offset of 3 equals the
 * depth of the notch at (0,-3).
 */
using System.Drawing.Drawing2D;

namespace Galrilin.Phoenix.Core.Diagramming.LineEndCaps
{
    [System.Serializable]
    public class SmallFlareArrowOutline : SmallFlareArrow
    {
        public SmallFlareArrowOutline() { }

        public override int GetOrderIndex()
        {
            return 1;
        }

        public override bool IsFilledIn()
        {
            return false;
        }

        public override int GetOffset()
        {
            return 3;
        }
    }
}
