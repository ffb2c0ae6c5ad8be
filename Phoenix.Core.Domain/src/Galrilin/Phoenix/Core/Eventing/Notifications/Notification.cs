/*
 * Holds one notification's caption, description, category, image index, creation date,
 * acknowledged and persistent flags, and an attached data object. Most setters store a value only
 * when it differs and then raise the matching change event. Date raises no event. Persistent and
 * Data raise no event either; instead they run a check that throws when a persistent notification
 * carries data of a non-serializable type. Event handlers live in fields excluded from
 * serialization. PerformAction raises Action for its subscribers, and CompareTo sorts by category,
 * then caption, with nulls first. NotificationEventArgs carries the notification to Action
 * handlers.
 */
using System;
using Galrilin.Phoenix.Core.Configuration;
using Galrilin.Phoenix.Core.Eventing.Notifications.Categories;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Eventing.Notifications
{
    [Serializable]
    public class Notification : SerializableObject, INotification, IComparable
    {
        private ResourceString caption;
        private ResourceString description;
        private DateTime date;
        private bool acknowledged;
        private bool persistent;
        private object data;
        /// <summary>
        /// Starts at -1 while no image has been set.
        /// </summary>
        private int imageIndex = -1;
        private INotificationCategory category;

        public Notification()
        {
            // Only this constructor stamps the date, in UTC; the deserialization constructor does
            // not set it here.
            date = DateTime.UtcNow;
        }

        protected Notification(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region INotification Members

        /// <summary>
        /// All eight fields must match. Date, the flags and the image index are boxed and compared
        /// by value, while caption, category and data use their own Equals. For
        /// NotificationCategoryBase categories, that means two instances of the same subclass
        /// match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is INotification)
            {
                INotification notificationObject = (INotification)obj;

                return object.Equals(acknowledged, notificationObject.Acknowledged)
                    && object.Equals(caption, notificationObject.Caption)
                    && object.Equals(category, notificationObject.Category)
                    && object.Equals(data, notificationObject.Data)
                    && object.Equals(date, notificationObject.Date)
                    && object.Equals(description, notificationObject.Description)
                    && object.Equals(imageIndex, notificationObject.ImageIndex)
                    && object.Equals(persistent, notificationObject.Persistent);
            }

            return false;
        }

        /// <summary>
        /// Every Notification instance returns its type's hash code, so hashed collections cannot
        /// separate notifications by hash and rely on Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetType().GetHashCode();
        }

        public ResourceString Caption
        {
            get { return caption; }
            set
            {
                // Assigning the value already held raises no event.
                if (caption != value)
                {
                    caption = value;
                    if (captionChanged != null)
                    {
                        captionChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public ResourceString Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                    if (descriptionChanged != null)
                    {
                        descriptionChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set
            {
                if (imageIndex != value)
                {
                    imageIndex = value;
                    if (imageIndexChanged != null)
                    {
                        imageIndexChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public DateTime Date
        {
            get { return date; }
            set
            {
                // A date change raises no event, unlike the other displayed properties.
                if (date != value)
                {
                    date = value;
                }
            }
        }

        public bool Acknowledged
        {
            get { return acknowledged; }
            set
            {
                if (acknowledged != value)
                {
                    acknowledged = value;
                    if (acknowledgedChanged != null)
                    {
                        acknowledgedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool Persistent
        {
            get { return persistent; }
            set
            {
                if (persistent != value)
                {
                    // The field is stored before checkPersistenceState runs, so if that throws,
                    // the notification stays persistent with the offending data.
                    persistent = value;
                    checkPersistenceState();
                }
            }
        }

        public object Data
        {
            get { return data; }
            set
            {
                // The comparison is by reference, as for any object: assigning a different object
                // with equal contents still replaces data and repeats the persistence check.
                if (data != value)
                {
                    data = value;
                    checkPersistenceState();
                }
            }
        }

        public INotificationCategory Category
        {
            get { return category; }
            set
            {
                // Uses object.Equals, so for NotificationCategoryBase categories, assigning
                // another instance of the same subclass raises no CategoryChanged and keeps the
                // old instance.
                if (!object.Equals(category, value))
                {
                    category = value;
                    if (categoryChanged != null)
                    {
                        categoryChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Invokes Action subscribers in subscription order, with event args wrapping this
        /// notification. Does nothing when none are attached.
        /// </summary>
        public void PerformAction()
        {
            if (action != null)
            {
                action(this, new NotificationEventArgs(this));
            }
        }

        /// <summary>
        /// Backing delegates for the events below. They are excluded from serialization, so
        /// subscribers are not written out with the notification.
        /// </summary>
        [NonSerialized]
        private EventHandler acknowledgedChanged;

        [NonSerialized]
        private EventHandler captionChanged;

        [NonSerialized]
        private EventHandler categoryChanged;

        [NonSerialized]
        private EventHandler descriptionChanged;

        [NonSerialized]
        private EventHandler imageIndexChanged;

        [NonSerialized]
        private NotificationEventHandler action;


        public event EventHandler AcknowledgedChanged
        {
            add { acknowledgedChanged += value; }
            remove { acknowledgedChanged -= value; }
        }

        public event EventHandler CaptionChanged
        {
            add { captionChanged += value; }
            remove { captionChanged -= value; }
        }

        public event EventHandler DescriptionChanged
        {
            add { descriptionChanged += value; }
            remove { descriptionChanged -= value; }
        }

        public event EventHandler CategoryChanged
        {
            add { categoryChanged += value; }
            remove { categoryChanged -= value; }
        }

        public event NotificationEventHandler Action
        {
            add { action += value; }
            remove { action -= value; }
        }

        public event EventHandler ImageIndexChanged
        {
            add { imageIndexChanged += value; }
            remove { imageIndexChanged -= value; }
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// A notification without a category sorts before one with a category (-1). With an
        /// ErrorCategory against a WarningCategory, SortOrder decides: 10 before 50. Only equal
        /// categories fall through to caption, where null again comes first.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            if (obj != null && obj is INotification)
            {
                INotification notificationObject = (INotification)obj;

                int result;
                if (category == null && notificationObject.Category == null)
                {
                    result = 0;
                }
                else if (category != null && notificationObject.Category != null)
                {
                    result = category.CompareTo(notificationObject.Category);
                }
                else
                {
                    result = category == null ? -1 : 1;
                }
                if (result == 0)
                {
                    if (caption == null && notificationObject.Caption == null)
                    {
                        result = 0;
                    }
                    else if (caption != null && notificationObject.Caption != null)
                    {
                        result = caption.CompareTo(notificationObject.Caption);
                    }
                    else
                    {
                        result = caption == null ? -1 : 1;
                    }
                }

                return result;
            }

            // Null and objects that are not notifications compare as less than this one.
            return 1;
        }
        #endregion

        /// <summary>
        /// Throws NotificationPersistenceException with a localized message when persistence is on
        /// and the runtime type of data is not marked serializable. Null data always passes.
        /// </summary>
        private void checkPersistenceState()
        {
            if (persistent && data != null && !data.GetType().IsSerializable)
            {
                throw new NotificationPersistenceException(ResourceStringHelper.GetNotificationsResourceString("data.not.serializable"));
            }
        }
    }

    /// <summary>
    /// Event args related to changes in Notification objects
    /// </summary>
    public class NotificationEventArgs
    {
        /// <summary>
        /// The notification handed to Action handlers; PerformAction sets it to the notification
        /// raising the event.
        /// </summary>
        private INotification notification;

        /// <summary>
        /// Constructor requiring the application notification object 
        /// that generated the event.
        /// </summary>
        /// <param name="notification">The notification object that
        /// generated the event.</param>
        public NotificationEventArgs(INotification notification)
        {
            this.notification = notification;
        }

        /// <summary>
        /// Gets or sets the notification object that the event is referring to.
        /// </summary>
        public INotification Notification
        {
            get { return notification; }
            set
            {
                if (notification != value)
                {
                    notification = value;
                }
            }
        }
    }
}
