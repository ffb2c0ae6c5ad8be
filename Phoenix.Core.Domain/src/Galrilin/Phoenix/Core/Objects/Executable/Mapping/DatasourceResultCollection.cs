/*
 * Keeps datasource results in order with a Guid index, resultsById, for direct lookup by
 * ResultId.Id. The insert, remove, set and clear hooks keep the index in step unless the
 * collection is suspended, and with ReassignIds on, a result leaving the collection first clears
 * the InputObject of each dependent parameter still mapped to it. After deserialization the index
 * is rebuilt from the items, and Dispose disposes each item.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Objects.Datasource;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    [Serializable]
    public class DatasourceResultCollection: GenericCollection<IDatasourceResult>
    {
        Dictionary<Guid, IDatasourceResult> resultsById;
        bool reassignIds = true;

        public DatasourceResultCollection()
            : base()
        {
            resultsById = new Dictionary<Guid, IDatasourceResult>();
        }

        protected DatasourceResultCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The index starts empty here and is filled by rebuildResultsById once deserialization
            // completes.
            resultsById = new Dictionary<Guid, IDatasourceResult>();
        }

        [OnDeserialized]
        private void rebuildResultsById(StreamingContext context)
        {
            resultsById.Clear();
            for (int i = 0; i < Count; i++)
            {
                // Uses indexer assignment rather than Add, so items sharing an Id leave the last
                // one indexed instead of throwing.
                resultsById[this[i].ResultId.Id] = this[i];
            }
        }

        /// <summary>
        /// Constant-time lookup; an unknown Id yields null.
        /// </summary>
        public IDatasourceResult this[Guid resultId]
        {
            get
            {
                IDatasourceResult result = null;
                if (resultsById.ContainsKey(resultId))
                {
                    result = resultsById[resultId];
                }
                return result;
            }
        }

        /// <summary>
        /// First position whose ResultId equals the argument under object.Equals, or -1 when none
        /// does.
        /// </summary>
        public int IndexOf(IDatasourceResultId value)
        {
            int result = -1;
            for (int i = 0; i < Count; i++)
            {
                if (object.Equals(this[i].ResultId, value))
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        public bool Contains(IDatasourceResultId value)
        {
            bool result = false;
            for (int i = 0; i < Count; i++)
            {
                if (object.Equals(this[i].ResultId, value))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// When false, removing, replacing or clearing results leaves dependent parameters'
        /// InputObject as it is; the index is maintained either way.
        /// </summary>
        public bool ReassignIds
        {
            get { return reassignIds; }
            set
            {
                if(value != reassignIds)
                {
                    reassignIds = value;
                    Modified = true;
                }
            }
        }

        protected override void PerformOnClear()
        {
            if (!IsSuspended && reassignIds)
            {
                for (int i = 0; i < Count; i++)
                {
                    removeDependentMapping(this[i]);
                }
            }
            base.PerformOnClear();
        }

        protected override void PerformOnClearComplete()
        {
            base.PerformOnClearComplete();
            if (!IsSuspended)
            {
                resultsById.Clear();
            }
        }

        protected override void PerformOnInsertComplete(int index, IDatasourceResult value)
        {
            base.PerformOnInsertComplete(index, value);
            if (!IsSuspended)
            {
                resultsById.Add(value.ResultId.Id, value);
            }
        }

        protected override void PerformOnRemove(int index, IDatasourceResult value)
        {
            // Dependents are detached before the base removal runs.
            if (!IsSuspended && reassignIds)
            {
                removeDependentMapping(value);
            }
            base.PerformOnRemove(index, value);
        }

        protected override void PerformOnRemoveComplete(int index, IDatasourceResult value)
        {
            base.PerformOnRemoveComplete(index, value);
            if (!IsSuspended)
            {
                resultsById.Remove(value.ResultId.Id);
            }
        }

        protected override void PerformOnSet(int index, IDatasourceResult oldValue, IDatasourceResult newValue)
        {
            base.PerformOnSet(index, oldValue, newValue);
            if (!IsSuspended && reassignIds)
            {
                removeDependentMapping(oldValue);
            }
        }

        protected override void PerformOnSetComplete(int index, IDatasourceResult oldValue, IDatasourceResult newValue)
        {
            OnSetComplete(index, oldValue, newValue);
            if (!IsSuspended)
            {
                // The old entry is removed before the new one is added, so replacing a result with
                // one of the same Id does not make Dictionary.Add throw.
                resultsById.Remove(oldValue.ResultId.Id);
                resultsById.Add(newValue.ResultId.Id, newValue);
            }

        }

        private void removeDependentMapping(IDatasourceResult datasourceResult)
        {
            // The dependents are copied before any InputObject is cleared, so the loop walks a
            // fixed list. A parameter is detached only if it resolves and is still mapped to this
            // result's Id; a dependent since remapped to another result keeps its input.
            List<IParameterId> dependentParameters = new List<IParameterId>(datasourceResult.DependentParameters);
            for (int i = 0; i < dependentParameters.Count; i++)
            {
                var dependent = dependentParameters[i].GetParameter();
                if (dependent != null && dependent.MappedResultId != null && dependent.MappedResultId.Id == datasourceResult.ResultId.Id)
                {
                    dependent.InputObject = null;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first, then the index is emptied and each remaining item is
            // disposed.
            base.Dispose(disposing);
            if (resultsById != null)
            {
                resultsById.Clear();
            }
            foreach (var item in this)
            {
                item.Dispose();
            }
        }
    }
}
