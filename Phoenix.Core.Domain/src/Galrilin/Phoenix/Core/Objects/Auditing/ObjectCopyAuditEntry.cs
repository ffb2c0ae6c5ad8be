using System;
using Galrilin.Phoenix.Core.Types;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Auditing
{
    /// <summary>
    /// Captures the time of an object copy operation as well as the the name of the object that was copied
    /// The user and copy date and time is captured by the super class
    /// </summary>
    [Serializable()]
    public class ObjectCopyAuditEntry : AuditEntryBase
    {
		#region Constructors

		public ObjectCopyAuditEntry(string sourceObjectName) : base()
		{
            this.sourceObjectName = sourceObjectName;
		}

        #region Serialization Constructors

        protected ObjectCopyAuditEntry(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion

		#endregion

		
		public string SourceObjectName
        {
            get{ return this.sourceObjectName;}
        }

        private string sourceObjectName = string.Empty;

		#region Implements abstract base class

        protected override ResourceString GetEntryType()
        {
            return ResourceStringHelper.GetObjectsAuditingResourceString("object.copy.entry.type");
        }

        protected override ResourceString GetEventCaption()
        {
            return ResourceStringHelper.GetObjectsAuditingResourceString("object.copy.entry.caption");
        }

        protected override ResourceString GetDescription()
        {
            // The source name is inserted into the resource text. A later rename of the source
            // does not change this entry.
            return ResourceStringHelper.GetObjectsAuditingResourceString("object.copy.entry.description", this.sourceObjectName);
        }
        #endregion
    }
}
