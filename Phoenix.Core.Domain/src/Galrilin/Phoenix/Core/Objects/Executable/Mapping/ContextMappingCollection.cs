/*
 * Holds the context mappings of one datasource parameter (the owner) and keeps the owner's
 * column-to-context mapping in step with them. When a mapping is removed, replaced or cleared, the
 * columns its context had mapped are remembered in two lookups, one keyed by context Guid and one
 * by English caption, and are then unmapped from the owner. When a mapping is inserted or set and
 * auto-mapping is on, those remembered names are matched against the owner's datasource result or
 * worksheet, free columns are mapped again, and predefined mappings are then refreshed. Inserting
 * a context whose caption or Id is already present throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Data.Mapping;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    [Serializable]
    public class ContextMappingCollection: GenericOwnedCollection<IContextMapping, IDatasourceParameter>
    {
        /// <summary>
        /// Column names that were mapped to a removed context, keyed by context Id;
        /// getColumnNameCandidates reads them back when a context with that Id is added again.
        /// </summary>
        Dictionary<Guid, List<String>> contextAutoMappingByContextGuid;
        /// <summary>
        /// The same remembered column names keyed by the context's English caption, compared
        /// case-insensitively under the current culture, so a new context with a matching caption
        /// but a different Id can also recover them.
        /// </summary>
        Dictionary<String, List<String>> contextAutoMappingByContextName;

        /// <summary>
        /// When false, inserts and replacements skip auto-mapping and the predefined-mapping
        /// refresh; removals still record and unmap columns.
        /// </summary>
        bool enableAutoMapOnContextAdd = true;

        public ContextMappingCollection(IDatasourceParameter owner)
            : base(owner)
        {
            contextAutoMappingByContextGuid = new Dictionary<Guid, List<String>>();
            contextAutoMappingByContextName = new Dictionary<String, List<String>>(StringComparer.CurrentCultureIgnoreCase);

        }

        protected ContextMappingCollection(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
        }

        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);
            // For backward compatibility - these dictionaries may not have been instantiated when the class is deserialized.
            if (contextAutoMappingByContextGuid == null)
            {
                contextAutoMappingByContextGuid = new Dictionary<Guid, System.Collections.Generic.List<string>>();
            }
            if (contextAutoMappingByContextName == null)
            {
                contextAutoMappingByContextName = new Dictionary<string, List<string>>(StringComparer.CurrentCultureIgnoreCase);
            }
        }


        /// <summary>
        /// Linear scan that returns the first mapping whose Context equals the argument under
        /// object.Equals, or null when none matches or the collection is empty.
        /// </summary>
        public IContextMapping this[IMappingContext mappingContext]
        {
            get
            {
                IContextMapping result = null;
                for (int i = 0; i < Count; i++)
                {
                    if (object.Equals(this[i].Context, mappingContext))
                    {
                        result = this[i];
                        break;
                    }
                }
                return result;
            }
        }

        public bool EnableAutoMapOnContextAdd
        {
            get { return enableAutoMapOnContextAdd; }
            set { enableAutoMapOnContextAdd = value; }
        }

        protected override void PerformOnRemove(int index, IContextMapping value)
        {
            base.PerformOnRemove(index, value);
            // Before the removal completes, the context's mapped columns are recorded for later
            // reuse and unmapped from the owner.
            removeMappedContextFromMapping(value);
        }

        protected sealed override void PerformOnRemoveComplete(int index, IContextMapping value)
        {
            base.PerformOnRemoveComplete(index, value);
        }

        protected override void PerformOnInsertComplete(int index, IContextMapping value)
        {
            base.PerformOnInsertComplete(index, value);
            // Predefined mappings are determined after auto-mapping, so they run against the
            // owner's mapping as auto-mapping left it.
            if (enableAutoMapOnContextAdd)
            {
                autoMapColumnsToContext(value);
                doSetPredefinedMappings();
            }
        }

        protected override void PerformOnInsert(int index, IContextMapping value)
        {
            base.PerformOnInsert(index, value);

            // Rejects a duplicate by checking every item currently in the collection, first by
            // caption text ignoring case and then by Id. For example, with a context captioned
            // "Region" present, inserting one captioned "region" throws on the caption check even
            // if its Id differs.
            for (int i = 0; i < Count; i++)
            {
                var thisMapping = this[i];
                if (thisMapping.Context.DisplayCaption.ToString().Equals(value.Context.DisplayCaption.ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    throw (new ArgumentException("Context " + (string)value.Context.DisplayCaption + " already exists in the parameter"));
                }
                else if (thisMapping.Context.Id == value.Context.Id)
                {
                    throw (new ArgumentException("Context with ID: " + value.Context.Id.ToString() + " already exists in the parameter"));
                }
            }
        }
        protected override void PerformOnSetComplete(int index, IContextMapping oldValue, IContextMapping newValue)
        {
            base.PerformOnSetComplete(index, oldValue, newValue);
            // The old context's columns are recorded and unmapped before the new context is
            // auto-mapped, so isColumnMapped no longer counts them and the new context can take
            // them over.
            removeMappedContextFromMapping(oldValue);
            if (enableAutoMapOnContextAdd)
            {
                autoMapColumnsToContext(newValue);
                doSetPredefinedMappings();
            }
        }

        protected override void PerformOnClear()
        {
            base.PerformOnClear();
            // The remembered columns are emptied first; each item enumerated below then records
            // its own mapped columns afresh and has them unmapped.
            clearAutoMappingData();

            foreach (var item in this)
            {
                removeMappedContextFromMapping(item);
            }
        }

        private void clearAutoMappingData()
        {
            contextAutoMappingByContextGuid.Clear();
            contextAutoMappingByContextName.Clear();
        }

        /// <summary>
        /// Picks one source: a mapped datasource result wins over a mapped worksheet, and with no
        /// owner or neither source nothing is mapped.
        /// </summary>
        private void autoMapColumnsToContext(IContextMapping contextMapping)
        {
            if (contextMapping == null)
                return ;

            if(Owner != null)
            {
                if(Owner.DatasourceMapping.MappedDatasourceResultId != null)
                {
                    automapFromDatasourceResult(contextMapping, Owner.DatasourceMapping.MappedDatasourceResultId);
                }
                else if (Owner.DatasourceMapping.MappedWorksheet != null)
                {
                    autoMapFromWorksheet(contextMapping, Owner.DatasourceMapping.MappedWorksheet);
                }

            }

        }

        private void autoMapFromWorksheet(IContextMapping contextMapping, Data.IWorksheet worksheet)
        {
            // Maps each remembered candidate that exists as a worksheet column and that no context
            // of the owner has mapped yet; the check is repeated for every column, so a column
            // mapped earlier in this loop is not mapped twice.
            foreach (var columnName in getColumnNameCandidates(contextMapping))
            {
                if (worksheet.GetColumn(columnName) != null && !isColumnMapped(columnName))
                {
                    ObjectUtils.MapColumnToContext(columnName, contextMapping.Context.Id, this.Owner);
                }
            }

        }

        /// <summary>
        /// True when any mapped context of the owner already lists a column with this name,
        /// ignoring case; auto-mapping uses this to avoid giving one column to two contexts.
        /// </summary>
        private bool isColumnMapped(string column)
        {
            return Owner.DatasourceMapping.MappedContexts.Values.Cast<IMappedContextInformation>().Any(mi => mi.ColumnInformation.Any(ci => ci.ColumnName.Equals(column, StringComparison.CurrentCultureIgnoreCase)));
        }

        private void automapFromDatasourceResult(IContextMapping contextMapping, IDatasourceResultId datasourceResultId)
        {
            // A result Id that resolves to no result leaves the context unmapped.
            IDatasourceResult datasourceResult = datasourceResultId.GetDatasourceResult();
            if (datasourceResult != null)
            {
                foreach (var columnName in getColumnNameCandidates(contextMapping))
                {
                    // Names are matched ignoring case, but the candidate's own spelling is what
                    // gets mapped; candidate "region" against output column "REGION" maps
                    // "region".
                    foreach (IColumnInformation columnInfo in datasourceResult.OutputColumns)
                    {
                        if (columnInfo.ColumnName.Equals(columnName, StringComparison.CurrentCultureIgnoreCase) && !isColumnMapped(columnName))
                        {
                            ObjectUtils.MapColumnToContext(columnName, contextMapping.Context.Id, this.Owner);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the candidate list from the Id-keyed entries first and the caption-keyed entries
        /// second, skipping case-insensitive duplicates. For example, an Id list ["Sales",
        /// "Region"] and a caption list ["region", "Cost"] give ["Sales", "Region", "Cost"].
        /// </summary>
        private List<String> getColumnNameCandidates(IContextMapping contextMapping)
        {
            var result = new List<string>();

            // first check for candidate columns to map based on the context guid
            if (contextAutoMappingByContextGuid.ContainsKey(contextMapping.Context.Id))
            {
                foreach (var columnName in contextAutoMappingByContextGuid[contextMapping.Context.Id])
                {
                    if (!result.Exists(new Predicate<string>(item => item.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))))
                    {
                        result.Add(columnName);
                    }
                }
            }

            // now do the same for the context display caption
            if (contextAutoMappingByContextName.ContainsKey(contextMapping.Context.DisplayCaption.EnglishText))
            {
                foreach (var columnName in contextAutoMappingByContextName[contextMapping.Context.DisplayCaption.EnglishText])
                {
                    if (!result.Exists(new Predicate<string>(item => item.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))))
                    {
                        result.Add(columnName);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Records, then unmaps, the columns the owner currently maps to this mapping's context.
        /// Does nothing for a null mapping, a missing owner, an owner with no mapped contexts, or a
        /// context with no entry there.
        /// </summary>
        private void removeMappedContextFromMapping(IContextMapping contextMapping)
        {
            if (contextMapping == null)
                return;

            if (this.Owner != null && this.Owner.DatasourceMapping.MappedContexts.Count > 0)
            {
                var removingColumns = new List<IMappedContextInformation>();
                var contextToRemove = contextMapping.Context;
                if (contextToRemove != null && this.Owner.DatasourceMapping.MappedContexts[contextToRemove] != null)
                {
                    removingColumns.Add(this.Owner.DatasourceMapping.MappedContexts[contextToRemove]);
                }
                // The list holds at most one entry, the mapped information for contextToRemove.
                foreach (var mappedContextInfo in removingColumns)
                {
                    // Add to contextAutoMappingByContextGuid
                    if (!contextAutoMappingByContextGuid.ContainsKey(contextToRemove.Id))
                        contextAutoMappingByContextGuid.Add(contextToRemove.Id, new List<string>());

                        // Add to contextAutoMappingByContextName
                        if (!contextAutoMappingByContextName.ContainsKey(contextToRemove.DisplayCaption.EnglishText))
                        contextAutoMappingByContextName.Add(contextToRemove.DisplayCaption.EnglishText, new List<string>());


                    // Columns are collected here and unmapped only after the loop over
                    // ColumnInformation has finished.
                    List<IColumnInformation> toUnmap = new List<IColumnInformation>();
                    foreach (var columnInfo in mappedContextInfo.ColumnInformation)
                    {
                        // Add to contextAutoMappingByContextGuid
                        if (!contextAutoMappingByContextGuid[contextToRemove.Id].Exists(new Predicate<string>(item => item.Equals(columnInfo.ColumnName, StringComparison.CurrentCultureIgnoreCase))))
                        {
                            contextAutoMappingByContextGuid[contextToRemove.Id].Add(columnInfo.ColumnName);
                            contextAutoMappingByContextName[contextToRemove.DisplayCaption.EnglishText].Add(columnInfo.ColumnName);
                        }

                        toUnmap.Add(columnInfo);
                    }

                    foreach (var item in toUnmap)
                    {
                        ObjectUtils.UnmapColumnFromContext(item.ColumnName, contextToRemove.Id, this.Owner);
                    }

                }
            }
        }

        /// <summary>
        /// Asks the owner's datasource mapping to determine predefined mappings, but only when it
        /// is mapped to a datasource.
        /// </summary>
        private void doSetPredefinedMappings()
        {
            if (Owner.DatasourceMapping.IsMappedToDatasource)
                Owner.DatasourceMapping.DeterminePredefinedMappings();
        }
    }
}
