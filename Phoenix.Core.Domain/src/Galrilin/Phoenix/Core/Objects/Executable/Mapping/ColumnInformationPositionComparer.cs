/*
 * Orders column information objects by ColumnPosition in ascending order, for both generic and
 * non-generic sorting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Context;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    public class ColumnInformationPositionComparer : IComparer<IColumnInformation>, IComparer
    {
        #region IComparer<IColumnInformation> Members

        public int Compare(IColumnInformation x, IColumnInformation y)
        {
            return x.ColumnPosition.CompareTo(y.ColumnPosition);
        }

        #endregion

        #region IComparer Members

        public int Compare(object x, object y)
        {
            // Casts both arguments and delegates, so an argument of another type throws
            // InvalidCastException.
            return Compare((IColumnInformation)x, (IColumnInformation)y);
        }

        #endregion
    }
}
