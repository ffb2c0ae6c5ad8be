/*
 * Describes a named label with a description and an effective time, identified by a Guid that the
 * public constructor creates fresh. Name, Description and EffectiveDateTime are simple settable
 * values. The inequality checks in their setters only skip equal assignments and raise no events.
 */
using System;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Versioning
{    
    [Serializable()]
    public class VersioningLabel : SerializableObject
    {
        private Guid id = Guid.Empty;
        private string name = string.Empty;
        private string description = string.Empty;
        /// <summary>
        /// Defaults to the UTC time when the label was constructed. The setter can replace it with
        /// any value, UTC or not.
        /// </summary>
        private DateTime effectiveDateTime = DateTime.UtcNow;

        public VersioningLabel()
            : base()
        {
            // Each constructed label gets a new id, so two labels with the same name still differ
            // by Id. Id has no setter.
            this.id = Guid.NewGuid();
        }

        #region Serialization Constructors

        protected VersioningLabel(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion

        public Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                }
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                if (this.description != value)
                {
                    this.description = value;
                }
            }
        }

        public DateTime EffectiveDateTime
        {
            get
            {
                return this.effectiveDateTime;
            }
            set
            {
                if (this.effectiveDateTime != value)
                {
                    this.effectiveDateTime = value;
                }
            }
        }
    }
}
