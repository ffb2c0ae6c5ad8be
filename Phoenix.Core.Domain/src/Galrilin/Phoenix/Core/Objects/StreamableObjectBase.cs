using System;
using System.IO;

using Galrilin.Phoenix.Core.Messaging;
using Galrilin.Phoenix.Core.Services;

// ReSharper disable once CheckNamespace
namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Base class that was originally written for objects messsage-encapsulated in external files.
    /// It is still centered around the idea of being able to load or save an object via a stream
    /// and allowing you to define when the object is loaded, unloaded, saved and so forth.
    /// This allows the loading of objects only when they are needed and the unloading of objects
    /// when they are no longer being used.
    /// </summary>
    [Serializable]
    public abstract class StreamableObjectBase : ObjectBase, IStreamableObject
    {
        /// <summary>
        /// Not serialized, so a deserialized instance reports unloaded until Load runs, while a
        /// newly constructed one starts loaded.
        /// </summary>
        [NonSerialized]
        private bool loaded;

        /// <summary>
        /// Serialized, unlike loaded and unloadCount, so the last save format survives a round
        /// trip. Defaults to true.
        /// </summary>
        private bool lastSaveSerializedData = true;
        /// <summary>
        /// Not serialized, so unload locks do not survive serialization and the count restarts at
        /// zero.
        /// </summary>
        [NonSerialized]
        private int unloadCount;

        # region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamableObjectBase" /> class.
        /// </summary>
        public StreamableObjectBase()
        {
            // A newly created object already holds its data in memory, so it counts as loaded.
            // During deserialization the flag stays false so the stream gets loaded later.
            if (!Deserializing)
            {
                loaded = true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamableObjectBase" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public StreamableObjectBase(Guid id) : base(id)
        {
            if (!Deserializing)
            {
                loaded = true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamableObjectBase" /> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected StreamableObjectBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        #endregion

        /// <summary>
        /// Read the object data from the given stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        protected abstract void DoLoad(Stream stream);

        /// <summary>
        /// Write the object data to the given stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        protected abstract void DoSave(Stream stream);

        /// <summary>
        /// Perform task that must be done after the object is done being loaded.
        /// </summary>
        protected virtual void DoAfterLoad()
        {

        }

        /// <summary>
        /// Does the object require that the Save(Stream) method be called.
        /// Typically if an object has been loaded and has not changed, we
        /// can skip the save process.
        /// </summary>
        protected virtual bool DoesObjectRequireStreamSave()
        {
            // By default any modification requires a stream save. Override to skip stream writes
            // for changes that do not affect streamed data.
            return Modified;
        }

        #region IStreamableObject Members

        /// <summary>
        /// Whether or not the object has been loaded. This is typically defaulted to false and
        /// when someone calls the Load we will set it back to true. It may be used to
        /// determine whether or not the object needs to be loaded before accessing fields
        /// that are persisted as part of the object stream.
        /// </summary>
        public bool Loaded
        {
            // A disposed object always reports unloaded, whatever the flag holds.
            get { return (loaded && !Disposed); }
            protected set { loaded = value; }
        }

        /// <summary>
        /// Load the object into this instance of the object. Typically we'll just get the active
        /// repository and ask for the stream for this object then seed it into the object.
        /// </summary>
        public void Load()
        {
            Load(false);
        }

        /// <summary>
        /// Load the object into this instance of the object. Typically we'll just get the active
        /// repository and ask for the stream for this object then seed it into the object.
        /// </summary>
        public virtual void Load(bool loadObjectNotInRepository)
        {
            lock (loadLock)
            {
                // The condition reduces to InRepository or loadObjectNotInRepository: an object
                // outside a repository loads only when the caller forces it.
                if ((InRepository && !loadObjectNotInRepository) || (loadObjectNotInRepository))
                {
                    Stream stream = ServiceManager.ObjectBrowserService.GetStreamForObject(this);
                    try
                    {
                        Load(stream, loadObjectNotInRepository);
                    }
                    finally
                    {
                        // The stream from the object browser service is closed here even when
                        // loading throws.
                        stream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Load the object from the stream given rather than the actual object. This
        /// is typically done as the stream was opened from the object browser and we don't
        /// need to relookup the stream for this object. Now the loading of the actual
        /// object occurs in the DoLoad, but the raising of events and so occurs here.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public virtual void Load(Stream stream)
        {
            Load(stream, false);
        }
        /// <summary>
        /// Load the object from the stream given rather than the actual object. This
        /// is typically done as the stream was opened from the object browser and we don't
        /// need to relookup the stream for this object. Now the loading of the actual
        /// object occurs in the DoLoad, but the raising of events and so occurs here.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public virtual void Load(Stream stream, bool loadObjectNotInRepository)
        {
            // This overload does not take loadLock itself, so callers passing a stream directly
            // get no locking. The repository rule is the same as in Load(bool).
            if ((InRepository && !loadObjectNotInRepository) || (loadObjectNotInRepository))
            {
                // Progress messages are sent only when a presentation service is available, so
                // loading also works without a UI.
                if (ServiceManager.IsPresentationServiceAvailable)
                {
                    MessageHelper.SendOperationProgressTextChangedMessage(OperationProgressType.Current,
                                                                          ResourceStringHelper.GetObjectsResourceString("loading.status.message", FullDisplayCaption));
                }
                DoLoad(stream);

                // loaded is set only after DoLoad returns, so a throwing DoLoad leaves the object
                // unloaded and sends no completion message. DoAfterLoad already sees Loaded as
                // true.
                loaded = true;
                DoAfterLoad();

                if (ServiceManager.IsPresentationServiceAvailable)
                {
                    MessageHelper.SendOperationProgressTextChangedMessage(OperationProgressType.Current,
                                                                          ResourceStringHelper.GetObjectsResourceString("loading.complete.status.message", FullDisplayCaption));
                }
            }
        }

        /// <summary>
        /// Save the object to the given stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public virtual void Save(Stream stream)
        {
            Save(stream, false);
        }

        /// <summary>
        /// Save the object to the given stream. Indicate that we should save the object file stream
        /// even though it does not currently have a repository.
        /// This is used in the object browser where we need to save streams to temporary locations
        /// temporarily before copying to the repository and completing the save
        /// </summary>
        /// <param name="stream">The stream.</param>
        public virtual void Save(Stream stream, bool saveObjectNotInRepository)
        {
            lock (loadLock)
            {
                // An object outside a repository is written only when the caller forces it;
                // otherwise the stream is left untouched.
                if ((InRepository && !saveObjectNotInRepository) || (saveObjectNotInRepository))
                {
                    DoSave(stream);
                }
            }
        }

        /// <summary>
        /// Property to indicate whether or not the an object file stream
        /// is required to save the object. For example if we modify the object
        /// behind the scenes we may need to save what was modified to the object file
        /// rather than just touching the timestamp to indicate that the object
        /// has been modified. In other instances if the object in memory is the same
        /// as what is represented on disk we could merely update the time stamps.
        /// The object file save can be complicated at times.
        /// </summary>
        public bool RequiresStreamSave
        {
            get { return DoesObjectRequireStreamSave(); }
        }

        #endregion

        #region IStreamableObject Members

        /// <summary>
        /// This method is called when the object is being closed or is being unloaded.
        /// By default this saves the object with its streams.
        /// </summary>
        public void Unload()
        {
            Unload(true);
        }

        /// <summary>
        /// This method is called when the object is being closed or is being unloaded.
        /// By default this saves the object with its streams.
        /// </summary>
        public void Unload(bool doSave)
        {
            // An object being edited outside is never unloaded. This check runs before the lock is
            // taken and before any event fires.
            if (IsBeingEditedOutside)
            {
                return;
            }

            lock (loadLock)
            {
                // Order matters: an outstanding unload lock stops the unload before any handler is
                // asked, then the Unloading event can cancel, then OnUnloading can defer.
                // Short-circuiting means later steps do not run once an earlier one refuses.
                if (GetUnloadCount() == 0 && !FireUnloadingEvent() && this.OnUnloading())
                {
                    // An object that is not loaded is left alone, with no save and no DoUnload.
                    if (Loaded)
                    {

                        if (doSave)
                        {
                            ServiceManager.ObjectBrowserService.SaveObject(this, true, false);
                        }

                        DoUnload();
                        // Cleared after DoUnload, so DoUnload still sees Loaded as true.
                        loaded = false;

                    }
                }
            }
        }

        /// <summary>
        /// Called when a registered object is being asked to unload but before
        /// the unloading of the object business logic is performed.
        /// This allows the object to defer the unloading of the object.
        /// </summary>
        protected virtual bool OnUnloading()
        {
            return true;
        }

        /// <summary>
        /// Guards load, save, unload and the unload count for this instance.
        /// </summary>
        [NonSerialized]
        private object loadLock = new object();

        /// <summary>
        /// Gets or sets a value indicating whether the last save serialized data (binary) or called the DoSavePath (text)
        /// to save the object data to the stream (well file)
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [last save serialized data]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool LastSaveSerializedData
        {
            get
            {
                return lastSaveSerializedData;
            }
            protected set
            {
                if (lastSaveSerializedData != value)
                {
                    lastSaveSerializedData = value;
                    // Changing the save format marks the object modified, so with the default
                    // DoesObjectRequireStreamSave it is written again.
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// Event that is fired when the object is unloading. Objects can be notified or can cancel the
        /// unloading process by hooking into this event
        /// </summary>
        // ReSharper disable once UnassignedField.Global
        [field: NonSerialized]
        public event EventHandler<ObjectUnloadingEventArgs> Unloading;

        /// <summary>
        /// Perform any task that may be needed before unloading the object.
        /// </summary>
        protected virtual void DoUnload()
        {

        }

        /// <summary>
        /// Fires the unloading event and send the notification that the object is being unloaded
        /// and allow for a cancel
        /// </summary>
        /// <returns>True if the unloading event was canceled</returns>
        protected bool FireUnloadingEvent()
        {
            bool canceled = false;

            // Every handler receives the same args, so once one cancels, Cancel stays true for the
            // rest.
            if (Unloading != null)
            {
                ObjectUnloadingEventArgs e = new ObjectUnloadingEventArgs(this);
                Unloading(this, e);

                canceled = e.Cancel;
            }

            return canceled;
        }
        /// <summary>
        /// Say that other objects are using this object temporarily, so allow the increment
        /// to determine whether the object should be unloaded
        /// </summary>
        public void BeginUnloadLock()
        {
            // Each BeginUnloadLock must be paired with EndUnloadLock. Unload proceeds only when
            // the count is exactly zero, so an unmatched End drives it negative and also blocks
            // unloading until balanced.
            lock (loadLock)
            {
                System.Threading.Interlocked.Increment(ref unloadCount);
            }
        }

        /// <summary>
        /// Signal that we are done using this object and we will decrement the unload count.
        /// </summary>
        public void EndUnloadLock()
        {
            lock (loadLock)
            {
                System.Threading.Interlocked.Decrement(ref unloadCount);
            }
        }

        protected int GetUnloadCount()
        {
            lock (loadLock)
            {
                return unloadCount;
            }
        }

        #endregion

        #region IObjectBrowserStreamInformation Members
        /// <summary>
        /// By default no file path is needed, and SavePath does nothing; derived classes opt in by
        /// overriding both.
        /// </summary>
        public virtual bool RequiresFilePathLocation
        {
            get { return false; }
        }

        public virtual void SavePath(string path)
        { }

        #endregion
    }
}
