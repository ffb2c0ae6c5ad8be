/*
 * Binds an executable's text input either to a library TextObject, held as an ObjectIdentifier, or
 * to a text result, held as a TextObjectResultId. SetInputObject keeps at most one of the two set,
 * and the getters try the identifier first. SetupInternalSource can instead create a TextObject in
 * the executable's internal datasource folder and map the parameter to it. If the user agrees,
 * that object is seeded with the mapped text. Image indices and the accepted-type list are static,
 * loaded once with double-checked locking on a shared lock object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Common.Text
{
    /// <summary>
    /// TextObjectParameter objects are used by Executables to declare
    /// input(s) as text objects requiring text objects, text object results, or IWorkflowResult results.
    /// The input type must be able to decode a text object. All results can.
    /// </summary>
    [Serializable]
    public class TextObjectParameter : ParameterBase, ITextObjectParameter
    {
        /// <summary>
        /// One lock guards all three lazily initialised statics.
        /// </summary>
        [NonSerialized] private static object lockObject = new object();

        /// <summary>
        /// -1 means the image has not been loaded yet.
        /// </summary>
        [NonSerialized] private static int parameterSetImageIndex = -1;
        [NonSerialized] private static int parameterNotSetImageIndex = -1;
        /// <summary>
        /// Built once and shared; every instance returns this same list.
        /// </summary>
        [NonSerialized] private static List<Type> textObjectAcceptedTypes;

        #region Fields

        /// <summary>
        /// Set only for library text objects. Whenever SetInputObject sets one of these two fields
        /// it clears the other, and both are null when the parameter is unmapped.
        /// </summary>
        private ObjectIdentifier mappedTextObjectId;
        private TextObjectResultId mappedTextObjectResultId;
        /// <summary>
        /// Guid.Empty until an internal text object is first created. removeInternalTextObject
        /// keeps it, so a later setup reuses the same object.
        /// </summary>
        private Guid internalTextObjectId = Guid.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        /// <param name="name">the name of the parameter</param>
        /// <exception cref="ArgumentNullException">Thrown if name is null</exception>
        public TextObjectParameter(ResourceString name)
            : base(name)
        {
            // Newly built parameters default to allowing the mapped content to be copied into an
            // internal source; deserialized ones keep their stored state.
            if (!Deserializing)
            {
                SupportsCopyMappedToInternalSource = true;
            }
        }

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        /// <param name="name">the name of the parameter</param>
        /// <param name="executableId">The has of the executable to which the parameter will belong</param>
        /// <exception cref="ArgumentNullException">Thrown if name is null</exception>
        public TextObjectParameter(ResourceString name, Guid executableId)
            : base(name, executableId)
        {
            if (!Deserializing)
            {
                SupportsCopyMappedToInternalSource = true;
            }
        }

        /// <summary>
        /// Required implementation for base class ISerializable
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Steraming context for the deserialization</param>
        protected TextObjectParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion

        #region Operations

        /// <summary>
        /// Returns the TextObject referenced by this Parameter
        /// </summary>
        public TextObject GetMappedTextObject()
        {
            // The library mapping is checked first. A result mapping resolves the result on every
            // call and yields its ResultObject. Returns null when unmapped or when the object
            // found is not a TextObject.
            TextObject textObject = null;

            if (mappedTextObjectId != null)
                textObject = ServiceManager.ObjectBrowserService.GetObject(mappedTextObjectId) as TextObject;
            else if (mappedTextObjectResultId != null)
                textObject = mappedTextObjectResultId.GetResult().ResultObject as TextObject;

            return textObject;
        }

        /// <summary>
        /// Returns the ITextObjectResult referenced by this Parameter if one exists, otherwise null.
        /// </summary>
        public ITextObjectResult GetMappedTextResult()
        {
            ITextObjectResult textResult = null;

            // Only a result mapping produces a value; a parameter mapped to a library object
            // returns null here.
            if (mappedTextObjectResultId != null)
                textResult = mappedTextObjectResultId.GetResult() as ITextObjectResult;

            return textResult;
        }

        /// <summary>
        /// Returns the ITextObjectParameterId for this object
        /// </summary>
        protected override IParameterId CreateParameterId(Guid id, Guid executableId)
        {
            return new TextObjectParameterId(id, executableId);
        }


        #endregion

        /// <summary>
        /// The result if the last run is mapped else the mapping is null.
        /// </summary>
        public override IResultId MappedResultId
        {
            // Null for a library-object mapping or when nothing is mapped.
            get { return mappedTextObjectResultId; }
        }

        #region ParameterBase Overrides

        /// <summary>
        /// Types accepted by this parameter as input
        /// </summary>
        public override IList<Type> AcceptedTypes
        {
            get { return getAcceptedTypes(); }
        }

        /// <summary>
        /// Returns the input mapped to this parameter
        /// </summary>
        protected override object GetInputObject()
        {
            object inputObject = null;
            // Unlike GetMappedTextObject, a result mapping returns the result itself, not its
            // ResultObject.
            if (mappedTextObjectId != null)
                inputObject = ServiceManager.ObjectBrowserService.GetObject(mappedTextObjectId);
            else if (mappedTextObjectResultId != null)
                inputObject = mappedTextObjectResultId.GetResult();
            return inputObject;
        }

        /// <summary>
        /// Maps input to this parameter
        /// </summary>
        protected override bool SetInputObject(object value)
        {
            // The value is compared by reference with the current input, and an identical value
            // returns false with no change. Null clears both fields. Any unsupported type, or an
            // IWorkflowResult without an ExecutableResult, leaves the mapping unchanged and
            // returns false.
            bool mappingChanged = false;
            if (value != GetInputObject())
            {
                if (value == null)
                {
                    mappedTextObjectId = null;
                    mappedTextObjectResultId = null;
                    mappingChanged = true;
                }
                else if (value is TextObject)
                {
                    mappedTextObjectId = ((TextObject) value).GetObjectIdentifier();
                    mappedTextObjectResultId = null;
                    mappingChanged = true;
                }
                else if (value is TextObjectResult)
                {
                    mappedTextObjectId = null;
                    // If the result's Id is not a TextObjectResultId, the cast yields null, so
                    // both fields end up null while a change is still reported.
                    mappedTextObjectResultId = ((TextObjectResult) value).Id as TextObjectResultId;
                    mappingChanged = true;
                }
                else if (value is TextObjectResultId)
                {
                    // GetInputObject returns a result rather than an id, so passing the id that is
                    // already mapped still counts as a change.
                    mappedTextObjectId = null;
                    mappedTextObjectResultId = value as TextObjectResultId;
                    mappingChanged = true;
                }
                else if (value is IWorkflowResult)
                {
                    IWorkflowResult workflowResult = value as IWorkflowResult;
                    if (workflowResult.ExecutableResult != null)
                    {
                        mappedTextObjectId = null;
                        mappedTextObjectResultId = workflowResult.ExecutableResult.Id as TextObjectResultId;
                        mappingChanged = true;
                    }
                }
            }

            return mappingChanged;
        }

        protected override int GetParameterSetImageIndex()
        {
            if (parameterSetImageIndex == -1)
            {
                lock (lockObject)
                {
                    // Rechecked inside the lock, so only the first thread to take the lock loads
                    // the image.
                    if (parameterSetImageIndex == -1)
                    {
                        parameterSetImageIndex = ResourceUtils.GetImageFromResource(GetType(),
                            "Galrilin.Phoenix.Core.Images.textParameterSet.png");
                    }
                }
            }

            return parameterSetImageIndex;
        }

        public override void SetupInternalSource()
        {
            if (SupportsInternalSource)
            {
                bool copyMapped = false;
                // Short-circuit order means the confirmation dialog appears only when copying is
                // supported, a mapped object exists with a non-empty stream, and a presentation
                // service is available. Each test resolves the mapping again through
                // GetMappedTextObject.
                if (SupportsCopyMappedToInternalSource &&
                    GetMappedTextObject() != null &&
                    GetMappedTextObject().Stream != null &&
                    GetMappedTextObject().Stream.Length > 0 &&
                    ServiceManager.IsPresentationServiceAvailable &&
                    ServiceManager.PresentationService.DisplayMessage(
                        ResourceStringHelper.GetObjectsCommonResourceString("copy.mapped.source"),
                        ResourceStringHelper.GetObjectsCommonResourceString("use.internal"),
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    copyMapped = true;
                }

                // An empty executable id means the parameter is not attached to an executable, so
                // the internal object is unmapped instead of created.
                if (ParameterId.ExecutableId != Guid.Empty)
                {
                    TextObject copyFrom = copyMapped ? GetMappedTextObject() : null;
                    addInternalTextObject(copyFrom);
                    return;
                }
                removeInternalTextObject();
            }
            else if (!SupportsInternalSource && internalTextObjectId != Guid.Empty)
            {
                // When internal sources are not supported, an existing internal object is
                // unmapped.
                removeInternalTextObject();
            }
        }

        protected override void PerformCopyInternalInputToLibrary()
        {
            // Acts only when the current input is a TextObject whose repository has a code folder.
            TextObject internalInput = GetInputObject() as TextObject;
            if (internalInput != null && internalInput.Repository != null)
            {
                FolderObject codeFolder = internalInput.Repository.GetCodeFolderObject();
                if (codeFolder != null)
                {
                    string basePublishName = GetBasePublishName();
                    // The internal object itself is renamed with the base publish name before it
                    // is copied into the code folder.
                    ObjectUtils.SetObjectDisplayCaptionAndName(internalInput, basePublishName, codeFolder);
                    IObject newObject = internalInput.Copy(codeFolder);
                    // The parameter is remapped to the library copy only when it accepts external
                    // sources and the user may change its input.
                    if (SupportsExternalSource && AllowUserInputChange)
                    {
                        InputObject = newObject;
                    }
                }
            }
        }

        protected override int GetParameterNotSetImageIndex()
        {
            if (parameterNotSetImageIndex == -1)
            {
                lock (lockObject)
                {
                    if (parameterNotSetImageIndex == -1)
                    {
                        parameterNotSetImageIndex = ResourceUtils.GetImageFromResource(GetType(),
                            "Galrilin.Phoenix.Core.Images.textParameterNotSet.png");
                    }
                }
            }
            return parameterNotSetImageIndex;
        }

        #endregion

        #region Implementation

        private static List<Type> getAcceptedTypes()
        {
            if (textObjectAcceptedTypes == null)
            {
                lock (lockObject)
                {
                    if (textObjectAcceptedTypes == null)
                    {
                        // The accepted types are TextObject, TextObjectResult and IWorkflowResult.
                        textObjectAcceptedTypes = new List<Type>(new[]
                        {typeof (TextObject), typeof (TextObjectResult), typeof (IWorkflowResult)});
                    }
                }
            }

            return textObjectAcceptedTypes;
        }

        private void addInternalTextObject(TextObject copyFrom)
        {
            IExecutable executable = ParameterId.GetExecutable();
            // Does nothing when the parameter's executable cannot be resolved.
            if (executable != null)
            {
                // An internal object is reused while its id is recorded. Otherwise a new one is
                // created and named within the executable's internal datasource folder.
                bool newTextObject = internalTextObjectId == Guid.Empty;

                TextObject internalTextObject;
                if (newTextObject)
                {
                    internalTextObject = new TextObject(Guid.NewGuid());
                    ObjectUtils.SetObjectDisplayCaptionAndName(internalTextObject, internalTextObject.DisplayCaption,
                        executable.InternalDatasourceFolder);
                }
                else
                {
                    internalTextObject = ServiceManager.ObjectBrowserService.GetObject(internalTextObjectId) as TextObject;
                }

                // Moves the object into the internal datasource folder by setting its owner and
                // parent, then registers it in the copy cache.
                if (internalTextObject.Parent != executable.InternalDatasourceFolder)
                {
                    internalTextObject.OwnerId = executable.InternalDatasourceFolder.Id;
                    internalTextObject.Parent = executable.InternalDatasourceFolder;
                    ServiceManager.ObjectBrowserService.AddObjectToCopyCache(internalTextObject);
                }

                if (copyFrom != null)
                {
                    // Flush first so the source's pending edits are included. The target is loaded
                    // and rewound, emptied, and then written from position 0.
                    copyFrom.Flush();
                    internalTextObject.Load();
                    internalTextObject.ResetStream();
                    internalTextObject.Stream.SetLength(0);
                    // WriteToStream copies the source from its start and leaves the target rewound
                    // to 0.
                    copyFrom.WriteToStream(internalTextObject.Stream);
                }

                InputObject = internalTextObject;

                if (internalTextObjectId == Guid.Empty)
                {
                    internalTextObjectId = internalTextObject.Id;
                }

                // FirePopulateNewSourceObject runs only for newly created objects, after they are
                // mapped and their id recorded.
                if (newTextObject)
                {
                    FirePopulateNewSourceObject(internalTextObject);
                }
            }
        }

        private void removeInternalTextObject()
        {
            // Only the mapping is cleared; the internal object and internalTextObjectId remain, so
            // a later addInternalTextObject reuses that object.
            if (internalTextObjectId != Guid.Empty)
            {
                InputObject = null;
            }
        }

        #endregion
    }
}
