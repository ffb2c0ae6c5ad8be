/*
 * Describes a merge of two worksheets. For each source it lists the key columns and the columns to
 * include, and it holds three behaviour flags.
 */
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Data
{
	public class MergeOptions
	{
		public MergeOptions(IWorksheet source1, IWorksheet source2)
		{
			Source1 = source1;
			Source2 = source2;

			Source1KeyColumns = new List<IColumn>();
			Source2KeyColumns = new List<IColumn>();
			Source1IncludedColumns = new List<IColumn>();
			Source2IncludedColumns = new List<IColumn>();
		}

		/// <summary>
		/// Copies each column list into a new list, so adding to or removing from the copy's lists
		/// leaves the original unchanged. The worksheets and the column objects themselves are
		/// still shared.
		/// </summary>
		public MergeOptions(MergeOptions options)
		{
			Source1 = options.Source1;
			Source2 = options.Source2;

			Source1KeyColumns = new List<IColumn>(options.Source1KeyColumns);
			Source2KeyColumns = new List<IColumn>(options.Source2KeyColumns);
			Source1IncludedColumns = new List<IColumn>(options.Source1IncludedColumns);
			Source2IncludedColumns = new List<IColumn>(options.Source2IncludedColumns);

			CarryAlongDataForLikeSortLevels = options.CarryAlongDataForLikeSortLevels;
			DefaultToPrimarySourceValueForIncludes = options.DefaultToPrimarySourceValueForIncludes;
			OptimizeColumnTypes = options.OptimizeColumnTypes;
		}

		public IWorksheet Source1
		{
			get;
			set;
		}

		public IWorksheet Source2
		{
			get;
			set;
		}

		/// <summary>
		/// Get-only, so callers fill these lists in place; the list object itself cannot be
		/// swapped.
		/// </summary>
		public List<IColumn> Source1KeyColumns { get; }

		public List<IColumn> Source2KeyColumns { get; }

		public List<IColumn> Source1IncludedColumns { get; }

		public List<IColumn> Source2IncludedColumns { get; }

		/// <summary>
		/// Defaults to true, as does OptimizeColumnTypes, while
		/// DefaultToPrimarySourceValueForIncludes defaults to false.
		/// </summary>
		public bool CarryAlongDataForLikeSortLevels { get; set; } = true;

		public bool DefaultToPrimarySourceValueForIncludes { get; set; }

		public bool OptimizeColumnTypes { get; set; } = true;
	}
}
