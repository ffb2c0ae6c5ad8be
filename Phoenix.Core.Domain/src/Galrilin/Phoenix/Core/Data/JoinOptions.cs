using System;
using System.Collections.Generic;


namespace Galrilin.Phoenix.Core.Data
{
	/// <summary>
	/// Handles options for joining worksheets.
	/// </summary>
	public class JoinOptions
	{
		private IWorksheet source1;
		private IWorksheet source2;
		private List<IColumn> source1KeyColumns;
		private List<IColumn> source2KeyColumns;
		private List<IColumn> source1IncludedColumns;
		private List<IColumn> source2IncludedColumns;
		/// <summary>
		/// Both key-column flags default to true, so key columns appear in the output unless a
		/// caller turns them off.
		/// </summary>
		private bool includeSource1KeyColumns = true;
		private bool includeSource2KeyColumns = true;
		/// <summary>
		/// Both required flags default to true.
		/// </summary>
		private bool source1IncludeColumnsRequired = true;
		private bool source2IncludeColumnsRequired = true;
		private bool innerJoin;
		private bool maintainSourceColumnOrder;
		/// <summary>
		/// Stays null until a caller assigns it; no constructor here sets it.
		/// </summary>
		private List<ColumnJoinResultInfo> joinResultInfo;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="source1">The 1st source worksheet</param>
		/// <param name="source2">The 2nd source</param>
		/// <param name="includeAllColumnsAsSource">Whether to include all of the columns from both source worksheets in the output columns</param>
		public JoinOptions(IWorksheet source1, IWorksheet source2, bool includeAllColumnsAsSource)
		{
			this.source1 = source1;
			this.source2 = source2;

			this.source1KeyColumns = new List<IColumn>();
			this.source2KeyColumns = new List<IColumn>();

			if (includeAllColumnsAsSource)
			{
                // The included lists are new lists holding the worksheets' current columns, so
                // adding or removing columns here never changes the source worksheets.
                this.source1IncludedColumns = new List<IColumn>(source1.Columns);
                this.source2IncludedColumns = new List<IColumn>(source2.Columns);
			}
			else
			{
				// Without the flag, no columns are included until the caller adds them; the key
				// lists also start empty.
				this.source1IncludedColumns = new List<IColumn>();
				this.source2IncludedColumns = new List<IColumn>();
			}
		}


		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="options">Options to copy from.</param>
		public JoinOptions(JoinOptions options)
		{
			this.source1 = options.Source1;
			this.source2 = options.Source2;

			// Each list is copied, so editing the copy's columns leaves the original options
			// unchanged. The worksheets and columns themselves are shared.
			this.source1KeyColumns = new List<IColumn>(options.source1KeyColumns);
			this.source2KeyColumns = new List<IColumn>(options.source2KeyColumns);

			// JoinResultInfo is not copied, so a copy starts with it null.
			this.source1IncludedColumns = new List<IColumn>(options.source1IncludedColumns);
			this.source2IncludedColumns = new List<IColumn>(options.source2IncludedColumns);

			this.innerJoin = options.InnerJoin;
			this.includeSource1KeyColumns = options.includeSource1KeyColumns;
			this.includeSource2KeyColumns = options.includeSource2KeyColumns;
			this.source1IncludeColumnsRequired = options.source1IncludeColumnsRequired;
			this.source2IncludeColumnsRequired = options.source2IncludeColumnsRequired;
			this.maintainSourceColumnOrder = options.maintainSourceColumnOrder;
		}


		/// <summary>
		/// Gets or sets the 1st source worksheet for the join.
		/// </summary>
		public IWorksheet Source1
		{
			get { return source1; }

			set
			{
				if (value != source1)
				{
					source1 = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the 2nd source worksheet for the join.
		/// </summary>
		public IWorksheet Source2
		{
			get { return source2; }

			set
			{
				if (value != source2)
				{
					source2 = value;
				}
			}
		}

		/// <summary>
		/// Gets the key columns to be used to match up records from <see cref="Source1"/>..
		/// </summary>
		public List<IColumn> Source1KeyColumns
		{
			get
			{
				return source1KeyColumns;
			}
		}

		/// <summary>
		/// Gets the key columns to be used to match up records from <see cref="Source2"/>..
		/// </summary>
		public List<IColumn> Source2KeyColumns
		{
			get
			{
				return source2KeyColumns;
			}
		}

		/// <summary>
		/// Gets which columns from <see cref="Source1"/> should be included in the output.
		/// </summary>
		public List<IColumn> Source1IncludedColumns
		{
			get
			{
				return source1IncludedColumns;
			}
		}

		/// <summary>
		/// Gets which columns from <see cref="Source2"/> should be included in the output.
		/// </summary>
		public List<IColumn> Source2IncludedColumns
		{
			get
			{
				return source2IncludedColumns;
			}
		}

		/// <summary>
		/// Gets or sets whether this should be an 'inner' (i.e. records must match for any output) or 'outer' (output will include all records, even if there's no match).
		/// </summary>
		public bool InnerJoin
		{
			get
			{
				return innerJoin;
			}

			set
			{
				if (value != innerJoin)
				{
					innerJoin = value;
				}
			}
		}

		/// <summary>
		/// Should fail if there is at least 1 column to include?
		/// </summary>
		public bool Source1IncludeColumnsRequired
		{
			get
			{
				return source1IncludeColumnsRequired;
			}

			set
			{
				if (value != source1IncludeColumnsRequired)
				{
					source1IncludeColumnsRequired = value;
				}
			}
		}

		/// <summary>
		/// Should fail if there is at least 1 column to include?
		/// </summary>
		public bool Source2IncludeColumnsRequired
		{
			get
			{
				return source2IncludeColumnsRequired;
			}

			set
			{
				if (value != source2IncludeColumnsRequired)
				{
					source2IncludeColumnsRequired = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the key columns from <see cref="Source1"/> should also be included in the output.
		/// </summary>
		public bool IncludeSource1KeyColumns
		{
			get
			{
				return includeSource1KeyColumns;
			}

			set
			{
				if (value != includeSource1KeyColumns)
				{
					includeSource1KeyColumns = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the key columns from <see cref="Source2"/> should also be included in the output.
		/// </summary>
		public bool IncludeSource2KeyColumns
		{
			get
			{
				return includeSource2KeyColumns;
			}

			set
			{
				if (value != includeSource2KeyColumns)
				{
					includeSource2KeyColumns = value;
				}
			}
		}

		/// <summary>
		/// When building results, appends should be in the same order as they are in source1. Source 2 exclusive columns should 
		/// be appended at the end of columns
		/// </summary>
		public bool MaintainSourceColumnOrder
		{
			get
			{
				return maintainSourceColumnOrder;
			}

			set
			{
				if (value != maintainSourceColumnOrder)
				{
					maintainSourceColumnOrder = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the mapping of src + col -> result for the column
		/// </summary>
		public List<ColumnJoinResultInfo> JoinResultInfo
		{
			get { return joinResultInfo; }
			set { joinResultInfo = value; }
		}
	}

	/// <summary>
	/// Links one output column name to the source column, its worksheet, its data type and whether
	/// it is a key. ResultColumn is only ever set through its property.
	/// </summary>
	public class ColumnJoinResultInfo
	{
		private string resultColumnName = string.Empty;
		private IColumn column;
		private IWorksheet source;
		private IColumn resultColumn;
		private Type dataType = null;
		private bool keyColumn = false;

		/// <summary>
		/// Only the name is set; the column, source and data type stay null and KeyColumn stays
		/// false.
		/// </summary>
		public ColumnJoinResultInfo(string resultColumnName)
		{
			this.resultColumnName = resultColumnName;
		}

		public ColumnJoinResultInfo(string resultColumnName, IColumn column, IWorksheet source, bool keyColumn,Type dataType)
		{
			this.resultColumnName = resultColumnName;
			this.column = column;
			this.source = source;
			this.keyColumn = keyColumn;
			this.dataType = dataType;
		}

		public string ResultColumnName
		{
			get
			{
				return resultColumnName;
			}

			set
			{
				if (resultColumnName != value)
				{
					resultColumnName = value;
				}
			}
		}

		public IColumn Column
		{
			get
			{
				return column;
			}

			set
			{
				if (column != value)
				{
					column = value;
				}
			}
		}

		public IWorksheet Source
		{
			get
			{
				return source;
			}

			set
			{
				if (source != value)
				{
					source = value;
				}
			}
		}

		public IColumn ResultColumn
		{
			get
			{
				return resultColumn;
			}

			set
			{
				if (resultColumn != value)
				{
					resultColumn = value;
				}
			}
		}

		public Type DataType
		{
			get
			{
				return dataType;
			}
			set
			{
				dataType = value;
			}
		}

		public bool KeyColumn
		{
			get
			{
				return keyColumn;
			}

			set
			{
				if (keyColumn != value)
				{
					keyColumn = value;
				}
			}
		}
	}
}
