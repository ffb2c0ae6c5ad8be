/*
 * Records that an object was created. It keeps the object's identifier and reports a fixed type,
 * caption and description from resource lookups. The type text is resolved once for all instances,
 * while the caption is resolved lazily per instance and reused as the description.
 */
using System;
using Galrilin.Phoenix.Core.Types;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Auditing
{
    [Serializable()]
    public class ObjectCreatedAuditEntry : AuditEntryBase
    {
        #region Constructors
        /// <summary>
        /// Being static, the lookup runs once when the type is first used, and every instance
        /// returns the same ResourceString.
        /// </summary>
        static readonly ResourceString ObjectCreatedEntryType = ResourceStringHelper.GetObjectsAuditingResourceString("object.created.audit.entry");
		/// <summary>
		/// Not serialized, so after deserialization it is null and the next GetEventCaption call
		/// looks it up again.
		/// </summary>
		[NonSerialized()]
		private ResourceString eventCaption;
		/// <summary>
		/// Creates a record of the creation of the supplied object.
		/// </summary>
		/// <param name="obj">The object that was created</param>
		public ObjectCreatedAuditEntry(IObject obj) : base()
		{
			// obj is dereferenced here, so it must not be null.
			this.objectId = obj.GetObjectIdentifier();
		}

		#region Serialization Constructors

        protected ObjectCreatedAuditEntry(SerializationInfo info, StreamingContext context) : base(info, context) { }

		#endregion
		#endregion
		protected override ResourceString GetEntryType()
		{
            return ObjectCreatedEntryType;
		}
		
		#region Public Properties

        protected override ResourceString GetEventCaption()
		{
			if (eventCaption == null)
			{
                eventCaption = ResourceStringHelper.GetObjectsAuditingResourceString("object.created.audit.event.caption");
			}
            return eventCaption;
		}
		
		protected override ResourceString GetDescription()
		{
            return this.GetEventCaption();
		}
		#endregion

		#region Private Members
        private ObjectIdentifier objectId;
        #endregion
    }
}
