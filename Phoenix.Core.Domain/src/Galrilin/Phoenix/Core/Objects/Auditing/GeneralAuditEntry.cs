/*
 * Records a free-form audit entry. Its description is the literal text passed in, and its type is
 * either a literal supplied by the caller or a default resource string. Time and user come from
 * the base constructor, and the event caption is always the same resource lookup.
 */
using System;
using Galrilin.Phoenix.Core.Types;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Auditing
{
    [Serializable()]
    public class GeneralAuditEntry : AuditEntryBase
    {


        #region Constructors
        #region Main Constructor

        public GeneralAuditEntry(string informationContext)
            : base()
        {
            this.information = informationContext;
        }
        #endregion
        /// <summary>
        /// Chains to the one-argument constructor first, then sets the type that was left null
        /// there.
        /// </summary>
        public GeneralAuditEntry(string informationContext, string entryType)
            : this(informationContext)
        {
            this.entryType = entryType;
        }
        #region Serialization Constructors

        protected GeneralAuditEntry(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion
        #endregion
        #region Abstract Overrides
        protected override ResourceString GetEntryType()
        {
            // Null means no type was given, which selects the default resource. An empty string is
            // still used as a literal.
            if (this.entryType == null)
            {
                return ResourceStringHelper.GetObjectsAuditingResourceString("general.auditing.type");
            }
            
            
            return ResourceString.FromLiteral(this.entryType);
        }

        protected override ResourceString GetDescription()
        {
            return ResourceString.FromLiteral(this.information);
        }

        protected override ResourceString GetEventCaption()
        {
            return ResourceStringHelper.GetObjectsAuditingResourceString("value.change.event.type");
        }
        #endregion

        private string information;
        private string entryType;


    }
}
