/*
 * Event data for a column whose sort index moved, holding the previous index, the new index and
 * the column's information, fixed at construction.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    public class ContextSortIndexChangedEventArgs : EventArgs
    {
        private int oldIndex;
        private int newIndex;
        private IColumnInformation columnInformation;

        /// <summary>
        /// Both indexes are stored as given with no range check, so any int passes through.
        /// </summary>
        public ContextSortIndexChangedEventArgs(int oldIndex, int newIndex, IColumnInformation columnInformation)
        {
            this.oldIndex = oldIndex;
            this.newIndex = newIndex;
            this.columnInformation = columnInformation;
        }

        public int OldIndex
        {
            get { return oldIndex; }
        }

        public int NewIndex
        {
            get { return newIndex; }
        }

        public IColumnInformation ColumnInformation
        {
            get { return columnInformation; }
        }
    }
}
