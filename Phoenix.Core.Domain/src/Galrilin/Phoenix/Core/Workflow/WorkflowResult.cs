/*
 * Presents a result produced by an executable nested inside a workflow as a result of the workflow
 * itself. It keeps three ids: one pointing at the real result, one naming the workflow as owner
 * and exposed as ResultId, and one naming the same result as seen from the workflow's direct
 * child. Most members forward to the real result through GetResult. On the first successful
 * resolution, GetResult subscribes to the real result's events and re-raises them with this
 * wrapper as sender. Published state, result group, visibility and a display-text override are
 * held here. Changing the group, visibility or display text marks the owning workflow as modified.
 */
namespace Galrilin.Phoenix.Core.Workflow
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Galrilin.Phoenix.Core.Collections;
    using Galrilin.Phoenix.Core.Help;
    using Galrilin.Phoenix.Core.Objects;
    using Galrilin.Phoenix.Core.Objects.Auditing;
    using Galrilin.Phoenix.Core.Objects.Executable;
    using Galrilin.Phoenix.Core.Objects.Executable.Auditing;
    using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
    using Galrilin.Phoenix.Core.UI;
    using Galrilin.Phoenix.Core.Types;
    using Galrilin.Phoenix.Core.Utils;

    [Serializable]
    public class WorkflowResult : SerializableObject, IWorkflowResult, IResult, IExecutableComponentIdProvider, IListItemSupport, IModifiable, IHelpInfoProvider, IDisposable
    {
        /// <summary>
        /// This is a clone of the executable result's id with OwnerId replaced by the workflow id.
        /// It is returned as ResultId and as the component id, and it is used to find the workflow
        /// for modification flags and audit entries.
        /// </summary>
        private IResultId internalResultId;
        /// <summary>
        /// Every forwarding member resolves the real result through this id. Among the members
        /// shown, only Modified, RequiresUserAction, DependentParameters and the Name getter check
        /// for an unresolved result before using it.
        /// </summary>
        private IResultId actualExecutableResultId;
        /// <summary>
        /// The same result seen from the direct child of the workflow, and null when no child under
        /// the owner exposes it; getDisplayText then falls back to Name.
        /// </summary>
        private IResultId childResultId;
        /// <summary>
        /// The group is held by the wrapper and is not forwarded to the real result.
        /// </summary>
        [DoNotRekey]
        private ResultGroup resultGroup;
        /// <summary>
        /// This state belongs to the wrapper itself. Its getter never consults the real result.
        /// </summary>
        private ResultPublishedState publishedState;
        [NonSerialized]
        private bool eventsHaveBeenSet;
        [field: NonSerialized]
        private event EventHandler dependentParametersChanged;
        [field: NonSerialized]
        private event EventHandler<ObjectChangedEventArgs<ResultPublishedState>> publishedStateChanged;
        [field: NonSerialized]
        private event EventHandler resultObjectChanged;
        [field: NonSerialized]
        private event ModifiedChangedEventHandler modifiedChanged;
        [field: NonSerialized]
        private event EventHandler displayTextChanged;
        /// <summary>
        /// An empty string means "no override": the display text is then computed from the child
        /// result or from Name.
        /// </summary>
        private string displayText = string.Empty;
        private bool isVisible = true;

        public WorkflowResult(IResult executableResult, Guid ownerId)
        {
            // Cache the actual executable result ID
            this.actualExecutableResultId = executableResult.ResultId.Clone() as IResultId;

            // Find the child result
            this.childResultId = this.findChildResultId(executableResult, ownerId);

            // Create an internal result ID that references the workflow but has the same ID as the executable result
            this.internalResultId = executableResult.ResultId.Clone() as IResultId;
            // OwnerId is changed on the clone, not on executableResult.ResultId. This keeps the
            // same result Id but attributes it to the workflow.
            this.internalResultId.OwnerId = ownerId;
        }

        protected WorkflowResult(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region IWorkflowResult Members

        /// <summary>
        /// The child result [the actual referenced result of the executable result]
        /// </summary>
        public IResult ChildResult
        {
            get
            {
                IResult result = null;
                if (this.childResultId != null)
                {
                    result = this.childResultId.GetResult() ?? null;
                }

                return result;
            }
        }

        /// <summary>
        /// The owning Executable result
        /// </summary>
        public IResult ExecutableResult
        {
            get
            {
                IResult result = null;

                if (this.actualExecutableResultId != null)
                {
                    result = this.actualExecutableResultId.GetResult();
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the referenced executable result owner
        /// </summary>
        public IExecutable ChildResultOwner
        {
            get
            {
                IExecutable result = null;
                if (this.actualExecutableResultId != null)
                {
                    result = this.actualExecutableResultId.GetOwner();
                }

                return result;
            }
        }

        public ResourceString Name
        {
            get
            {
                // The getter returns an empty ResourceString while the real result cannot be
                // resolved. Otherwise it combines the executable's name and the result's name
                // through the "workflow.result.name" resource. The setter writes straight to the
                // real result.
                IResult result = this.GetResult();
                return result == null
                    ? ResourceString.Empty
                    : ResourceStringHelper.GetWorkflowResourceString("workflow.result.name", this.internalResultId.GetExecutable().Name, result?.Name);
            }

            set => this.GetResult().Name = value;
        }

        // This returns the full of the result in a format that can be shown on the client.
        // It is in reverse because the name is parent.parent etc.
        public virtual string ReversePathName
        {
            get
            {
                List<string> names = new List<string>();

                // The walk starts at Executable and climbs through Parent, innermost first. A step
                // "Step" inside "Inner" inside "Outer" gives "Step.Inner.Outer".
                for (IObject current = this.Executable; current != null; current = current.Parent)
                {
                    names.Add(current.DisplayCaption);
                }

                return String.Join(".", names.ToArray());
            }
        }

        public string ResultType { get => this.GetResult().ResultType;
            set => this.GetResult().ResultType = value;
        }

        public ResourceString Description { get => this.GetResult().Description;
            set => this.GetResult().Description = value;
        }
        public string DisplayText { get => this.getDisplayText();
            set => this.setDisplayText(value, false);
        }

        public IResultId ResultId => this.internalResultId;

        public Object ResultObject { get => this.GetResult().ResultObject;
            set => this.GetResult().ResultObject = value;
        }

        public void ClearResult()
        {
            this.GetResult().ClearResult();
        }

        public IExecutable Executable => this.internalResultId.GetExecutable();

        public bool Locked => this.GetResult().Locked;

        public GenericCollection<IParameterId> DependentParameters => this.GetResult()?.DependentParameters;

        public ResultPublishedState PublishedState
        {
            get
            {
                return this.publishedState;
            }

            set
            {
                // Only a real change counts. The new state is applied, publishing side effects run
                // with it, and then the event reports the old and new values.
                if (value != this.publishedState)
                {
                    var oldValue = this.publishedState;
                    this.publishedState = value;

                    ObjectUtils.HandlePublishingAffects(this.publishedState, this);

                    if (this.publishedStateChanged != null)
                    {
                        this.publishedStateChanged(this, new ObjectChangedEventArgs<ResultPublishedState>(oldValue, this.publishedState));
                    }
                }
            }
        }

        public bool IsVisibleInParentWorkflow
        {
            get
            {
                // Internal is always visible. Inherited defers to the real result's own
                // visibility. Any other state is visible only when it is Published. For example,
                // Inherited over a real result that is not visible yields false.
                return this.publishedState == ResultPublishedState.Internal ||
                       (this.publishedState == ResultPublishedState.Inherited ? this.GetResult().IsVisibleInParentWorkflow : this.publishedState == ResultPublishedState.Published);
            }
        }

        public bool IsLinkedResult => true;
        public bool IsPrimaryResult { get => this.GetResult().IsPrimaryResult;
            set => this.GetResult().IsPrimaryResult = value;
        }

        public ResultGroup ResultGroup
        {
            get
            {
                return this.resultGroup;
            }

            set
            {
                // The comparison is by reference, so assigning a different but equal group object
                // still counts as a change and marks the owner modified.
                if (!ReferenceEquals(this.resultGroup, value))
                {
                    this.resultGroup = value;
                    this.setModified(true);
                }
            }
        }

        public bool SupportsCopyTo => this.GetResult().SupportsCopyTo;

        public ResourceString CopyToCaption => this.GetResult().CopyToCaption;

        public void CopyToLibrary()
        {
            this.GetResult().CopyToLibrary();
        }

        public event EventHandler DependentParametersChanged
        {
            add => this.dependentParametersChanged += value;
            remove => this.dependentParametersChanged -= value;
        }

        public event EventHandler<ObjectChangedEventArgs<ResultPublishedState>> PublishedStateChanged
        {
            add => this.publishedStateChanged += value;
            remove => this.publishedStateChanged -= value;
        }

        public event EventHandler ResultObjectChanged
        {
            add => this.resultObjectChanged += value;
            remove => this.resultObjectChanged -= value;
        }

        public event EventHandler DisplayTextChanged
        {
            add => this.displayTextChanged += value;
            remove => this.displayTextChanged -= value;
        }

        #endregion

        #region IExecutableComponentIdProvider Members

        /// <summary>
        /// This explicit implementation hands out the same workflow-owned id as ResultId.
        /// </summary>
        IExecutableComponentId IExecutableComponentIdProvider.Id => this.internalResultId;

        #endregion

        #region IListItemSupport Members

        public ResourceString Caption
        {
            get
            {
                // Caption and DisplayText share one value. Only the Caption setter writes an audit
                // entry, and it converts the ResourceString to its string form first.
                return ResourceString.FromLiteral(this.getDisplayText());
            }

            set => this.setDisplayText((string)value, true);
        }

        public int ImageIndex => this.GetResult().ImageIndex;

        /// <summary>
        /// This returns false rather than throwing when the real result cannot be resolved.
        /// </summary>
        public bool RequiresUserAction => this.GetResult() != null && this.GetResult().RequiresUserAction;

        public virtual bool Visible { get => this.isVisible;
            set
            {
                if (value != this.isVisible)
                {
                    this.isVisible = value;
                    this.setModified(true);
                }
            }
        }

        #endregion

        #region IModifiable Members

        /// <summary>
        /// Gets or sets a value indicating whether the item contains unsaved changes.
        /// </summary>
        /// <value>
        /// Returns true if the item contains changes that need to be saved, otherwise false.
        /// </value>
        public bool Modified { get => this.GetResult() != null && this.GetResult().Modified;
            // The flag lives on the real result. Setting it while the result is unresolved is
            // silently ignored, and the getter then reports false.
            set
            {
                IResult result = this.GetResult();
                if (result != null)
                {
                    result.Modified = value;
                }
            }
        }

        public event ModifiedChangedEventHandler ModifiedChanged
        {
            add => this.modifiedChanged += value;
            remove => this.modifiedChanged -= value;
        }

        #endregion

        /// <summary>
        /// Used by derived classes to get the referenced result object.
        /// </summary>
        /// <returns></returns>
        protected IResult GetResult()
        {
            // The id is resolved again on every call, but handlers are attached only once.
            IResult result = this.actualExecutableResultId != null ? this.actualExecutableResultId.GetResult() : null;
            // Subscription happens lazily: until some member calls GetResult, the real result's
            // events are not re-raised. The flag prevents duplicate handlers on later calls.
            if (result != null && !this.eventsHaveBeenSet)
            {
                result.DependentParametersChanged += this.result_DependentParametersChanged;
                result.DisplayTextChanged += this.result_DisplayTextChanged;
                result.ModifiedChanged += this.result_ModifiedChanged;
                result.PublishedStateChanged += this.result_PublishedStateChanged;
                result.ResultObjectChanged += this.result_ResultObjectChanged;
                // Derived classes hook extra events here, exactly once, together with the five
                // subscriptions above.
                this.SetAdditionalEvents(result);

                this.eventsHaveBeenSet = true;
            }
            return result;
        }

        protected virtual void SetAdditionalEvents(IResult result)
        {
        }

        private void result_PublishedStateChanged(object sender, ObjectChangedEventArgs<ResultPublishedState> e)
        {
            if (this.publishedStateChanged != null)
            {
                // The real result's event args are passed on unchanged, with this wrapper as
                // sender. PublishedStateChanged therefore fires both for the wrapper's own state
                // changes and for the real result's.
                this.publishedStateChanged(this, e);
            }
        }

        private void result_ResultObjectChanged(object sender, EventArgs e)
        {
            if (this.resultObjectChanged != null)
            {
                this.resultObjectChanged(this, e);
            }
        }

        private void result_ModifiedChanged(object sender, ModifiedChangedEventArgs e)
        {
            if (this.modifiedChanged != null)
            {
                this.modifiedChanged(this, e);
            }
        }

        private void result_DisplayTextChanged(object sender, EventArgs e)
        {
            if (this.displayTextChanged != null)
            {
                this.displayTextChanged(this, e);
            }
        }

        private void result_DependentParametersChanged(object sender, EventArgs e)
        {
            if (this.dependentParametersChanged != null)
            {
                this.dependentParametersChanged(this, e);
            }
        }

        private void setModified(bool value)
        {
            // This marks the owning workflow, resolved through the workflow-owned id, not the
            // wrapped result. It does nothing when that owner cannot be resolved.
            IExecutable owner = this.internalResultId.GetOwner();
            if (owner != null)
            {
                owner.Modified = value;
            }
        }

        private string getDisplayText()
        {
            string localDisplayText;
            // A non-empty override always wins over computed text.
            if (this.displayText != string.Empty)
            {
                localDisplayText = this.displayText;
            }
            else
            {
                // Both values are null when no child id was found. The overload below then falls
                // back to Name.
                IExecutable childExecutable = this.childResultId?.GetOwner();
                IResult childResult = this.childResultId?.GetResult();
                localDisplayText = this.getDisplayText(childExecutable, childResult);
            }

            return localDisplayText;
        }

        private string getDisplayText(IExecutable executable, IResult resultObject)
        {
            string localDisplayText;
            if (this.displayText != string.Empty)
            {
                localDisplayText = this.displayText;
            }
            else
            {
                localDisplayText = (string)this.Name;
                // If the child executable, Name or the child result is missing, the text stays as
                // Name. Otherwise it becomes the child executable's caption combined with the
                // child result's display text.
                if (executable != null && localDisplayText != null && resultObject != null)
                {
                    localDisplayText = (string)ResourceStringHelper.GetWorkflowResourceString("workflow.result.name",
                        executable.DisplayCaption, resultObject.DisplayText);
                }
            }

            return localDisplayText;
        }

        private void setDisplayText(string value, bool doAudit)
        {
            // The comparison is against the raw field, not the shown text. Setting an override
            // equal to the currently computed text still counts as a change when the field was
            // empty.
            if (value != this.displayText)
            {
                // The shown text is captured before the override is stored, so the audit entry
                // records what users saw before, even if that was computed text.
                var oldValue = this.getDisplayText();
                this.displayText = value;

                if (this.displayTextChanged != null)
                {
                    // Listeners are notified before the workflow is marked modified and before any
                    // audit entry is added.
                    this.displayTextChanged(this, EventArgs.Empty);
                }

                this.setModified(true);

                // Only the Caption setter passes doAudit, and the entry is attributed to the
                // workflow that owns this wrapper.
                if (doAudit && this.internalResultId != null && this.internalResultId.GetOwner() != null)
                {
                    var auditEntry = new ExecutableResultNameChangedAuditEntry(this.internalResultId.GetOwner().Id, oldValue, this.getDisplayText());

                    // AddAuditEntry is defined on IAuditable which is not implemented by IExecutable, however it is implemented by the class Executable from which the interface inherits.
                    ((IAuditable)this.internalResultId.GetOwner()).AddAuditEntry(auditEntry);
                }
            }
        }

        private IResultId findChildResultId(IResult result, Guid ownerId)
        {
            IResult childResult = null;

            // Step up the workflow hierarchy 
            IExecutable parent = result.ResultId.GetExecutable();
            // The walk climbs until the current executable's Parent is the owner. For step S in
            // sub-workflow W in owner O, it starts at S, moves to W because S.Parent is W, and
            // stops because W.Parent is O. If the owner is never reached, it stops at the top of
            // the chain. It also ends with null when a Parent is not an IExecutable.
            while (parent != null && (parent.Parent != null && parent.Parent.Id != ownerId))
            {
                parent = parent.Parent as IExecutable;
            }

            // parent is now the child of our owner
            if (parent != null)
            {
                // Datasource results are searched first and result groups second. Results are
                // matched by the Id of their ResultId.
                foreach (IResult current in parent.DatasourceResults)
                {
                    if (Equals(current.ResultId.Id, result.ResultId.Id))
                    {
                        childResult = current;
                        break;
                    }
                }

                if (childResult == null)
                {
                    foreach (ResultGroup group in parent.ResultGroups)
                    {
                        foreach (IResult current2 in group)
                        {
                            if (Equals(current2.ResultId.Id, result.ResultId.Id))
                            {
                                childResult = current2;
                                break;
                            }
                        }

                        if (childResult != null)
                        {
                            break;
                        }
                    }
                }
            }

            IResultId childResultId = null;
            if (childResult != null)
            {
                // The clone is re-owned by the direct child, so it names the result as that child
                // exposes it.
                childResultId = childResult.ResultId.Clone() as IResultId;
                childResultId.OwnerId = parent.Id;
            }

            return childResultId;
        }

        /// <summary>
        /// The help topic is taken from the real executable result.
        /// </summary>
        public long HelpTopicId => this.ExecutableResult.HelpTopicId;

        /// <summary>
        /// No help file name is supplied; this is always an empty string.
        /// </summary>
        public string HelpFileName => string.Empty;
    }
}
