/*
 * Holds one column's sort state, a direction plus a position among sorted columns, and reports
 * each change through events. The Direction and SortIndex setters ignore equal values and refuse
 * any change on the shared NoSort instance. Otherwise they assign the value, raise their events
 * and then mark the object modified through setModified, which raises ModifiedChanged only when
 * the flag flips. CompareTo orders instances by SortIndex alone, while Equals compares direction
 * and index together.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Context;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    [Serializable]
    public class ContextSortInformation : SerializableObject, IModifiable, IComparable
    {
        #region Fields (6) 

        /// <summary>
        /// Lazily created shared instance meaning "no sort"; its lazy creation takes no lock.
        /// </summary>
        [NonSerialized] private static ContextSortInformation noSort = null;
        [field: NonSerialized]
        private event EventHandler<ContextSortIndexChangedEventArgs> sortIndexChanged;
        [field: NonSerialized]
        private event EventHandler<ContextSortIndexChangedEventArgs> sortIndexChanging;
        [field: NonSerialized]
        private event EventHandler<ContextSortDirectionChangedEventArgs> sortDirectionChanged;
        /// <summary>
        /// Together with sortIndex, this is the state that Equals compares.
        /// </summary>
        private SortDirection direction;
        private int sortIndex;
        private IColumnInformationId columnInformationId;
        /// <summary>
        /// Changed only through setModified, so ModifiedChanged stays in step with this flag.
        /// </summary>
        [NonSerialized] private bool modified;
        [NonSerialized] private ModifiedChangedEventHandler modifiedChanged;

        #endregion Fields 

        #region Constructors (3) 

        /// <summary>
        /// Starts unsorted with index -1, which compares equal to NoSort.
        /// </summary>
        public ContextSortInformation(IColumnInformationId columnInformationId) : this(columnInformationId, SortDirection.None, -1)
        {
        }

        /// <summary>
        /// Direction and index are stored without any check, and the column may be null, as NoSort
        /// shows.
        /// </summary>
        public ContextSortInformation(IColumnInformationId columnInformationId, SortDirection direction, int sortIndex)
        {
            this.columnInformationId = columnInformationId;
            this.direction = direction;
            this.sortIndex = sortIndex;
        }

        /// <summary>
        /// constructor used for serialization
        /// </summary>
        protected ContextSortInformation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Constructors 

        #region Properties (6) 

        public SortDirection Direction
        {
            get { return direction; }
            set
            {
                if (value != direction)
                {
                    // Captured before the assignment so that the event can report both the old and
                    // the new direction.
                    SortDirection oldSortDirection = direction;
                    // Only the shared NoSort instance itself throws here.
                    if (object.ReferenceEquals(this, NoSort))
                    {
                        // Thrown before any field changes, so a refused change leaves NoSort
                        // untouched and raises no event.
                        throw new LocalizableException(ResourceStringHelper.GetExecutableResourceString("cannot.change.no.sort"));
                    }
                    direction = value;
                    if (sortDirectionChanged != null)
                    {
                        // columnInformationId must not be null for a change to reach a handler.
                        sortDirectionChanged(this, new ContextSortDirectionChangedEventArgs(oldSortDirection,direction, columnInformationId.ColumnInformation));
                    }

                    // Runs after the event, so handlers still read Modified at its old value. For
                    // example, the first change on a fresh instance raises ModifiedChanged once,
                    // and later changes leave Modified true without raising it again.
                    setModified(true);
                }
            }
        }

        public int SortIndex
        {
            get { return sortIndex; }
            set
            {
                if (value != sortIndex)
                {
                    // The same old value goes into both the Changing and the Changed arguments.
                    int oldSortIndex = sortIndex;
                    if (object.ReferenceEquals(this, NoSort))
                    {
                        throw new LocalizableException(ResourceStringHelper.GetExecutableResourceString("cannot.change.no.sort"));
                    }
                    if (sortIndexChanging != null)
                    {
                        // Raised before the index is assigned, so handlers still read the old
                        // SortIndex.
                        sortIndexChanging(this, new ContextSortIndexChangedEventArgs(oldSortIndex, value, columnInformationId.ColumnInformation));
                    }
                    // Example: an index going from -1 to 0 raises SortIndexChanging with (-1, 0)
                    // while SortIndex reads -1, then SortIndexChanged with (-1, 0) while it reads
                    // 0, and then marks the object modified.
                    sortIndex = value;
                    if (sortIndexChanged != null)
                    {
                        sortIndexChanged(this, new ContextSortIndexChangedEventArgs(oldSortIndex, sortIndex, columnInformationId.ColumnInformation));
                    }
                    setModified(true);
                }
            }
        }

        /// <summary>
        /// These public accessors only forward to the private events, whose handler fields are
        /// marked NonSerialized.
        /// </summary>
        public event EventHandler<ContextSortIndexChangedEventArgs> SortIndexChanged
        {
            add { sortIndexChanged += value; }
            remove { sortIndexChanged -= value; }
        }

        public event EventHandler<ContextSortIndexChangedEventArgs> SortIndexChanging
        {
            add { sortIndexChanging += value; }
            remove { sortIndexChanging -= value; }
        }

        public event EventHandler<ContextSortDirectionChangedEventArgs> SortDirectionChanged
        {
            add { sortDirectionChanged += value; }
            remove { sortDirectionChanged -= value; }
        }

        public static ContextSortInformation NoSort
        {
            get
            {
                if (noSort == null)
                {
                    // Its fields already match, so the setters below change nothing and do not
                    // throw.
                    noSort = new ContextSortInformation(null);
                    noSort.Direction = SortDirection.None;
                    noSort.SortIndex = -1;
                }
                // Every later call returns this same instance, which is the reference the setters'
                // ReferenceEquals checks compare against.
                return noSort;
            }
        }
        public bool Modified
        {
            get { return modified; }
            // Goes through setModified, so clearing the flag from true also raises
            // ModifiedChanged.
            set { setModified(value); }
        }

        public event ModifiedChangedEventHandler ModifiedChanged
        {
            add { modifiedChanged += value; }
            remove { modifiedChanged -= value; }
        }
        #endregion Properties 

        #region Methods (4) 

        // Public Methods (2) 

        public int CompareTo(object obj)
        {
            // Orders by SortIndex alone; -1, meaning unsorted, comes before every real index.
            int retValue;
            ContextSortInformation contextSortInformation = obj as ContextSortInformation;
            if (contextSortInformation != null)
            {
                // Example: an index of 2 against an index of 0 gives a positive result, so 2 sorts
                // after 0, and -1 against 0 gives a negative result.
                retValue = sortIndex.CompareTo(contextSortInformation.SortIndex);
            }
            else
            {
                // Non-sort objects and null count as smaller, so this instance sorts after them.
                retValue = 1;
            }
            return retValue;
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            ContextSortInformation contextSortInformation = obj as ContextSortInformation;
            // Null and objects of any other type fall through and leave the result false.
            if (contextSortInformation != null)
            {
                // The column is ignored: two columns with the same direction and index are equal.
                result = direction == contextSortInformation.Direction &&
                         sortIndex == contextSortInformation.SortIndex;
            }
            return result;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Private Methods (1) 

        private void setModified(bool value)
        {
            // ModifiedChanged fires only when the flag actually flips.
            if (value != modified)
            {
                modified = value;
                if (modifiedChanged != null)
                {
                    // The arguments carry this instance, so a handler can tell which sort entry
                    // changed.
                    modifiedChanged(this, new ModifiedChangedEventArgs(this));
                }
            }
        }

        #endregion Methods 
    }
}
