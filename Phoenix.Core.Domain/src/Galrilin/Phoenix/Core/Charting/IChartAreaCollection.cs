using System.Collections;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Charting
{
    /// <summary>
    /// A collection of chart areas on a chart.
    /// </summary>
    public interface IChartAreaCollection : ICollection, IList
    {
        /// <summary>
        /// Get an IChartArea instance in the collection by index.
        /// </summary>
        /// <param name="index">The 0-based index of the chart area.</param>
        /// <returns>An IChartArea instance.</returns>
        new IChartArea this[int index] { get; set; }



        /// <summary>
        /// Add a new instance of the IChartArea to the collection.
        /// </summary>
        /// <param name="value">The chart area to add to the collection.</param>
        /// <returns>The 0-base index that the chart area was inserted at.</returns>
        int Add(IChartArea value);

        /// <summary>
        /// Search the chart area collection for a specified instance and returns its 0-based index if found.
        /// </summary>
        /// <param name="value">The chart area to search for.</param>
        /// <returns>The 0-based index of the chart area. Returns -1 if the chart area is not found.</returns>
        int IndexOf(IChartArea value);

        /// <summary>
        ///  Inserts a specified instance of the IChartArea type into the collection at the specified index.
        /// </summary>
        /// <param name="index">The 0-based index to insert the chart area.</param>
        /// <param name="value">The chart area to insert into the collection.</param>
        void Insert(int index, IChartArea value);

        /// <summary>
        /// Remove a specified instance of the IChartArea type from the collection at the specified index.
        /// </summary>
        /// <param name="value">The chart area to remove from the collection.</param>
        void Remove(IChartArea value);

        /// <summary>
        /// Determine whether the specified IChartArea instance is in the collection.
        /// </summary>
        /// <param name="value">The chart area to search for.</param>
        /// <returns>Returns true if the chart area is in the collection, and false if not.</returns>
        bool Contains(IChartArea value);
    }
}
