/*
 * Records a rename from an old name to a new one and builds its type, caption and description from
 * resource lookups, each cached on first use. The description is formatted with both names, in
 * that order. For example, old 'Pump 1' and new 'Pump A' are passed as the two arguments.
 */
using System;
using Galrilin.Phoenix.Core.Types;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Auditing
{
    [Serializable()]
    public class ObjectNameChangedAuditEntry : AuditEntryBase
    {
        /// <summary>
        /// The three caches are not serialized. After deserialization they are null, and the
        /// getters rebuild them on the next read.
        /// </summary>
        [NonSerialized()] private ResourceString caption;
        [NonSerialized()] private ResourceString description;
        [NonSerialized()] private ResourceString entryType;
        public ObjectNameChangedAuditEntry(string oldName, string newName)
            : base()
        {
            this.oldName = oldName;
            this.newName = newName;
        }

        #region Serialization Constructors

        protected ObjectNameChangedAuditEntry(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion

        public string OldName
        {
            get { return oldName; }
        }
        public string NewName
        {
            get { return newName; }
        }

        protected override ResourceString GetEntryType()
        {
            if (entryType == null)
            {
                entryType = ResourceStringHelper.GetObjectsAuditingResourceString("object.name.change.audit.entry.type");
            }
            return entryType;
        }

        protected override ResourceString GetEventCaption()
        {
            if (caption == null)
            {
                caption = ResourceStringHelper.GetObjectsAuditingResourceString("object.name.change.audit.entry.caption");
            }
            return caption;
        }

        protected override ResourceString GetDescription()
        {
            // The cache cannot go stale, because oldName and newName are set only in the
            // constructor.
            if (description == null)
            {
                description = ResourceStringHelper.GetObjectsAuditingResourceString("object.name.change.audit.entry.description", this.oldName, this.newName);
            }
            return description;
        }

        private string oldName;
        private string newName;

    }
}
