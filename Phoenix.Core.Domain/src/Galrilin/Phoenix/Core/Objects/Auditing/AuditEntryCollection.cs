/*
 * Defines a collection of audit entries typed to IAuditEntry on top of GenericCollection, plus an
 * EventArgs class that carries one entry to event handlers. The collection adds no behaviour of
 * its own: its constructors start empty, copy from a sequence, or hand serialization data to the
 * base.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Collections;
using System.Collections;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Auditing
{
    public class AuditEntryCollection : GenericCollection<IAuditEntry>
    {

        public AuditEntryCollection()
            : base()
        { 
        }

        /// <summary>
        /// Seeds the collection from the given sequence through the base constructor.
        /// </summary>
        public AuditEntryCollection(IEnumerable<IAuditEntry> enumerator)
            : base(enumerator)
        {
        }

        #region Serialization Constructors

        protected AuditEntryCollection(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion
    }

    /// <summary>
    /// Holds the entry passed in, which may be null. There is no setter, so the entry cannot change
    /// after construction.
    /// </summary>
    public class AuditEntryEventArgs : EventArgs
    {
        private IAuditEntry auditEntry;
        public AuditEntryEventArgs(IAuditEntry auditEntry)
        {
            this.auditEntry = auditEntry;
        }

        public IAuditEntry AuditEntry
        {
            get
            {
                return this.auditEntry;
            }
        }
    }
}
