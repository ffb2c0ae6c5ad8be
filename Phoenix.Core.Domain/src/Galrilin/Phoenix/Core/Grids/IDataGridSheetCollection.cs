/*
 * A list of grid sheets that adds typed overloads on top of the untyped ICollection and IList
 * members.
 */
#region Namespaces

using System.Collections;

#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public interface IDataGridSheetCollection : ICollection, IList
	{
		#region Public methods

		new IDataGridSheet this[int index]	{ get; set; }

		int Add(IDataGridSheet value);
		int IndexOf(IDataGridSheet value);
		void Insert(int index, IDataGridSheet value);
		void Remove(IDataGridSheet value);
		bool Contains(IDataGridSheet value);
		#endregion

		/// <summary>
		/// Looks up a sheet by its Name property instead of by its position in the list.
		/// </summary>
		IDataGridSheet Find(string name);
	}
}
