using System;
using System.Reflection;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Base class with generic field-level serialization through SerializationHelper, and with
    /// guarded disposal that runs at most once.
    /// </summary>
    [Serializable]
    public class SerializableObject : IDeserializationCallback, ISerializableObject, IDisposable, ISerializable
    {
        [NonSerialized]
        private bool disposed;
        [NonSerialized]
        private bool isDisposing;
        [NonSerialized]
        private bool deserializing;
        /// <summary>
        /// This field is readonly and not serialized. It is set only by the deserialization
        /// constructor and is default otherwise.
        /// </summary>
        [NonSerialized]
        private readonly StreamingContext contextUsedOnDeserialization;

        [field: NonSerialized]
        private event EventHandler objectDisposing;

        [field: NonSerialized]
        private event EventHandler objectDisposed;

        #region Construction/Destruction, etc.

        /// <summary>
        /// Construct.  The DataObject doesn't know anything about who it belongs to
        /// when constructed.
        /// </summary>
        public SerializableObject()
        {
        }

        // Destruct.  Reams can't rely on this being called, so if they don't Dispose this 
        //  object, then the resources might not get released.
        ~SerializableObject()
        {
            // Handlers are dropped first so that no events fire from the finalizer thread.
            this.objectDisposed = null;
            this.objectDisposing = null;
            // Dispose of any big data - false ensures that data isn't saved unnecessarily
            this.doDispose(false);
        }


        protected SerializableObject(SerializationInfo info, StreamingContext context)
        {
            this.contextUsedOnDeserialization = context;
            // Stays true until OnDeserialization decides that loading is complete. It is cleared
            // on failure so a partial object does not look like it is still loading.
            this.deserializing = true;
            try
            {
                SerializationHelper.DeserializeObject(this, info, context, this.GetIdMemberName());
            }
            catch (Exception)
            {
                this.deserializing = false;
                throw;
            }
        }

        #region ISerializable Members

        // Note: descendants don't support the SSP security requirements unless they call either
        //  SerializationHelper.SerializeObject (for a non-derived class) or 
        //  base.GetObjectData (for a derived or derivable class) from their own
        //  implmentation of GetObjectData (which must also be ISecurityEnforceable).
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The hook runs before fields are read, so overrides can prepare state that should be
            // written out.
            this.PrepareForSerialization();

            SerializationHelper.GetObjectData(this, info, context);
        }

        #endregion

        #region IDeerializationCallback Members

        // Note: descendants don't support the SSP security requirements unless they call either
        //  SerializationHelper.DeserializeObject (for a non-derived class) or 
        //  base.OnDeserialization (for a derived or derivable class) from their own
        //  implmentation of OnDeserialization.
        public virtual void OnDeserialization(object sender)
        {
            // Subclasses that load in stages can return false here to keep Deserializing true.
            if (this.IsDeserializationComplete())
            {
                this.deserializing = false;
            }
        }
        #endregion

        #endregion Construction/Destruction, etc.

        #region Public Properties
        public bool Disposed
        {
            get { return this.disposed; }
        }
        protected void SetDisposed(bool value)
        {
            this.disposed = value;
        }
        public bool IsDisposing
        {
            get { return this.isDisposing; }
        }
        protected void SetIsDisposing(bool value)
        {
            this.isDisposing = value;
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Disposing and Disposed fire on every call, even after the object is already disposed.
        /// Only doDispose itself is guarded.
        /// </summary>
        public void Dispose()
        {
            if (this.objectDisposing != null)
                this.objectDisposing(this, EventArgs.Empty);
            this.doDispose(true);
            if (this.objectDisposed != null)
                this.objectDisposed(this, EventArgs.Empty);

            this.objectDisposing = null;
            this.objectDisposed = null;

            GC.SuppressFinalize(this);
        }

        #endregion Public Methods

        #region Events

        /// <summary>
        /// Occurs when the Object is disposing.
        /// </summary>
        public event EventHandler ObjectDisposing
        {
            add { this.objectDisposing += value; }
            remove { this.objectDisposing -= value; }
        }

        /// <summary>
        /// Occurs when the Object is disposed.
        /// </summary>
        public event EventHandler ObjectDisposed
        {
            add { this.objectDisposed += value; }
            remove { this.objectDisposed -= value; }
        }

        #endregion Events

        #region Protected Methods

        protected virtual void Dispose(bool disposing)
        {
            // Descendents call base.dispose to clean up for this object.
        }

        protected virtual void DetachEvents()
        {
        }

        protected virtual void PrepareForSerialization()
        {
        }

        /// <summary>
        /// Descendants should override GetIdMemberName if their id member (including a data-id in DataObject)
        /// is named differently than 'id'. This method is used for serialization purposes.  Tricky:
        /// We use a name here so that DeserializeObject/Deserialize Primitive don't have to go all
        /// the way up the inheritance to notice that the id shouldn't be de-serialized generically - see 7937.
        /// </summary>
        protected virtual string GetIdMemberName()
        {
            // Null means there is no id member that needs special handling during deserialization.
            return null;
        }

        public bool Deserializing
        {
            get { return this.deserializing; }
            set { this.deserializing = value; }
        }
        protected StreamingContext ContextUsedOnDeserialization
        {
            get { return this.contextUsedOnDeserialization; }
        }

        protected virtual bool IncludeInSerializationStream(FieldInfo fieldInfo, StreamingContext context)
        {
            return true;
        }
        protected virtual bool IsDeserializationComplete()
        {
            return true;
        }

        #region ISerializableObject

        bool ISerializableObject.CanIncludeInSerializationStream(FieldInfo fieldInfo, StreamingContext context)
        {
            return this.IncludeInSerializationStream(fieldInfo, context);
        }

        #endregion ISerializableObject

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// DoDispose - private so descendants can't override it and forget the risky 'if (!this.disposed)'
        /// expressions, for example. Descendants should overrid the protected Dispose(bool) for extra clean
        /// up per descendant that they need.
        /// </summary>
        /// <param name="disposing">Whether or not this object is being disposed</param>
        private void doDispose(bool disposing)
        {
            // Checking isDisposing blocks re-entry from a Dispose override that calls back into
            // disposal.
            if (false == this.disposed && false == this.isDisposing)
            {
                try
                {
                    if (disposing)
                    {
                        // Events are detached only on explicit disposal, never from the finalizer.
                        this.DetachEvents();
                    }
                    this.isDisposing = true;

                    this.Dispose(disposing);

                    // Not reached if Dispose(bool) throws. The finally block clears isDisposing so
                    // a later attempt can run.
                    this.disposed = true;

                    if (disposing)
                    {
                        GC.SuppressFinalize(this);
                    }
                }
                finally
                {
                    this.isDisposing = false;
                }
            }
        }

        #endregion Private Methods
    }
}
