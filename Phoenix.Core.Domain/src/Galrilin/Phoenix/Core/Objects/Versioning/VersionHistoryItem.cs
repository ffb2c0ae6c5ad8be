using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Versioning
{
    /// <summary>
    /// Information about a particular version
    /// </summary>
    /// <remarks>
    /// This is a new new class used to track Standardize (multi-stage) phase changes
    /// </remarks>
    [Serializable]
    public class VersionHistoryItem : SerializableObject, IComparable
    {
        private int version;

        /// <summary>
        /// Defaults to the UTC creation time when no effective time is given.
        /// </summary>
        private DateTime effectiveDateTime = DateTime.UtcNow;

        private string description = string.Empty;
        
        #region Constructors
        
        /// <summary>
        /// Create a VersionHistoryItem instance
        /// </summary>
        public VersionHistoryItem(int version)
        {
            this.version = version;
        }
        
        protected VersionHistoryItem(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        
        #endregion

        /// <summary>
        /// Create a version history item instance with effective date/time
        /// </summary>
        public VersionHistoryItem(int version, DateTime effectiveDateTime) : this(version)
        {
            this.effectiveDateTime = effectiveDateTime;
        }

        /// <summary>
        /// Create a VersionHistoryItem instance with effective date/time and description
        /// </summary>
        public VersionHistoryItem(int version, DateTime effectiveDateTime, string description) : this(version, effectiveDateTime)
        {
            this.description = description;
        }
        
        /// <summary>
        /// Version number 
        /// </summary>
        public int Version
        {
            get { return version; }
        }

        /// <summary>
        /// Effective Date/Time as UTC date time.
        /// </summary>
        public DateTime EffectiveDateTime
        {
            get { return effectiveDateTime; }
        }

        /// <summary>
        /// Description of the change.
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                }
            }
        }

        /// <summary>
        /// Always returns null, never an empty array, so callers must check for null.
        /// </summary>
        public VersioningLabel[] VersioningLabels { get { return null; } }
        
        public override bool Equals(object obj)
        {
            // Equality uses only the version number, so items with the same version but different
            // dates or descriptions are equal. GetHashCode follows the same rule.
            return obj != null && obj is VersionHistoryItem && (obj as VersionHistoryItem).Version == version;
        }

        public override int GetHashCode()
        {
            return version.GetHashCode();
        }

        /// <summary>
        /// Compare version to support sorting collections of VersionHistoryItem by version
        /// </summary>
        public int CompareTo(object obj)
        {
            // Orders ascending by version; for example, versions 2 and 5 give a negative result.
            // Null or another type compares as equal, returning 0 instead of throwing.
            if (obj != null && obj is VersionHistoryItem)
                return version.CompareTo((obj as VersionHistoryItem).Version);
            else
                return 0;
        }
    }
}
