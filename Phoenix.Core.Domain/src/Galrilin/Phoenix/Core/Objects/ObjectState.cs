/*
 * Tracks the states set on an object, each with a busy flag and an allows-internal-operations
 * flag. ObjectStateManager's Add keeps one entry per state type and creates the list on first use.
 * Add and Remove tell the context object through NotifyOfStateChange when they change something.
 * IsBusy is true when any busy entry does not allow internal operations.
 */
using System.Collections.Generic;
using System.Linq;
using Galrilin.Phoenix.Core.Logging;

namespace Galrilin.Phoenix.Core.Objects
{
    public class ObjectState
    {
        private bool _isBusy;
        private bool _allowingInternalOperations;

        public ObjectState(ObjectStateType state, bool busy = true)
        {
            State = state;
            _isBusy = busy;
        }

        public ObjectStateType State { get; }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; }
        }

        public bool AllowsInternalOperations
        {
            get { return _allowingInternalOperations; }
            set { _allowingInternalOperations = value; }
        }
    }

    public class ObjectStateManager : IObjectStateManager
    {
        private IObject _context;
        private List<ObjectState> _states;

        internal ObjectStateManager(IObject context)
        {
            _context = context;
        }

        public void Dispose()
        {
            _states?.Clear();
            _states = null;
            _context = null;
        }

        /// <summary>
        /// For a type that already exists, only its busy flag is updated. A notification is sent
        /// only when an entry is added or the flag changes, so repeating the same call is silent.
        /// </summary>
        public void Add(ObjectStateType type, bool isBusy = true)
        {
            var changed = false;
            if (Exists(type))
            {
                var state = States.Find(s => s.State == type);
                if (state != null && state.IsBusy != isBusy)
                {
                    state.IsBusy = isBusy;
                    changed = true;
                }
            }
            else
            {
                States.Add(new ObjectState(type, isBusy));
                changed = true;
            }

            if (changed)
            {
                NotifyOfStateChange();
            }
        }

        public void Remove(ObjectStateType state)
        {
            if (Exists(state))
            {
                States?.RemoveAll(s => s.State == state);
                NotifyOfStateChange();
            }
        }

        /// <summary>
        /// The context must be an ObjectBase for this cast to succeed. After Dispose the context is
        /// null and nothing is notified.
        /// </summary>
        private void NotifyOfStateChange()
        {
            ((ObjectBase)_context)?.NotifyOfStateChange();
        }

        /// <summary>
        /// For example, a single busy state with AllowsInternalOperations set gives false.
        /// </summary>
        public bool IsBusy()
        {
            return States.Any(state => state.IsBusy && !state.AllowsInternalOperations);
        }

        /// <summary>
        /// Both Clear overloads remove entries without sending a state-change notification, unlike
        /// Remove.
        /// </summary>
        public void Clear(ObjectStateType type)
        {
            _states?.RemoveAll(s => s.State == type);
        }

        public void Clear()
        {
            _states?.Clear();
        }

        public void SetInternalOperationalsAllowedForState(ObjectStateType state, bool allow)
        {
            if (Exists(state))
            {
                var objectState = States.Find(s => s.State == state);
                if (objectState != null)
                {
                    objectState.AllowsInternalOperations = allow;
                }
            }
        }

        public bool AllowsInternalOperations(ObjectStateType state)
        {
            return (States.Any(o => o.State == state && o.AllowsInternalOperations));
        }

        public bool Exists(ObjectStateType state)
        {
            return States.Any(o => o.State == state);
        }

        /// <summary>
        /// Returns a new list that shares the same ObjectState instances. Returns null if nothing
        /// has been added since creation or the last Dispose.
        /// </summary>
        public List<ObjectState> Copy()
        {
            return _states?.ToList();
        }

        /// <summary>
        /// Appends the given entries to the current ones without clearing them, checking for
        /// duplicates or notifying.
        /// </summary>
        public void Replace(List<ObjectState> states)
        {
            if (states == null)
            {
                return;
            }

            foreach (var state in states)
            {
                States.Add(state);
            }
        }
        
        /// <summary>
        /// Creates the list on first access, so readers never see null.
        /// </summary>
        private List<ObjectState> States => _states ?? (_states = new List<ObjectState>());
    }
}
