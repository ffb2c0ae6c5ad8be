/*
 * Audit entry recording that a result of an executable was renamed, keeping the executable id and
 * the old and new result names captured at construction. Its three overrides supply the
 * AuditEntryBase base with resource strings looked up under executable keys. The description
 * resource receives the old and new names as two arguments.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Context;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Executable.Auditing
{
    [Serializable]
    public class ExecutableResultNameChangedAuditEntry : AuditEntryBase
    {
        #region Fields (3) 

        private Guid executableId;
        private string resultOldName;
        /// <summary>
        /// The empty-string start only lasts until the constructor assigns it, so a null argument
        /// stays null.
        /// </summary>
        private string resultNewName = String.Empty;

        #endregion Fields 

        #region Default Constructors (2) 

        /// <summary>
        /// All three values are stored unchanged and are never modified afterwards, because the
        /// class has no setters.
        /// </summary>
        public ExecutableResultNameChangedAuditEntry(Guid id, string resultOldName, string resultNewName)
        {
            executableId = id;
            this.resultOldName = resultOldName;
            this.resultNewName = resultNewName;
        }

        /// <summary>
        /// constructor used for serialization
        /// </summary>
        protected ExecutableResultNameChangedAuditEntry(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Default Constructors 

        #region Properties (3) 

        public Guid ExecutableId
        {
            get { return executableId; }
        }

        public string ResultOldName
        {
            get { return resultOldName; }
        }

        public string ResultNewName
        {
            get { return resultNewName; }
        }

        #endregion Properties 

        #region Methods (4) 

        // Protected Methods (3) 

        protected override ResourceString GetEntryType()
        {
            return ResourceStringHelper.GetExecutableResourceString("executable.result.name.changed.audit.entry.type");
        }

        protected override ResourceString GetEventCaption()
        {
            return ResourceStringHelper.GetExecutableResourceString("executable.result.name.changed.audit.entry.caption");
        }

        protected override ResourceString GetDescription()
        {
            // The old name is passed before the new name; the resource text decides where each one
            // appears.
            return ResourceStringHelper.GetExecutableResourceString("executable.result.name.changed.audit.entry.description", resultOldName, resultNewName);
        }

        #endregion Methods 
    }
}
