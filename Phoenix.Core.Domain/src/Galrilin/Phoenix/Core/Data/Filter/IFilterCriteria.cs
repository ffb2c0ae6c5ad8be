using System;

namespace Galrilin.Phoenix.Core.Data.Filter
{
	/// <summary>
	/// Defines the expression operation (AND/OR)
	/// </summary>
	public enum LogicalType
	{
		/// <summary>
		/// And logical operator.
		/// </summary>
		[CriteriaFormat("({0}) AND ({1})")]
		And,
		/// <summary>
		/// Or logical operator.
		/// </summary>
		[CriteriaFormat("({0}) OR ({1})")]
		Or
	};

	/// <summary>
	/// Defines the expression comparison operation (=, &lt;, &gt;, LIKE, etc.)
	/// </summary>
	public enum ComparisonType
	{
		/// <summary>
		/// Equal comparison operator.
		/// </summary>
		[CriteriaFormat("{0} = {1}")]
		Equal,
		/// <summary>
		/// Not equal comparison operator.
		/// </summary>
		[CriteriaFormat("{0} <> {1}")]
		NotEqual,
		/// <summary>
		/// Less than comparison operator.
		/// </summary>
		[CriteriaFormat("{0} < {1}")]
		LessThan,
		/// <summary>
		/// Less than or equals comparison operator.
		/// </summary>
		[CriteriaFormat("{0} <= {1}")]
		LessThanOrEquals,
		/// <summary>
		/// Greater than comparison operator.
		/// </summary>
		[CriteriaFormat("{0} > {1}")]
		GreaterThan,
		/// <summary>
		/// Greater than or equals comparison operator.
		/// </summary>
		[CriteriaFormat("{0} >= {1}")]
		GreaterThanOrEquals,
		/// <summary>
		/// Is null comparison operator.
		/// </summary>
		[CriteriaFormat("{0} IS NULL")]
		IsNull,
		/// <summary>
		/// Like comparison operator.
		/// </summary>
		[CriteriaFormat("{0} Like {1}")]
		Like
	};


	/// <summary>
	/// Provides methods for generating complex string-based filter criteria that can be used with the .NET DataTable, DataView, and DataColumn.Expression classes
	/// </summary>
	public interface IFilterCriteria
	{
		/// <summary>
		/// Gets the worksheet that this filter applies to.
		/// </summary>
		IWorksheet Worksheet { get; }

		/// <summary>
		/// Indicates if this criteria is in the Not block.
		/// </summary>
		bool IsNegation { get; }

		/// <summary>
		/// Creates a Not filter.
		/// </summary>
		IFilterCriteria Not();

		/// <summary>
		/// Gets the current filter expression.
		/// </summary>
		/// <returns>a filter expression</returns>
		string GetFilter();

		/// <summary>
		/// Performs a logical <b>And</b> operation on the expression
		/// </summary>
		/// <param name="rhs">Right hand side of the And operation</param>
		/// <returns>With the <b>And</b> operator applied</returns>
		ILogicalCriteria And( IFilterCriteria rhs );

		/// <summary>
		/// Performs a logical <b>And</b> operation on the expression
		/// </summary>
		/// <param name="column">Column to compare using the <b>And</b> operator</param>
		/// <param name="value">Value to compare against the values in <i>Column</i></param>
		/// <param name="comparison">Comparison operator to evaluate each row by</param>
		/// <returns>With the "<b>And</b> &lt;<i>Column</i> <i>Comparator</i> <i>Value</i>&gt;" expression appended</returns>
		ILogicalCriteria And( IColumn column, object value, ComparisonType comparison );

		/// <summary>
		/// Performs a logical <b>OR</b> operation on the expression
		/// </summary>
		/// <param name="rhs">Right hand side of the OR operation</param>
		/// <returns>With the <b>OR</b> operator applied</returns>
		ILogicalCriteria Or( IFilterCriteria rhs );

		/// <summary>
		/// Performs a logical <b>OR</b> operation on the expression
		/// </summary>
		/// <param name="column">Column to compare using the <b>OR</b> operator</param>
		/// <param name="value">Value to compare against the values in <i>Column</i></param>
		/// <param name="comparison">Comparison operator to evaluate each row by</param>
		/// <returns>With the "<b>OR</b> &lt;<i>Column</i> <i>Comparator</i> <i>Value</i>&gt;" expression appended</returns>
		ILogicalCriteria Or( IColumn column, object value, ComparisonType comparison );
	}

	/// <summary>
	/// Adds support for a <see cref="LogicalType">Logical Operator</see> in the filter.
	/// </summary>
	public interface ILogicalCriteria : IFilterCriteria
	{
		/// <summary>
		/// Gets the operator.
		/// </summary>
		LogicalType Operator { get; }

		/// <summary>
		/// Gets the Lhs.
		/// </summary>
		IFilterCriteria Lhs { get; }

		/// <summary>
		/// Gets the Rhs.
		/// </summary>
		IFilterCriteria Rhs { get; }
	}
}
