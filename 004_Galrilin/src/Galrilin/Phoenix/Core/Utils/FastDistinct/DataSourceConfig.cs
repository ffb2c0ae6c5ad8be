using System;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Utils.FastDistinct
{
    /// <summary>
    /// The row filters and key columns of one data source.
    /// </summary>
    public class DataSourceConfig<TColumn, TRow>
    {
        public List<Func<TRow, bool>> WorksheetExpressions { get; } = new List<Func<TRow, bool>>();

        public List<SourceColumn<TColumn>> Columns { get; set; } = new List<SourceColumn<TColumn>>();
    }
}
