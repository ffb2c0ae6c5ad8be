/*
 * Ordered collection of an executable's results that also keeps two lookup tables, one keyed by
 * the result's Guid and one by its IResultId. The insert, remove, set and clear hooks of the
 * GenericCollection base keep these tables in step with the list. The same hooks keep each
 * result's ResultGroup back-reference and, when ReassignExecutableIds is on, the ExecutableId of
 * each result id in step too. The hooks do this only while events are not suspended. Removing a
 * result also clears the input of any parameter still mapped to it. A caption change raises
 * CaptionChanged at once, or once on resume if events are suspended.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Context;
using Galrilin.Phoenix.Core.Mapping;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Workflow;


namespace Galrilin.Phoenix.Core.Objects.Executable
{
    /// <summary>
    /// Structure to store command io (for now this is a simple index and reference to the command object itself)
    /// </summary>
    [Serializable]
    public class ResultGroup : GenericCollection<IResult>
    {
        #region Fields (6) 

        /// <summary>
        /// Created fresh in the constructor, so every group gets its own id, separate from the
        /// executable id.
        /// </summary>
        private Guid id;
        /// <summary>
        /// Keyed by ResultId.Id; addResult and removeResult fill and empty this table together with
        /// resultsById.
        /// </summary>
        private Dictionary<Guid, IResult> resultsByGuid;
        private Dictionary<IResultId, IResult> resultsById;
        private Guid executableId;
        /// <summary>
        /// Set when the caption changes while suspended with a handler attached; DoOnResumeEvents
        /// reads it to fire the deferred event.
        /// </summary>
        [NonSerialized] private bool fireCaptionChangedOnResume;
        [field: NonSerialized]
        private event EventHandler captionChanged;
        private ResourceString caption = ResourceString.Empty;
        /// <summary>
        /// On by default: adding a result stamps its id with this group's executable id, and
        /// removing it resets that id to Guid.Empty.
        /// </summary>
        private bool reassignExecutableIds = true;
        #endregion Fields 

        #region Constructors (3) 

        /// <summary>
        /// A new group starts with a new random id and empty lookup tables.
        /// </summary>
        public ResultGroup(Guid executableId)
        {
            this.id = Guid.NewGuid();
            this.executableId = executableId;
            this.resultsByGuid = new Dictionary<Guid, IResult>();
            this.resultsById = new Dictionary<IResultId, IResult>();
        }

        public ResultGroup(Guid executableId, ResourceString caption)
            : this(executableId)
        {
            this.caption = caption;
        }

        /// <summary>
        /// constructor used for serialization
        /// </summary>
        protected ResultGroup(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Constructors 

        #region Properties (7) 

        public Guid ExecutableId
        {
            get { return executableId; }
        }

        public IResult this[Guid id]
        {
            get
            {
                IResult result = null;
                // Returns null instead of throwing when no indexed result has that Guid.
                if (resultsByGuid.ContainsKey(id))
                {
                    result = resultsByGuid[id];
                }
                return result;
            }
        }

        public IResult this[IResultId id]
        {
            get
            {
                IResult result = null;
                // The lookup depends on IResultId's own equality and hash code, because that
                // object is the dictionary key.
                if (resultsById.ContainsKey(id))
                {
                    result = resultsById[id];
                }
                return result;
            }
        }

        public ResourceString Caption
        {
            get { return caption; }
            set
            {
                if (value != caption)
                {
                    caption = value;
                    // With no handler attached nothing is deferred, so a handler added during
                    // suspension does not see an earlier caption change.
                    if (captionChanged != null)
                    {
                        if (!IsSuspended)
                        {
                            captionChanged(this, EventArgs.Empty);
                        }
                        else
                        {
                            fireCaptionChangedOnResume = true;
                        }
                    }
                    // Modified is set whether the event fires, is deferred or has no handler.
                    Modified = true;
                }
            }
        }

        public Guid Id
        {
            get { return id; }
        }

        public bool ReassignExecutableIds
        {
            get { return reassignExecutableIds; }
            set 
            {
                if (reassignExecutableIds != value)
                {
                    reassignExecutableIds = value;
                    Modified = true;
                }
            }
        }
        #endregion Properties 
        #region Events (1) 

        public event EventHandler CaptionChanged
        {
            add { captionChanged += value; }
            remove { captionChanged -= value; }
        }

        #endregion Events 

        #region Methods (10) 

        // Protected Methods (7) 

        protected override void PerformOnInsertComplete(int index, IResult value)
        {
            base.PerformOnInsertComplete(index, value);
            // While suspended, only the list changes; the tables, the back-reference and the
            // executable id are left untouched.
            if (!IsSuspended)
            {
                addResult(value);
            }
        }

        protected override void PerformOnRemoveComplete(int index, IResult value)
        {
            base.PerformOnRemoveComplete(index, value);
            if (!IsSuspended)
            {
                removeResult(value);
            }
        }

        protected override void PerformOnSetComplete(int index, IResult oldValue, IResult newValue)
        {
            base.PerformOnSetComplete(index, oldValue, newValue);
            if (!IsSuspended)
            {
                // Removing the old value before adding the new one means a replacement with the
                // same Guid ends up indexed rather than skipped as a duplicate.
                removeResult(oldValue);
                addResult(newValue);
            }
        }

        protected override void PerformOnClearComplete()
        {
            base.PerformOnClearComplete();
            if (!IsSuspended)
            {
                // The list is already empty here, so the results are taken from a copy of the lookup.
                foreach (IResult result in new List<IResult>(resultsByGuid.Values))
                {
                    // Each result is detached and its dependent parameters released, just as in a
                    // single removal.
                    removeResult(result);
                }
                resultsByGuid.Clear();
                resultsById.Clear();
            }
        }

        protected override void DoOnResumeEvents()
        {
            base.DoOnResumeEvents();
            // Fires at most one event on resume, however many caption changes were deferred.
            if (fireCaptionChangedOnResume && captionChanged != null)
            {
                captionChanged(this, EventArgs.Empty);
            }
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();
            // With every handler dropped, later caption changes neither fire nor get deferred,
            // because both paths need a handler.
            captionChanged = null;
        }

        // Private Methods (3) 

        private void addResult(IResult result)
        {
            // The back-reference is set even for a duplicate Guid. Example: if two results share
            // ResultId.Id, only the first is indexed, and a lookup by that Guid returns the first.
            result.ResultGroup = this;
            if (!resultsByGuid.ContainsKey(result.ResultId.Id))
            {
                resultsByGuid.Add(result.ResultId.Id, result);
                resultsById.Add(result.ResultId, result);
            }
            if (reassignExecutableIds)
            {
                // The id takes this group's executable id only when ReassignExecutableIds is on.
                result.ResultId.ExecutableId = this.executableId;
            }
        }

        private void removeResult(IResult result)
        {
            // Mappings are released before the executable id is reset and the group link is
            // cleared.
            removeDependentMapping(result);
            if (reassignExecutableIds)
            {
                result.ResultId.ExecutableId = Guid.Empty;
            }

            // Removing an absent key leaves the tables unchanged, so a result that was never
            // indexed causes no error here.
            resultsByGuid.Remove(result.ResultId.Id);
            resultsById.Remove(result.ResultId);
            result.ResultGroup = null;
        }

        private void removeDependentMapping(IResult result)
        {
            // Acts only when not suspended and with ReassignExecutableIds on.
            if (!IsSuspended && reassignExecutableIds)
            {
                // A workflow result missing its child result or executable result is skipped, so
                // no parameter is unmapped for it.
                if (result is WorkflowResult && result is IWorkflowResult &&
                    ((result as IWorkflowResult).ChildResult == null || (result as IWorkflowResult).ExecutableResult == null))
                {
                    return;
                }

                IList<IParameterId> dependentParameters = null;
                try
                {
                    // A NullReferenceException from this getter is treated as the result having no
                    // dependents.
                    dependentParameters = result.DependentParameters;
                }
                catch (NullReferenceException)
                {
                    return;
                }
                for (int i = 0; i < dependentParameters.Count; i++)
                {
                    IParameter dependentParameter = dependentParameters[i].GetParameter();
                    // Only parameters whose mapping still points to this result's Guid lose their
                    // input, so a parameter since remapped elsewhere keeps its own; null
                    // parameters are skipped.
                    if (dependentParameter?.MappedResultId != null && dependentParameter.MappedResultId.Id == result.Id.Id)
                    {
                        dependentParameter.InputObject = null;
                    }
                }
            }
        }

        #endregion Methods 
    }
}
