/*
 * Base for notification categories whose identity is their concrete type: any two instances of the
 * same subclass are equal and share a hash code. Subclasses supply SortOrder, GetName and
 * GetImageIndex. The Name and ImageIndex properties call the last two only until a result is
 * cached for that type, in static dictionaries shared by all instances. CompareTo orders
 * categories by SortOrder, then by Name.
 */
using System;
using System.Collections.Generic;

using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Eventing.Notifications.Categories
{
    [Serializable]
    public abstract class NotificationCategoryBase : SerializableObject, INotificationCategory, IComparable
    {
        /// <summary>
        /// Static per-type caches shared by every instance. Each one is locked on its own
        /// dictionary object while it is read or filled.
        /// </summary>
        [NonSerialized]
        private static Dictionary<Type, ResourceString> names = new Dictionary<Type, ResourceString>();

        [NonSerialized]
        private static Dictionary<Type, int> imageIndexes = new Dictionary<Type, int>();

        #region abstract accessors and methods
        public abstract int SortOrder
        {
            get;
        }

        protected abstract ResourceString GetName();

        protected abstract int GetImageIndex();
        #endregion

        public NotificationCategoryBase()
        {
        }

        protected NotificationCategoryBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region INotificationCategory Members

        /// <summary>
        /// Compares runtime types only, so a deserialized WarningCategory equals a newly
        /// constructed one.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is INotificationCategory && ((INotificationCategory)obj).GetType().Equals(this.GetType());
        }

        public override int GetHashCode()
        {
            return this.GetType().GetHashCode();
        }

        public Types.ResourceString Name
        {
            get
            {
                lock (names)
                {
                    // The check and the Add happen under the same lock, so two threads cannot both
                    // add the same type. If GetName throws, nothing is cached and the next read
                    // tries again.
                    if (!names.ContainsKey(GetType()))
                    {
                        names.Add(GetType(), GetName());
                    }

                    return names[GetType()];
                }
            }
        }

        public System.Int32 ImageIndex
        {
            get
            {
                lock (imageIndexes)
                {
                    if (!imageIndexes.ContainsKey(GetType()))
                    {
                        imageIndexes.Add(GetType(), GetImageIndex());
                    }
                    return imageIndexes[GetType()];
                }
            }
        }
        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj is INotificationCategory)
            {
                INotificationCategory notificationCategoryObj = (INotificationCategory)obj;
                // Compare by sort order first, then by name

                int result = this.SortOrder.CompareTo(notificationCategoryObj.SortOrder);

                if (result == 0)
                {
                    result = this.Name.CompareTo(notificationCategoryObj.Name);
                }
                return result;
            }
            // Any object that is not a category, including null, compares as less than this one.
            return 1;
        }
        #endregion
    }
}
