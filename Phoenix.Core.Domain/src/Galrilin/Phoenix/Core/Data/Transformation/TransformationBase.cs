/*
 * Base for worksheet column transformations. Instances hold settings, the new column name and its
 * placement, plus lazily cached non-serialized texts, and track edits through Modified. Transform
 * validates, adds the destination column, links it back, then runs PerformTransformation, which
 * calls PrepareForTransformation, then for each row PrepareTransformationForRow,
 * GetTransformationRestriction and GetCalculatedValue, and finally TransformationComplete.
 * Validate is a separate check that also rejects Adjacent placement.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Data.Transformation
{
	[Serializable]
	public abstract class TransformationBase : SerializableObject, ITransformation
	{
		#region Fields (6) 

		/// <summary>
		/// Empty means unset; Validate and both Transform paths reject it.
		/// </summary>
		private string newColumnName = String.Empty;
		/// <summary>
		/// Runtime flag only: set by setters that change configuration, and cleared by Reset and on
		/// each Clone.
		/// </summary>
		[NonSerialized] private bool modified;
		/// <summary>
		/// Texts from GetName, GetDescription and GetCategory are cached on first use and rebuilt
		/// after deserialization, because they are not serialized.
		/// </summary>
		[NonSerialized] private ResourceString name;
		[NonSerialized] private ResourceString description;
		[NonSerialized] private ResourceString category;
		/// <summary>
		/// Append by default; Validate rejects Adjacent.
		/// </summary>
		private TransformColumnPlacementType transformColumnPlacement = TransformColumnPlacementType.Append;

		#endregion Fields 

		#region Constructors (2) 

		public TransformationBase()
		{
		}

		protected TransformationBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion Constructors 

		#region Properties (6) 

		public ResourceString Name
		{
			get
			{
				if (name == null)
				{
					name = GetName();
				}
				return name;
			}
		}

		public ResourceString Category
		{
			get
			{
				if (category == null)
				{
					category = GetCategory();
				}
				return category;
			}
		}

		public ResourceString Description
		{
			get
			{
				if (description == null)
				{
					description = GetDescription();
				}
				return description;
			}
		}

		public string NewColumnName
		{
			get { return newColumnName; }
			set
			{
				if (value != newColumnName)
				{
					newColumnName = value;
					modified = true;
				}
			}
		}

		public virtual bool Modified
		{
			get { return modified; }
			set { modified = value; }
		}

		public TransformColumnPlacementType TransformColumnPlacement
		{
			// Unlike NewColumnName, changing placement does not set Modified.
			get { return transformColumnPlacement; }
			set { transformColumnPlacement = value; }
		}

		#endregion Properties 

		#region Methods (12) 

		#region Public Methods (5) 

		public object Clone()
		{
			// MemberwiseClone is shallow, so reference fields are shared with the original.
			// FinalizeClone lets a subclass replace any it must not share, and Modified is cleared
			// afterwards, overriding anything the hook set.
			TransformationBase newCopy = (TransformationBase)this.MemberwiseClone();
			FinalizeClone(newCopy);
			newCopy.Modified = false;
			return newCopy;
		}

		/// <summary>
		/// Orders by category text, then by name text, both with culture-sensitive string
		/// comparison; against anything that is not an ITransformation, including null, 1 is
		/// returned, so this instance sorts after it.
		/// </summary>
		public int CompareTo(object obj)
		{
			ITransformation transformation = obj as ITransformation;
			if (transformation != null)
			{
				int result = Category.ToString().CompareTo(transformation.Category.ToString());
				if (result == 0)
				{
					result = Name.ToString().CompareTo(transformation.Name.ToString());
				}
				return result;
			}
			return 1;
		}

		/// <summary>
		/// Equal when the new column name, placement, category, description and name all match;
		/// subclasses add their own parameters in their overrides.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj != null && obj is TransformationBase)
			{
				TransformationBase that = (TransformationBase)obj;
				return
					this.newColumnName.Equals((that.NewColumnName)) &&
					this.transformColumnPlacement.Equals(that.TransformColumnPlacement) &&
					this.Category.Equals(that.Category) &&
					this.Description.Equals(that.Description) &&
					this.Name.Equals(that.Name);
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Leaves out the column name and placement, which is allowed because equal objects
			// still agree on the three texts hashed here.
			return Category.GetHashCode() ^
				Description.GetHashCode() ^
				Name.GetHashCode();
		}

		public void Reset()
		{
			// Subclass state is cleared by DoReset after the shared fields, and Modified is
			// cleared last, so changes made by the hook do not leave it set.
			transformColumnPlacement = TransformColumnPlacementType.Append;
			newColumnName = String.Empty;
			DoReset();
			Modified = false;
		}

		/// <summary>
		/// Will transform the data in sourceColumn and copies the transform data into a new column in the related worksheet.
		/// If the destination column already exists and exception is thrown.
		/// </summary>
		/// <param name="sourceColumn"></param>
		/// <param name="worksheet">The worksheet that sourceColumn belongs to.</param>
		public void Transform(IWorksheet worksheet, IColumn sourceColumn)
		{
			// Validation runs before the column is added, so a failed check leaves the worksheet
			// unchanged. The destination is always typed double and gets its Transformation
			// reference before any value is written.
			validateForTransformation(worksheet);

			IColumn destinationColumn = null;
			destinationColumn = worksheet.AddColumn(newColumnName, typeof(double));
			destinationColumn.Transformation = this;
			PerformTransformation(worksheet, sourceColumn, destinationColumn);
		}


		public void Transform(IWorksheet worksheet, string formula)
		{
			Type type = typeof(String);
			// The destination type starts as string, and DoValidateForCustomTransformation may
			// change it through the ref parameter before the column is created.
			validateForCustomTransformation(worksheet, formula, ref type);

			IColumn destinationColumn = null;
			destinationColumn = worksheet.AddColumn(newColumnName, type);
			destinationColumn.Transformation = this;
			PerformTransformation(worksheet, formula, destinationColumn);

			// After filling, the column is switched to double when DataConversionUtils reports
			// that its data can be converted.
			if (Core.Utils.DataConversionUtils.CanConvertData(destinationColumn, typeof(double)))
			{
				destinationColumn.ChangeDataType(typeof(double));
			}
		}

		public void Validate(IWorksheet worksheet)
		{
			// Checks run in order: blank name, name already in the worksheet, Adjacent placement,
			// then the subclass's DoValidate; the first failure throws.
			if (newColumnName == String.Empty)
			{
				throw new TransformationValidationException(
					ResourceStringHelper.GetTransformationResourceString("new.column.name.blank"));
			}

			if (worksheet.GetColumn(newColumnName) != null)
			{
				throw new TransformationValidationException(
					ResourceStringHelper.GetTransformationResourceString("same.column.name"));
			}

			if (transformColumnPlacement == TransformColumnPlacementType.Adjacent)
			{
				throw new TransformationValidationException(
					ResourceStringHelper.GetTransformationResourceString("adjacent.not.implemented"));
			}
			DoValidate(worksheet);
		}
		#endregion Public Methods 

		#region Protected Methods (10) 

		protected abstract double GetCalculatedValue(IRow sourceRow, double sourceValue);
		protected abstract ResourceString GetName();
		protected abstract Guid GetTypeId();
		protected abstract ResourceString GetDescription();
		protected abstract ResourceString GetCategory();

		/// <summary>
		/// Does all the heavy lifting of doing the transformation.
		/// </summary>
		protected virtual void PerformTransformation(IWorksheet worksheet, IColumn sourceColumn, IColumn destinationColumn)
		{
			// Called outside the try, so TransformationComplete is not called if preparation
			// throws; once the loop starts, it always is.
			PrepareForTransformation(worksheet, sourceColumn, destinationColumn);
			try
			{
				bool allowNegative = AllowNegative;
				bool allowZero = AllowZero;
				bool parseSourceData = (sourceColumn.DataType == typeof(string));
				// The row count is taken from the source column's worksheet while rows are fetched
				// from worksheet, so both must be the same sheet.
				for (int rowIndex = 0; rowIndex < sourceColumn.Worksheet.Rows.Count; rowIndex++)
				{
					double sourceValue;
					IRow sourceRow = worksheet.GetRow(rowIndex);

					try
					{
						object value = sourceRow[sourceColumn.ColumnNumber];
						// A missing source value gives a missing result without calling any
						// per-row hook.
						if (Convert.IsDBNull(value))
						{
							sourceRow[destinationColumn.ColumnNumber] = DBNull.Value;
							continue;
						}
						
						// A non-string column must hold boxed doubles, which are unboxed directly;
						// string cells are trimmed and parsed with the current culture, and text
						// such as "abc" yields DBNull.
						if (!parseSourceData)
						{
							sourceValue = (double)value;
						}
						else if (!Double.TryParse(value.ToString().Trim(), out sourceValue))
						{
							sourceRow[destinationColumn.ColumnNumber] = DBNull.Value;
							continue;
						}

						// Runs before the restriction check so subclasses can stage the per-row
						// data it needs.
						PrepareTransformationForRow(sourceRow, sourceValue, rowIndex);

						bool transformationRestriction = GetTransformationRestriction(sourceRow, sourceValue);

						// With AllowNegative false, a source of -3 gives DBNull without calling
						// GetCalculatedValue, as does any row the restriction flags.
						if (((sourceValue == 0 && !allowZero) || (sourceValue < 0 && !allowNegative)) || transformationRestriction)
						{
							sourceRow[destinationColumn.ColumnNumber] = DBNull.Value;
						}
						else
						{
							double returnValue = GetCalculatedValue(sourceRow, sourceValue);
							// A NaN result is stored as DBNull rather than as a double.
							if (Double.IsNaN(returnValue))
							{
								sourceRow[destinationColumn.ColumnNumber] = DBNull.Value;
							}
							else
							{
								sourceRow[destinationColumn.ColumnNumber] = returnValue;
							}
						}
					}
					catch (FormatException) 
					{
						// Only FormatException is handled per row; any other exception leaves the
						// loop, and the finally block still runs TransformationComplete.
						sourceRow[destinationColumn.ColumnNumber] = DBNull.Value;
					}
				}
			}
			finally
			{
				TransformationComplete(worksheet);
			}
		}
		protected virtual void PerformTransformation(IWorksheet worksheet, string formula, IColumn destinationColumn)
		{
			// The formula overload only runs the preparation hook; writing values into the
			// destination is left to overrides.
			PrepareForTransformation(worksheet, formula, destinationColumn);
		}
		protected virtual void PrepareForTransformation(IWorksheet worksheet, IColumn sourceColumn, IColumn destinationColumn) { }
		protected virtual void PrepareForTransformation(IWorksheet worksheet, string formula, IColumn destinationColumn) { }
		protected virtual void TransformationComplete(IWorksheet worksheet) { }
		protected virtual void DoValidate(IWorksheet worksheet) { }
		protected virtual void PrepareTransformationForRow(IRow sourceRow, double sourceValue, int rowIndex) { }
		/// <summary>
		/// Returns true if the resulting value for the given row should be null.  This is
		/// used in cases where the transformation may not make sense based on the source
		/// value.  Override this behavior to implement your own logic.
		/// </summary>
		protected virtual bool GetTransformationRestriction(IRow sourceRow, double sourceValue) { return false; }
		protected virtual void DoReset() { }
		protected virtual void DoValidateForTransformation(IWorksheet worksheet) { }
		protected virtual void DoValidateForCustomTransformation(IWorksheet worksheet, string formula, ref System.Type type) { }
		protected virtual void FinalizeClone(TransformationBase newCopy) { }
		protected IRow GetSourceRow(int rowIndex, IWorksheet worksheet)
		{
			if (rowIndex < worksheet.Rows.Count)
			{
				return worksheet.Rows[rowIndex];
			}
			return null;
		}
		#endregion Protected Methods 

		#region Private Methods (2) 

		private void validateForTransformation(IWorksheet worksheet)
		{
			// Unlike Validate, a blank name here throws TransformationNotPreparedException and an
			// existing column throws TransformationException naming it; placement is not checked.
			if (newColumnName == string.Empty)
			{
				throw new TransformationNotPreparedException(
					ResourceStringHelper.GetTransformationResourceString("new.column.not.set"));
			}

			if (worksheet.GetColumn(newColumnName) != null)
			{
				throw new TransformationException(
					ResourceStringHelper.GetTransformationResourceString("transformed.column.exists",
																		 newColumnName));
			}

			DoValidateForTransformation(worksheet);
		}

		private void validateForCustomTransformation(IWorksheet worksheet, string formula, ref System.Type type)
		{
			if (newColumnName == string.Empty)
			{
				throw new TransformationNotPreparedException(
					ResourceStringHelper.GetTransformationResourceString("new.column.not.set"));
			}

			if (worksheet.GetColumn(newColumnName) != null)
			{
				throw new TransformationException(
					ResourceStringHelper.GetTransformationResourceString("transformed.column.exists",
																		 newColumnName));
			}

			// Makes the same checks as validateForTransformation, then calls the custom hook,
			// which may replace the destination type.
			DoValidateForCustomTransformation(worksheet, formula, ref type);
		}

		#endregion Private Methods 

		#endregion Methods

		/// <summary>
		/// Both defaults accept any source value; PerformTransformation nulls rows whose source is
		/// zero or negative when a subclass returns false.
		/// </summary>
		public virtual bool AllowZero
		{
			get { return true; }
		}

		/// <summary>
		/// The allow negative property was added for
		/// situations like Tmax-Tmin where we get negative
		/// values.  This value is not being persisted because
		/// it is such a minor thing that it should not be
		/// much of a problem to ask for retransform.
		/// </summary>
		public virtual bool AllowNegative
		{
			get { return true; }
		}

		public Guid TypeId
		{
	        get { return GetTypeId(); }
		}
	}
}
