/*
 * Orders two sequences lexicographically: they are walked in step, the first unequal element pair
 * decides the result through the element comparer, and a sequence that runs out first sorts
 * earlier.
 */
using System.Collections;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Collections.Sorting
{
    public class EnumerableComparer<T> : IComparer<IEnumerable<T>>
    {
        private IComparer<T> comp;

        public EnumerableComparer()
        {
            comp = Comparer<T>.Default;
        }

        public EnumerableComparer(IComparer<T> comparer)
        {
            comp = comparer;
        }

        public int Compare(IEnumerable<T> x, IEnumerable<T> y)
        {
            using (var enx = x.GetEnumerator())
            {
                using (var eny = y.GetEnumerator())
                {
                    for (;;)
                    {
                        var xd = enx.MoveNext();
                        // Both enumerators advance before either flag is checked, so equal-length
                        // sequences finish on the same step; for example, {1,2} against {1,2,3}
                        // returns -1 on the third step.
                        var yd = eny.MoveNext();

                        if (!(xd || yd))
                            return 0;

                        if (!xd)
                            return -1;

                        if (!yd)
                            return +1;

                        var temp = comp.Compare(enx.Current, eny.Current);
                        if (temp != 0)
                            return temp;
                    }
                }
            }
        }
    }
}
