#region Namespaces

using System;

#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// IndexOf counts only visible columns, while the indexer uses the full collection.
	/// </summary>
	public interface IDataGridColumnCollection : IDisposable
	{
		#region Public properties

		/// <summary>
		/// Declared new to hide any indexer with the same signature from a base interface.
		/// </summary>
		new IDataGridColumn					this[int index] { get; }

		#endregion Public properties

		#region Public methods

		/// <summary>
		/// Adds a column to the collection.
		/// </summary>
		void Add(IDataGridColumn column);

		/// <summary>
		/// Removes the column from the collection
		/// </summary>
		void Remove(IDataGridColumn column);

		/// <summary>
		/// 	Returns how many columns the collection has
		/// </summary>
		/// <value></value>
		int									Count { get; }

		/// <summary>
		/// 	Permanently removes all columns from the collection and
		/// 	disposes all references to it.
		/// </summary>
		void Clear();
		
		/// <summary>
		/// Gets the ordinal index of the column in the set of visible columns. If column passed in
		/// is not visible then this will return -1.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		int									IndexOf(IDataGridColumn column);

		#endregion Public methods
	}
}
