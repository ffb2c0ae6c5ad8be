using System;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Event args for a change in the modified state of an object.
    /// 
    /// The modified state changes the Modified property of an object.
    /// </summary>
    public class ModifiedChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored by reference; nothing in this class checks it for null, so Modified throws if
        /// null was passed.
        /// </summary>
        private readonly IModifiable modifiedObject;

        /// <summary>
        /// Instance Constructor
        /// </summary>
        /// <param name="modifiedObject">The object whose modified state has been changed.</param>
        public ModifiedChangedEventArgs(IModifiable modifiedObject)
        {
            this.modifiedObject = modifiedObject;
        }

        /// <summary>
        /// Property for the object whose modified state has changed.
        /// </summary>
        public IModifiable ModifiedObject
        {
            // Exposes the same instance the event was raised for, not a copy.
            get { return modifiedObject; }
        }

        /// <summary>
        /// Property to determine if the object whose modified state has been changed is modified.
        /// </summary>
        public bool Modified
        {
            // Read live from the object each time rather than captured at construction, so a
            // handler that runs after another change sees the newer state.
            get { return modifiedObject.Modified; }
        }
    }

}
