namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// One sort entry, pairing a column name with the value it currently holds in the plot.
    /// </summary>
    public interface IChartSort
    { 
        /// <summary>
        /// Gets the name of the sorted column.
        /// </summary>
        string SortVariableName { get; }

        /// <summary>
        /// Gets the value being temporarily held in the plot.
        /// </summary>
        object Value { get; }
    }
}
