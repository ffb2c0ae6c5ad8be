/*
 * Exception types for notification failures, each carrying a localizable ResourceString message
 * through LocalizableException. Notification throws NotificationPersistenceException when a
 * persistent notification is given data of a non-serializable type, and it can be caught as a
 * NotificationException. The protected constructors rebuild both types from serialized data.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Eventing.Notifications
{
    [Serializable]
    public class NotificationException : LocalizableException
    {
        public NotificationException(ResourceString resourceMessage)
            : base(resourceMessage)
        {
        }

        protected NotificationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NotificationException(ResourceString resourceMessage, Exception innerException)
            : base(resourceMessage, innerException)
        {
        }
    }

    [Serializable]
    public class NotificationPersistenceException : NotificationException
    {
        public NotificationPersistenceException(ResourceString message)
            : base(message)
        {
        }

        protected NotificationPersistenceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NotificationPersistenceException(ResourceString message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
