/*
 * Event data describing a change of sort direction on one column. It holds the direction before
 * and after the change and the affected column's information, all read-only after construction.
 */
using System;
using Galrilin.Phoenix.Core.Collections;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    public class ContextSortDirectionChangedEventArgs : EventArgs
    {
        private SortDirection oldDirection;
        private SortDirection newDirection;
        private IColumnInformation columnInformation;

        /// <summary>
        /// Arguments are stored in the order old direction, new direction, column; swapping the
        /// first two would report the change backwards.
        /// </summary>
        public ContextSortDirectionChangedEventArgs(SortDirection oldDirection, SortDirection newDirection, IColumnInformation columnInformation)
        {
            this.oldDirection = oldDirection;
            this.newDirection = newDirection;
            this.columnInformation = columnInformation;
        }

        public SortDirection OldDirection
        {
            get { return oldDirection; }
        }

        public SortDirection NewDirection
        {
            get { return newDirection; }
        }

        public IColumnInformation ColumnInformation
        {
            get { return columnInformation; }
        }
    }
}
