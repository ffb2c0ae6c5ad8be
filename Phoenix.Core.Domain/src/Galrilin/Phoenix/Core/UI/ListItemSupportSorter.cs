using System.Collections;
using System.Text.RegularExpressions;

namespace Galrilin.Phoenix.Core.UI
{
    /// <summary>
    /// Orders items whose captions start with "Step N" by N as a number, so "Step 2" comes before
    /// "Step 10". Ties and all other captions fall back to ordinal-culture string comparison.
    /// </summary>
    class ListItemSupportSorter : IComparer
    {
        private const string stepPattern = @"^Step (\d+)";

        public int Compare(object x, object y)
        {
            // A null item or null caption sorts as an empty caption. A non-IListItemSupport object
            // throws InvalidCastException.
            string xCaption = ((IListItemSupport)x)?.Caption ?? string.Empty;
            string yCaption = ((IListItemSupport)y)?.Caption ?? string.Empty;
            MatchCollection xMatches = Regex.Matches(xCaption, stepPattern);
            MatchCollection yMatches = Regex.Matches(yCaption, stepPattern);

            if (yMatches.Count > 0 && xMatches.Count > 0)
            {
                // \d+ needs at least one digit, so a caption without a step number falls back to
                // string comparison. A very long digit run overflows.
                int xStep = int.Parse(xMatches[0].Groups[1].Value);
                int yStep = int.Parse(yMatches[0].Groups[1].Value);
                if (xStep == yStep)
                {
                    return string.Compare(xCaption, yCaption);
                }
                // The subtraction is safe here because both values come from parsed non-negative
                // ints.
                return xStep - yStep;
            }
            return string.Compare(xCaption, yCaption);
        }
    }
}
