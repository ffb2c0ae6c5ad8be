using System;

namespace Galrilin.Phoenix.Core.Types
{
    /// <summary>
    /// Event data holding the value before and after a change; both are fixed at construction.
    /// </summary>
    public class ObjectChangedEventArgs<T> : EventArgs
    {
        private T oldValue;
        private T newValue;

        /// <summary>
        /// Initializes a new instance of the ObjectChangedEventArgs class.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        public ObjectChangedEventArgs(T oldValue, T newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        /// <summary>
        /// Gets the old value of the object.
        /// </summary>
        /// <value>The old value of the object.</value>
        public T OldValue
        {
            get { return oldValue; }
        }

        /// <summary>
        /// Gets the new value of the object.
        /// </summary>
        /// <value>The new value of the object.</value>
        public T NewValue
        {
            get { return newValue; }
        }
    }
}
