/*
 * Data file settings: column indexes to ignore, a missing-value placeholder, a units-line flag and
 * a list of per-column descriptions.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Data
{
    public interface IDataFileProperties
    {
        IList<int> ColumnsToIgnore { get; }

        string MissingValuePlaceholder { get; set; }

        bool UnitsLine { get; set; }

        IList<IDataFileColumn> DataFileColumns { get; }
    }
}
