/*
 * Abstract base for an object's link to an external file. It records the file path and the file's
 * UTC write time as of the last refresh, and reports the source as out of date when the file has
 * been written since, or as an error when the file is missing. RefreshFromSource detaches the
 * executable parameters that read from the owner object, runs the subclass's
 * PerformRefreshFromSource, records the file time and marks itself modified, then reattaches the
 * parameters. The owner object is looked up by id through the object browser service and cached.
 * The modified flag and the owner reference are not serialized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects
{
    [Serializable]
    [EmbeddedInformation(typeof(ExternalFileSource), "Galrilin.Phoenix.Core.Objects.Messages", "external.source.group")]
    public abstract class ExternalFileSource : SerializableObject, IExternalFileSource
    {
        /// <summary>
        /// Guid.Empty means no owner, in which case OwnerObject returns null without any lookup.
        /// </summary>
        private Guid ownerObjectId;
        /// <summary>
        /// Held in UTC. It starts at construction time, then follows the file's last write time
        /// whenever the path changes or a refresh succeeds, and IsFileCurrent compares against it.
        /// </summary>
        private DateTime lastRefreshDateTime;

        [NonSerialized]
        private bool modified;

        [NonSerialized]
        private IObject ownerObject;

        protected ExternalFileSource()
        {
            this.lastRefreshDateTime = DateTime.UtcNow;
        }

        protected ExternalFileSource(Guid ownerObjectId)
            : this()
        {
            this.ownerObjectId = ownerObjectId;
        }

        protected ExternalFileSource(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public virtual SourceStatusCheckResult IsCurrent
        {
            get { return IsFileCurrent(); }
        }

        public virtual bool ExplicitStatusCheckRequired
        {
            get { return false; }
        }

        public DateTime LastRefreshDateTime
        {
            get { return lastRefreshDateTime; }
        }

        /// <summary>
        /// The file time is recorded and Modified is set whenever PerformRefreshFromSource returns,
        /// even if its result reports failure. Only an exception skips those two steps.
        /// </summary>
        public SourceRefreshResult RefreshFromSource()
        {
            List<IParameter> dependentParamtersInput;
            var owner = GetDependentParameters(out dependentParamtersInput);
            foreach (var item in dependentParamtersInput)
            {
                item.InputObject = null;
            }
            // The parameters cleared above are reattached even if PerformRefreshFromSource
            // throws.
            SourceRefreshResult result;
            try
            {
                result = PerformRefreshFromSource();
                lastRefreshDateTime = new FileInfo(sourceFilePath).LastWriteTimeUtc;
                SetModified(true);
            }
            finally
            {
                foreach (var item in dependentParamtersInput)
                {
                    item.InputObject = owner;
                }
            }
            return result;
        }

        /// <summary>
        /// Walks the owner's DependentObjects. For each executable, it collects the datasource
        /// parameters and the grouped parameters whose InputObject equals the owner. Returns the
        /// owner, or returns null with an empty list when there is no owner.
        /// </summary>
        IObject GetDependentParameters(out List<IParameter> dependentParamters)
        {
            var owner = OwnerObject;
            dependentParamters = new List<IParameter>();
            if (owner != null)
            {
                foreach (ObjectInfo dependent in owner.DependentObjects)
                {
                    var exe = dependent.Object as IExecutable;
                    if (exe != null)
                    {
                        foreach (var item in exe.DatasourceParameters.Where(p => owner.Equals(p.InputObject)))
                        {
                            dependentParamters.Add(item);
                        }

                        foreach (var item in exe.ParameterGroups.SelectMany(parameterGroup => parameterGroup.Where(p => owner.Equals(p.InputObject))))
                        {
                            dependentParamters.Add(item);
                        }
                    }
                }
                return owner;
            }
            return null;
        }

        protected abstract SourceRefreshResult PerformRefreshFromSource();

        public bool Modified
        {
            get { return modified; }
            set { SetModified(value); }
        }

        [field: NonSerialized]
        private event ModifiedChangedEventHandler modifiedChanged;

        /// <summary>
        /// The accessors wrap a backing field marked NonSerialized, so subscribers are not written
        /// out with the object.
        /// </summary>
        public event ModifiedChangedEventHandler ModifiedChanged
        {
            add { modifiedChanged += value; }
            remove { modifiedChanged -= value; }
        }

        [Information(typeof(ExternalFileSource), "Galrilin.Phoenix.Core.Objects.Messages", "external.source.information.name", "external.source.information.missing.text")]
        public string SourceFilePath
        {
            get { return sourceFilePath; }
            // Null is stored as an empty string, so both mean "no file". Only when the path
            // actually changes does it record the new file's write time (for a non-empty path),
            // set Modified, and ask the owner to raise its information-changed event.
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (sourceFilePath != value)
                {
                    sourceFilePath = value;
                    if (sourceFilePath != string.Empty)
                    {
                        lastRefreshDateTime = new FileInfo(sourceFilePath).LastWriteTimeUtc;
                    }
                    SetModified(true);
                    if (OwnerObject != null)
                    {
                        OwnerObject.FireAdditionalInformationChangedEvent();
                    }
                }
            }
        }

        private string sourceFilePath = string.Empty;


        /// <summary>
        /// Includes the dot, so "data.csv" gives ".csv". It returns an empty string for an empty
        /// path or when Path.GetExtension throws.
        /// </summary>
        public string FileExtension
        {
            get
            {
                if (!string.IsNullOrEmpty(SourceFilePath))
                {
                    try
                    {
                        return Path.GetExtension(SourceFilePath);
                    }
                    catch
                    {
                    }
                }
                return string.Empty;
            }
        }

        protected IObject OwnerObject
        {
            get { return GetOwnerObject(); }
        }

        /// <summary>
        /// Hook that runs right after each owner lookup through the service.
        /// </summary>
        protected virtual void OnOwnerObjectLoaded()
        {
        }

        /// <summary>
        /// Raises ModifiedChanged only when the value actually changes, so setting the same value
        /// twice raises it once.
        /// </summary>
        void SetModified(bool value)
        {
            if (value != modified)
            {
                modified = value;
                if (modifiedChanged != null)
                {
                    modifiedChanged(this, new ModifiedChangedEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Returns the cached owner when there is one, or null when no id is set. If the service
        /// returns null, the next access looks the owner up again and calls OnOwnerObjectLoaded
        /// again.
        /// </summary>
        IObject GetOwnerObject()
        {
            if (ownerObject != null || ownerObjectId == Guid.Empty)
            {
                return ownerObject;
            }
            ownerObject = ServiceManager.ObjectBrowserService.GetObject(ownerObjectId);
            OnOwnerObjectLoaded();
            return ownerObject;
        }

        /// <summary>
        /// An empty path counts as up to date. A missing file gives Error with a message. A file
        /// written after the recorded time gives OutOfDate. For example, a file refreshed at write
        /// time T and saved again later is out of date until the next refresh.
        /// </summary>
        SourceStatusCheckResult IsFileCurrent()
        {
            SourceStatusCheckResultType result = SourceStatusCheckResultType.UpToDate;
            ResourceString errorMessage = ResourceString.Empty;
            if (sourceFilePath == string.Empty)
            {
                return new SourceStatusCheckResult(result, errorMessage);
            }
            if (!File.Exists(sourceFilePath))
            {
                result = SourceStatusCheckResultType.Error;
                errorMessage = ResourceStringHelper.GetObjectsResourceString("source.file.does.not.exist", sourceFilePath);
            }
            else
            {
                FileInfo fileInfo = new FileInfo(sourceFilePath);
                if (lastRefreshDateTime < fileInfo.LastWriteTimeUtc)
                {
                    result = SourceStatusCheckResultType.OutOfDate;
                }
            }
            return new SourceStatusCheckResult(result, errorMessage);
        }
    }
}
