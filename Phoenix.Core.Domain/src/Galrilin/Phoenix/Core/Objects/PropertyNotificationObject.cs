namespace Galrilin.Phoenix.Core.Objects
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    using Galrilin.Phoenix.Core.Utils;

    /// <summary>
    /// Base class for a serializable object that also exposes the Property Notification interface.
    /// The PropertyNotification interface allows for specific property names to be set and raised and
    /// handled such that we are not relying on the reflection to pick this up for us.
    /// </summary>
    [Serializable]
    
    public abstract class PropertyNotificationObject : SerializableObject, INotifyPropertyChanged, IModifiable
    {
        /// <summary>
        /// Not serialized, so a deserialized object starts with Modified false.
        /// </summary>
        [NonSerialized]
        private bool modified;

        /// <summary>
        /// Used only until the constructor replaces it with the runtime type name.
        /// </summary>
        private string notificationDescription = "Property";


        /// <summary>
        /// Default constructor for the <see cref="SerializableObject"/>.
        /// </summary>
        public PropertyNotificationObject() : base()
        {
            // Uses the runtime type name, so a derived class reports its own class name as the
            // prefix in DefaultHandler notifications.
            this.NotificationDescription = this.GetType().Name;
            // Initialize is skipped while deserializing so derived setup does not run on an object
            // whose state is about to be restored. As a virtual call from a constructor, an
            // override runs before the derived constructor body, so it cannot rely on fields set
            // there.
            if (!this.Deserializing)
            {
                this.Initialize();
            }
        }

        protected virtual void Initialize()
        {
            // overridden by derived classes
        }

        /// <summary>
        /// Constructor to support the deserialization of the <see cref="SerializableObject"/>.
        /// </summary>
        public PropertyNotificationObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            
        }

        /// <summary>
        /// Called when the object is deserialized.
        /// </summary>
        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);
        }

        /// <summary>
        /// Dispose any unmanaged resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dereference unmanaged events explicitly
            // implicit events are NOT dereferenced implicitly
            this.modifiedChanged = null;
            // Clearing both events drops every subscriber, so this object no longer holds
            // references to them after disposal.
            this.propertyChanged = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Description of the object that is used for the notification
        /// string.
        /// </summary>
        public string NotificationDescription
        {
            get { return notificationDescription; }
            set { notificationDescription = value; }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The backing delegate is not serialized, so subscribers are not pulled into the
        /// serialized graph and a deserialized object starts with none.
        /// </summary>
        [field: NonSerialized]
        private event PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Handle the PropertyChanged event to listen for property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Explicit accessors route to the private field so Dispose can clear it.
            add { this.propertyChanged += value; }
            remove { this.propertyChanged -= value; }
        }

        #endregion

        /// <summary>
        /// Fire the property changed event to signal to listeners 
        /// one of the properties of the object has changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // allocate a new event args every time in case the derived class passes
            // one in. Then the event args can be passed to the method being overriden
            // and then we can call the property changed event handler with the same
            // event args passed in.
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            this.OnPropertyChanged(e);
        }

        protected virtual void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> property)
        {
            var name = this.PropertyName(property);
            this.OnPropertyChanged(name);
        }

        /// <summary>
        /// Fire the property changed event to signal to listeners 
        /// one of the properties of the object has changed.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Set this object as Modified since one of its property values has changed.
            this.Modified = true;
            // Modified is set even when nobody listens. The handler is copied to a local so an
            // unsubscribe between the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.propertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void AddListChangedEventHandler(IBindingList list)
        {
            if (list != null)
            {
                // Each call adds another subscription, so calling twice for one list raises two
                // notifications per change. Pair each call with RemoveListChangedEventHandler.
                list.ListChanged += this.list_ListChanged;
            }
        }

        public void RemoveListChangedEventHandler(IBindingList list)
        {
            if (list != null)
            {
                list.ListChanged -= this.list_ListChanged;
            }
        }

        private void list_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Without a property descriptor, for example when an item is added or removed, the
            // change type name such as "ItemAdded" stands in as the property name.
            var propertyName = e.PropertyDescriptor == null ? e.ListChangedType.ToString() : e.PropertyDescriptor.Name;

            // Allow user to get at event if necessary before firing property changed event. example: to update auditing entries
            this.OnListChanged(sender, e);
            // Raising property changed also marks this object modified.
            this.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Called as soon as list_ListChanged is called.
        /// </summary>
        protected virtual void OnListChanged(object sender, ListChangedEventArgs e)
        {
        }

        public void RemovePropertyChangedEventHandler(INotifyPropertyChanged removeFrom)
        {
            this.AddRemovePropertyChangedEventHandler(null, removeFrom);
        }

        public void AddPropertyChangedEventHandler(INotifyPropertyChanged addTo)
        {
            this.AddRemovePropertyChangedEventHandler(addTo, null);
        }

        public void AddRemovePropertyChangedEventHandler(INotifyPropertyChanged addTo, INotifyPropertyChanged removeFrom)
        {
            this.AddRemovePropertyChangedEventHandler(addTo, removeFrom, null);
        }

        /// <summary>
        /// Helper method to aid with the events of objects and the notifier subject to perform the adding and removal
        /// of the event handlers and having one subscriber so that the mixture of child and parent communication of
        /// events handled properly.
        ///
        /// By default the DefaultHandler is set and added as the handler/subscriber between the two objects.
        /// </summary>
        /// <param name="addTo">Object to add the event handler to</param>
        /// <param name="removeFrom">Object to remove the event handler from</param>
        public void AddRemovePropertyChangedEventHandler(INotifyPropertyChanged addTo, INotifyPropertyChanged removeFrom, PropertyChangedEventHandler handler)
        {
            if (handler == null)
            {
                // Without an explicit handler, DefaultHandler re-raises child changes on this
                // object. Removal must pass the same handler that was added, otherwise the
                // original subscription stays in place.
                handler = this.DefaultHandler;
            }

            // Adding happens before removing, so passing the same object as both addTo and
            // removeFrom leaves its subscription count unchanged.
            if (addTo != null)
            {
                // We don't need to remove from the underlying object here as if the removeFrom object is not null, then we'll
                // remove the delegate and that should be sufficient.
                addTo.PropertyChanged += handler;
            }
            if (removeFrom != null)
            {
                removeFrom.PropertyChanged -= handler;
            }
        }

        /// <summary>
        /// This method is the default handler that is supplied as the default subscriber
        /// when processing the AddRemovePropertyChangedEventHandler.
        /// </summary>
        public void DefaultHandler(object sender, PropertyChangedEventArgs e)
        {
            // Prefixes the child's property name with this object's description. For example,
            // description "Order" receiving "Total" raises "Order:Total", and nesting builds
            // chains like "A:B:C". Every re-raise also marks this object modified.
            this.OnPropertyChanged(string.Format("{0}:{1}", this.NotificationDescription, e.PropertyName));
        }

        /// <summary>
        /// Called when the object is finished being created which is after the constructor
        /// has finished being called. This allows for the AddRemovePropertyChangedEventHandler
        /// to be called properly.
        /// </summary>
        public virtual void AttachEvents()
        {
        }

        /// <summary>
        /// Called when the object is finished being destroyed which is just before the destructor
        /// has finished being called. This allows for the AddRemovePropertyChangedEventHandler
        /// to be called properly.
        /// </summary>
        public virtual void DettachEvents()
        {
        }

        #region IModifiable Members

        [field: NonSerialized]
        private event ModifiedChangedEventHandler modifiedChanged;

        /// <summary>
        /// Handle the ModifiedChanged event to listen for when an instance of this class
        /// has been modified.
        /// </summary>
        public event ModifiedChangedEventHandler ModifiedChanged
        {
            add { this.modifiedChanged += value; }
            remove { this.modifiedChanged -= value; }
        }

        /// <summary>
        /// Get/Set whether or not the object has been modified.
        ///
        /// Upon setting it will alert listeners of the ModifiedChanged event.
        /// </summary>
        public bool Modified
        {
            get { return this.modified; }
            set
            {
                // ModifiedChanged fires only when the value flips, so repeated changes while
                // already modified raise it once.
                if (value != this.modified)
                {
                    this.modified = value;
                    this.OnModifiedChanged();
                }
            }
        }


        /// <summary>
        /// Alert listeners that this object has been modified.
        /// </summary>
        protected virtual void OnModifiedChanged()
        {
            var handler = this.modifiedChanged;
            if (handler != null)
            {
                handler(this, new ModifiedChangedEventArgs(this));
            }
        }
        #endregion
    }
}
