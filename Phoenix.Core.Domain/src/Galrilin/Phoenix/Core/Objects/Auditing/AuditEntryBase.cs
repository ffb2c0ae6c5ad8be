/*
 * Provides the shared state and behaviour of an audit entry that takes its time and user when it
 * is built. The parameterless constructor stamps the current UTC time and Environment.UserName.
 * Derived classes supply the entry type, event caption and description through three abstract
 * methods, and the public EntryType, EventCaption and Description properties call those methods on
 * every read. Edits to FileDescription and Annotation go through setModified, which sets the
 * Modified flag and raises ModifiedChanged only when the flag actually changes.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Auditing
{
    [Serializable()]
    public abstract class AuditEntryBase : SerializableObject, IAuditEntry, IModifiable
    {
        private DateTime entryDateTime;
        private string userName;

        #region Constructors
        /// <summary>
        /// Captures when and by whom the entry was made. Derived constructors that chain here,
        /// explicitly or implicitly, get these values without passing them.
        /// </summary>
        public AuditEntryBase()
            : base()
        {
            this.entryDateTime = DateTime.UtcNow;
            this.userName = System.Environment.UserName;
        }

        #region Serialization Constructors

        protected AuditEntryBase(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion
        #endregion
        #region Public Properties

        /// <summary>
        /// The value is UTC, so compare it with DateTime.UtcNow rather than with local time.
        /// </summary>
        public DateTime EntryDateTime
        {
            get { return this.entryDateTime; }
        }
        public string UserName
        {
            get { return this.userName; }
        }
        /// <summary>
        /// Nothing is cached here, so each read asks the derived class again.
        /// </summary>
        public ResourceString EntryType
        {
            get { return this.GetEntryType(); }
        }
        public ResourceString EventCaption
        {
            get { return this.GetEventCaption(); }
        }
        /// <summary>
        /// Unlike ToString, this includes the file description when one is set.
        /// </summary>
        public ResourceString Description
        {
            get { return this.GetDescriptionWithFileInfo(); }
        }
        public string FileDescription
        {
            get
            {
                return this.fileDescription;
            }
            set
            {
                // Assigning an equal value does nothing. A null becomes an empty string, which
                // keeps the Length check in GetDescriptionWithFileInfo from failing.
                if (value != fileDescription)
                {
                    this.fileDescription = value ?? string.Empty;
                    this.setModified(true);
                }
            }
        }
        public string Annotation
        {
            get
            {
                return this.annotation;
            }
            set
            {
                // Unlike FileDescription, a null is stored as is.
                if (value != annotation)
                {
                    this.annotation = value;
                    this.setModified(true);
                }
            }
        }

        public string ObjectName
        {
            get
            {
                return this.objectName;
            }
            set
            {
                // ObjectName and OriginalIndex are plain fields, so changing them does not touch
                // Modified.
                this.objectName = value;
            }
        }

        public int OriginalIndex
        {
            get
            {
                return this.originalIndex;
            }
            set
            {
                this.originalIndex = value;
            }
        }

        /// <summary>
        /// Setting false clears the flag and raises ModifiedChanged just as setting true does, as
        /// long as the value differs.
        /// </summary>
        public bool Modified
        {
            get { return this.modified; }
            set
            {
                this.setModified(value);
            }
        }

        /// <summary>
        /// This field, originalIndex and the ModifiedChanged subscribers are left out of
        /// serialization, so they are not carried across a serialization round trip.
        /// </summary>
        [NonSerialized()]
        private bool modified = false;

        /// <summary>
        /// The field target puts the attribute on the event's backing delegate, so handler objects
        /// are not pulled into the serialized graph.
        /// </summary>
        [field: NonSerialized()]
        public event ModifiedChangedEventHandler ModifiedChanged;
        #endregion


        protected abstract ResourceString GetEntryType();
        protected abstract ResourceString GetEventCaption();
        protected abstract ResourceString GetDescription();


        #region Public Methods
        /// <summary>
        /// Uses the bare description, without the file description that the Description property
        /// appends.
        /// </summary>
        public override string ToString()
        {
            return (string)this.GetDescription();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// A description of 'Renamed' with FileDescription 'notes.txt' gives the literal
        /// 'Renamed\nnotes.txt'. Only the English text of the description is used, and the result
        /// is a literal rather than a resource lookup.
        /// </summary>
        private ResourceString GetDescriptionWithFileInfo()
        {
            if (this.FileDescription.Length > 0)
            {
                return ResourceString.FromLiteral(this.GetDescription().EnglishText + "\n" + this.FileDescription);
            }
            else
            {
                return this.GetDescription();
            }
        }
        #endregion
        private string annotation = string.Empty;
        private string fileDescription = string.Empty;
        private string objectName = string.Empty;
        /// <summary>
        /// Stays -1 until a caller assigns an index.
        /// </summary>
        [NonSerialized()]
        private int originalIndex = -1;

        /// <summary>
        /// The unchanged-value guard keeps repeated edits from raising ModifiedChanged more than
        /// once. Handlers run after the new flag is stored, so they see the updated value.
        /// </summary>
        private void setModified(bool value)
        {
            if (value != this.modified)
            {
                this.modified = value;
                if (this.ModifiedChanged != null)
                {
                    this.ModifiedChanged(this, new ModifiedChangedEventArgs(this));
                }
            }
        }
    }


}
