using Galrilin.Phoenix.Core.Objects;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Collections.Sorting.Smartsort
{
    /// <summary>
    /// Phoenix Object comparer for simple string comparisons, providing an array of SmartsortKeys in constructor.
    /// </summary>
    public class SmartsortIObjectNameComparer : IComparer<IObject>
    {
        private readonly SmartsortComparer comp;

        /// <summary>
        /// Constructor
        /// </summary>
        public SmartsortIObjectNameComparer(List<SmartsortKey> keys)
        {
            comp = new SmartsortComparer(keys);
        }

        /// <summary>
        /// Interface implementation.
        /// </summary>
        public int Compare(IObject x, IObject y)
        {
            return comp.Compare(x.Name, y.Name);
        }
    }

    /// <summary>
    /// Comparer for smartsorting.  Each string is broken into pieces using a list of Keys,
    /// and the pieces are then compared.
    /// </summary>
    public class SmartsortComparer : IComparer<string>
    {
        private MultiDimensionalObjectListSorter mdSorter = new MultiDimensionalObjectListSorter();

        /// <summary>
        /// Keys
        /// </summary>
        private List<SmartsortKey> Keys { get; set; }

        /// <summary>
        /// Constructor.  The order of keys array determines priority of sorting.
        /// </summary>
        public SmartsortComparer(List<SmartsortKey> keys)
        {
            Keys = keys;
        }

        /// <summary>
        /// Interface implementation.
        /// </summary>
        public int Compare(string x, string y)
        {
            // Each name is split into key-matched numeric pieces followed by the leftover text
            // pieces, and those lists are compared element by element.
            List<object> tx = breakupByKeys(x);
            List<object> ty = breakupByKeys(y);

            // If the number of components is different, sort based on number;
            // the one with fewer components comes last.
            if (tx.Count != ty.Count)
            {
                // A name split into more pieces sorts first. For example, 3 pieces against 2 gives
                // 2 - 3 = -1, so x comes before y.
                return ty.Count - tx.Count;
            }

            return mdSorter.Compare(tx, ty);
        }

        // break up string into components based on Keys, and return a List of evaluatable
        // List<object>
        private List<object> breakupByKeys(string s)
        {
            List<object> ret = new List<object>();
            // This holds the text not yet matched. Every key is tried against every piece, so
            // later keys also search the left and right remainders of earlier matches.
            List<object> current = new List<object>{s};
            
            foreach (SmartsortKey key in Keys)
            {
                List<object> newCurrent = new List<object>();

                foreach (string item in current)
                {
                    ItemParts ip = splitByKey(key, item);
                    // If a piece has no match, it is carried forward unchanged so that later keys
                    // can still look at it.
                    if (ip == null)
                    {
                        newCurrent.Add(item);
                    }
                    else
                    {
                        // Matched numbers are gathered in key order ahead of all text remainders.
                        // This puts key priority first in the comparison.
                        ret.Add(ip.Key);
                        newCurrent.Add(ip.LeftOfKey);
                        newCurrent.Add(ip.RightOfKey);
                    }
                }
                current = newCurrent;
            }
            List<object> retVal = new List<object>();
            retVal.AddRange(ret);
            retVal.AddRange(current);
            return retVal;
        }

        // Splits a string by a key, returning an object consisting
        // of LeftOfKey, the Key, and right of key.
        // if the item doesn't contain the key in it's entirety, then null is returned.
        private ItemParts splitByKey(SmartsortKey key, string s)
        {
            ItemParts ret = null;

            if (key.KeyType == SmartsortKeyType.Alphanumeric)
            {
                // Any Alphanumeric key throws as soon as it is reached, so each comparison using
                // such a key fails.
                throw new System.NotImplementedException("Alphanumeric not yet implemented");
            }
            else if (key.KeyType == SmartsortKeyType.Numeric)
            {
                string expr = makeRegexForNumericKeymatch(key);
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(s, expr);
                // The pattern has three capture groups, so a successful match yields 4 groups,
                // counting group 0. A failed match falls through to null.
                if (m.Groups.Count == 4)
                {
                    ret = new ItemParts();
                    ret.LeftOfKey = m.Groups[1].Value;
                    ret.Key = m.Groups[2].Value;
                    ret.RightOfKey = m.Groups[3].Value;    
                }
            }

            return ret;
        }

        private static string makeRegexForNumericKeymatch(SmartsortKey key)
        {
            // The greedy leading ".*" places the match at the last run of digits after
            // KeyExpression. Since the pattern is "\d+", only trailing digits are captured. With
            // key "v" and "av12b", the groups are "av", "12" and "b". KeyExpression is inserted as
            // raw regex text.
            return "(.*" + key.KeyExpression + ")(\\d+)(.*)";                
        }

        #region private classes
        private class ItemParts
        {
            public string LeftOfKey { get; set; }
            public string Key { get; set; }
            public string RightOfKey { get; set; }
        }
        #endregion

    }
    /// <summary>
    /// Encapsulation of a key for splitting of a string.
    /// </summary>
    public class SmartsortKey
    {
        /// <summary>
        /// KeyType (Alphanumeric or Numeric)
        /// </summary>
        public SmartsortKeyType KeyType { get; set; }

        /// <summary>
        /// The Key Expression (a regular expression) to split the string into components.
        /// </summary>
        public string KeyExpression { get; set; }
    }
}
