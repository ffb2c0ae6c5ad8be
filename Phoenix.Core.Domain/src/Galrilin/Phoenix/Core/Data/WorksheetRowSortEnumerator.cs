using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Returns unique rows based on the sorts specified.
	/// The structure of base enumeration is List&lt;List&lt;IRow>>
	/// </summary>
	public class WorksheetRowSortEnumerator : IEnumerator<List<IRow>>, IEnumerable<List<IRow>>
	{
		/// <summary>
		/// Returns the worksheet that this object is sorting.
		/// </summary>
		public IWorksheet Worksheet { get; private set; }

		/// <summary>
		/// Returns the values to sort by via a List of column names.
		/// </summary>
		private List<string> SortColumns { get; set; }

		/// <summary>
		/// The worksheet view that is created when using the sortColumns.
		/// </summary>
		private IWorksheetView View { get; set; }

		/// <summary>
		/// Returns a list of the unique combarisons of values making up a List based group.
		/// </summary>
		private List<IList<object>> SortGroups { get; set; }

		/// <summary>
		/// Returns a newly constructed sort enumerator.
		/// </summary>
		/// <param name="worksheet">The worksheet to sort and use for its rows.</param>
		/// <param name="sortColumns">An enumeration of string containing the column names of the column to sort by.</param>
		public WorksheetRowSortEnumerator(IWorksheet worksheet, IEnumerable<string> sortColumns)
		{
			// A sort string passed through the string overload is split on commas into its column
			// names.
			initialize(worksheet, sortColumns);
		}

		/// <summary>
		/// Returns a newly constructed sort enumerator.
		/// </summary>
		/// <param name="worksheet">The worksheet to sort and use for its rows.</param>
		/// <param name="sortColumnIds">An enumeration of string containing the column ids of the column to sort by.</param>
		public WorksheetRowSortEnumerator(IWorksheet worksheet, IEnumerable<Guid> sortColumnIds)
		{
			// Resolves ids to names up front. A null id list gives no sort columns.
			initialize(worksheet, getColumnNames(worksheet, sortColumnIds));
		}

		/// <summary>
		/// Returns a newly constructed sort enumarator.
		/// </summary>
		/// <param name="data">The worksheet to sort and use for its rows.</param>
		/// <param name="sort">A sort strings, comma delimited, containing the fields to sort by.</param>
		public WorksheetRowSortEnumerator(IWorksheet data, String sort)
			: this(data, Array.ConvertAll(sort.Split(','), s => s.Trim())) { }

		private void initialize(IWorksheet worksheet, IEnumerable<string> sortColumns)
		{
			Worksheet = worksheet;
			// With no sort columns no view is created, and the enumerator yields all rows once as
			// a single group.
			SortColumns = new List<string>(sortColumns);
			if (SortColumns.Count > 0)
			{
				// A view with a fresh unique name is added to the worksheet for each enumerator.
				View = worksheet.CreateAndAddWorksheetView((Guid.NewGuid().ToString()), SortColumns);
				SortGroups = new List<IList<object>>(View.GetSortedUniqueValueCombinations());
			}
			else
			{
				SortGroups = new List<IList<object>>();
			}
		}

		private IEnumerable<string> getColumnNames(IWorksheet worksheet, IEnumerable<Guid> sortColumnIds)
		{
			var names = new List<string>();
			if (sortColumnIds != null)
			{
				foreach (var column in sortColumnIds)
				{
					names.Add(worksheet.GetColumn(column).ColumnName);
				}
			}
			return names;
		}

		/// <summary>
		/// Starts before the first group, so MoveNext must be called before Current.
		/// </summary>
		private int index = -1;
		/// <summary>
		/// Returns the current List of IRow objects making up the group of rows in this iteration.
		/// </summary>
		public List<IRow> Current
		{
			get
			{
				if (View == null)
				{
					return new List<IRow>(Worksheet.Rows);
				}
				// Builds a new list on each read, so repeated reads of Current re-query the view.
				return new List<IRow>(View.GetRows(SortGroups[index]));
			}
		}

		/// <summary>
		/// Disposes the enumerator.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Disposal
		/// </summary>
		/// <param name="disposing"></param>
		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly")]
		protected virtual void Dispose(bool disposing)
		{
			// Only drops references. The view added to the worksheet is not removed here.
			if (disposing)
			{
				Worksheet = null;
				View = null;
				SortGroups = null;
				SortColumns = null;
			}
		}

		object IEnumerator.Current => Current;

		/// <summary>
		/// Advances the enumerator.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			index = index + 1;
			// Without a view exactly one step succeeds, for the single all-rows group.
			return View == null
				   ? index < 1
				   : index < SortGroups.Count;
		}

		/// <summary>
		/// Resets the enumerator.
		/// </summary>
		public void Reset()
		{
			index = -1;
		}

		#region IEnumerable<List<IRow>> Members
		/// <summary>
		/// Returns this same instance, so the rows can be enumerated only once unless Reset is
		/// called.
		/// </summary>
		public IEnumerator<List<IRow>> GetEnumerator()
		{
			return this;
		}
		#endregion

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this;
		}
	}
}
