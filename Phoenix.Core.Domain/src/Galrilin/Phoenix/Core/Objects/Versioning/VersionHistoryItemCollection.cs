using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Versioning
{
    /// <summary>
    /// Keeps version history items in insertion order. Add ignores an item already present, and
    /// GetVersion relies on the items being in ascending EffectiveDateTime order.
    /// </summary>
    [Serializable()]
    public class VersionHistoryItemCollection : SerializableObject
    {
        #region Member Variables
        private List<VersionHistoryItem> versionHistoryItems;
        #endregion

        public VersionHistoryItemCollection()
		{
            this.versionHistoryItems = new List<VersionHistoryItem>(); 
        }

        #region Serialization Constructors

        protected VersionHistoryItemCollection(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion

        public VersionHistoryItem this[int index]
        {
            get
            {
                return this.versionHistoryItems[index];
            }
        }

        public int Count
        {
            get
            {
                return this.versionHistoryItems.Count;
            }
        }

        public void Add(VersionHistoryItem versionHistoryItem){
            // Contains uses the item's equality, so adding the same item twice leaves a single
            // entry.
            if (!(this.versionHistoryItems.Contains(versionHistoryItem))){
                this.versionHistoryItems.Add(versionHistoryItem);
            }
        }

        /// <summary>
        /// Finds and returns the first item that occurred before the specified date.
        /// </summary>
        /// <param name="dateToFind">The date to look for.</param>
        public VersionHistoryItem GetVersion(DateTime dateToFind)
        {
            VersionHistoryItem resultItem = null;

            // This returns null for an empty list, or when no item is strictly earlier than
            // dateToFind.
            for (int i = 0; i < this.versionHistoryItems.Count; ++i)
            {
                VersionHistoryItem item = this.versionHistoryItems[i];
                VersionHistoryItem nextItem = this.versionHistoryItems.Count > i + 1 ? this.versionHistoryItems[i + 1] : null;

                // The item must be strictly earlier; the next item may be at or after dateToFind. With items at 10:00 and 11:00, a query for exactly
                // 11:00 returns the 10:00 item.
                if (item.EffectiveDateTime < dateToFind)
                {
                    if (i == (this.versionHistoryItems.Count - 1) || nextItem.EffectiveDateTime >= dateToFind)
                    {
                        resultItem = item;
                        break;
                    }
                }
            }
            
            return resultItem;
        }
        
        public VersionHistoryItem GetVersion(VersioningLabel label)
        {
            return null;
        }
    }
}
