/*
 * Identifies a component by its own Guid plus the Guid of the executable it belongs to, with an
 * optional separate owner Guid. The executable and owner objects are fetched lazily from the
 * object browser service and cached in non-serialized fields, so a deserialized instance looks
 * them up again on first use. SetExecutable and SetOwner let code in the same assembly supply
 * those objects directly. Equality and hashing rest on the component Guid, and an empty executable
 * Guid matches any executable.
 */
using System;
using System.Reflection;
using Galrilin.Phoenix.Core.Objects.Common.Text;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects.Executable 
{
    [Serializable]
    public abstract class ExecutableComponentIdBase : SerializableObject, IExecutableComponentId
    {
        [NonSerialized]
        private IExecutable owner;
        [NonSerialized]
        private IExecutable executable;
        [field:NonSerialized]
        private event EventHandler executableIdChanged;
        private Guid id = Guid.Empty;
        private Guid executableId = Guid.Empty;
        private Guid ownerId = Guid.Empty;

        public ExecutableComponentIdBase( Guid id, Guid executableId )
        {
            this.id = id;
            this.executableId = executableId;
        }

        protected ExecutableComponentIdBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        public Guid Id
        {
            get
            {
                return id;
            }
        }

        public Guid ExecutableId
        {
            get
            {
                    return executableId;
            }
            set
            {
                if (value != executableId)
                {
                    executableId = value;
                    // Clearing the cache makes the next GetExecutable fetch the object for the new
                    // Guid.
                    executable = null;
                }
            }
        }
        
        public Guid OwnerId
        {
            get
            {
                var result = ownerId;
                // With no owner set, the executable counts as the owner.
                if (result == Guid.Empty)
                {
                    result = executableId;
                }

                return result;
            }
            set
            {
                if (value != ownerId)
                {
                    ownerId = value;
                }
            }
        }

		public IExecutable GetExecutable()
		{
			IExecutable result = null;
			if (executableId != Guid.Empty)
			{
				// Refetches when nothing is cached or the cached object carries a different Guid;
				// an empty executable Guid returns null without any lookup.
				if (executable == null || executable.Id != executableId)
				{
					executable = ServiceManager.ObjectBrowserService.GetObject(executableId) as IExecutable;
				}
				result = executable;
			}
			return result;
		}

        internal void SetExecutable(IExecutable executable)
        {
			// The object must carry the Guid this identifier already holds; the call only supplies
			// the cached instance.
			if (executable.Id != executableId || executableId == Guid.Empty)
				throw new ArgumentException("ExcutableId does not match the parameter executable id");
			
            // Only the first call while nothing is cached stores the object and raises
            // ExecutableIdChanged; later calls are ignored.
            if (this.executable == null)
            {
                this.executable = executable;
                if (executableIdChanged != null)
                {
                    executableIdChanged(this, new EventArgs());
                }
            }
        }
        
        public IExecutable GetOwner()
        {
            IExecutable result = null;
            // Same fallback as OwnerId: the executable Guid is used when no owner Guid is set.
            Guid requestOwnerId = ownerId != Guid.Empty ? ownerId : executableId;
            if (requestOwnerId != Guid.Empty)
            {
                if (owner == null || (owner != null && (requestOwnerId != owner.Id)))
                {
                    // When the service is unavailable the cached owner is reset to null instead of
                    // throwing.
                    owner = (ServiceManager.IsObjectBrowserServiceAvailable) ? ServiceManager.ObjectBrowserService.GetObject(requestOwnerId) as IExecutable : null;
                }
                result = owner;

				// If the owner is the executable itself and the lookup found nothing, an
				// executable cached by SetExecutable stands in.
				if (result == null && requestOwnerId == executableId && executable != null && executable.Id == executableId)
					result = executable;
			}

            return result;

        }

        internal void SetOwner(IExecutable owner)
        {
            if (owner.Id != ownerId || ownerId == Guid.Empty)
                throw new ArgumentException("ExcutableId does not match the parameter executable id");

            if (this.owner == null)
            {
            	this.owner = owner;
			}
        }

        public event EventHandler ExecutableIdChanged
        {
            add
            {
                executableIdChanged += value;
            }
            remove
            {
                executableIdChanged -= value;
            }
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj != null && obj is IExecutableComponentId)
            {
                IExecutableComponentId other = obj as IExecutableComponentId;
                // An empty executable Guid on either side acts as a wildcard: ids A with
                // executable E and A with an empty executable are equal, while A with E1 and A
                // with E2 are not.
                result = (id == other.Id &&
                         (executableId == other.ExecutableId  || executableId == Guid.Empty || other.ExecutableId == Guid.Empty));
            }
            return result;
        }

        public override int GetHashCode()
        {
            // Hashing only the component Guid keeps wildcard matches, which Equals treats as
            // equal, on the same hash.
            return id.GetHashCode();
        }

        public override string ToString()
        {
            return $"{Id}: {GetExecutable()?.Name}";
        }

        #region ICloneable Implementation

        public object Clone()
        {
            var type = GetType();
            // Builds a new instance of the runtime type through a constructor taking the component
            // and executable Guids, so the owner Guid and cached objects are not carried over.
            return type.Assembly.CreateInstance(type.FullName, 
                true, BindingFlags.CreateInstance, null,
                new object[] {id, executableId},
                null, new object[0]) as IExecutableComponentId;
        }

        #endregion

        protected override void DetachEvents()
        {
            base.DetachEvents();
            // Drops every ExecutableIdChanged subscriber along with whatever the base detaches.
            executableIdChanged = null;
        }
    }
}
