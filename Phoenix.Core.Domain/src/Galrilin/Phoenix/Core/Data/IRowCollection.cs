/*
 * A list of rows that can also remove rows from a start row to an end row in one call.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Data
{
    public interface IRowCollection : IList<IRow>
    {
        void RemoveRows(int startRow, int endRow);
    }
}
