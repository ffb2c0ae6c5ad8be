/*
 * Keeps the datasource parameters of one executable, named by executableId, in order, with a Guid
 * index for direct lookup and tracking of which parameter is primary. Insert, remove, set and
 * clear hooks keep the index in step, stamp or reset each parameter's ExecutableId and clear input
 * objects; these steps are skipped while the collection is suspended, except the InputObject
 * clearing on remove. Each parameter's PrimaryDatasourceParameterChanged event is routed into
 * setPrimaryDatasourceParameter or removeFromPrimaryDatasourceParameters, and inserts take the
 * same path, so the primary and its candidates follow the parameters' own flags. Linked parameters
 * are checked against the owning workflow on insert.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    [Serializable]
    public class DatasourceParameterCollection: GenericCollection<IDatasourceParameter>
    {
        /// <summary>
        /// The explicitly chosen primary; GetPrimaryDatasourceParameter falls back to the first
        /// item when this is null or no longer in the collection.
        /// </summary>
        IDatasourceParameter primaryDatasourceParameter;
        Guid executableId;
        /// <summary>
        /// Parameters that claimed primary while AllowPrimaryDatasourceCandidates was true, in
        /// claim order; the first entry replaces a primary cleared through
        /// setPrimaryDatasourceParameter(null).
        /// </summary>
        List<IDatasourceParameter> primaryDatasourceParameterCandidates;
        bool allowPrimaryDatasourceCandidates;
        /// <summary>
        /// Index from ParameterId.Id to parameter, filled only by addParameter and emptied by
        /// removeParameter, an unsuspended clear and Dispose.
        /// </summary>
        Dictionary<Guid, IDatasourceParameter> parametersById;
        /// <summary>
        /// Not serialized, so after deserialization getExecutable looks the executable up again by
        /// executableId.
        /// </summary>
        [NonSerialized] IExecutable executable;
        bool reassignExecutableIds = true;

        public DatasourceParameterCollection(Guid executableId)
            : base()
        {
            this.executableId = executableId;
            parametersById = new Dictionary<Guid, IDatasourceParameter>();
            primaryDatasourceParameterCandidates = new List<IDatasourceParameter>();
        }

        protected DatasourceParameterCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constant-time lookup through parametersById; returns null for an unknown Id and also
        /// once Dispose has set the index to null.
        /// </summary>
        public IDatasourceParameter this[Guid parameterId]
        {
            get
            {
                IDatasourceParameter result = null;
                if (parametersById != null && parametersById.ContainsKey(parameterId))
                {
                    result = this.parametersById[parameterId];
                }
                return result;
            }
        }

        /// <summary>
        /// First position whose ParameterId equals the argument under object.Equals, or -1 when
        /// none does.
        /// </summary>
        public int IndexOf(IDatasourceParameterId value)
        {
            int result = -1;
            for (int i = 0; i < Count; i++)
            {
                if (object.Equals(this[i].ParameterId, value))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        public bool Contains(IDatasourceParameterId value)
        {
            bool result = false;
            for (int i = 0; i < Count; i++)
            {
                if (object.Equals(this[i].ParameterId, value))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// A remembered primary that has since left the collection is forgotten here, and with no
        /// primary the first item is returned; an empty collection yields null. For example, with
        /// primary B gone and items [A, C], the result is A.
        /// </summary>
        public IDatasourceParameter GetPrimaryDatasourceParameter()
        {
            if (primaryDatasourceParameter != null && !Contains(primaryDatasourceParameter))
            {
                primaryDatasourceParameter = null;
            }
            IDatasourceParameter result = primaryDatasourceParameter;
            if (result == null && Count > 0)
            {
                result = this[0];
            }
            return result;
        }

        /// <summary>
        /// When true, insert stamps every parameter with this executableId, and remove and clear
        /// reset it to Guid.Empty; when false, only non-linked parameters with an empty
        /// ExecutableId are stamped and nothing is reset. Modified is set only on a real change.
        /// </summary>
        public bool ReassignExecutableIds
        {
            get { return reassignExecutableIds; }
            set
            {
                if (this.reassignExecutableIds != value)
                {
                    reassignExecutableIds = value;
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// When false, a parameter claiming primary while one is already set makes
        /// setPrimaryDatasourceParameter throw; when true, the latest claim wins and earlier
        /// claimants stay as candidates.
        /// </summary>
        public bool AllowPrimaryDatasourceCandidates
        {
            get { return allowPrimaryDatasourceCandidates; }
            set
            {
                if(value != this.allowPrimaryDatasourceCandidates)
                {
                    allowPrimaryDatasourceCandidates = value;
                    Modified = true;
                }
            }
        }

        protected override void PerformOnClear()
        {
            // Skipped while suspended, so a suspended clear leaves ExecutableIds, categories and
            // worksheets as they are.
            if (!IsSuspended)
            {
                for (int i = 0; i < Count; i++)
                {
                    // clear the reference to the ExecutableId since we're being cleared....
                    if (reassignExecutableIds)
                        this[i].ParameterId.ExecutableId = Guid.Empty;
                   
                    if (this[i].ParameterCategory != null)
                        this[i].ParameterCategory.ParentCategory = null;
                    // Setup internal worksheet if it supports internal source. Check for IsDisposed or Disposing flags 
                    // because we don't want to trigger loading while the collection is being disposed.
                    if (this[i].SupportsInternalSource && !Disposing && !IsDisposed)
                        this[i].SetupInternalWorksheet();
                }
            }
            base.PerformOnClear();
        }

        protected override void PerformOnClearComplete()
        {
            base.PerformOnClearComplete();
            // The index is emptied only for an unsuspended clear, matching the per-item work in
            // PerformOnClear.
            if (!IsSuspended)
            {
                if (parametersById != null)
                {
                    parametersById.Clear();
                }
            }
        }

        protected override void PerformOnInsertComplete(int index, IDatasourceParameter value)
        {
            base.PerformOnInsertComplete(index, value);
            if (!IsSuspended)
            {
                addParameter(value);
            }
        }

        protected override void PerformOnRemove(int index, IDatasourceParameter value)
        {
            base.PerformOnRemove(index, value);
            // Runs even while suspended, unlike removeParameter; stale, internal-source-mapped and
            // linked parameters keep their InputObject.
            if(!value.IsStale && !value.IsMappedToInternalSource && !value.IsLinkedParameter)
            {
                value.InputObject = null; 
            }
        }

        protected override void PerformOnRemoveComplete(int index, IDatasourceParameter value)
        {
            base.PerformOnRemoveComplete(index, value);
            if (!IsSuspended)
            {
                removeParameter(value);
            }
        }

        protected override void PerformOnSetComplete(int index, IDatasourceParameter oldValue, IDatasourceParameter newValue)
        {
            base.PerformOnSetComplete(index, oldValue, newValue);
            if (!IsSuspended)
            {
                // The old parameter leaves the index before the new one is added, so replacing a
                // parameter with one of the same Id does not make Dictionary.Add throw.
                removeParameter(oldValue);
                addParameter(newValue);
            }
        }

        protected override void AddItemEvents(IDatasourceParameter item)
        {
            base.AddItemEvents(item);
            item.PrimaryDatasourceParameterChanged += new EventHandler(datasourceParameterPrimaryDatasourceParameterChanged);
        }

        protected override void RemoveItemEvents(IDatasourceParameter item)
        {
            base.RemoveItemEvents(item);
            // A fresh delegate still unsubscribes, because delegates compare equal by target and
            // method.
            item.PrimaryDatasourceParameterChanged -= new EventHandler(datasourceParameterPrimaryDatasourceParameterChanged);
        }

        /// <summary>
        /// With candidates allowed, a non-null parameter joins the candidate list once and becomes
        /// primary. With candidates not allowed, it becomes primary only when none is set, and
        /// otherwise InvalidOperationException is thrown. A null parameter drops the current
        /// primary from the candidates and, when candidates are allowed, the first remaining
        /// candidate becomes primary; candidates [A, B] with primary B and a null call leave [A]
        /// with primary A.
        /// </summary>
        private void setPrimaryDatasourceParameter(IDatasourceParameter parameter)
        {
            if(allowPrimaryDatasourceCandidates && !primaryDatasourceParameterCandidates.Contains(parameter) && parameter != null)
            {
                primaryDatasourceParameterCandidates.Add(parameter);
            }
            else if (parameter == null && primaryDatasourceParameterCandidates.Contains(primaryDatasourceParameter))
            {
                primaryDatasourceParameterCandidates.Remove(primaryDatasourceParameter);
            }
            if (allowPrimaryDatasourceCandidates || primaryDatasourceParameter == null)
            {
                primaryDatasourceParameter = parameter;
                if(parameter == null && allowPrimaryDatasourceCandidates && primaryDatasourceParameterCandidates.Count > 0)
                {
                    primaryDatasourceParameter = primaryDatasourceParameterCandidates[0];
                }
                Contains(primaryDatasourceParameter);
                Modified = true;
            }
            else
            {
                throw new InvalidOperationException((string)ResourceStringHelper.GetExecutableResourceString("multiple.primary.parameters"));
            }
        }

        private void datasourceParameterPrimaryDatasourceParameterChanged(object sender, EventArgs e)
        {
            // The sender is taken to be an IDatasourceParameter; its current flag decides whether
            // it is promoted or dropped.
            var param = sender as IDatasourceParameter;
            if(param.PrimaryDatasourceParameter)
            {
                setPrimaryDatasourceParameter(param);
            }
            else if (!param.PrimaryDatasourceParameter)
            {
                // Dropping promotes no other candidate: the primary becomes null if it was this
                // parameter, and GetPrimaryDatasourceParameter then falls back to the first item.
                removeFromPrimaryDatasourceParameters(param);
                Modified = true;
            }
        }

        /// <summary>
        /// Looks the executable up through the object browser service on first use and caches it; a
        /// null result is looked up again on the next call.
        /// </summary>
        private IExecutable getExecutable()
        {
            if(executable == null)
            {
                executable = ServiceManager.ObjectBrowserService.GetObject(this.executableId) as IExecutable;
            }
            return executable;
        }

        private void addParameter(IDatasourceParameter parameter)
        {
            var exe = getExecutable();
            // Only linked parameters added to a workflow are checked. The workflow must allow
            // linked parameters, or implement ISelectiveLinkedParameterSupport and accept this
            // parameter through IncludeParameter; otherwise a LocalizableException is thrown
            // before the parameter reaches the index.
            if(parameter.IsLinkedParameter && exe != null && exe is Workflow.IWorkflow)
            {
                var workflow = exe as Workflow.IWorkflow;
                if (!workflow.AllowLinkedParameters)
                {
                    if(!(workflow is ISelectiveLinkedParameterSupport) || 
                       ((workflow is ISelectiveLinkedParameterSupport) && !(workflow as ISelectiveLinkedParameterSupport).IncludeParameter(parameter)))
                        throw new Types.LocalizableException(ResourceStringHelper.GetWorkflowResourceString("workflow.does.not.allow.linked.params"));
                }
            }

            // Dictionary.Add throws ArgumentException if a parameter with the same Id is already
            // indexed.
            parametersById.Add(parameter.ParameterId.Id, parameter);

            // For example, with ReassignExecutableIds false, a linked parameter keeps the
            // ExecutableId it came with, while a non-linked one holding Guid.Empty gets this
            // executableId.
            if (reassignExecutableIds || (!parameter.IsLinkedParameter && parameter.ParameterId.ExecutableId == Guid.Empty))
            {
                // Make sure this parameter is assigned to us.... 
                parameter.ParameterId.ExecutableId = this.executableId;
            }
            // A parameter already flagged primary is registered on insert, so adding a second
            // flagged parameter throws when candidates are not allowed.
            if (parameter.PrimaryDatasourceParameter)
            {
                setPrimaryDatasourceParameter(parameter);
            }

            // Setup internal worksheet if it supports internal source.
            if (parameter.SupportsInternalSource)
                parameter.SetupInternalWorksheet();
        }

        /// <summary>
        /// Undoes addParameter: resets the ExecutableId when reassigning, detaches the category of
        /// a non-stale parameter, removes the index entry, clears the InputObject under the same
        /// rule as PerformOnRemove and drops the parameter from primary tracking.
        /// </summary>
        private void removeParameter(IDatasourceParameter parameter)
        {
            if (reassignExecutableIds)
            {
                parameter.ParameterId.ExecutableId = Guid.Empty;
            }

            if (!parameter.IsStale)
            {
                if (parameter.ParameterCategory != null)
                    parameter.ParameterCategory.ParentCategory = null;
            }
            parametersById.Remove(parameter.ParameterId.Id);

            if (!parameter.IsStale && !parameter.IsMappedToInternalSource && !parameter.IsLinkedParameter)
            {
                // Clear out any InputObject (worksheet/datasource result)
                parameter.InputObject = null;
            }
            removeFromPrimaryDatasourceParameters(parameter);
        }

        private void removeFromPrimaryDatasourceParameters(IDatasourceParameter parameter)
        {
            // Walks backwards so RemoveAt does not shift entries not yet visited; every
            // occurrence, matched by reference, is removed.
            for(int i=primaryDatasourceParameterCandidates.Count-1; i>=0;--i)
            {
                if (primaryDatasourceParameterCandidates[i] == parameter)
                {
                    primaryDatasourceParameterCandidates.RemoveAt(i);
                }
            }

            if(primaryDatasourceParameter == parameter)
            {
                primaryDatasourceParameter = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed guard makes a second Dispose skip this cleanup; once the index is
            // null, the Guid indexer returns null.
            if (!IsDisposed)
            {
                if (primaryDatasourceParameterCandidates != null)
                {
                    primaryDatasourceParameterCandidates.Clear();
                    primaryDatasourceParameter = null;
                }

                if (parametersById != null)
                {
                    parametersById.Clear();
                    parametersById = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
