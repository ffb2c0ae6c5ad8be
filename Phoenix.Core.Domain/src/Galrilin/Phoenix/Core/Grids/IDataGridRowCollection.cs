/*
 * A list of grid rows that adds typed overloads on top of the untyped ICollection and IList
 * members.
 */
#region Namespaces

using System.Collections;

#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public interface IDataGridRowCollection : ICollection, IList
	{
		#region Public methods

		/// <summary>
		/// The new indexer hides the untyped IList indexer, so callers read and write IDataGridRow
		/// values directly.
		/// </summary>
		new IDataGridRow this[int index]	{ get; set; }

		int Add(IDataGridRow value);
		int IndexOf(IDataGridRow value);
		void Insert(int index, IDataGridRow value);
		void Remove(IDataGridRow value);
		bool Contains(IDataGridRow value);
		#endregion
	}
}
