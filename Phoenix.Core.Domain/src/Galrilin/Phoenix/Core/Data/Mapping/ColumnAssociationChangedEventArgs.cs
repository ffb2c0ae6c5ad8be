/*
 * Holds a column name and an IMappingContext, both fixed by the constructor and exposed read-only;
 * the class does not derive from EventArgs.
 */
namespace Galrilin.Phoenix.Core.Data.Mapping
{
	public class ColumnAssociationChangedEventArgs
	{
		private string columnName;
		private IMappingContext context;

		public ColumnAssociationChangedEventArgs(string columnName, IMappingContext context)
		{
			this.columnName = columnName;
			this.context = context;
		}

		public string ColumnName
		{
			get { return columnName; }
		}

		public IMappingContext Context
		{
			get { return context; }
		}
	}
}
