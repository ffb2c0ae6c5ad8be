/*
 * Audit entry for the settings of an executable, reusing the executed-entry type to store the id,
 * name, settings and job information. It replaces only the three texts: its own type and caption
 * keys, and a description built from the settings text alone.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Context;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Executable.Auditing
{
    [Serializable]
    public class ExecutableSettingsAuditEntry : ExecutableExecutedAuditEntry
    {
        #region Default Constructors (2) 

        /// <summary>
        /// All four values go to the base constructor unchanged; the job information is kept but
        /// not shown in this entry's description.
        /// </summary>
        public ExecutableSettingsAuditEntry(Guid id, string name, string settings, string jobInformation)
            : base(id, name, settings, jobInformation)
        {
        }

        /// <summary>
        /// constructor used for serialization
        /// </summary>
        protected ExecutableSettingsAuditEntry(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Default Constructors 

        #region Methods (4) 

        // Protected Methods (3) 

        protected override ResourceString GetEntryType()
        {
            return ResourceStringHelper.GetExecutableResourceString("executable.settings.audit.entry.type");
        }

        protected override ResourceString GetEventCaption()
        {
            return ResourceStringHelper.GetExecutableResourceString("executable.settings.audit.entry.caption");
        }

        protected override ResourceString GetDescription()
        {
            // Reads the base Settings property because the field is private there; unlike the base
            // description, no job information is appended.
            return ResourceStringHelper.GetExecutableResourceString("executable.settings.audit.entry.description", Settings);
        }

        #endregion Methods 
    }
}
