using System;
using System.Collections.Generic;
using System.Linq;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Utils.ExtensionMethods
{
    public static class WorksheetExtensions
    {
        /// <summary>
        /// Creates a new Worksheet object from the provided collection of rows.
        /// Requires each row to be a valid row and to have the same number and types of columns.
        /// To perform worksheet load validation on top of this method, follow the steps below:
        /// var rowsToLoad = ...
        /// var sourceWorksheet = rowsToLoad.ToWorksheet();
        /// var worksheetToValidate = studyDataManager.GetWorksheet(viewId);
        /// var worksheetValidator = (IWorksheetValidator)new WorksheetValidator();
        /// if (worksheetValidator.Validate(worksheetToValidate, sourceWorksheet)
        /// {
        ///     // your code here to create a new view from the sourceWorksheet
        /// }
        /// else
        /// {
        ///     foreach (var validationMessage in worksheetValidator.ValidationMessages)
        ///     {
        ///         if (validationMessage.Category == ValidationCategory.Error)
        ///         {
        ///             throw new ArgumentException($"An error occurred while attempting to create a new view. {validationMessage}"));
        ///         }
        ///     }
        /// }
        /// </summary>
        /// <param name="rows">Collection of rows.</param>
        /// <param name="name">The name of the new worksheet.</param>
        /// <returns></returns>
        public static IWorksheet ToWorksheet(this IEnumerable<IRow> rows, string name = null)
        {
            // The enumerator is read once and kept open, so a lazily produced sequence is
            // enumerated a single time; the first row is checked here and then reused by the
            // do/while below.
            using (var enumerator = rows.GetEnumerator())
            {
                // The first row decides the column set. An empty sequence, a null first row, a row
                // with no worksheet or a worksheet with no columns all raise ArgumentException
                // before anything is created.
                if (!enumerator.MoveNext() || enumerator.Current?.Worksheet == null || !enumerator.Current.Worksheet.Columns.Any())
                {
                    throw new ArgumentException("The provided rows collection is null, empty, or contains invalid data.");
                }

                var sourceWorksheet = enumerator.Current.Worksheet;

                var newWorksheet = ServiceManager.DataService.CreateWorksheet();

                // Without a name the worksheet keeps whatever name the data service gives it.
                if (!string.IsNullOrEmpty(name))   // Name is important for worksheet validation
                {
                    ObjectUtils.SetObjectName(newWorksheet, name);
                    newWorksheet.WorksheetName = name;
                }

                // Columns and rows are added between BeginLoadData and EndLoadData. If a row
                // fails, the InvalidOperationException leaves EndLoadData uncalled.
                newWorksheet.BeginLoadData();

                foreach (var col in sourceWorksheet.Columns)
                {
                    // Columns copy name, type, unit and allowed values from the first row's
                    // worksheet only, so later rows must match that layout.
                    newWorksheet.AddColumn(col.ColumnName, col.DataType, col.Unit)
                        .ValidColumnValues.AddRange(col.ValidColumnValues);
                }

                try
                {
                    // do/while starts with the row already taken by the MoveNext above, so the
                    // first row is not skipped.
                    do
                    {
                        newWorksheet.AddRow(enumerator.Current.GetValues());
                    } while (enumerator.MoveNext());
                }
                catch (Exception ex)
                {
                    // Any failure while adding a row is reported as a column mismatch, with the
                    // original exception kept as the inner exception.
                    throw new InvalidOperationException("All rows must belong to the same columns set.", ex);
                }

                newWorksheet.EndLoadData();
                
                return newWorksheet;
            }
        }
    }
}
