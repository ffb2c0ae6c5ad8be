/*
 * Enumerable column list with lookup by integer index or by Guid id, a count, ToArray, IndexOf,
 * Contains, and a ReorderColumn that returns a bool.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Data
{
    public interface IColumnCollection : IEnumerable<IColumn>
    {
        IColumn this[int index] { get; }
        IColumn this[Guid id] { get; }
        int Count { get; }
        IColumn[] ToArray();

        int IndexOf(IColumn column);
        bool Contains(IColumn column);
        bool ReorderColumn(IColumn column, int newIndex);
    }
}
