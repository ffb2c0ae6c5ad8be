/*
 * Records an audit entry for one run of an executable, holding the executable's id, name, settings
 * text and job information given at construction and exposing them read-only. The AuditEntryBase
 * base class gets the entry's type, caption and description from three overrides, each looking up
 * an executable resource string by key. The description joins the settings and the job information
 * with an empty line between them and passes that text as the resource's argument.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Context;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Executable.Auditing
{
    [Serializable]
    public class ExecutableExecutedAuditEntry : AuditEntryBase
    {
        #region Fields (4) 

        private Guid executableId;
        private string executableName;
        /// <summary>
        /// Starts empty, but the constructor always overwrites it with the value passed in, so a
        /// null argument leaves it null.
        /// </summary>
        private string settings = String.Empty;
        private string jobInformation = String.Empty;

        #endregion Fields 

        #region Default Constructors (2) 

        /// <summary>
        /// Stores the arguments exactly as given with no checks; the id is the executable's own id.
        /// </summary>
        public ExecutableExecutedAuditEntry(Guid id, string name, string settings, string jobInformation)
        {
            executableId = id;
            executableName = name;
            this.settings = settings;
            this.jobInformation = jobInformation;
        }

        /// <summary>
        /// constructor used for serialization
        /// </summary>
        protected ExecutableExecutedAuditEntry(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion Default Constructors 

        #region Properties (4) 

        public Guid ExecutableId
        {
            get { return executableId; }
        }

        public string ExecutableName
        {
            get { return executableName; }
        }

        public string Settings
        {
            get { return settings; }
        }

        public string JobInformation
        {
            get { return jobInformation; }
        }

        #endregion Properties 

        #region Methods (4) 

        // Protected Methods (3) 

        protected override ResourceString GetEntryType()
        {
            return ResourceStringHelper.GetExecutableResourceString("executable.executed.audit.entry.type");
        }

        protected override ResourceString GetEventCaption()
        {
            return ResourceStringHelper.GetExecutableResourceString("executable.executed.audit.entry.caption");
        }

        protected override ResourceString GetDescription()
        {
            // For settings "A" and job information "B" this yields "A", two newlines, then "B".
            // String.Format renders a null argument as an empty string.
            var description = String.Format("{0}" + Environment.NewLine + Environment.NewLine + "{1}", settings, jobInformation);
            // The combined text is passed as the single format argument of the description
            // resource.
            return ResourceStringHelper.GetExecutableResourceString("executable.executed.audit.entry.description", description);
        }

        #endregion Methods 
    }
}
