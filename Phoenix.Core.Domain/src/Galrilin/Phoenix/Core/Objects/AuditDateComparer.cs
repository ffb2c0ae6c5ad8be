/*
 * Orders audit entries by entry date and time, with the non-generic overload casting its arguments
 * and delegating to the typed comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Galrilin.Phoenix.Core.Objects.Auditing;

namespace Galrilin.Phoenix.Core.Objects
{
    public class AuditDateComparer : IComparer<IAuditEntry>, IComparer
    {
        #region IComparer<IAuditEntry> Members

        public int Compare(IAuditEntry x, IAuditEntry y)
        {
            int compareResult = x.EntryDateTime.CompareTo(y.EntryDateTime);
            if(compareResult == 0)
            {
                // Equal timestamps fall back to OriginalIndex, so entries at one instant with
                // indexes 3 and 5 sort 3 first.
                return x.OriginalIndex.CompareTo(y.OriginalIndex);
            }
            else
            {
                return compareResult;
            }
        }
        #endregion

        #region IComparer Members

        public int Compare(object x, object y)
        {
            return Compare((IAuditEntry)x, (IAuditEntry)y);
        }

        #endregion
    }
}
