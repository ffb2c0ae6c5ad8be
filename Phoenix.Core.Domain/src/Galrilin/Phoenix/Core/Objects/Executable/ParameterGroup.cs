using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Collection of the parameters that belong to an executable.
	/// </summary>
	[Serializable()]
	public class ParameterGroup : GenericCollection<IParameter>
    {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="executableId"></param>
        public ParameterGroup(Guid executableId)
        {
            id = Guid.NewGuid();

            // The accepted-type list is created here only when not deserializing; a deserialized
            // instance gets it from the stream, or lazily from AcceptedTypes if it was absent.
            if (!this.Deserializing)
            {
                internalAcceptedTypes = new List<SerializableType>();
            }

            this.executableId = executableId;
			// Both lookup tables are filled and emptied together by addParameter and
			// removeParameter, so a parameter is either in both or in neither.
			parametersByGuid = new Dictionary<Guid, IParameter>();
			parametersById = new Dictionary<IParameterId, IParameter>();
        }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="executableId"></param>
		/// <param name="caption"></param>
		/// <param name="acceptedTypes"></param>
        public ParameterGroup(Guid executableId, ResourceString caption, params Type[] acceptedTypes) : this(executableId)
        {
            this.caption = caption;
            // With no accepted types the list stays empty.
            if (acceptedTypes.Length > 0)
            {
                for (int index = 0; index < acceptedTypes.Length; index++)
                {
                    this.internalAcceptedTypes.Add(new SerializableType(acceptedTypes[index]));
                }
            }
        }

        /// <summary>
        /// Constructor used during deserialization.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected ParameterGroup(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

		/// <summary>
		/// Get parameter by Id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public IParameter this[Guid id]
		{
			// Returns null rather than throwing when no parameter has this Guid.
			get
			{
				IParameter result = null;
				if(parametersByGuid.ContainsKey(id))
				{
					result = parametersByGuid[id];
				}
				return result;
			}
		}

		/// <summary>
		/// Looks up by the full parameter id; returns null when absent, like the Guid indexer.
		/// </summary>
		public IParameter this[IParameterId id]
		{
			get
			{
				IParameter result = null;
				if (parametersById.ContainsKey(id))
				{
					result = parametersById[id];
				}
				return result;
			}
		}

		public ResourceString Caption
		{
			get { return caption; }
			set
			{
				// Only a real change raises CaptionChanged and marks the group modified, so
				// setting the same caption twice is silent.
				if (value != this.caption)
				{
					this.caption = value;
					if (captionChanged != null)
						captionChanged(this, EventArgs.Empty);

					this.Modified = true;
				}
			}
		}

		public Guid Id
		{
			get { return this.id; }
		}

        public IList<Type> AcceptedTypes
        {
            get
            {
                // Guards against a stream that carried no accepted-type list.
                if (internalAcceptedTypes == null)
                {
                    internalAcceptedTypes = new List<SerializableType>();
                }
    
                // The Type list is built once from the serializable list and cached; it is not
                // serialized, so after deserialization it is rebuilt on first read. Entries whose
                // Type resolves to null are skipped.
                if (this.acceptedTypes == null)
                {
                    this.acceptedTypes = new List<Type>();
                    foreach (SerializableType serializableType in this.internalAcceptedTypes)
                    {
                        if (serializableType.Type != null)
                        {
	                        this.acceptedTypes.Add(serializableType.Type);
						}
                    }
                }
                return this.acceptedTypes;
            }
            
            internal set
            {
				this.internalAcceptedTypes = new List<SerializableType>();
                // Clearing the cache forces the next get to rebuild from the new serializable
                // list.
                this.acceptedTypes = null;
                if (value != null)
                {
                    foreach(Type acceptedType in value)
                    {
                        this.internalAcceptedTypes.Add(new SerializableType(acceptedType));
                    }
                }
            }
        }

		/// <summary>
		/// Indicates whether or not the parameters within this container will increment their Executable Ids
		/// as they are being added and decrement them as they are being removed.
		/// </summary>
		public bool ReassignExecutableIds
        {
            get { return this.reassignExecutableIds; }
            // Only a change marks the group modified.
            set
            {
                if (reassignExecutableIds != value)
                {
                    this.reassignExecutableIds = value;
                    Modified = true;
                }
            }
        }
        
		public event EventHandler CaptionChanged
		{
			add { captionChanged += value; }
			remove { captionChanged -= value; }
		}

		#region DataMembers
		Guid id;
		/// <summary>
		/// Handlers are not serialized, so subscribers must re-attach after deserialization.
		/// </summary>
		[NonSerialized]
		EventHandler captionChanged;
		ResourceString caption = ResourceString.Empty;
		bool reassignExecutableIds = true;
        List<SerializableType> internalAcceptedTypes;
        Dictionary<Guid, IParameter> parametersByGuid;
		Dictionary<IParameterId, IParameter> parametersById;
		[NonSerialized]
        IList<Type> acceptedTypes;
		Guid executableId;
		#endregion

		#region Overridden GenericCollection methods

		/// <summary>
		/// Called after an item has been inserted.
		/// </summary>
		/// <param name="index">The index of the insertion.</param>
		/// <param name="value">The value inserted.</param>
        protected override void PerformOnInsertComplete(int index, IParameter value)
		{
			base.PerformOnInsertComplete (index, value);

			// While the collection is suspended, the lookup tables and ownership are not updated
			// on insert.
			if (!this.IsSuspended)
				addParameter(value);
		}

        protected override void PerformOnRemove(int index, IParameter value)
        {
            base.PerformOnRemove(index, value);
            // Linked parameters and those mapped to an internal source keep their input object
            // when removed; all others lose it.
            if(!value.IsLinkedParameter && !value.IsMappedToInternalSource)
            {
                value.InputObject = null;
            }
        }

		/// <summary>
		/// Called after an item has been removed.
		/// </summary>
		/// <param name="index">The Index at which the item was removed.</param>
		/// <param name="value">The parameter that has been removed.</param>
        protected override void PerformOnRemoveComplete(int index, IParameter value)
		{
			base.PerformOnRemoveComplete (index, value);

			// Suspended removals leave the lookup tables untouched.
			if (!this.IsSuspended)
				removeParameter(value);
		}

		/// <summary>
		/// Called after an item has been set.
		/// </summary>
		/// <param name="index">Index.</param>
		/// <param name="oldValue">Old value.</param>
		/// <param name="newValue">New value.</param>
        protected override void PerformOnSetComplete(int index, IParameter oldValue, IParameter newValue)
		{
			base.PerformOnSetComplete (index, oldValue, newValue);

			if (!this.IsSuspended)
			{
				// The old value is removed before the new one is added, so replacing a parameter
				// with one of the same Guid still ends with it in both tables.
				removeParameter (oldValue);
				addParameter (newValue);
			}
		}

		/// <summary>
		/// Called after the items have been cleared from the collection.
		/// </summary>
		protected override void PerformOnClearComplete()
		{
			base.PerformOnClearComplete();

			// Suspended clears leave the lookup tables untouched.
			if (!this.IsSuspended)
			{
				this.parametersByGuid.Clear();
				this.parametersById.Clear();
			}
		}
		#endregion

		private void addParameter(IParameter parameter)
		{
			parameter.ParameterGroup = this;

			// A duplicate Guid is not added a second time; the first parameter with that Guid
			// stays in the tables, though the newer one still gets this group as its owner.
			if (!this.parametersByGuid.ContainsKey(parameter.ParameterId.Id))
			{
				this.parametersByGuid.Add(parameter.ParameterId.Id, parameter);
				this.parametersById.Add(parameter.ParameterId, parameter);
			}

			// With reassignment on, the parameter's id takes this group's executable id; removal
			// resets it to Guid.Empty.
			if(this.reassignExecutableIds)
				parameter.ParameterId.ExecutableId = this.executableId;
		}

		private void removeParameter(IParameter parameter)
		{
			if(this.reassignExecutableIds)
				parameter.ParameterId.ExecutableId = Guid.Empty;

			this.parametersByGuid.Remove(parameter.ParameterId.Id);
			this.parametersById.Remove(parameter.ParameterId);
			// Ownership is cleared last, after the id has been used to remove the table entries.
			parameter.ParameterGroup = null;
		}

        protected override void DetachEvents()
        {
            base.DetachEvents();
            
            // Remove all of our own event handlers
            this.captionChanged = null;
        }
	}
}
