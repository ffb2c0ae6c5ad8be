/*
 * Provides the shared behaviour of a step parameter. It checks whether a candidate object may be
 * mapped as input, stores it through the abstract GetInputObject and SetInputObject pair, and
 * keeps result dependents, the modified flag and change events in step. Every lookup of the owning
 * step goes through the parameter id made in the main constructor, so CanAcceptObject, the
 * InputObject setter and the internal-source members all rely on that id resolving to an
 * executable. A caller can ask CanAcceptObject first and then assign InputObject; the setter
 * repeats the source checks itself and throws LocalizableException for an internal, external or
 * cross-project source it cannot take. Descriptive setters raise the modified flag only on a real
 * change, and that flag goes through setModified to OnModifiedChanged and then ModifiedChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Tracking;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    /// <summary>
    /// Base for step parameters: holds the input object or result, checks sources against type,
    /// project and dependency loops, tracks the modified flag and raises change events.
    /// </summary>
    [Serializable]
    public abstract class ParameterBase : SerializableObject, IParameter, IExecutableComponentIdProvider
    {
        /// <summary>
        /// The modified flag and every handler are left out of serialization, so a deserialized
        /// parameter starts unmodified with no listeners.
        /// </summary>
        [NonSerialized]
        private bool modified;

        /// <summary>
        /// These are the backing delegates for the public events declared further down. Because
        /// they are not serialized, they come back null after deserialization, so every raise uses
        /// a null check or a null-conditional call.
        /// </summary>
        [field: NonSerialized]
        private event ItemReplacedEventHandler<object> inputObjectChanged;
        [field: NonSerialized]
        private event ItemReplacedEventHandler<object> inputObjectChanging;
        [field: NonSerialized]
        private event ModifiedChangedEventHandler modifiedChanged;
        [field: NonSerialized]
        private event EventHandler displayTextChanged;
        [field: NonSerialized]
        private event EventHandler promoteWhenInternalChanged;
        [field: NonSerialized]
        private event EventHandler isMappedToInternalSourceChanged;
        [field: NonSerialized]
        private event EventHandler supportsInternalSourceChanged;
        [field: NonSerialized]
        private event EventHandler allowUserInputChangeChanged;
        /// <summary>
        /// Listeners of this event can answer through the args' Accept flag; CanAcceptObject goes
        /// no further when Accept is false after the handlers have run.
        /// </summary>
        [field: NonSerialized]
        private event EventHandler<InputObjectAcceptingEventArgs> _inputObjectAccepting;

        /// <summary>
        /// The id comes from Guid.NewGuid in the main constructor and is passed to
        /// CreateParameterId, together with the executable id that links the parameter to its
        /// owner.
        /// </summary>
        private readonly Guid id;
        private TaskItemCategory parameterCategory;
        private Galrilin.Phoenix.Core.Types.ResourceString name = Galrilin.Phoenix.Core.Types.ResourceString.Empty;
        private Galrilin.Phoenix.Core.Types.ResourceString description = Galrilin.Phoenix.Core.Types.ResourceString.Empty;
        private readonly IParameterId parameterId;
        private string displayText = string.Empty;
        /// <summary>
        /// A new parameter starts required, visible, open to user input changes and open to
        /// external sources. RequiresUserAction and CanAcceptObject read these flags.
        /// </summary>
        private bool required = true;
        private bool isVisible = true;
        private string parameterType = string.Empty;
        /// <summary>
        /// getSupportsInternalSource treats any value other than InternalSourceMode.None as support
        /// for an internal source.
        /// </summary>
        private InternalSourceMode internalSourceMode;
        private bool allowUserInputChange = true;
        private bool supportsExternalSource = true;
        private bool supportsCopyMappedToInternalSource;
        private bool promoteWhenInternal;
        private bool skipReset;

        [DoNotRekey]
        private ParameterGroup parameterGroup;
        /// <summary>
        /// A subclass invokes this callback through FirePopulateNewSourceObject. It is not
        /// serialized, and DetachEvents clears it.
        /// </summary>
        [NonSerialized]
        private PopulateNewSourceDelegate populateNewSourceObject;
        private bool primaryParameter;

        /// <summary>
        /// Passing Guid.Empty as the executable id means no internal source is set up yet;
        /// parameterId_ExecutableIdChanged does that once a non-empty id arrives.
        /// </summary>
        protected ParameterBase(ResourceString name)
            : this(name, Guid.Empty)
        {
        }

        protected ParameterBase(ResourceString name, Guid executableId)
        {
            this.name = name;
            id = Guid.NewGuid();
            // The parameter id ties this parameter to its executable; Executable is read through
            // it, so it must exist before anything asks for Executable.
            parameterId = CreateParameterId(id, executableId);
            // This subscription lets parameterId_ExecutableIdChanged react when the step is
            // attached later. DetachEvents removes it again.
            parameterId.ExecutableIdChanged += parameterId_ExecutableIdChanged;
        }

        /// <summary>
        /// The deserializing constructor does not subscribe to ExecutableIdChanged, unlike the
        /// other constructors.
        /// </summary>
        protected ParameterBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The name is the fallback display text, so a rename raises DisplayTextChanged before it
        /// marks the parameter modified.
        /// </summary>
        public virtual ResourceString Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    fireDisplayTextChanged();
                    setModified(true);
                }
            }
        }

        public virtual ResourceString Description
        {
            get { return description; }
            set
            {
                if (value != description)
                {
                    description = value;
                    setModified(true);
                }
            }
        }

        /// <summary>
        /// CanAcceptObject needs a non-null input to be assignable to one of these types. An empty
        /// list rejects every non-null object, because Any on an empty list is false.
        /// </summary>
        public abstract IList<Type> AcceptedTypes { get; }

        public abstract IResultId MappedResultId { get; }

        /// <summary>
        /// This returns the parameterId field through Id. The cast cannot fail on a non-null id,
        /// because the field is already typed IParameterId.
        /// </summary>
        public IParameterId ParameterId
        {
            get { return Id as IParameterId; }
        }

        /// <summary>
        /// The getter goes through GetDisplayText, so an empty stored text shows the name. The
        /// setter goes through SetDisplayText, which turns null into an empty string.
        /// </summary>
        public virtual string DisplayText
        {
            get { return GetDisplayText(displayText); }
            set { SetDisplayText(value); }
        }

        public virtual string ParameterType
        {
            get { return parameterType; }
            set
            {
                if (parameterType != value)
                {
                    parameterType = value;
                    setModified(true);
                }
            }
        }

        public bool Required
        {
            get { return required; }
            set
            {
                if (value != required)
                {
                    required = value;
                    setModified(true);
                }
            }
        }

        /// <summary>
        /// An object is accepted only when neither this step nor the source is busy, input changes
        /// are allowed or nothing is set yet, handlers agree, both sit in the same repository, the
        /// type fits, and no dependency loop would form.
        /// </summary>
        public bool CanAcceptObject(object obj)
        {
            // The result starts false, so any failed check falls through to a rejection.
            bool result = false;
            // A locked-input parameter still accepts a first value while its input is empty.
            if ((Executable.IsBusy() == false) &&
                (AllowUserInputChange || InputObject == null))
            {
                // The args get obj as IObject, so listeners see null for any candidate that is not
                // an IObject.
                var args = new InputObjectAcceptingEventArgs(obj as IObject);
                _inputObjectAccepting?.Invoke(this, args);
                if (args.Accept)
                {
                    IObject iobject = obj as IObject;
                    IResult result2 = obj as IResult;
                    // Two conditions are joined with &=. An IObject must share this step's
                    // repository, and so must a result's step. A candidate that is neither type
                    // leaves the flag true.
                    bool sameRepositorty = (iobject == null || iobject.Repository == Executable.Repository);
                    sameRepositorty &= (result2 == null || result2.Executable.Repository == Executable.Repository);
                    bool busy = (iobject != null && iobject.IsBusy());
                    // Equals on a nullable bool makes a result with no executable count as not
                    // busy, so Equals is reached instead of a null dereference.
                    bool resultBusy = (result2 != null) && Equals(result2.Executable?.IsBusy(), true);
                    // Objects that are neither IObject nor IResult skip the repository check.
                    if ((((iobject == null) && (result2 == null)) || sameRepositorty) && (busy == false) && (resultBusy == false))
                    {
                        if (obj != null)
                        {
                            Type objectType = obj.GetType();
                            // IsAssignableFrom also matches derived types. For example, if
                            // AcceptedTypes holds a base type, an instance of a subclass of it
                            // passes.
                            if (AcceptedTypes.Any(acceptedType => acceptedType.IsAssignableFrom(objectType)))
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            // A null value is accepted so that the input can be cleared.
                            result = true;
                        }
                    }
                    if (result)
                    {
                        // The loop check runs last, after the cheaper checks have passed.
                        result = !isObjectFromDependentOrSelf(obj);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// True when the result comes from this step or from a step downstream of it; mapping it
        /// would make this step depend on itself.
        /// </summary>
        private bool isObjectFromDependentOrSelf(object obj)
        {
            bool result = false;
            IResult objResult = obj as IResult;
            // A bare result id is resolved to its result, so both forms of mapping get the same
            // loop check. A candidate that is neither a result nor a result id returns false.
            if ((objResult == null) && obj is IResultId)
            {
                objResult = ((IResultId)obj).GetResult();
            }
            if (objResult != null)
            {
                IExecutable actualExecutable = objResult.Executable;
                // Reference equality is used here: mapping a result of this very step onto it
                // counts as a loop straight away.
                if (actualExecutable == Executable)
                {
                    result = true;
                }
                else
                {
                    if (actualExecutable != null && Executable != null)
                    {
                        // isDependent(Executable, actualExecutable) asks whether the source step
                        // lies downstream of this step. If it does, feeding its result back here
                        // would close a cycle.
                        result = isDependent(Executable, actualExecutable);
                    }
                    if (result == false)
                    {
                        // The result id's owner is checked too, as it can differ from the result's
                        // executable.
                        actualExecutable = objResult.ResultId.GetOwner();
                        if (actualExecutable != null && Executable != null)
                        {
                            result |= isDependent(Executable, actualExecutable);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// This static overload is used by isDependent. It maps a step to the nearest enclosing
        /// workflow that is treated as a single step, or to the step itself when there is none.
        /// </summary>
        private static IExecutable GetActualExecutable(IExecutable sourceExecutable)
        {
            var parentExecutable = getTreatAsSingleStepContainer(sourceExecutable);
            return parentExecutable ?? sourceExecutable;
        }

        /// <summary>
        /// Returns the enclosing fixed workflow only if that workflow publishes this parameter;
        /// otherwise the parameter's own step.
        /// </summary>
        internal IExecutable GetActualExecutable(ParameterBase parameterBase)
        {
            var parentWorkflow = getTreatAsSingleStepContainer(parameterBase.Executable);
            if (parentWorkflow != null && parameterPublishedInWorkflow(parameterBase, parentWorkflow))
            {
                return parentWorkflow;
            }
            return parameterBase.Executable;
        }

        private static bool parameterPublishedInWorkflow(ParameterBase parameterBase, IWorkflow workflow)
        {
            // The inner Id of the component ids is compared, not the id objects themselves, so a
            // published entry matches even when it is a different id instance.
            return workflow.DatasourceParameters.Cast<IParameter>().Any(parameter => parameter.Id.Id == parameterBase.Id.Id);
        }

        /// <summary>
        /// Walks up the parents to find a workflow with a fixed step list inside an editable one;
        /// that workflow is treated as a single step. Returns null at the top.
        /// </summary>
        private static IWorkflow getTreatAsSingleStepContainer(IExecutable executable)
        {
            IWorkflow parentWorkflow = executable.Workflow;
            if (parentWorkflow != null)
            {
                // Example: an editable workflow W1 holds a fixed workflow W2, which holds step S.
                // For S, the parent W2 is fixed, so the test fails and the walk recurses with W2.
                // For W2, the parent W1 is editable and W2 is fixed, so W2 is returned.
                if (parentWorkflow.AllowStepListChanges && executable is IWorkflow && (executable as IWorkflow).AllowStepListChanges == false)
                {
                    return executable as IWorkflow;
                }
                return getTreatAsSingleStepContainer(parentWorkflow);
            }
            return null;
        }

        /// <summary>
        /// Depth-first search of the downstream steps of executable for dependentCandidate,
        /// stopping at the first hit.
        /// </summary>
        private static bool isDependent(IExecutable executable, IExecutable dependentCandidate)
        {
            bool result = false;
            IExecutable parentExec = GetActualExecutable(executable);
            IExecutable parentDependantCandidate = GetActualExecutable(dependentCandidate);
            // When both sit in the same single-step container the search starts from the step
            // itself; otherwise it starts from the container so that links leaving it are seen.
            IExecutable targetExec = parentExec == parentDependantCandidate ? executable : parentExec;
            // Each downstream step is searched recursively in turn. For example, with links A to B
            // to C, isDependent(A, C) sees B, recurses into B, finds C and returns true.
            foreach (IExecutable down in targetExec.GetDownStreamExecutables())
            {
                if (down == dependentCandidate)
                {
                    result = true;
                }
                if (result == false)
                {
                    result = isDependent(down, dependentCandidate);
                }
                // A workflow candidate also counts when a downstream step lies inside it.
                if (result == false && dependentCandidate is IWorkflow)
                {
                    result = down.IsAncestor(dependentCandidate);
                }
                if (result)
                {
                    break;
                }
            }
            return result;
        }

        public virtual bool PrimaryParameter
        {
            get { return primaryParameter; }
            set
            {
                if (value != primaryParameter)
                {
                    primaryParameter = value;
                    setModified(true);
                }
            }
        }

        /// <summary>
        /// The getter reads through the abstract GetInputObject. The setter checks the source,
        /// updates the dependent lists on the old and new results, and raises the change events
        /// around the abstract store.
        /// </summary>
        public object InputObject
        {
            get { return GetInputObject(); }
            set
            {
                object oldInputObject = GetInputObject();
                bool sameResultId = false;
                // A result and its result id count as the same input, so switching between the two
                // forms fires no events.
                if (oldInputObject is IResultId && value is IResult)
                {
                    sameResultId = Equals(oldInputObject as IResultId, (value as IResult).ResultId);
                }
                else if (oldInputObject is IResult && value is IResultId)
                {
                    sameResultId = Equals((oldInputObject as IResult).ResultId, (IResultId)value);
                }
                // The inequality test is by reference, so assigning the same instance again does
                // nothing at all, not even a display-text refresh.
                if (oldInputObject != value && !sameResultId)
                {
                    // The source checks below apply only to IObject values. Other values,
                    // including null, go straight to the dependent bookkeeping.
                    if (value is IObject)
                    {
                        // InternalDatasourceFolder check
                        if (!getSupportsInternalSource()
                            && (value as IObject).Parent is InternalDatasourceFolderObject
                            && Executable.InternalDatasourceFolder == (value as IObject).Parent)
                        {
                            // When internal sources are off, this rejects an object taken from
                            // this step's own internal datasource folder, before anything has
                            // changed.
                            throw new LocalizableException(ResourceStringHelper.GetExecutableResourceString("does.not.support.internal.source", new object[1] { Name }));
                        }
                        // When external sources are turned off, every IObject value stops here
                        // with an exception.
                        if (!SupportsExternalSource)
                        {
                            var ex = new LocalizableException(ResourceStringHelper.GetExecutableResourceString("does.not.support.external.sources", new object[1] { Name }));
                            throw ex;
                        }
                        // This throws only when both repositories are known and differ. An object
                        // or a step with no repository passes.
                        if ((value as IObject).Repository != null &&
                            Executable.Repository != null &&
                            (value as IObject).Repository != Executable.Repository)
                        {
                            var ex = new LocalizableException(ResourceStringHelper.GetExecutableResourceString("cannot.map.objects.across.projects",
                                                                            new object[] { new ArgumentException("value is not in the same repository as the parameter.") }));
                            throw ex;
                        }
                    }

                    // The old input is resolved to a result whether it was stored as a result or
                    // as a result id.
                    IResult oldInputObjectResult = oldInputObject as IResult;
                    if (oldInputObject is IResultId)
                    {
                        oldInputObjectResult = (oldInputObject as IResultId).GetResult();
                    }
                    if (oldInputObjectResult != null)
                    {
                        // Only this parameter's entry is removed from the old result's dependents,
                        // so other parameters mapped to it keep theirs.
                        for (int i = 0; i < oldInputObjectResult.DependentParameters.Count; i++)
                        {
                            IParameterId pid = oldInputObjectResult.DependentParameters[i];
                            // Matching by inner Id finds the entry even if it was added as a
                            // different id object. The break stops after the first match, because
                            // Remove shifts the list under the index.
                            if (Equals(pid.Id, ParameterId.Id))
                            {
                                oldInputObjectResult.DependentParameters.Remove(pid);
                                break;
                            }
                        }

                        // This check runs after the dependent entry is already removed, so a throw
                        // here leaves the old result without that entry.
                        if (Executable?.Repository != null &&
                            oldInputObjectResult.ResultId.GetExecutable().Repository != Executable.Repository)
                        {
                            var ex = new LocalizableException(ResourceStringHelper.GetExecutableResourceString("cannot.map.objects.across.projects",
                                                                            new object[] { new ArgumentException("value is not in the same repository as the parameter.") }));
                            throw ex;
                        }
                    }

                    // Assign value to inputobject
                    if (inputObjectChanging != null && Executable != null)
                    {
                        // Changing fires before the store; Changed fires only when SetInputObject
                        // reports success, and it carries the stored value.
                        inputObjectChanging(this, new ItemReplacedEventArgs<object>(oldInputObject, value, -1));
                    }

                    // SetInputObject decides whether the value is stored. If it returns false, no
                    // dependent is added, InputObjectChanged does not fire and the modified flag
                    // stays as it is.
                    if (SetInputObject(value))
                    {
                        // Handle dependent parameters
                        if (value is IResult || value is IResultId)
                        {
                            // A result id that resolves to null leaves newResultObject null, and
                            // the null-conditional check then skips the add.
                            IResult newResultObject = (value is IResult) ? (value as IResult) : (value as IResultId).GetResult();
                            // The id check keeps a result from listing the same parameter twice.
                            if (newResultObject?.DependentParameters != null &&
                                !newResultObject.DependentParameters.Any(pid => Equals(pid.Id, ParameterId.Id)))
                            {
                                newResultObject.DependentParameters.Add(ParameterId);
                            }
                        }

                        if (inputObjectChanged != null && Executable != null)
                        {
                            inputObjectChanged(this, new ItemReplacedEventArgs<object>(oldInputObject, GetInputObject(), -1));
                        }

                        setModified(true);
                    }

                    // Display text and outer external-source boxes refresh even when the store
                    // failed.
                    fireDisplayTextChanged();
                    updateWorkflowExternalDiagramObjects();
                }
            }
        }

        /// <summary>
        /// The static Equals call handles a null category on either side without throwing.
        /// </summary>
        public virtual TaskItemCategory ParameterCategory
        {
            get { return parameterCategory; }
            set
            {
                if (!Equals(value, parameterCategory))
                {
                    parameterCategory = value;
                    setModified(true);
                }
            }
        }

        /// <summary>
        /// The executable is resolved anew on each read through the parameter id. It is null when
        /// parameterId is null.
        /// </summary>
        public IExecutable Executable
        {
            get { return parameterId?.GetExecutable(); }
        }

        /// <summary>
        /// A parameter with no step is reported as not locked.
        /// </summary>
        public bool Locked
        {
            get { return Executable?.IsBusy() ?? false; }
        }

        /// <summary>
        /// Unlike most setters here, this one marks the parameter modified on every assignment,
        /// even when the same delegate is assigned again.
        /// </summary>
        public PopulateNewSourceDelegate PopulateNewSourceObject
        {
            get { return populateNewSourceObject; }
            set
            {
                populateNewSourceObject = value;
                setModified(true);
            }
        }

        public virtual bool SupportsInternalSource
        {
            get { return getSupportsInternalSource(); }
        }

        /// <summary>
        /// The value is stored without marking the parameter modified or raising an event. The
        /// InputObject setter reads it to refuse IObject sources.
        /// </summary>
        public virtual bool SupportsExternalSource
        {
            get { return supportsExternalSource; }
            set { supportsExternalSource = value; }
        }

        public InternalSourceMode InternalSourceMode
        {
            get { return internalSourceMode; }
            set
            {
                if (value != internalSourceMode)
                {
                    internalSourceMode = value;

                    // A new mode rebuilds the internal source only when the parameter is already
                    // mapped to one.
                    if (IsMappedToInternalSource)
                    {
                        SetupInternalSource();
                    }

                    // SupportsInternalSource is derived from the mode, so this event fires on
                    // every mode change, even between two modes that both support an internal
                    // source.
                    fireSupportsInternalSourceChanged();
                    setModified(true);
                }
            }
        }

        private void fireSupportsInternalSourceChanged()
        {
            supportsInternalSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// This setter does not mark the parameter modified; only PromoteWhenInternalChanged fires.
        /// </summary>
        public bool PromoteWhenInternal
        {
            get { return promoteWhenInternal; }
            set
            {
                if (promoteWhenInternal != value)
                {
                    promoteWhenInternal = value;
                    promoteWhenInternalChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This is an empty hook for subclasses to create or rebuild the internal source. It is
        /// called on a mode change while the parameter is mapped, when a non-empty executable id
        /// arrives, and when IsMappedToInternalSource is set to true.
        /// </summary>
        public virtual void SetupInternalSource()
        {
        }


        public virtual bool IsMappedToInternalSource
        {
            // The parameter counts as mapped when its current input is an IObject whose parent is
            // an internal datasource folder.
            get { return (InputObject as IObject)?.Parent is InternalDatasourceFolderObject; }
            // Setting true lets SetupInternalSource create the source and fires Changed only if
            // the input really changed; setting false clears the input through InputObject.
            set
            {
                // IsMappedToInternalSourceChanged fires after either branch, even if
                // SetupInternalSource left the input as it was.
                if (value != IsMappedToInternalSource)
                {
                    if (value)
                    {
                        object tempOldInputObject = GetInputObject();

                        SetupInternalSource();

                        if (tempOldInputObject != GetInputObject())
                        {
                            FireInputObjectChangedEvent(tempOldInputObject);
                            fireDisplayTextChanged();
                        }
                    }
                    else
                    {
                        // Clearing goes through the full InputObject setter, so dependents, events
                        // and the modified flag are updated as for any other clear.
                        InputObject = null;
                    }
                    isMappedToInternalSourceChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool IsLinkedParameter
        {
            get { return false; }
        }

        public event EventHandler PromoteWhenInternalChanged
        {
            add { promoteWhenInternalChanged += value; }
            remove { promoteWhenInternalChanged -= value; }
        }

        public event EventHandler IsMappedToInternalSourceChanged
        {
            add { isMappedToInternalSourceChanged += value; }
            remove { isMappedToInternalSourceChanged -= value; }
        }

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
            add { _inputObjectAccepting += value; }
            remove { _inputObjectAccepting -= value; }
        }

        public event EventHandler DisplayTextChanged
        {
            add { displayTextChanged += value; }
            remove { displayTextChanged -= value; }
        }

        public event EventHandler SupportsInternalSourceChanged
        {
            add { supportsInternalSourceChanged += value; }
            remove { supportsInternalSourceChanged -= value; }
        }

        public event EventHandler AllowUserInputChangeChanged
        {
            add { allowUserInputChangeChanged += value; }
            remove { allowUserInputChangeChanged -= value; }
        }

        public ParameterGroup ParameterGroup
        {
            get { return parameterGroup; }
            set
            {
                if (parameterGroup != value)
                {
                    parameterGroup = value;
                    setModified(true);
                }
            }
        }

        /// <summary>
        /// The main constructor calls this once and subscribes to ExecutableIdChanged on the id it
        /// returns. Executable is read through that id from then on.
        /// </summary>
        protected abstract IParameterId CreateParameterId(Guid id, Guid executableId);

        public virtual bool SupportsCopyMappedToInternalSource
        {
            get { return supportsCopyMappedToInternalSource; }
            set { supportsCopyMappedToInternalSource = value; }
        }

        /// <summary>
        /// This does nothing unless the input sits in an internal datasource folder. The copying
        /// itself is left to the PerformCopyInternalInputToLibrary hook.
        /// </summary>
        public void CopyInternalInputToLibrary()
        {
            if (IsMappedToInternalSource)
            {
                PerformCopyInternalInputToLibrary();
            }
        }

        /// <summary>
        /// CanAcceptObject reads this flag: when it is false, only a parameter with no input
        /// accepts a new object.
        /// </summary>
        public bool AllowUserInputChange
        {
            get { return allowUserInputChange; }
            set
            {
                if (value != allowUserInputChange)
                {
                    allowUserInputChange = value;
                    Modified = true;
                    fireAllowUserInputChangeChanged();
                }
            }
        }

        private void fireAllowUserInputChangeChanged()
        {
            allowUserInputChangeChanged?.Invoke(this, EventArgs.Empty);
        }

        public IExecutableComponentId Id
        {
            get { return parameterId; }
        }

        /// <summary>
        /// Caption uses the same stored text and name fallback as DisplayText, wrapped as a literal
        /// resource string.
        /// </summary>
        public virtual ResourceString Caption
        {
            get { return ResourceString.FromLiteral(GetDisplayText(displayText)); }
            set { SetDisplayText(value); }
        }

        /// <summary>
        /// This reads the store directly rather than through InputObject; the result is the same.
        /// </summary>
        public bool IsParameterSet()
        {
            return GetInputObject() != null;
        }

        /// <summary>
        /// The image index is chosen between the two subclass hooks by whether an input is stored.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                if (IsParameterSet())
                {
                    return GetParameterSetImageIndex();
                }
                return GetParameterNotSetImageIndex();
            }
        }

        public virtual bool RequiresUserAction
        {
            // A parameter that is required and has no input needs user action; this is what shows
            // its row in bold.
            get { return required && InputObject == null; }
        }

        public virtual bool Visible
        {
            get { return isVisible; }
            set
            {
                if (value != isVisible)
                {
                    isVisible = value;
                    setModified(true);
                }
            }
        }

        public bool SkipReset
        {
            get { return skipReset; }
            set { skipReset = value; }
        }

        /// <summary>
        /// Setting the flag back to false goes through setModified as well, so it also runs
        /// OnModifiedChanged and raises ModifiedChanged.
        /// </summary>
        public bool Modified
        {
            get { return modified; }
            set { setModified(value); }
        }

        public event ModifiedChangedEventHandler ModifiedChanged
        {
            add { modifiedChanged += value; }
            remove { modifiedChanged -= value; }
        }

        /// <summary>
        /// This hook runs after the flag has changed and before ModifiedChanged listeners are told.
        /// </summary>
        protected virtual void OnModifiedChanged()
        {
        }

        /// <summary>
        /// Subclasses use this to raise InputObjectChanged after changing the input outside the
        /// InputObject setter, as IsMappedToInternalSource does after SetupInternalSource.
        /// </summary>
        protected void FireInputObjectChangedEvent(object oldItem)
        {
            inputObjectChanged?.Invoke(this, new ItemReplacedEventArgs<object>(oldItem, GetInputObject(), -1));
        }

        protected abstract object GetInputObject();

        protected abstract bool SetInputObject(object value);

        protected abstract int GetParameterSetImageIndex();

        protected abstract int GetParameterNotSetImageIndex();

        /// <summary>
        /// An empty display text falls back to the name.
        /// </summary>
        protected virtual string GetDisplayText(string currentValue)
        {
            // Example: with the name "Input" and an empty stored text, the result is "Input"; with
            // the stored text "Source", it is "Source".
            if (currentValue != string.Empty)
            {
                return currentValue;
            }
            return name;
        }

        protected void FirePopulateNewSourceObject(IObject newObject)
        {
            populateNewSourceObject?.Invoke(newObject);
        }

        protected virtual void PerformCopyInternalInputToLibrary()
        {
        }

        /// <summary>
        /// The result is empty when there is no step. Otherwise it is formatted from the display
        /// text and the step's caption.
        /// </summary>
        protected string GetBasePublishName()
        {
            string basePublishName = string.Empty;
            if (Executable != null)
            {
                basePublishName = ResourceStringHelper.GetExecutableResourceString("published.object.name",
                                                                                   new object[] { DisplayText, Executable.DisplayCaption });
            }
            return basePublishName;
        }

        /// <summary>
        /// Only a real change calls OnModifiedChanged and then raises ModifiedChanged.
        /// </summary>
        private void setModified(bool value)
        {
            if (value != modified)
            {
                modified = value;
                OnModifiedChanged();
                modifiedChanged?.Invoke(this, new ModifiedChangedEventArgs(this));
            }
        }

        protected virtual void SetDisplayText(string value)
        {
            // The comparison happens before null is swapped for an empty string. So setting null
            // when the text is already empty still raises DisplayTextChanged and marks the
            // parameter modified.
            if (value != displayText)
            {
                // Null is stored as an empty string so that the name fallback applies.
                if (value == null)
                {
                    value = string.Empty;
                }
                displayText = value;
                fireDisplayTextChanged();
                setModified(true);
            }
        }

        private void fireDisplayTextChanged()
        {
            displayTextChanged?.Invoke(this, EventArgs.Empty);
        }

        private void parameterId_ExecutableIdChanged(object sender, EventArgs e)
        {
            // The internal source is set up only once the parameter has an executable id that is
            // not empty.
            if (getSupportsInternalSource() && parameterId.ExecutableId != Guid.Empty)
            {
                SetupInternalSource();
            }
        }

        private bool getSupportsInternalSource()
        {
            return !InternalSourceMode.Equals(InternalSourceMode.None);
        }

        private void updateWorkflowExternalDiagramObjects()
        {
            IExecutable executable = Executable;
            if (executable != null)
            {
                IWorkflow workflow = executable.Workflow;
                // Each enclosing workflow up to the top redraws its external-sources box.
                while (workflow != null)
                {
                    workflow.ExternalSourcesDiagramObject?.RedrawDiagramObject();
                    workflow = workflow.Workflow;
                }
            }
        }

        /// <summary>
        /// Removes the id subscription and clears most handlers; the accepting,
        /// supports-internal-source and allow-input-change handlers are kept.
        /// </summary>
        protected override void DetachEvents()
        {
            base.DetachEvents();

            // The null check covers an instance that has no parameter id set.
            if (parameterId != null)
                parameterId.ExecutableIdChanged -= parameterId_ExecutableIdChanged;

            inputObjectChanged = null;
            inputObjectChanging = null;
            modifiedChanged = null;

            displayTextChanged = null;
            promoteWhenInternalChanged = null;
            isMappedToInternalSourceChanged = null;

            populateNewSourceObject = null;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // The parameter id is disposed only on an explicit dispose. The group, description
                // and name references are set to null on both paths, after the base cleanup.
                parameterId?.Dispose();
            }
            parameterGroup = null;
            description = null;
            name = null;
        }
    }
}
