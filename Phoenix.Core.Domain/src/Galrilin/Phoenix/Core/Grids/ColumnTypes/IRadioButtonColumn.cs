#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Grids.ColumnTypes
{
	/// <summary>
	/// A column of radio buttons; GroupName links columns into one radio group.
	/// </summary>
	public interface IRadioButtonColumn : IDataGridColumn
	{
		#region Public properties

		/// <summary>
		/// Columns with the same GroupName act as one radio group.
		/// </summary>
		string GroupName { get; set; }

		/// <summary>
		/// Gets or sets whether the user is allowed to select one radio button at a time (per-row) or one radio button
		/// per column.  (per-row means that each row gets a set of radio buttons associated with it, per-column means
		/// that each time a radio button is selected in a row it accomplishes deselection of other rows in the group).
		/// </summary>
		RadioButtonMode RadioButtonMode { get; set; }

		#endregion Public properties
	}
}
