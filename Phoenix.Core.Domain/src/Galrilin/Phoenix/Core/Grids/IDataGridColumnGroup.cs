#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// A group shares the body and header format settings of the columns it contains.
	/// </summary>
	public interface IDataGridColumnGroup : IDataGridColumnFormatInformation, IDataGridColumnHeaderFormatInformation
	{
		#region Public properties

		/// <summary>
		/// Gets/sets the name of the column group.
		/// </summary>
		string GroupName { get; set; }

		/// <summary>
		/// Gets the number of columns in the column group
		/// </summary>
		int ColumnCount { get; }

		#endregion Public properties

		#region Public methods

		/// <summary>
		/// Adds a column into the column group.
		/// </summary>
		/// <param name="column"></param>
		void Add(IDataGridColumn column);

		/// <summary>
		/// Removes a column from the column group.
		/// </summary>
		void Remove(IDataGridColumn column);

		/// <summary>
		/// Removes all columns from the column group.
		/// </summary>
		void Clear();

		/// <summary>
		/// Returns an array of alla columns belonging to this column group.
		/// </summary>
		IDataGridColumn[] GetColumns();
		#endregion Public methods

	}
}
