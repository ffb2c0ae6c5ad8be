/*
 * Groups the rows of several worksheets by the string values of a shared set of key columns. Once
 * DataSources and KeyColumnNames are set (in either order) and any row filters are added, Build
 * files every row that passes its filters into a tree with one level per key column, then flattens
 * the tree into a sorted DataTable. GetDistinctWorksheet turns that table into a worksheet with
 * one row per distinct key, and GetSourceRows maps one of those rows back to the rows that
 * produced it. Both throw until Build has run.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Services;
namespace Galrilin.Phoenix.Core.Utils.FastDistinct
{
    public class FastDistinct
    {
        /// <summary>
        /// One entry per source worksheet, holding its row filters and its resolved key columns;
        /// replaced whenever DataSources is assigned.
        /// </summary>
        private ConcurrentDictionary<IWorksheet, DataSourceConfig<IColumn, IRow>> _dataConfiguration;
        private string[] _keyColumnNames;
        /// <summary>
        /// Name of the first DataTable column, which holds each group's per-worksheet row lists
        /// ahead of the key values.
        /// </summary>
        private const string RowDataColumnName = "RowData";
        /// <summary>
        /// Worksheets are processed in parallel into one shared tree, so branches and row lists are
        /// reached only through ConcurrentDictionary.GetOrAdd.
        /// </summary>
        public void Build()
        {
            if (_dataConfiguration == null)
            {
                throw new ArgumentException("Data sources are not defined");
            }

            if (_keyColumnNames == null)
            {
                throw new ArgumentException("Key columns are not defined");
            }

            var root = new Branch<IWorksheet, IRow>();

            Parallel.ForEach(_dataConfiguration, dataSource =>
            {
                var expressions = dataSource.Value.WorksheetExpressions;
                var worksheet = dataSource.Key;
                var columns = dataSource.Value.Columns;
                // A row is kept only if every expression added for its worksheet returns true;
                // with no expressions every row is kept.
                var filteredRows = worksheet.Rows.Where(r => expressions.All(ex => ex(r)));
                foreach (var row in filteredRows)
                {
                    var parent = root;
                    foreach (var sourceColumn in columns)
                    {
                        // Values are compared as strings, so 1 and "1" fall into the same branch.
                        var value = row[sourceColumn.SourceDataColumn].ToString();
                        parent = parent.ChildBranches.GetOrAdd(value, new Branch<IWorksheet, IRow>());
                    }
                    // Each worksheet is handled by a single parallel iteration, so its list at a
                    // leaf is filled from only one thread.
                    parent.Rows.GetOrAdd(worksheet, new List<IRow>()).Add(row);
                }
            });
            // Setting ResultData is what GetDistinctWorksheet and GetSourceRows check before they
            // run.
            ResultData = MakeDataTable(root);
        }

        private DataTable MakeDataTable(Branch<IWorksheet, IRow> root)
        {
            var dataTable = new DataTable();
            var columnLookup = new Dictionary<string, DataColumn>();
            var rowDataColumn = new DataColumn(RowDataColumnName)
            {
                DataType = typeof(object),
            };
            columnLookup[rowDataColumn.ColumnName] = rowDataColumn;
            dataTable.Columns.Add(rowDataColumn);

            foreach (var k in _keyColumnNames)
            {
                var column = new DataColumn(k);
                columnLookup[column.ColumnName] = column;
                dataTable.Columns.Add(column);
            }

            foreach (var distinctRow in GetDistinctRows(root))
            {
                var row = dataTable.NewRow();
                row[RowDataColumnName] = distinctRow.Value;
                var arr = distinctRow.Key.ToArray();
                for (int i = 0; i < _keyColumnNames.Length; i++)
                {
                    // arr is ordered outermost key first, so index i matches key column i.
                    row[columnLookup[_keyColumnNames[i]]] = arr[i];
                }
                dataTable.Rows.Add(row);
            }

            return dataTable;
        }

        /// <summary>
        /// Children are visited in string order, so the distinct rows come out sorted by the first
        /// key, then the next. Each leaf returns a one-item stack, and every level above pushes its
        /// own key on top. For keys A and B with path "x" then "y", the leaf gives ["y"], the
        /// parent pushes "x", and ToArray yields "x","y".
        /// </summary>
        private Dictionary<Stack<string>, ConcurrentDictionary<IWorksheet, List<IRow>>> GetDistinctRows(Branch<IWorksheet, IRow> row)
        {
            var result = new Dictionary<Stack<string>, ConcurrentDictionary<IWorksheet, List<IRow>>>();
            foreach (var child in row.ChildBranches.OrderBy(t => t.Key))
            {
                if (child.Value.ChildBranches.Count == 0)
                {
                    result.Add(new Stack<string>(new[]{child.Key}), child.Value.Rows);
                }
                else
                {
                    foreach (var pair in GetDistinctRows(child.Value))
                    {
                        pair.Key.Push(child.Key);
                        result.Add(pair.Key, pair.Value);
                    }
                }
            }
            return result;
        }

        public IEnumerable<IWorksheet> DataSources
        {
            get => _dataConfiguration?.Select(c => c.Key);
            set
            {
                // Assigning data sources discards any expressions added earlier, so
                // AddWorksheetExpression must be called afterwards.
                _dataConfiguration = new ConcurrentDictionary<IWorksheet, DataSourceConfig<IColumn, IRow>>();
                foreach (var worksheet in value)
                {
                    var dataConfiguration = new DataSourceConfig<IColumn, IRow>();
                    _dataConfiguration.GetOrAdd(worksheet, dataConfiguration);
                }
                if (_keyColumnNames != null)
                {
                    InitializeKeyColumnName();
                }
            }
        }

        private DataTable ResultData { get; set; }
        public IEnumerable<string> KeyColumnNames
        {
            get => _keyColumnNames;
            set
            {
                // Copied to an array so the names are enumerated only once and can be indexed.
                var arr = value.ToArray();
                _keyColumnNames = arr;
                if (_dataConfiguration != null)
                {
                    InitializeKeyColumnName();
                }
            }
        }

        private void InitializeKeyColumnName()
        {
            foreach (var dataConfiguration in _dataConfiguration)
            {
                // ToList resolves the columns at once, so a missing column throws here rather than
                // during Build.
                dataConfiguration.Value.Columns = _keyColumnNames.Select(k =>
                {
                    var dataColumn = dataConfiguration.Key.GetColumn(k);
                    if (dataColumn == null)
                    {
                        throw new ArgumentException($"Worksheet \"{dataConfiguration.Key.Name}\" does not contain column \"{k}\"");
                    }
                    return new SourceColumn<IColumn>
                    {
                        ResultColumnName = k,
                        SourceColumnName = k,
                        SourceDataColumn = dataColumn
                    };
                }).ToList();
            }
        }

        public void AddWorksheetExpression(IWorksheet dataTable, Func<IRow, bool> expression)
        {
            // The worksheet must already be one of DataSources, otherwise the indexer throws
            // KeyNotFoundException.
            _dataConfiguration[dataTable].WorksheetExpressions.Add(expression);
        }

        public IWorksheet GetDistinctWorksheet()
        {
            if (ResultData == null)
            {
                throw new InvalidOperationException("Result data has not been prepared. Please ensure the Build method is called before attempting this operation.");
            }
            var worksheet = ServiceManager.DataService.CreateWorksheet();
            // Column definitions are copied from whichever data source enumerates first, taken
            // from its source columns.
            var cols = _dataConfiguration.First();
            foreach (var sourceColumn in cols.Value.Columns)
            {
                worksheet
                    .AddColumn(sourceColumn.SourceDataColumn.ColumnName, sourceColumn.SourceDataColumn.DataType, sourceColumn.SourceDataColumn.Unit)
                    .ValidColumnValues.AddRange(sourceColumn.SourceDataColumn.ValidColumnValues);
            }
            foreach (var dataRow in ResultData.Rows.OfType<DataRow>())
            {
                // Skip(1) drops the RowData column, leaving only the key values.
                worksheet.AddRow(dataRow.ItemArray.Skip(1).ToArray());
            }
            return worksheet;
        }

        public IRow[] GetSourceRows(IRow distinctRow, IWorksheet sourceWorksheet)
        {
            if (ResultData == null)
            {
                throw new InvalidOperationException("Result data has not been prepared. Please ensure the Build method is called before attempting this operation.");
            }
            // The row's values are turned into strings to match the table's key cells. They are
            // compared in column order by a linear scan that skips the RowData column.
            var distinctData = distinctRow.GetValues().Select(v=>v.ToString()).ToArray();
            var resultRow = ResultData.Rows.OfType<DataRow>().FirstOrDefault(r => r.ItemArray.Skip(1).SequenceEqual(distinctData));
            if (resultRow == null)
            {
                return Array.Empty<IRow>();
            }
            // Empty results come both from an unmatched key and from a group with no rows from the
            // given worksheet.
            if (((ConcurrentDictionary<IWorksheet, List<IRow>>)resultRow[RowDataColumnName]).TryGetValue(sourceWorksheet,
                out var rows))
            {
                return rows.ToArray();
            }

            return Array.Empty<IRow>();
        }
    }

    /// <summary>
    /// InitializeKeyColumnName sets both names to the key column name and SourceDataColumn to the
    /// worksheet's matching column.
    /// </summary>
    public class SourceColumn<T>
    {
        public string SourceColumnName { get; set; }
        public string ResultColumnName { get; set; }
        public T SourceDataColumn { get; set; }
    }
}
