using System;
using System.Collections.ObjectModel;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Services;
namespace Galrilin.Phoenix.Core.Data.Transformation
{
	#region ITransformation
	/// <summary>
	/// Represents a generic transform that can be applied to a sheet column.
	/// </summary>
	public interface ITransformation : ICloneable, IComparable
	{
		/// <summary>
		/// Name of the transform.
		/// </summary>
		ResourceString Name { get; }

		/// <summary>
		/// Grouping the transform currently belongs to.
		/// (such as Pharmacokinetic, Trigonometry, etc.)
		/// </summary>
		ResourceString Category { get; }

		/// <summary>
		/// Instructions for this transformation, usually displayed in the UI.
		/// </summary>
		ResourceString Description { get; }

		/// <summary>
		/// Name of the new column to add to the worksheet after transformation.
		/// </summary>
		string NewColumnName { get; set; }

		/// <summary>
        /// Indicates whether or not this transformation's settings have changed since the last time Transform was called.
		/// </summary>
        bool Modified { get; set; }

		/// <summary>
		/// Indicates if a value of 0 is allowed for this transform.
		/// </summary>
		bool AllowZero { get; }

		/// <summary>
		/// Indicates if a negative value is allowed for this transform.
		/// </summary>
		bool AllowNegative { get; }

		/// <summary>
		/// Indicates if the resulting transform 
		/// should be appended to the end of the sheet or inserted next to the column.
		/// </summary>
		TransformColumnPlacementType TransformColumnPlacement { get; set; }

		/// <summary>
		/// Unique identifier for a specific transformation implementation.
		/// </summary>
		Guid TypeId { get; }

		/// <summary>
        /// Resets the configuration for this transformation.
		/// </summary>
		void Reset();

		/// <summary>
		/// Transforms all of the values in one sheet column using the current configuration and adds it to the sheet.
		/// </summary>
		/// <param name="worksheet">Sheet to transform values on.</param>
		/// <param name="columnToTransform">Column in the sheet to transform.</param>
		void Transform(IWorksheet worksheet, IColumn columnToTransform);

		/// <summary>
		/// Transforms all of the values in a certain sheet using a formula.
		/// </summary>
		/// <param name="worksheet">Sheet to act on.</param>
		/// <param name="formula">Formula to use to transform all values.</param>
		/// <remarks>Use this method for creating new columns in a sheet.</remarks>
		void Transform(IWorksheet worksheet, string formula);

		/// <summary>
		/// Validates that the values in the worksheet column conform to what the transformation expects.
		/// </summary>
		/// <param name="worksheet">The worksheet containing the column to validate.</param>
		/// <remarks>This method can be called at any time and should be called if a new column is added to the sheet
		/// or if the values of the column it transforms are changed.</remarks>
		void Validate(IWorksheet worksheet);
	}
    #endregion

    #region INumericParameterTransformation
    /// <summary>
    /// Specification for a transformation that accepts a single numeric parameter value.
    /// </summary>
    public interface INumericParameterTransformation : IParameterTransformation
    {
        /// <summary>
        /// The value of the numeric parameter of transformation.
        /// </summary>
        double NumericParameter { get; set; }
        /// <summary>
        /// Indicates if zero is allowed for NumericParameter value.
        /// </summary>
        bool AllowZeroNumericParameter { get; }
        /// <summary>
        /// Indicates if negative value is allowed for NumericParameter.
        /// </summary>
        bool AllowNegativeNumericParameter { get; }
    }
    #endregion

    #region IColumnParameterTransformation
    /// <summary>
    /// Specification for a transformation that accepts a column parameter.
    /// </summary>
    public interface IColumnParameterTransformation : IParameterTransformation
    {
        /// <summary>
        /// The value of the column parameter of transformation.
        /// </summary>
        IColumn ColumnParameter { get; set; }
        /// <summary>
        /// Indicates if zero is allowed for ColumnParameter value.
        /// </summary>
        bool AllowZeroColumnParameterValue { get; }
        /// <summary>
        /// Indicates if negative value is allowed for ColumnParameter.
        /// </summary>
        bool AllowNegativeColumnParameterValue { get; }
        /// <summary>
        /// Indicates if null value is allowed for ColumnParameter.
        /// </summary>
        bool AllowNullColumnParameterValue { get; }
    }
    #endregion

    #region IParameterTransformation
    /// <summary>
    /// Specification for a transformation with additional parameter(s).
    /// </summary>
    public interface IParameterTransformation : ITransformation
    {
        /// <summary>
        /// Name of the parameter.
        /// </summary>
        ResourceString ParameterName { get; }
    }
    #endregion

	#region BaselineStartingPoint
	/// <summary>
	/// The starting point is determined using the minimum value or using a fixed value.
	/// </summary>
	public enum BaselineStartingPoint
	{
		/// <summary>
		/// The starting point is a fixed value.
		/// </summary>
		FixedPoint,
		/// <summary>
		/// The starting point is the minimum value per group.
		/// </summary>
		MinimumPerGroup
	}
	#endregion

	#region TreatTimeValuesAs
	/// <summary>
	/// Enumerates the ways time values can be interpreted in baseline transformations.
	/// </summary>
	public enum TreatTimeValuesAs
	{
		/// <summary>
		/// Values are treated as real numbers with presumably the same unit.
		/// </summary>
		NumericFormat,
		/// <summary>
		/// Values are treated as DateTime values.
		/// </summary>
		DateTimeFormat
	}
	#endregion

	#region IBaselineTransformation
	/// <summary>
	/// Specification for a transformation that is done using a baseline.
	/// </summary>
	public interface IBaselineTransformation : IColumnParameterTransformation, ISortVariableSupport
	{
		/// <summary>
		/// Starting point for baseline transformation.
		/// </summary>
		BaselineStartingPoint BaselineStartingPoint { get; set; }
		
		/// <summary>
		/// Fixed starting point for baseline transformation.
		/// </summary>
		object FixedStartingPointValue { get; set; }
		
		/// <summary>
		/// Format of the values in time-column.
		/// </summary>
		TreatTimeValuesAs TreatTimeValuesAs { get; set; }

		/// <summary>
		/// Unit used for transformed time-column.
		/// </summary>
		IUnit TransformedTimeColumnUnit { get; set; }

		/// <summary>
		/// Determines whether to create (or update the old one) a transformed time column.
		/// </summary>
		bool CreateTransformedTimeColumn { get; set; }
	}
	#endregion

	#region ICustomTransformation
	/// <summary>
	/// Specification for a transformation that is done using a custom expression.
	/// </summary>
	public interface ICustomTransformation
	{
		/// <summary>
		/// Expression used to transform values.
		/// </summary>
		string Formula { get; set; }

		/// <summary>
		/// Variables used in the formula.
		/// </summary>
		ReadOnlyCollection<string> Variables { get; }
	}
	#endregion

	#region IUnitlessTransformation
	/// <summary>
	/// Specification for a transformation that does not need the units of all columns.
	/// </summary>
	public interface IUnitlessTransformation
	{
		/// <summary>
		/// Indicates if unit-less columns are allowed for the transformation.
		/// </summary>
		bool IsUnitLess { get; }
	}
	#endregion

	#region PrepareTransformationForRowDelegate
	/// <summary>
	/// Prepares the transformation of a single source row.
	/// </summary>
	internal delegate void PrepareTransformationForRowDelegate(IRow sourceRow, double sourceValue, int rowIndex);
	#endregion
}
