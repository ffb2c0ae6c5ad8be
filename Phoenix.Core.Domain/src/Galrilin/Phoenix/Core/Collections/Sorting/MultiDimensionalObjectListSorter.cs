using System;
using System.Collections;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Collections.Sorting
{
    /// <summary>
    /// This IComparer implementation is used to compare two lists of objects.  
    /// It can be used to sort a dimension of a table where each value in the dimension is a list.
    /// The two lists are stepped through member by member, and each pair of members is compared
    /// with a NaturalSortComparer until a difference is found.
    /// </summary>
    public class MultiDimensionalObjectListSorter: IComparer<IList<object>>, IComparer<List<object>>
    {
        /// <summary>
        /// Held here so the getter and the nested comparer can be kept in step.
        /// </summary>
        private SortDirection direction = new SortDirection();

        private List<object> temp = new List<object>();

        private NaturalSortComparer naturalComparer = new NaturalSortComparer();

        public MultiDimensionalObjectListSorter()
        {
        }

        /// <summary>
        /// The setter also passes the value to the inner natural comparer, so both always use the
        /// same direction.
        /// </summary>
        public SortDirection SortDirection
        {
            get { return direction; }
            set
            {
                direction = value;
                // Member comparisons go through the natural comparer, so it has to see the same
                // direction as this sorter.
                naturalComparer.SortDirection = value;
            }
        }

        /// <summary>
        /// Compares two lists member by member. Null and DBNull members sort first.
        /// If SortDirection is None, non-null lists are considered equal.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(IList<object> x, IList<object> y)
        {
            int retVal = 0;

            // A null list sorts before any non-null list. Two null lists are equal.
            if (x == null)
            {
                if (y == null)
                {
                    // If x is null and y is null, they're
                    // equal. 
                    retVal = 0;
                }
                else
                {
                    // If x is null and y is not null, y
                    // is greater.
                    retVal = -1;
                }
            }
            else
            {
                // If x is not null...
                //
                if (y == null)
                    // ...and y is null, x is greater.
                {
                    retVal= 1;
                }
                else if (this.SortDirection != SortDirection.None)
                {
                        // ...and y is not null, iterate through each member of the lists...
                        int i;
                        // Stops at the first member pair that differs. The loop bound is taken
                        // from the shorter list.
                        for (i = 0; i < x.Count && i < y.Count && retVal==0; i++)
                        {
                            // Null and DBNull members count as equal to each other and sort before
                            // any value.
                            if ( (x[i] == null || Convert.IsDBNull(x[i])) )
                            {
                                // ...if x[i] is null and y[i] is not,
                                // we return a -1.
                                if ((y[i] == null || Convert.IsDBNull(y[i])))
                                {
                                    continue;
                                }
                                else
                                {
                                    retVal = -1;
                                    break;
                                }
                            }
                            else if ( (y[i] == null || Convert.IsDBNull(y[i])) )
                            {
                                // ...if only y[i] is null, return 1 here.
                                retVal = 1;
                                break;
                            }
                            else
                            {
                                // On a difference, the result is returned at once, so the
                                // descending flip below is skipped for it.
                                retVal = naturalComparer.Compare(x[i], y[i]);
                                if (retVal != 0)
                                    return retVal;
                            }
                        }
                        // A list that matches the start of a longer list sorts first.
                        if (retVal == 0)
                            retVal = x.Count.CompareTo(y.Count);
                } //end else if we can sort the data
            } //end else if the first list (x) was not null

            // Results that reach this point are reversed here for a descending sort. This includes
            // results decided by null lists or null members.
            if (this.SortDirection == SortDirection.Descending)
                retVal *= -1;

            return retVal;
        }

        /// <summary>
        /// Lets the same logic serve List&lt;object&gt; callers through the IList&lt;object&gt;
        /// overload.
        /// </summary>
        public int Compare(List<object> x, List<object> y)
        {
            return Compare(x as IList<object>, y as IList<object>);
        }
    }
}
