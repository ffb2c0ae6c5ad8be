/*
 * Abstract serializable base for data-manipulation executables, giving every subclass the same
 * diagram colors and a helper that lists column names for one mapping context. The color overrides
 * return the static colors at the end of the class. GetColumnsForContext looks up the context
 * object by id through the data service and finds its mapped information in the given mapping. It
 * then puts together sort columns first and selected columns second, so the returned order starts
 * with the sort columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Data.Exceptions;
using Galrilin.Phoenix.Core.Data.Mapping;
using Galrilin.Phoenix.Core.Data.QueryFilters;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Objects.ExtendedProperties;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Validation;
using Galrilin.Phoenix.Core.Workflow;
using Galrilin.Phoenix.Core.StatisticsAndDesign;
using Galrilin.Phoenix.Core.StatisticsAndDesign.DataModel;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Base class for building an object that performs a data manipulation task.
	/// </summary>
    [Serializable()]
    public abstract class DataManipulationObjectBase : ExecutableBase, IDataManipulationObject
    {
		public DataManipulationObjectBase()
        {
        }
        
		public DataManipulationObjectBase(Guid id) : base(id)
		{
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected DataManipulationObjectBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#region Overridden ObjectBase methods
        /// <summary>
        /// Returns a shared static value, so every derived class gets the same back color unless it
        /// overrides this method again.
        /// </summary>
        public override Color GetDiagramObjectInitialBackColor()
        {
            return InitialBackColor;
        }

        protected override Color GetDiagramObjectInitialDetailSectionColor()
        {
            return InitialDetailSectionColor;
        }

        protected override Color GetDiagramObjectHoverColor()
        {
            return HoverColor;
        }
		#endregion

		/// <summary>
		/// Get columns for Output context based on specified worksheet and mapping context
		/// </summary>
		protected List<string> GetColumnsForContext(IDatasourceMapping mapping, Guid contextId)
		{
			// Stays empty and is returned as is when the mapping is null, the context id is
			// Guid.Empty, or the mapping holds no information for that context.
			List<string> columns = new List<string>();

			if (mapping != null && contextId != Guid.Empty)
			{
				// The resolved context object, not the id, is the key for the mapping's
				// MappedContexts indexer on the next line.
				var worksheet = ServiceManager.DataService.GetMappingContext(contextId);
				var mappedInfo = mapping.MappedContexts[worksheet];
				if (mappedInfo != null)
				{
					// Add custom columns from sort information
                    if (mappedInfo.MappingContext.IsSortable && mapping.GetWorksheet() != null)
					{
                        // Sort columns are added in resolved order with no duplicate check among
                        // themselves; this step is skipped when the context is not sortable or the
                        // mapping has no worksheet.
                        var sortedColumns = mappedInfo.ResolveSortInformation(mapping.GetWorksheet());
						foreach (var column in sortedColumns)
							columns.Add(column.ColumnName);
					}

					// Add custom columns from column selection list.
					var selectedColumns = mappedInfo.ResolveColumnNames();
					// Only selected columns are checked against the list, so a column that is both
					// sorted and selected appears once, in its sort position. Example: sort
					// columns [A, B] and selected [B, C] give [A, B, C].
					foreach (var column in selectedColumns)
						if (!columns.Contains(column.ColumnName))
							columns.Add(column.ColumnName);
				}
			}

			return columns;
		}

        #region Data Members

        /// <summary>
        /// Static readonly values shared by all instances and returned by the three color overrides
        /// above.
        /// </summary>
        public static readonly Color InitialBackColor = Color.FromArgb(222, 215, 239);
        public static readonly Color InitialDetailSectionColor = Color.FromArgb(240, 237, 249);
        public static readonly Color HoverColor = Color.FromArgb(238, 235, 247);

        #endregion
    }
}
