/*
 * Provides a concrete audit entry whose time, user, annotation, description and event caption are
 * all supplied by the caller, instead of being taken at construction. It mirrors AuditEntryBase:
 * EntryType, EventCaption and Description are read through virtual methods, and Description
 * appends any file description. Edits to FileDescription and Annotation raise ModifiedChanged
 * through setModified only when the Modified flag actually changes. Derived classes can override
 * the three virtual methods. The defaults return a fixed type resource and literals of the stored
 * event text and description.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Auditing
{
    [Serializable]
    public class GeneralAuditEntryBase : SerializableObject, IAuditEntry, IModifiable
    {
        private DateTime entryDateTime;
        private string userName;

        #region Constructors
        /// <summary>
        /// Fields are assigned directly, so a new entry starts with Modified false and raises no
        /// event. Values are stored as given, null included.
        /// </summary>
        public GeneralAuditEntryBase(DateTime dateTime, string userName, string annotation, string description, string eventInfo)
        {
            entryDateTime = dateTime;
            this.userName = userName;
            this.annotation = annotation;
            this.description = description;
            this.eventInfo = eventInfo;
        }

        #region Serialization Constructors

        protected GeneralAuditEntryBase(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion
        #endregion
        #region Public Properties

        /// <summary>
        /// Returns the time given to the constructor unchanged, with no conversion to UTC or local
        /// time.
        /// </summary>
        public DateTime EntryDateTime
        {
            get { return entryDateTime; }
        }
        public string UserName
        {
            get { return userName; }
        }
        public ResourceString EntryType
        {
            get { return GetEntryType(); }
        }
        public ResourceString EventCaption
        {
            get { return GetEventCaption(); }
        }
        public ResourceString Description
        {
            get { return GetDescriptionWithFileInfo(); }
        }
        public string FileDescription
        {
            get
            {
                return this.fileDescription;
            }
            set
            {
                if (value != fileDescription)
                {
                    // Null is turned into an empty string, which keeps the Length check in
                    // GetDescriptionWithFileInfo from failing. An equal value leaves the flag
                    // alone.
                    fileDescription = value ?? string.Empty;
                    setModified(true);
                }
            }
        }
        public string Annotation
        {
            get
            {
                return annotation;
            }
            set
            {
                if (value != annotation)
                {
                    // Null is stored as is here, unlike in FileDescription.
                    annotation = value;
                    setModified(true);
                }
            }
        }

        public string ObjectName
        {
            get
            {
                return objectName;
            }
            set
            {
                // Neither ObjectName nor OriginalIndex marks the entry modified.
                objectName = value;
            }
        }

        public int OriginalIndex
        {
            get
            {
                return originalIndex;
            }
            set
            {
                originalIndex = value;
            }
        }

        public bool Modified
        {
            get { return modified; }
            set
            {
                // Clearing the flag raises ModifiedChanged too, when the flag was set.
                setModified(value);
            }
        }

        /// <summary>
        /// Not serialized, like originalIndex and the event subscribers.
        /// </summary>
        [NonSerialized()]
        private bool modified = false;

        [field: NonSerialized()]
        public event ModifiedChangedEventHandler ModifiedChanged;
        #endregion
        #region Public Methods
        /// <summary>
        /// Leaves out the file description that the Description property adds.
        /// </summary>
        public override string ToString()
        {
            return (string)GetDescription();
        }
        #endregion

        #region Protected Methods
        // let the derived override these in order to change the type, caption and description of the audit object
        protected virtual ResourceString GetEntryType()
        {
            return ResourceStringHelper.GetObjectsAuditingResourceString("general.auditing.type");
        }
        /// <summary>
        /// Returns the eventInfo text from the constructor as a literal, with no resource lookup.
        /// </summary>
        protected virtual ResourceString GetEventCaption()
        {
            return ResourceString.FromLiteral(this.eventInfo);
        }
        protected virtual ResourceString GetDescription()
        {
            return ResourceString.FromLiteral(this.description);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// With description 'Imported' and FileDescription 'data.csv' the result is the literal
        /// 'Imported\ndata.csv'. It is built from the English text of whatever GetDescription
        /// returns, including an override.
        /// </summary>
        private ResourceString GetDescriptionWithFileInfo()
        {
            if (FileDescription.Length > 0)
            {
                return ResourceString.FromLiteral(this.GetDescription().EnglishText + "\n" + FileDescription);
            }
            else 
            {
                return GetDescription();
            }
        }
        #endregion
        private string annotation = string.Empty;
        private string eventInfo = string.Empty;
        private string description = string.Empty;
        private string fileDescription = string.Empty;
        private string objectName = string.Empty;
        /// <summary>
        /// Stays -1 until a caller assigns an index.
        /// </summary>
        [NonSerialized()]
        private int originalIndex = -1;

        /// <summary>
        /// Raises ModifiedChanged only on a real change of the flag, and only after the new value
        /// is stored.
        /// </summary>
        private void setModified(bool value)
        {
            if (value != this.modified)
            {
                this.modified = value;
                if (ModifiedChanged != null)
                {
                    ModifiedChanged(this, new ModifiedChangedEventArgs(this));
                }
            }
        }
    }
}
