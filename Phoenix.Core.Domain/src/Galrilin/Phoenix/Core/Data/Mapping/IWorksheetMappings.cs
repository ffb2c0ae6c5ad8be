using System;

using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Data.Mapping;
using Galrilin.Phoenix.Core.Collections;
namespace Galrilin.Phoenix.Core.Data.Mapping
{
	#region ColumnAssociationChangedEventHandler
	/// <summary>
	/// Represents a method that handles a <see cref="ColumnAssociationChangedEventArgs"/> event.
	/// </summary>
	/// <param name="sender">The <see cref="IWorksheetMappings"/> that generated the event.</param>
	/// <param name="e">A <see cref="ColumnAssociationChangedEventArgs"/> describing the changes.</param>
	public delegate void ColumnAssociationChangedEventHandler(object sender, ColumnAssociationChangedEventArgs e);
	#endregion

	#region IMappingContext
	/// <summary>
	/// Interface that defines a mapping context that can be used for associating columns with.
	/// </summary>
	public interface IMappingContext : IComparable, ICloneable
	{
		/// <summary>
		/// Gets the unique identifier for this mapping context.
		/// </summary>
		Guid Id { get; }

		/// <summary>
		/// Gets or sets the caption for this mapping context.
		/// </summary>
		Galrilin.Phoenix.Core.Types.ResourceString DisplayCaption { get; set; }

		/// <summary>
		/// Gets whether or not this mapping context represents all instances of a specific context.
		/// </summary>
		bool IsGlobalContext { get; }

		/// <summary>
		/// Gets or sets whether or not this mapping context is sortable.
		/// </summary>
		bool IsSortable { get; set; }

		/// <summary>
		/// Gets the lazy list of column names associated with this mapping context.
		/// </summary>
		GenericCollection<string> ColumnNames { get; }

		/// <summary>
		/// Gets the type of the executable the mapping context belongs to.
		/// </summary>
		Type ExecutableType { get; set; }

		/// <summary>
		/// Signals the mapping context that the display caption has been externally changed
		/// (by a resource loading operation, for example), and any internal state should 
		/// be updated accordingly.
		/// </summary>
		event EventHandler DisplayCaptionChanged;
	}

	/// <summary>
	/// Represents an association between two columns and a mapping context.
	/// </summary>
	public interface IMappingContextAssociation
	{
		/// <summary>
		/// Gets the global mapping context in this association.
		/// </summary>
		IMappingContext GlobalContext { get; }

		/// <summary>
		/// Gets the plugin-specific mapping context in this association.
		/// </summary>
		IMappingContext PluginContext { get; }

		/// <summary>
		/// Gets a list of column names that are associated with both the specified 
		/// global and plugin-specific mapping contexts.
		/// </summary>
		GenericCollection<string> ColumnNames { get; }
	}
	#endregion

	#region IWorksheetMappings
	/// <summary>
	/// Interface that defines an object that is responsible for holding column to mapping mapping.
	/// </summary>
	/// <remarks>
	/// For example, link a column named Phoenix.Volume to a "Volume" mapping.
	/// </remarks>
	public interface IWorksheetMappings : IModifiable
	{
		/// <summary>
		/// This method associates a given column name with the specified mapping context
		/// </summary>
		/// <param name="columnName">Name of the column to associate with a context</param>
		/// <param name="context">Context to associate the column with</param>
		void AssociateColumnWithContext(string columnName, IMappingContext context);

		/// <summary>
		/// Associates a given column to the specified mapping context
		/// </summary>
		/// <param name="column">Column to associate with a context</param>
		/// <param name="context">Context to associate the column with</param>
		void AssociateColumnWithContext(IColumn column, IMappingContext context);

		/// <summary>
		/// Fired just after a column has been associated with a mapping context.
		/// </summary>
		event ColumnAssociationChangedEventHandler ColumnAssociatedWithContext;

		/// <summary>
		/// Fired just after a column has been disassociated from a mapping context.
		/// </summary>
		event ColumnAssociationChangedEventHandler ColumnDisassociatedFromContext;

		/// <summary>
		/// Disassociates the column from the mapping context
		/// </summary>
		/// <param name="columnName">Column to remove from the mapping context</param>
		/// <param name="context">Mapping context to remove the column from</param>
		void DisassociateColumnFromContext(string columnName, IMappingContext context);

		/// <summary>
		/// Disassociates the column from the mapping context
		/// </summary>
		/// <param name="column">Column to remove from the mapping context</param>
		/// <param name="context">Mapping context to remove the column from</param>
		void DisassociateColumnFromContext(IColumn column, IMappingContext context);

		/// <summary>
		/// Returns a bool value indicating whether or not a given column name is mapped to variable contained in the specified context.
		/// </summary>
		/// <param name="columnName">Column name to check.</param>
		/// <param name="context">Mapping context within which the check will occur.</param>
		/// <returns>True if the column is associated with the specified context.</returns>
		bool IsColumnAssociatedWithContext(string columnName, IMappingContext context);

		/// <summary>
		/// Returns a bool value indicating whether or not a given column is mapped to a variable contained in the specified context.
		/// </summary>
		/// <param name="column">Column to check.</param>
		/// <param name="context">Mapping context within which the check will occur.</param>
		/// <returns>True if the column is associated with the specified context.</returns>
		bool IsColumnAssociatedWithContext(IColumn column, IMappingContext context);

		/// <summary>
		/// Returns a list of all contexts currently available for mappings.
		/// </summary>
		IMappingContext[] GetAllContexts();

		/// <summary>
		/// Returns a list of column names within the specified context.
		/// </summary>
		/// <param name="context">Mapping context to examine</param>
		IColumn[] GetColumnsForContext(IMappingContext context);

		/// <summary>
		/// Returns an array of contexts that the specified column name is assigned to.
		/// </summary>
		/// <param name="columnName">Column name to locate.</param>
		/// <returns>List of contexts associated with the given column name.</returns>
		IMappingContext[] GetContextsForColumn(string columnName);

		/// <summary>
		/// Returns an array of contexts that the specified column is assigned to.
		/// </summary>
		/// <param name="column">Column to locate.</param>
		/// <returns>List of contexts associated with the given column.</returns>
		IMappingContext[] GetContextsForColumn(IColumn column);

		/// <summary>
		/// Increases or decreases a column's sort position - equivalent to moving it left or right within the collection of columns with the context.
		/// </summary>
		/// <param name="columnName">The name of the column to change the sort position for - must already be associated with the context.</param>
		/// <param name="context">The mapping context within which the move should happen - must be sortable.</param>
		/// <param name="sortPosition">The new index in which to place the column.</param>
		/// <returns>The position the column was actually placed at - useful when trying to move the column to a location greater than the number of columns in the context.</returns>
		int ChangeColumnSortPosition(string columnName, IMappingContext context, int sortPosition);

		/// <summary>
		/// Increases or decreases a column's sort position - equivalent to moving it left or right within the collection of columns with the context.
		/// </summary>
		/// <param name="column">The column to change the sort position for - must already be associated with the context.</param>
		/// <param name="context">The mapping context within which the move should happen - must be sortable.</param>
		/// <param name="sortPosition">The new index in which to place the column.</param>
		/// <returns>The position the column was actually placed at - useful when trying to move the column to a location greater than the number of columns in the context.</returns>
		int ChangeColumnSortPosition(IColumn column, IMappingContext context, int sortPosition);
	}
	#endregion
}
