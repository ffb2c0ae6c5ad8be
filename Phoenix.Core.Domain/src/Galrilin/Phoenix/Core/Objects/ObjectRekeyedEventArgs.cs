/*
 * Event data pairing a re-keyed object with the Guid it had before, both set once in the
 * constructor and exposed read-only.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects
{
    public class ObjectRekeyedEventArgs : EventArgs
    {
        /// <summary>
        /// Object that is re-keyed.
        /// </summary>
        private IObject rekeyedObject;

        /// <summary>
        /// Old Id for reference.
        /// </summary>
        private Guid oldId;

        public ObjectRekeyedEventArgs(IObject rekeyedObject, Guid oldId)
        {
            this.rekeyedObject = rekeyedObject;
            this.oldId = oldId;
        }

        public IObject RekeyedObject
        {
            get { return this.rekeyedObject; }
        }

        /// <summary>
        /// The Guid passed in as oldId, kept apart from RekeyedObject, which is the object itself.
        /// </summary>
        public Guid OldId
        {
            get { return this.oldId; }
        }
    }
}
