/*
 * Wraps a parameter that belongs to an executable so it can be used as a parameter at workflow
 * level. Nearly every member resolves the real parameter through a stored id and forwards to it.
 * Events from that parameter are raised again with this wrapper as sender. The wrapper holds three
 * ids: the parameter's own id; a clone whose owner is the workflow owner, which is exposed as
 * ParameterId; and the id of the matching parameter on the executable found just below that owner.
 * Display text, visibility and group are kept locally, and changing them marks the owner's
 * executable as modified.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Workflow
{
    [Serializable]
    public class WorkflowParameter : SerializableObject, IWorkflowParameter
    {
        #region Constructor
        /// <summary>
        /// executableParameter must not be null. The actual id keeps the parameter's own owner. The
        /// child id is searched for before the internal clone gets ownerId as its OwnerId.
        /// </summary>
        public WorkflowParameter(IParameter executableParameter, Guid ownerId)
        {
            this.actualExecutableParameterId = executableParameter.ParameterId.Clone() as IParameterId;
            this.childParameterId = findChildParameterId(executableParameter, ownerId);
            this.internalParameterId = executableParameter.ParameterId.Clone() as IParameterId;
            this.internalParameterId.OwnerId = ownerId;
        }

        /// <summary>
        /// Deserialization constructor. Fields marked NonSerialized start at their defaults, so
        /// eventsHaveBeenSet is false again and the forwarding handlers are hooked on the next
        /// GetParameter call.
        /// </summary>
        protected WorkflowParameter(
            global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        /// <summary>
        /// Drops this wrapper's subscribers for the forwarded events and for the locally stored
        /// delegate.
        /// </summary>
        protected override void DetachEvents()
        {
            base.DetachEvents();

            populateNewSourceObject = null;
            modifiedChanged = null;
            displayTextChanged = null;
            isMappedToInternalSourceChanged = null;
            promoteWhenInternalChanged = null;
            inputObjectChanged = null;
            inputObjectChanging = null;
        }

        /// <summary>
        /// After disposal the ids are null and GetParameter returns null. Members that check for
        /// null then yield null or false, while members that dereference GetParameter() directly
        /// throw.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                internalParameterId = null;
                actualExecutableParameterId = null;
                childParameterId = null;
                parameterGroup = null;
            }
        }


        #region Pulbic properties

        /// <summary>
        /// Resolves the parameter matched by findChildParameterId, or null when the constructor
        /// found no match.
        /// </summary>
        public IParameter ChildParameter
        {
            get
            {
                IParameter parameter = null;

                if (childParameterId != null)
                {
                    parameter = childParameterId.GetParameter();
                }

                return parameter;
            }
        }

        /// <summary>
        /// Resolves the same parameter as GetParameter, but does not hook the forwarding events.
        /// </summary>
        public IParameter ExecutableParameter
        {
            get
            {
                IParameter parameter = null;

                if (actualExecutableParameterId != null)
                {
                    parameter = actualExecutableParameterId.GetParameter();
                }

                return parameter;
            }
        }

        /// <summary>
        /// Resolves the owner from the actual executable parameter id, the same id
        /// ExecutableParameter uses, and not from the child id.
        /// </summary>
        public IExecutable ChildParameterOwner
        {
            get
            {
                IExecutable owner = null;

                if (actualExecutableParameterId != null)
                {
                    owner = actualExecutableParameterId.GetOwner();
                }
                return owner;
            }
        }
        #endregion

        #region Public implimentation of IWorkflowParameter

        /// <summary>
        /// The getter composes a workflow resource string from the internal executable's name and
        /// the parameter's name, and either part may be null. Because of this, reading back does
        /// not return the value that was set on the parameter.
        /// </summary>
        public ResourceString Name
        {
            get
            {
                IParameter parameter = GetParameter();
                return ResourceStringHelper.GetWorkflowResourceString("workflow.parameter.name", this.internalParameterId.GetExecutable()?.Name, parameter != null ? parameter.Name : null);
            }
            set
            {
                // Writes are dropped when the parameter cannot be resolved.
                if (GetParameter() != null)
                    GetParameter().Name = value;
            }
        }

        /// <summary>
        /// This and the other plain pass-throughs dereference GetParameter() without a null check.
        /// </summary>
        public ResourceString Description
        {
            get { return GetParameter().Description; }
            set { GetParameter().Description = value; }
        }

        public string DisplayText
        {
            get { return getDisplayText(); }
            set { setDisplayText(value); }
        }

        public string ParameterType
        {
            get { return GetParameter().ParameterType; }
            set { GetParameter().ParameterType = value; }
        }

        public virtual bool PrimaryParameter
        {
            get { return GetParameter().PrimaryParameter; }
            set { GetParameter().PrimaryParameter = value; }
        }

        public bool Required
        {
            get { return GetParameter().Required; }
            set { GetParameter().Required = value; }
        }

        public IList<Type> AcceptedTypes
        {
            get { return GetParameter().AcceptedTypes; }
        }

        public bool CanAcceptObject(object obj)
        {
            return GetParameter().CanAcceptObject(obj);
        }

        public object InputObject
        {
            // Null when the parameter cannot be resolved; the setter below is likewise ignored in
            // that case.
            get { return GetParameter()?.InputObject; }
            set
            {
                if (GetParameter() != null)
                {
                    GetParameter().InputObject = value;
                }
            }
        }

        public TaskItemCategory ParameterCategory
        {
            get { return GetParameter()?.ParameterCategory; }
        }


        /// <summary>
        /// Important!!! Parameter is only available through Executable property, not through ExecutableParameterId.
        /// It must not return a copy.
        /// </summary>
        public IParameterId ParameterId
        {
            // Its OwnerId is the ownerId given to the constructor.
            get { return internalParameterId; }
        }

        /// <summary>
        /// The owner is resolved from the internal id, so this is the executable identified by the
        /// constructor's ownerId.
        /// </summary>
        public IExecutable Executable
        {
            get
            {
                IExecutable executable = null;

                if (internalParameterId != null)
                {
                    executable = internalParameterId.GetOwner();
                }

                return executable;
            }
        }

        public bool Locked
        {
            get { return GetParameter().Locked; }
        }

        public IResultId MappedResultId
        {
            get
            {
                var resultId = GetParameter()?.MappedResultId;
                return resultId is null ? null : resultId;
            }
        }

        public bool SupportsInternalSource
        {
            // False when the parameter cannot be resolved.
            get { return GetParameter()?.SupportsInternalSource ?? false; }
        }

        public bool SupportsExternalSource
        {
            get { return GetParameter().SupportsExternalSource; }
            set { GetParameter().SupportsExternalSource = value; }
        }

       /// <summary>
       /// Gets/sets the internal source mode.  Setting it triggers a <see cref="SupportsInternalSourceChanged" /> event.
       /// </summary>
        public InternalSourceMode InternalSourceMode
        {
            get { return GetParameter().InternalSourceMode; }
            set {
                // The event is raised on every set, even when the value does not change.
                GetParameter().InternalSourceMode = value;
                fireSupportsInternalSourceChanged();
            }
        }

        private void fireSupportsInternalSourceChanged()
        {
            if (supportsInternalSourceChanged != null)
                supportsInternalSourceChanged(this, EventArgs.Empty);
        }

        private void fireAllowUserInputChangeChanged()
        {
            if (allowUserInputChangeChanged != null)
                allowUserInputChangeChanged(this, EventArgs.Empty);
        }

        public void SetupInternalSource()
        {
        }

        public bool PromoteWhenInternal
        {
            get { return GetParameter().PromoteWhenInternal; }
            set { GetParameter().PromoteWhenInternal = value; }
        }

        /// <summary>
        /// The getter yields false for an unresolved parameter. The setter throws in that case, and
        /// it raises the event only when the value really changes.
        /// </summary>
        public bool IsMappedToInternalSource
        {
            get
            {
                return GetParameter() != null && GetParameter().IsMappedToInternalSource;
            }
            set
            {
                if (GetParameter().IsMappedToInternalSource == value)
                    return;
                
                GetParameter().IsMappedToInternalSource = value;
                if (isMappedToInternalSourceChanged != null)
                    isMappedToInternalSourceChanged(this, EventArgs.Empty);
            }
        }

        public bool IsLinkedParameter
        {
            get { return true; }
        }

        /// <summary>
        /// Stored on the wrapper, not forwarded. It is not serialized, so it is null after
        /// deserialization.
        /// </summary>
        public PopulateNewSourceDelegate PopulateNewSourceObject
        {
            get { return populateNewSourceObject; }
            set { populateNewSourceObject = value; }
        }


        public ParameterGroup ParameterGroup
        {
            get { return parameterGroup; }
            set
            {
                // Only a real change marks the owning executable modified.
                if (parameterGroup != value)
                {
                    parameterGroup = value;
                    setModified(true);
                }
            }
        }


        #region Events

        /// <summary>
        /// Each event maps onto a private handler field. The result_* forwarders and the setters
        /// below raise these fields with this wrapper as sender.
        /// </summary>
        public event ItemReplacedEventHandler<object> InputObjectChanged
        {
            add { inputObjectChanged += value; }
            remove { inputObjectChanged -= value; }
        }

        public event ItemReplacedEventHandler<object> InputObjectChanging
        {
            add { inputObjectChanging += value; }
            remove { inputObjectChanging -= value; }
        }

        public event EventHandler<InputObjectAcceptingEventArgs> InputObjectAccepting
        {
            add { this._inputObjectAccepting += value; }
            remove { this._inputObjectAccepting -= value; }
        }

        public event EventHandler DisplayTextChanged
        {
            add { displayTextChanged += value; }
            remove { displayTextChanged -= value; }
        }

        public event EventHandler IsMappedToInternalSourceChanged
        {
            add { isMappedToInternalSourceChanged += value; }
            remove { isMappedToInternalSourceChanged -= value; }
        }

        public event EventHandler PromoteWhenInternalChanged
        {
            add { promoteWhenInternalChanged += value; }
            remove { promoteWhenInternalChanged -= value; }
        }

        /// <summary>
        /// Raised by the InternalSourceMode setter.
        /// </summary>
        public event EventHandler SupportsInternalSourceChanged
        {
            add { supportsInternalSourceChanged += value; }
            remove { supportsInternalSourceChanged -= value; }
        }

        /// <summary>
        /// Raised by the AllowUserInputChange setter, only on an actual change.
        /// </summary>
        public event EventHandler AllowUserInputChangeChanged
        {
            add { allowUserInputChangeChanged += value; }
            remove { allowUserInputChangeChanged -= value; }
        }
        #endregion

        #endregion


        public bool SupportsCopyMappedToInternalSource
        {
            get { return GetParameter().SupportsCopyMappedToInternalSource; }
            set { GetParameter().SupportsCopyMappedToInternalSource = value; }
        }

        public void CopyInternalInputToLibrary()
        {
            GetParameter().CopyInternalInputToLibrary();
        }

        public bool AllowUserInputChange
        {
            get
            {
                if (GetParameter() != null)
                {
                    return GetParameter().AllowUserInputChange;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // False is reported when the parameter is unresolved. Setting raises the event
                // only when the value differs.
                if (GetParameter() != null && GetParameter().AllowUserInputChange != value)
                {
                    GetParameter().AllowUserInputChange = value;
                    fireAllowUserInputChangeChanged();
                }
            }
        }

        public bool SkipReset
        {
            get { return GetParameter().SkipReset; }
            set { GetParameter().SkipReset = value; }
        }



        #region IParameterOrResult Members

        /// <summary>
        /// Exposes the internal id, whose owner is the workflow owner, as the component id.
        /// </summary>
        IExecutableComponentId IExecutableComponentIdProvider.Id
        {
            get { return this.internalParameterId; }
        }

        /// <summary>
        /// Yields the same text as DisplayText. The setter converts the ResourceString to a string
        /// before storing it as the override.
        /// </summary>
        public ResourceString Caption
        {
            get { return ResourceString.FromLiteral(getDisplayText()); }
            set { setDisplayText((string)value); }
        }

        public int ImageIndex
        {
            get { return GetParameter().ImageIndex; }
        }

        public bool RequiresUserAction
        {
            get { return GetParameter().RequiresUserAction; }
        }

        /// <summary>
        /// Kept on the wrapper, not on the parameter, and true by default.
        /// </summary>
        public virtual bool Visible
        {
            get { return this.isVisible; }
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
        /// The parameter's own flag. The getter throws when the parameter is unresolved, and the
        /// setter is ignored in that case. Local changes instead go to the executable through
        /// setModified.
        /// </summary>
        public bool Modified
        {
            get { return GetParameter().Modified; }
            set
            {
                IParameter p = GetParameter();
                if (p != null)
                    p.Modified = value;
            }
        }

        public event ModifiedChangedEventHandler ModifiedChanged
        {
            add { modifiedChanged += value; }
            remove { modifiedChanged -= value; }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Resolves the parameter on every call. On the first non-null result it subscribes the
        /// five forwarders and SetAdditionalEvents, then sets eventsHaveBeenSet so later calls do
        /// not subscribe twice. Because almost every member calls this, the forwarding starts on
        /// the first member access.
        /// </summary>
        protected IParameter GetParameter()
        {
            var parameter = actualExecutableParameterId != null ? actualExecutableParameterId.GetParameter() : null;

            if (parameter != null && eventsHaveBeenSet == false)
            {
                parameter.DisplayTextChanged += result_DisplayTextChanged;
                parameter.InputObjectChanged += result_InputObjectChanged;
                parameter.InputObjectChanging += result_InputObjectChanging;
                parameter.ModifiedChanged += datasourceParameter_ModifiedChanged;
                parameter.PromoteWhenInternalChanged += result_PromoteWhenInternalChanged;

                SetAdditionalEvents(parameter);
                eventsHaveBeenSet = true;
            }

            return parameter;
        }

        /// <summary>
        /// Override point for subclasses. It runs once, when GetParameter first resolves a
        /// parameter.
        /// </summary>
        protected virtual void SetAdditionalEvents(IParameter parameter)
        {
            //Do Nothing.
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Every caller passes true. A null owner is skipped.
        /// </summary>
        private void setModified(bool value)
        {
            IExecutable executable = internalParameterId.GetOwner();
            if (executable != null)
            {
                executable.Modified = value;
            }
        }

        /// <summary>
        /// A non-empty override wins. Otherwise the text is built from the child parameter and its
        /// owner; either may be null when no child was found. Setting null stores null, which
        /// differs from string.Empty, so null is returned.
        /// </summary>
        private string getDisplayText()
        {
            string retVal;
            if (displayText != string.Empty)
            {
                retVal = this.displayText;
            }
            else
            {
                IExecutable executableParameterOwner = childParameterId?.GetOwner();
                IParameter parameter = childParameterId?.GetParameter();
                retVal = getDisplayText(executableParameterOwner, parameter);
            }
            return retVal;
        }

        /// <summary>
        /// Example: with no override and a child found, the text is the workflow resource string
        /// made from the child executable's DisplayCaption and the child parameter's DisplayText.
        /// With no child, it falls back to Name.
        /// </summary>
        private string getDisplayText(IExecutable executable, IParameter parameter)
        {
            string retVal;
            if (displayText != string.Empty)
            {
                retVal = this.displayText;
            }
            else
            {
                retVal = (string)this.Name;
                if (executable != null && parameter != null)
                {
                    retVal = (string)ResourceStringHelper.GetWorkflowResourceString("workflow.parameter.name", executable.DisplayCaption, parameter.DisplayText);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Only real changes are applied. The event is raised before the owner is marked modified.
        /// Assigning string.Empty goes back to the derived text.
        /// </summary>
        private void setDisplayText(string value)
        {
            if (value != displayText)
            {
                displayText = value;
                if (displayTextChanged != null)
                    displayTextChanged(this, EventArgs.Empty);
                setModified(true);
            }
        }

        private void result_PromoteWhenInternalChanged(object sender, EventArgs e)
        {
            if (promoteWhenInternalChanged != null)
                promoteWhenInternalChanged(this, e);
        }

        private void result_InputObjectChanged(object sender, ItemReplacedEventArgs<object> e)
        {
            if (inputObjectChanged != null)
                inputObjectChanged(this, e);
        }

        private void result_InputObjectChanging(object sender, ItemReplacedEventArgs<object> e)
        {
            if (inputObjectChanging != null)
                inputObjectChanging(this, e);
        }

        /// <summary>
        /// Forwarded only while there is no override, since an override hides the parameter's text.
        /// </summary>
        private void result_DisplayTextChanged(object sender, EventArgs e)
        {
            if (displayTextChanged != null && displayText == string.Empty)
                displayTextChanged(this, e);
        }

        private void datasourceParameter_ModifiedChanged(object sender, ModifiedChangedEventArgs e)
        {
            if (modifiedChanged != null)
                modifiedChanged(this, e);
        }

        /// <summary>
        /// Finds the same parameter, by ParameterId.Id, on the executable that sits directly below
        /// ownerId in the Parent chain. It returns a cloned id whose owner is that executable, or
        /// null when there is no match.
        /// </summary>
        private IParameterId findChildParameterId(IParameter parameter, Guid ownerId)
        {
            IParameter returnParameter = null;

            IExecutable executable = parameter.ParameterId.GetExecutable();
            // Example: the parameter belongs to C, C's parent is B, and B's parent is the owner.
            // C's parent is not the owner, so the walk moves to B, then stops. If no ancestor sits
            // below the owner, the walk ends at the top executable. A parent that is not an
            // IExecutable ends it with null.
            while (executable != null && (executable.Parent != null && executable.Parent.Id != ownerId))
            {
                executable = executable.Parent as IExecutable;
            }
            if (executable != null)
            {
                foreach (IParameter subParameter in executable.DatasourceParameters)
                {
                    // The static Equals also compares ids that are null.
                    if (Equals(subParameter.ParameterId.Id, parameter.ParameterId.Id))
                    {
                        returnParameter = subParameter;
                        break;
                    }
                }
                // Parameter groups are searched only when the datasource parameters hold no match.
                // The first match found wins.
                if (returnParameter == null)
                {
                    foreach (ParameterGroup parameterGroup in executable.ParameterGroups)
                    {
                        foreach (IParameter subParameter in parameterGroup)
                        {
                            if (Equals(subParameter.ParameterId.Id, parameter.ParameterId.Id))
                            {
                                returnParameter = subParameter;
                                break;
                            }
                        }
                        if (returnParameter != null)
                        {
                            break;
                        }
                    }
                }
            }
            IParameterId returnParameterId = null;
            if (returnParameter != null)
            {
                returnParameterId = returnParameter.ParameterId.Clone() as IParameterId;
                // The owner is the executable where the match was found, not ownerId.
                returnParameterId.OwnerId = executable.Id;
            }

            return returnParameterId;
        }
        #endregion

        /// <summary>
        /// Not serialized, so a deserialized instance hooks its events again on first access.
        /// </summary>
        [NonSerialized]
        private bool eventsHaveBeenSet;
        /// <summary>
        /// Empty means no override is set, and the text is derived.
        /// </summary>
        private string displayText = string.Empty;
        private bool isVisible = true;
        /// <summary>
        /// Clone of the parameter id that carries the workflow owner. It drives Executable,
        /// ParameterId, Name and setModified.
        /// </summary>
        private IParameterId internalParameterId;
        /// <summary>
        /// Id that GetParameter resolves; nearly every member forwards to the parameter it points
        /// to.
        /// </summary>
        private IParameterId actualExecutableParameterId;
        /// <summary>
        /// Id of the matching parameter below the owner, or null. It is used for display text.
        /// </summary>
        private IParameterId childParameterId;
        private ParameterGroup parameterGroup;

        [NonSerialized]
        private PopulateNewSourceDelegate populateNewSourceObject;

        #region Private Events
        /// <summary>
        /// Handler fields are not serialized, so subscribers never travel with the serialized data.
        /// </summary>
        [NonSerialized]
        private ModifiedChangedEventHandler modifiedChanged;

        [NonSerialized]
        private EventHandler displayTextChanged;

        [NonSerialized]
        private EventHandler isMappedToInternalSourceChanged;

        [NonSerialized]
        private EventHandler promoteWhenInternalChanged;

        [NonSerialized]
        private ItemReplacedEventHandler<object> inputObjectChanged;

        [NonSerialized]
        private ItemReplacedEventHandler<object> inputObjectChanging;

        [NonSerialized]
        private EventHandler<InputObjectAcceptingEventArgs> _inputObjectAccepting;

        [NonSerialized]
        private EventHandler supportsInternalSourceChanged;

        [NonSerialized]
        private EventHandler allowUserInputChangeChanged;
        #endregion
    }
}
