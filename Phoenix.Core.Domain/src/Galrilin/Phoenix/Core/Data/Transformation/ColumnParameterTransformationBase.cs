/*
 * Transformation base whose calculation takes a second input: a worksheet column read row by row.
 * PrepareForTransformation decides once whether that column's text must be parsed.
 * PrepareTransformationForRow stores the current row's value before the base loop asks
 * GetTransformationRestriction, and the restriction turns zero, negative or missing parameter
 * values into null output according to three overridable flags. Static helpers convert cell values
 * of many types to DateTime.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Data.Transformation
{
	[Serializable]
	public abstract class ColumnParameterTransformationBase : ParameterTransformationBase, IColumnParameterTransformation
	{
		#region Fields (3) 

		/// <summary>
		/// Not serialized, so a deserialized instance has no column and fails validation until one
		/// is assigned.
		/// </summary>
		[NonSerialized] private IColumn columnParameter;
		/// <summary>
		/// Value of the parameter column in the row being processed; NaN stands for DBNull or for
		/// text that would not parse.
		/// </summary>
		[NonSerialized] private double currentColumnParameterValue;
		/// <summary>
		/// Set in PrepareForTransformation; true when the parameter column is typed as string and
		/// its cells need parsing.
		/// </summary>
		[NonSerialized] private bool parseColumnParameterData;

		#endregion Fields 

		#region Constructors (2) 

		public ColumnParameterTransformationBase()
		{
		}

		protected ColumnParameterTransformationBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion Constructors 

		#region Methods (20) 

		#region Public Methods (2) 

		public override bool Equals(object obj)
		{
			// Equal when the base parts match and both column parameters are Equal, or when both
			// are null.
			return base.Equals(obj) && obj is IColumnParameterTransformation && 
				((((IColumnParameterTransformation) obj).ColumnParameter != null && ((IColumnParameterTransformation)obj).ColumnParameter.Equals(ColumnParameter)) ||
				(((IColumnParameterTransformation)obj).ColumnParameter == null && ColumnParameter == null));
		}

		public override int GetHashCode()
		{
			// Uses only the base hash, which is built from texts that the base Equals also
			// compares, so equal objects still share a hash.
			return base.GetHashCode();
		}

		#endregion Public Methods 

		#region Protected Methods (8) 

		protected double CurrentColumnParameterValue
		{
			get { return currentColumnParameterValue; }
		}

		protected override void DoReset()
		{
			// Called from TransformationBase.Reset; it writes the field directly and bypasses the
			// Modified flag.
			columnParameter = null;
		}

		protected override void DoValidate(IWorksheet worksheet)
		{
			base.DoValidate(worksheet);
			// Used by Validate; the same check in DoValidateForTransformation throws
			// TransformationNotPreparedException instead.
			if (ColumnParameter == null)
			{
				throw new TransformationValidationException(
					ResourceStringHelper.GetTransformationResourceString("column.parameter.is.null"));
			}
		}

		protected override void DoValidateForTransformation(IWorksheet worksheet)
		{
			base.DoValidateForTransformation(worksheet);
			if (ColumnParameter == null)
			{
				throw new TransformationNotPreparedException(
					ResourceStringHelper.GetTransformationResourceString("column.parameter.is.null"));
			}
		}

		protected override Types.ResourceString GetParameterName()
		{
			return ResourceStringHelper.GetTransformationResourceString("column.parameter.name");
		}

		protected override void PrepareForTransformation(IWorksheet worksheet, IColumn sourceColumn, IColumn destinationColumn)
		{
			// Runs before the row loop; Transform reaches it only after
			// DoValidateForTransformation has ensured a column is set.
			parseColumnParameterData = columnParameter.DataType == typeof(string);
		}

		protected override void PrepareTransformationForRow(IRow sourceRow, double sourceValue, int rowIndex)
		{
			base.PrepareTransformationForRow(sourceRow, sourceValue, rowIndex);
			// The base loop calls this for each row before GetTransformationRestriction, so the
			// restriction sees this row's parameter value.
			currentColumnParameterValue = GetColumnParameterValueForRow(sourceRow);
		}

		#endregion Protected Methods 

		#region Private Methods (10) 

		
		protected override bool GetTransformationRestriction(IRow sourceRow, double sourceValue)
		{
			// Returns false, letting the row be calculated, only when the base allows it and the
			// parameter passes every flag. With the defaults, 0 and -2 pass, but NaN fails because
			// AllowNullColumnParameterValue is false, so that row's output is DBNull.
			if (!base.GetTransformationRestriction(sourceRow, sourceValue)
			    && (currentColumnParameterValue != 0 || AllowZeroColumnParameterValue)
			    && (!(currentColumnParameterValue < 0) || AllowNegativeColumnParameterValue)
			    && (!Double.IsNaN(currentColumnParameterValue) || AllowNullColumnParameterValue))
			{
				return false;
			}
			return true;
		}

		#endregion Private Methods 

		#endregion Methods

		public IColumn ColumnParameter
		{
			get { return columnParameter; }
			set
			{
				// Compared by reference: reassigning the same column object leaves Modified alone,
				// while a different but Equal column sets it.
				if (!ReferenceEquals(value, columnParameter))
				{
					columnParameter = value;
					Modified = true;
				}
			}
		}

		/// <summary>
		/// Defaults: zero and negative parameter values are accepted and missing ones (NaN) are
		/// not; subclasses override these flags to tighten or relax the rule.
		/// </summary>
		public virtual bool AllowZeroColumnParameterValue
		{
			get { return true; }
		}

		public virtual bool AllowNegativeColumnParameterValue
		{
			get { return true; }
		}

		public virtual bool AllowNullColumnParameterValue
		{
			get { return false; }
		}


		protected double GetColumnParameterValueForRow(IRow row)
		{
			double numericValue;
			// DBNull becomes NaN. A non-string column must hold boxed doubles, because the value
			// is unboxed directly. String cells are trimmed and parsed with the current culture,
			// so " 2.5 " gives 2.5 and "n/a" gives NaN.
			object value = row[columnParameter.ColumnNumber];
			if (Convert.IsDBNull(value))
			{
				numericValue = Double.NaN;
			}
			else if (!parseColumnParameterData)
			{
				numericValue = (double)value;
			}
			else if (!Double.TryParse(value.ToString().Trim(), out numericValue))
			{
				numericValue = Double.NaN;
			}
			return numericValue;
		}

		protected DateTime GetColumnParameterValueForRow_DateTime(IRow row)
		{
			DateTime result;
			if (TryConvertToDateTime(row[columnParameter.ColumnNumber], out result))
			{
				return result;
			}

			// DateTime.MaxValue marks a cell that could not be converted.
			return DateTime.MaxValue;
		}
		protected static bool TryConvertToDateTime(object value, out DateTime dateTime)
		{
			dateTime = default(DateTime);

			// Tries each representation in turn: null and DBNull fail, a DateTime is taken as is,
			// and a DateTimeOffset contributes its clock time without the offset.
			if (value == null || Convert.IsDBNull(value))
				return false;

			switch (value)
			{
				case DateTime directDateTime:
					dateTime = directDateTime;
					return true;
				case DateTimeOffset offset:
					dateTime = offset.DateTime;
					return true;

				case string text when string.IsNullOrWhiteSpace(text):
					return false;
				case string text:
				{
					var trimmedText = text.Trim();

					// Try the local culture first, then invariant.
					if (DateTime.TryParse(trimmedText, System.Globalization.CultureInfo.CurrentCulture,
						    System.Globalization.DateTimeStyles.AllowLeadingWhite |
						    System.Globalization.DateTimeStyles.AllowTrailingWhite |
						    System.Globalization.DateTimeStyles.AllowInnerWhite |
						    System.Globalization.DateTimeStyles.AssumeLocal, out dateTime) ||
					    DateTime.TryParse(trimmedText, System.Globalization.CultureInfo.InvariantCulture,
						    System.Globalization.DateTimeStyles.AllowLeadingWhite |
						    System.Globalization.DateTimeStyles.AllowTrailingWhite |
						    System.Globalization.DateTimeStyles.AllowInnerWhite |
						    System.Globalization.DateTimeStyles.AssumeLocal, out dateTime))
						return true;

					// When neither date parse succeeds, the text is read as a number, current
					// culture first and then invariant, and is converted like a double cell.
					return (double.TryParse(trimmedText, System.Globalization.NumberStyles.AllowLeadingWhite |
					                                  System.Globalization.NumberStyles.AllowTrailingWhite |
					                                  System.Globalization.NumberStyles.AllowLeadingSign |
					                                  System.Globalization.NumberStyles.AllowDecimalPoint |
					                                  System.Globalization.NumberStyles.AllowThousands |
					                                  System.Globalization.NumberStyles.AllowExponent,
						       System.Globalization.CultureInfo.CurrentCulture, out var numericResult) ||
					       double.TryParse(trimmedText, System.Globalization.NumberStyles.AllowLeadingWhite |
					                                  System.Globalization.NumberStyles.AllowTrailingWhite |
					                                  System.Globalization.NumberStyles.AllowLeadingSign |
					                                  System.Globalization.NumberStyles.AllowDecimalPoint |
					                                  System.Globalization.NumberStyles.AllowThousands |
					                                  System.Globalization.NumberStyles.AllowExponent,
						       System.Globalization.CultureInfo.InvariantCulture, out numericResult)) &&
					       TryConvertNumericDateTime(numericResult, out dateTime);
				}
				// Floating-point and decimal values are read as OLE Automation date serials, with
				// a fallback to ticks as described below.
				case double numericResult:
					return TryConvertNumericDateTime(numericResult, out dateTime);
				case float numericResult:
					return TryConvertNumericDateTime(numericResult, out dateTime);
				case decimal numericResult:
					return TryConvertNumericDateTime((double)numericResult, out dateTime);
				// Integer types are taken as ticks, not date serials: an int 45000 means 45000
				// ticks after DateTime.MinValue, while a double 45000.0 is a date serial.
				case long numericResult:
					return TryConvertTickDateTime(numericResult, out dateTime);
				// A ulong above long.MaxValue skips this case and reaches the default branch.
				case ulong numericResult when numericResult <= long.MaxValue:
					return TryConvertTickDateTime((long)numericResult, out dateTime);
				case int numericResult:
					return TryConvertTickDateTime(numericResult, out dateTime);
				case uint numericResult:
					return TryConvertTickDateTime(numericResult, out dateTime);
				default:
				{
					// Other types, such as short, fall back to IConvertible.ToDateTime; format and
					// cast failures are swallowed and reported as false.
					if (value is IConvertible convertible)
					{
						try
						{
							dateTime = convertible.ToDateTime(System.Globalization.CultureInfo.CurrentCulture);
							return true;
						}
						catch (FormatException)
						{
						}
						catch (InvalidCastException)
						{
						}
					}

					return false;
				}
			}
		}

		private static bool TryConvertNumericDateTime(double numericValue, out DateTime dateTime)
		{
			dateTime = default(DateTime);
			if (double.IsNaN(numericValue) || double.IsInfinity(numericValue))
				return false;

			// Only values inside the OLE Automation date range are read as a date serial.
			if (numericValue >= -657435d && numericValue <= 2958466d)
			{
				try
				{
					// Inside the range, 1.5 means one and a half days after the OLE Automation
					// epoch.
					dateTime = DateTime.FromOADate(numericValue);
					return true;
				}
				catch (ArgumentException)
				{
				}
				catch (OverflowException)
				{
				}
			}

			// Treat whole-number values as .NET ticks.
			var roundedValue = Math.Round(numericValue);
			// Outside the date-serial range, a whole number within 1e-9 is retried as ticks, so
			// 3000000.0 becomes 3000000 ticks; a fractional value such as 3000000.5 fails.
			if (Math.Abs(numericValue - roundedValue) < 0.000000001D)
				return TryConvertTickDateTime(Convert.ToInt64(roundedValue), out dateTime);

			return false;
		}

		private static bool TryConvertTickDateTime(long ticks, out DateTime dateTime)
		{
			dateTime = default(DateTime);

			// Checked first so that out-of-range ticks return false.
			if (ticks < DateTime.MinValue.Ticks || ticks > DateTime.MaxValue.Ticks)
				return false;

			try
			{
				dateTime = new DateTime(ticks, DateTimeKind.Unspecified);
				return true;
			}
			catch (ArgumentOutOfRangeException)
			{
				return false;
			}
		}
	}
}
