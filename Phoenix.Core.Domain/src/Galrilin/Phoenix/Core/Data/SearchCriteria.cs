/*
 * Holds one serializable search condition: target column id, operator, value, tolerance, case
 * sensitivity, search type, an optional range and two flags. CriteriaValueAsDouble and
 * CriteriaValueIsDBNull read the value in two ways. Equals and GetHashCode use the same eight
 * members, so they agree for use as dictionary keys. Clone makes a deep copy through a
 * serialization round trip, then points the copy's range back at the original worksheet.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using Microsoft.Practices.ServiceLocation;
using Galrilin.Phoenix.Core.Objects;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Summary description for SearchCriteria.
	/// </summary>
	[Serializable]
	public class SearchCriteria : SerializableObject, ICloneable
	{
		#region Fields
		#region public static readonly

		/// <summary>
		/// Criteria value text that, in any letter case, stands for a database null; see
		/// CriteriaValueIsDBNull.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051")]
		[NonSerialized] public static readonly string DBNullText = "NULL";

		#endregion

		private bool findEntireRow;
		private bool caseSensitive;
		private double tolerance;
		/// <summary>
		/// Starts as an empty string rather than null.
		/// </summary>
		private object criteriaValue = string.Empty;
		private CriteriaOperator criteriaOperator;
		private Guid columnId = Guid.Empty;
		private SearchType searchType;
		private IRange range;
		private bool allowConvertColumnType;

		#endregion

		#region Constructors

		public SearchCriteria()
		{
		}

		protected SearchCriteria(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion

		#region Public Properties
		public bool FindEntireRow
		{
			get => findEntireRow;
			set
			{
				if (findEntireRow != value)
				{
					findEntireRow = value;
				}
			}
		}

		public bool CaseSensitive
		{
			get => caseSensitive;
			set
			{
				if (caseSensitive != value)
				{
					caseSensitive = value;
				}
			}
		}

		public double Tolerance
		{
			get => tolerance;
			set
			{
				if (tolerance != value)
				{
					tolerance = value;
				}
			}
		}

		public object CriteriaValue
		{
			get => criteriaValue;
			set
			{
				if (criteriaValue != value)
				{
					criteriaValue = value;
				}
			}
		}

		public bool CriteriaValueIsColumn { get; set; }

		public double? CriteriaValueAsDouble
		{
			get
			{
				// A double is returned as is, and a string is parsed with double.TryParse. For
				// example, 2.5 gives 2.5 and "3" gives 3. "abc", null and a boxed int all give
				// null, since only double and string are accepted.
				return criteriaValue is double value
					? value
					: criteriaValue is string str && double.TryParse(str, out var result)
						? result
						: new double?();
			}
		}

		/// <summary>
		/// True only for a string matching DBNullText under a current-culture, case-insensitive
		/// comparison, such as "null". A non-string value, including a DBNull object, gives false.
		/// </summary>
		public bool CriteriaValueIsDBNull => criteriaValue is string && (criteriaValue as string).Equals(DBNullText, StringComparison.CurrentCultureIgnoreCase);

		public CriteriaOperator CriteriaOperator
		{
			get => criteriaOperator;
			set
			{
				if (criteriaOperator != value)
				{
					criteriaOperator = value;
				}
			}
		}

		public Guid ColumnId
		{
			get => columnId;
			set
			{
				if (columnId != value)
				{
					columnId = value;
				}
			}
		}

		public SearchType SearchType
		{
			get => searchType;
			set
			{
				if (searchType != value)
				{
					searchType = value;
				}
			}
		}

		public bool AllowConvertColumnType
		{
			get => allowConvertColumnType;
			set => allowConvertColumnType = value;
		}

		public IRange Range
		{
			get => range;
			set
			{
				if (range != value)
				{
					range = value;
				}
			}
		}

		#endregion

		#region Public Methods

		public override bool Equals(object obj)
		{
			if (!(obj is SearchCriteria))
			{
				return false;
			}

			var criteria = (SearchCriteria)obj;
			// The static object.Equals handles null values and ranges. CriteriaValueIsColumn and
			// AllowConvertColumnType are not compared, so criteria that differ only there count as
			// equal.
			return FindEntireRow.Equals(criteria.FindEntireRow) &&
				CaseSensitive.Equals(criteria.CaseSensitive) &&
				Tolerance.Equals(criteria.Tolerance) &&
				Equals(CriteriaValue, criteria.CriteriaValue) &&
				CriteriaOperator.Equals(criteria.CriteriaOperator) &&
				ColumnId.Equals(criteria.ColumnId) &&
				SearchType.Equals(criteria.SearchType) &&
				Equals(Range, criteria.Range);
		}

		/// <summary>
		/// Combines the fields compared in Equals, so equal criteria hash the same in a dictionary
		/// or set.
		/// </summary>
		public override int GetHashCode()
		{
			// unchecked lets the multiply-and-add wrap on overflow instead of throwing in a
			// checked build.
			unchecked
			{
				var hash = 17;
				hash = hash * 23 + FindEntireRow.GetHashCode();
				hash = hash * 23 + CaseSensitive.GetHashCode();
				hash = hash * 23 + Tolerance.GetHashCode();
				hash = hash * 23 + (CriteriaValue?.GetHashCode() ?? 0);
				hash = hash * 23 + CriteriaOperator.GetHashCode();
				hash = hash * 23 + ColumnId.GetHashCode();
				hash = hash * 23 + SearchType.GetHashCode();
				hash = hash * 23 + (Range?.GetHashCode() ?? 0);
				return hash;
			}
		}
		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Gets its IFormatter from the service locator, so one must be registered before Clone
			// is called.
			var memoryStream = new MemoryStream();
			var serializer = ServiceLocator.Current.GetInstance<IFormatter>();
			serializer.Serialize(memoryStream, this);
			// Rewinds so the formatter reads back from the start of what was just written.
			memoryStream.Seek(0, SeekOrigin.Begin);
			var rhs = ((SearchCriteria)serializer.Deserialize(memoryStream));
			// Points the copied range at the original range's worksheet object, so the clone
			// searches the same worksheet instance.
			if (rhs.Range != null)
			{
				rhs.Range.Worksheet = Range.Worksheet;
			}
			return rhs;
		}
		#endregion
	}
}
