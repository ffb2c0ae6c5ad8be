using System;
using System.Collections.Generic;
using System.Linq;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Collections.Sorting.Smartsort
{
    /// <summary>
    /// A wrapper for SmartsortComparer that makes it easier to use with INamable objects
    /// 
    /// Example usage:
    /// 
    /// <code>
    /// Column c;
    /// List<Smartsort.SmartsortKey> sortKeys = Smartsort.GetSmartsortKeys(c.Values, ShowEmpty, IncludeSymbolsFirst, IncludeZeroFirst, false);
    /// List<Column> columns = c.Section.Columns.ToList();
    /// columns.Sort(new Galrilin.Phoenix.Core.Collections.Sorting.Smartsort.SmartsortINameableComparer(sortKeys));
    /// </code>
    /// </summary>
    public class SmartsortINameableComparer : IComparer<INameable>
    {
        /// <summary>
        /// All key-based ordering is done by this inner comparer.
        /// </summary>
        readonly SmartsortComparer comp;

        public SmartsortINameableComparer(List<SmartsortKey> keys)
        {
            comp = new SmartsortComparer(keys);
        }

        /// <summary>
        /// Items are ordered only by their Name strings, using the keys passed to the constructor.
        /// </summary>
        public int Compare(INameable x, INameable y)
        {
            return comp.Compare(x.Name, y.Name);
        }
    }
}
