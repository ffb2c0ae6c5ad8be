/*
 * Holds a reference to a file-like object, either an object identifier resolved through the object
 * browser service or a result id whose result is fetched on each read. SetInputObject sorts the
 * incoming value into one of these two mappings and clears the other one. The read methods check
 * the object id first. SetupInternalSource creates or reuses a BlobObject in the executable's
 * internal datasource folder and maps the parameter to it. StreamToFile writes the mapped content
 * to Filename inside a given folder. Static image indices and the accepted-types list are computed
 * once per process under one shared lock.
 */
namespace Galrilin.Phoenix.Core.Objects.Common.Binary
{
    #region Namespaces

    using System;
    using System.Collections.Generic;
    using System.IO;
    using Galrilin.Phoenix.Core.Logging;
    using Galrilin.Phoenix.Core.Objects.Executable;
    using Galrilin.Phoenix.Core.Services;
    using Galrilin.Phoenix.Core.Types;
    using Galrilin.Phoenix.Core.UI;
    using Galrilin.Phoenix.Core.Utils;
    using Microsoft.Practices.ServiceLocation;

    #endregion

    /// <summary>
    /// A binary object parameter is one that will hold the value of a file.
    /// </summary>
    [Serializable]
    public class BinaryObjectParameter : ParameterBase, IBinaryObjectParameter
    {
        #region Fields

        /// <summary>
        /// Built on first use by getAcceptedTypes. The one list is shared by every instance.
        /// </summary>
        [NonSerialized]
        private static List<Type> objectAcceptedTypes;

        /// <summary>
        /// This field and mappedObjectResultId are alternative mappings. SetInputObject sets at
        /// most one of them and nulls the other.
        /// </summary>
        private ObjectIdentifier mappedObjectId;
        private IResultId mappedObjectResultId;
        /// <summary>
        /// Id of the blob made by addInternalObject, or Guid.Empty if none has been made yet. It
        /// survives removeInternalObject, so a later setup fetches the same blob again instead of
        /// creating another.
        /// </summary>
        private Guid internalObjectId = Guid.Empty;
        /// <summary>
        /// Guards the lazy setup of objectAcceptedTypes and both image indices.
        /// </summary>
        [NonSerialized]
        private static object lockObject = new object();
        /// <summary>
        /// -1 means the image has not been loaded yet. This applies to both index fields.
        /// </summary>
        [NonSerialized]
        private static int parameterSetImageIndex = -1;
        [NonSerialized]
        private static int parameterNotSetImageIndex = -1;
        /// <summary>
        /// The file name, relative to the destination folder, that StreamToFile writes to.
        /// </summary>
        private string fileName;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor hiding
        /// </summary>
        /// <param name="name"></param>
        public BinaryObjectParameter(ResourceString name) : base(name)
        {
            // The flag is set only for new parameters, not while the base reports that
            // deserialization is in progress.
            if (!Deserializing)
            {
                SupportsCopyMappedToInternalSource = true;
            }
        }

        /// <summary>
        /// Constructor hiding
        /// </summary>
        /// <param name="name"></param>
        /// <param name="executableId"></param>
        public BinaryObjectParameter(ResourceString name, Guid executableId) : base(name, executableId)
        {
            if (!Deserializing)
            {
                SupportsCopyMappedToInternalSource = true;
            }
        }

        /// <summary>
        /// Internal deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected BinaryObjectParameter(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{

		}

        #endregion

        #region IBinaryObjectParameter Members

        ///<summary>
        /// Gets the mapped object that fulfills the requirement for this object input. 
        ///</summary>
        ///<returns>The object
        ///</returns>
        public IObject GetMappedObject()
        {
            IObject obj = null;
            // An object id takes precedence. A result mapping is resolved by calling GetResult on
            // every call.
            if (mappedObjectId != null)
            {
                obj = ServiceManager.ObjectBrowserService.GetObject(mappedObjectId);
            }
            else if (mappedObjectResultId != null)
            {
                // The result's ResultObject is cast with "as", so a result whose object is not an
                // IObject yields null.
                obj = mappedObjectResultId.GetResult().ResultObject as IObject;
            }           
            return obj;
        }

        /// <summary>
        /// Gets the mapped object that fulfills the requirement for this object input. 
        /// </summary>
        /// <returns>The result.</returns>
        public IResult GetMappedResult()
        {
            IResult result = null;
            if (mappedObjectResultId != null)
            {
                // Only result mappings give a value here. A parameter mapped by object id returns
                // null.
                result = mappedObjectResultId.GetResult();
            }
            return result;
        }

        #endregion

        #region IParameter Members

        /// <summary>
        /// Gets an object representation of the mapping to the result.
        /// </summary>
        /// <value>An object representation of the mapping to the result.</value>
        public override IResultId MappedResultId
        {
            get { return mappedObjectResultId; }
        }

        public override IList<Type> AcceptedTypes
        {
            get { return getAcceptedTypes(); }
        }

        #endregion

        #region Overrides

        protected override IParameterId CreateParameterId(Guid id, Guid executableId)
        {
            return new BinaryObjectParameterId(id, executableId);
        }

        protected override object GetInputObject()
        {
            object obj = null;
            if (mappedObjectId != null)
            {
                obj = ServiceManager.ObjectBrowserService.GetObject(mappedObjectId);
            }
            else if (mappedObjectResultId != null)
            {
                // Unlike GetMappedObject, this returns the IResult itself, not its ResultObject.
                // SetInputObject compares against that value.
                obj = mappedObjectResultId.GetResult();
            }
            return obj;
        }

        public string Filename { get { return fileName; } set { fileName = value; } }

        protected override bool SetInputObject(object value)
        {
            bool result = false;
            // Reference comparison against the freshly resolved input. Passing the current input
            // returns false and changes nothing. A value of any other type also falls through all
            // branches and returns false.
            if (value != GetInputObject())
            {
                if (value == null)
                {
                    mappedObjectId = null;
                    mappedObjectResultId = null;
                    result = true;
                }
                else if (value is IObject)
                {
                    mappedObjectId = ((IObject) value).GetObjectIdentifier();
                    mappedObjectResultId = null;
                    result = true;
                }
                else if (value is IResult)
                {
                    mappedObjectId = null;
                    // Only the ResultId is kept, so later reads get the result again through
                    // GetResult.
                    mappedObjectResultId = ((IResult)value).ResultId;
                    result = true;
                }
                else if (value is IResultId)
                {
                    mappedObjectId = null;
                    mappedObjectResultId = value as IResultId;
                    result = true;
                }
            }
            return result;
        }

        protected override int GetParameterSetImageIndex()
        {
            // Double-checked locking: the cheap unlocked test skips the lock once loaded, and the
            // second test stops two threads from both loading the image.
            if (parameterSetImageIndex == -1)
            {
                lock (lockObject)
                {
                    if (parameterSetImageIndex == -1)
                    {
                        parameterSetImageIndex = ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Images.textParameterSet.png");
                    }
                }
            }
            return parameterSetImageIndex;
        }

        public override void SetupInternalSource()
        {
            // If internal sources are supported, the blob is attached only when the parameter
            // belongs to an executable (non-empty ExecutableId). Otherwise the input mapping is
            // cleared.
            if (SupportsInternalSource)
            {
                if (ParameterId.ExecutableId != Guid.Empty)
                {
                    addInternalObject();
                }
                else
                {
                    removeInternalObject();
                }
            }
            else
            {
                // Without internal source support, the mapping is cleared only if an internal blob
                // was made earlier.
                if (!SupportsInternalSource && internalObjectId != Guid.Empty)
                {
                    removeInternalObject();
                }
            }
        }

        protected override void PerformCopyInternalInputToLibrary()
        {
            object input = this.GetInputObject();
            // Only IObject inputs that have a repository with a code folder are copied. Result
            // mappings are skipped.
            if ((input != null) && (input is IObject))
            {
                IObject io = input as IObject;
                if ((io != null) && (io.Repository != null))
                {
                    FolderObject copyToFolder = io.Repository.GetCodeFolderObject();
                    if (copyToFolder != null)
                    {
                        string copyName = this.GetBasePublishName();
                        // The publish name is set on the input object itself before Copy is
                        // called.
                        ObjectUtils.SetObjectDisplayCaptionAndName(io, copyName, copyToFolder);
                        IObject copy = io.Copy(copyToFolder);
                        // The parameter is re-mapped to the copy only when external sources are
                        // allowed and the user may change the input. Otherwise it keeps pointing
                        // at the original.
                        if (this.SupportsExternalSource && this.AllowUserInputChange)
                        {
                            this.InputObject = copy;
                        }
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
                        parameterNotSetImageIndex = ResourceUtils.GetImageFromResource(GetType(), "Galrilin.Phoenix.Core.Images.textParameterNotSet.png");
                    }
                }
            }
            return parameterNotSetImageIndex;
        }

        /// <summary>
        /// Accepts blob and text objects and their result types. Callers get the shared list
        /// itself, so changing it affects every instance.
        /// </summary>
        private static List<Type> getAcceptedTypes()
        {
            if (objectAcceptedTypes == null)
            {
                lock (lockObject)
                {
                    if (objectAcceptedTypes == null)
                    {
                        objectAcceptedTypes = new List<Type>(new Type[] {typeof (BlobObject),
                                                                         typeof (BinaryObjectResult), 
                                                                         typeof (Text.TextObject),
                                                                         typeof (Text.TextObjectResult),  });
                    }
                }
            }
            return objectAcceptedTypes;
        }

        private void addInternalObject()
        {
            IExecutable executable = ParameterId.GetExecutable();
            // This does nothing if the executable cannot be found.
            if (executable != null)
            {
                // Captured before internalObjectId is assigned below, so it still says whether the
                // blob was created in this call.
                bool newObject = internalObjectId == Guid.Empty;
                IObject internalObject;
                if (newObject)
                {
                    internalObject = new BlobObject(Guid.NewGuid());
                    ObjectUtils.SetObjectDisplayCaptionAndName(internalObject, internalObject.DisplayCaption, executable.InternalDatasourceFolder);
                }
                else
                {
                    internalObject = ServiceManager.ObjectBrowserService.GetObject(internalObjectId);
                }
                // Reference comparison. A blob that is not already under the internal datasource
                // folder is re-parented there and registered in the copy cache.
                if (!ReferenceEquals(internalObject.Parent, executable.InternalDatasourceFolder))
                {
                    internalObject.OwnerId = executable.InternalDatasourceFolder.Id;
                    internalObject.Parent = executable.InternalDatasourceFolder;
                    ServiceManager.ObjectBrowserService.AddObjectToCopyCache(internalObject);
                }

                this.InputObject = internalObject;
                // The id is recorded only the first time, which makes it stable across repeated
                // setups.
                if (internalObjectId == Guid.Empty)
                {
                    internalObjectId = internalObject.Id;
                }
                if (newObject)
                {
                    // Raised only for newly created blobs, after the parameter is already mapped
                    // to them.
                    FirePopulateNewSourceObject(internalObject);
                }
            }
        }

        private void removeInternalObject()
        {
            // Only clears the mapping when an internal blob exists. internalObjectId is kept.
            if (internalObjectId != Guid.Empty)
            {
                this.InputObject = null;
            }
        }

        public void StreamToFile(string folder)
        {
            // For example, folder "out" and Filename "a.bin" give "out\a.bin" on Windows. A null
            // Filename makes Path.Combine throw ArgumentNullException.
            String path = System.IO.Path.Combine(folder, this.Filename);
            // Any existing file is removed first. So when nothing is mapped, the method leaves no
            // file at the path.
            IOUtils.TryDeleteFile(path, 5);
            var mappedObject = GetMappedObject(); 
            if (mappedObject != null)
            {
                if (mappedObject is BlobObject)
                {
                    BlobObject obj = (BlobObject)mappedObject;
                    byte[] input = obj.GetBytes();
                    File.WriteAllBytes(path, input);
                    // Unload runs after the bytes are written.
                    obj.Unload();
                }
                else if (mappedObject is Galrilin.Phoenix.Core.Objects.Common.Text.TextObject)
                {
                    Galrilin.Phoenix.Core.Objects.Common.Text.TextObject obj = (Galrilin.Phoenix.Core.Objects.Common.Text.TextObject)mappedObject;
                    obj.WriteToFile(path);
                }
                else
                {
                    // Types other than blob and text are logged as a warning and then rejected
                    // with an exception.
                    string errorMessage = string.Format("Unhandled binaryObjectParameter object type [{0}].", mappedObject.GetType().ToString());
                    LoggingServiceProxy.Warning(errorMessage, null);
                    throw new ArgumentException(errorMessage);
                }
            }
        }
        #endregion
    }
}
