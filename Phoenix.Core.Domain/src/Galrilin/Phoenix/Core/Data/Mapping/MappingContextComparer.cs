/*
 * Non-generic IComparer that orders IMappingContext objects by their own CompareTo.
 */
using System;
using System.Collections;

namespace Galrilin.Phoenix.Core.Data.Mapping
{
    public class MappingContextComparer : IComparer
    {
        public MappingContextComparer()
        {
        }

        public int Compare(object object1, object object2)
        {
            IMappingContext objectAsContext1 = object1 as IMappingContext;
            IMappingContext objectAsContext2 = object2 as IMappingContext;
            if (objectAsContext1 != null && objectAsContext2 != null)
            {
                // The arguments are swapped, so sorting yields descending order; if either
                // argument is null or not an IMappingContext, the pair counts as equal.
                return objectAsContext2.CompareTo(objectAsContext1);
            }
            return 0;
        }
    }
}
