using System;
using System.Collections;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Data.Mapping;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
	/// <summary>
	/// Represents a strongly typed collection of <see cref="IMappedContextInformation"/> objects.
	/// </summary>
	[Serializable]
	public class MappedContextDictionary : DictionaryBase, IModifiable, IDeserializationCallback, ISerializable, IEventSuspendable, IDisposable
	{
		/// <summary> The key used during serialization of the Keys collection. </summary>
		private const string keysSerializationName = "keys";
		/// <summary> The key used during serialization of the Values collection. </summary>
		private const string valuesSerializationName = "values";

		/// <summary>
		/// None of these fields are persisted. After deserialization the instance is unmodified,
		/// not suspended, and has no cached info beyond what the constructor stores.
		/// </summary>
		[NonSerialized] private SerializationInfo storedInfo;
		[NonSerialized] private bool modified;
		[NonSerialized] private int suspendActionCount;

		/// <summary>
		/// The field target applies NonSerialized to the backing delegate, so subscribers are never
		/// written out with the collection.
		/// </summary>
		[field: NonSerialized] private event ModifiedChangedEventHandler modifiedChanged;
		[field: NonSerialized] private event MappedContextEventHandler mappedContextAdded;
		[field: NonSerialized] private event MappedContextEventHandler mappedContextRemoved;
		[field: NonSerialized] private event EventHandler eventsResumed;

		/// <summary>
		/// Initializes a new instance of the <see cref="MappedContextDictionary"/> class that is empty,
		/// has the default initial capacity, and uses the default equality comparer for the key type.
		/// </summary>
		public MappedContextDictionary()
		{
		}

		/// <summary>
		/// Constructor used during deserialization of this object.
		/// </summary>
		/// <param name="info">The SerializationInfo object containing the information
		///	required to deserialize the instance of this object.</param>
		/// <param name="context">The StreamingContext structure containing
		///	the source and destination of the serialized stream associated 
		///	with the instance of this object.</param>
		protected MappedContextDictionary(SerializationInfo info, StreamingContext context)
		{
			// Only the SerializationInfo is kept here. The entries are rebuilt in
			// OnDeserialization, once the keys and values in the object graph are fully
			// deserialized, so their hash codes can be relied on.
			storedInfo = info;
		}


		/// <summary>
		/// Gets or sets the <see cref="IMappedContextInformation"/> associated with the specified <see cref="IMappingContext"/>.
		/// </summary>
		/// <param name="key">The mapping context to retrieve or change the mapped context information for.</param>
		/// <returns>The <c>IMappedContextInformation</c> associated with the specified <see cref="IMappingContext"/>.</returns>
		public IMappedContextInformation this[IMappingContext key]
		{
			// A value that is not an IMappedContextInformation comes back as null rather than
			// throwing.
			get { return Dictionary[key] as IMappedContextInformation; }
			set { Dictionary[key] = value; }
		}

		/// <summary>
		/// Gets the collection of keys in the dictionary.
		/// </summary>
		/// <returns>An ICollection containing the keys of the <see cref="MappedContextDictionary"/>.</returns>
		public ICollection Keys
		{
			get { return Dictionary.Keys; }
		}

		/// <summary>
		/// Gets the collection of <see cref="IMappedContextInformation"/> in the dictionary.
		/// </summary>
		/// <returns>An ICollection containing the values of the <see cref="MappedContextDictionary"/>.</returns>
		public ICollection Values
		{
			get { return Dictionary.Values; }
		}

		/// <summary>
		/// Adds an element with the specified key and value to the <see cref="MappedContextDictionary"/>.
		/// </summary>
		/// <param name="key">The mapping context.</param>
		/// <param name="value">The mapping context information.</param>
		/// <exception cref="ArgumentNullException">key is a null reference.</exception>
		/// <exception cref="ArgumentException">
		///	An element with the same key already exists in the <see cref="MappedContextDictionary"/>.
		/// </exception>
		public void Add(IMappingContext key, IMappedContextInformation value)
		{
			Dictionary.Add(key, value);
		}

		/// <summary>
		/// Determines whether the <see cref="MappedContextDictionary"/> contains a specific key.
		/// </summary>
		/// <param name="key">The mapping context to locate in the <see cref="MappedContextDictionary"/>.</param>
		/// <returns>true if the <see cref="MappedContextDictionary"/> contains an element with the
		///	specified key; otherwise, false.</returns>
		/// <exception cref="ArgumentNullException">key is a null reference.</exception>
		public bool Contains(IMappingContext key)
		{
			return Dictionary.Contains(key);
		}

		/// <summary>
		/// Removes the element with the specified key from the <see cref="MappedContextDictionary"/>.
		/// </summary>
		/// <param name="key">The mapping context of the key-value pair to remove.</param>
		/// <exception cref="ArgumentNullException">key is a null reference.</exception>
		public void Remove(IMappingContext key)
		{
			Dictionary.Remove(key);
		}

		#region IModifiable Members

		/// <summary>
		/// Gets or sets a boolean value representing whether this object has been modified since the last call to <see cref="Modified"/>[false] or construction.
		/// </summary>
		public bool Modified
		{
			get { return modified; }
			// Setting this to false also resets Modified on every stored value through
			// setModified.
			set { setModified(value); }
		}

		/// <summary> Event that is fired when the <see cref="Modified"/> property has changed. </summary>
		public event ModifiedChangedEventHandler ModifiedChanged
		{
			add { modifiedChanged += value; }
			remove { modifiedChanged -= value; }
		}

		#endregion

		/// <summary> Performs additional custom processes when setting a value in the System.Collections.DictionaryBase instance. </summary>
		/// <param name="key">The key of the element to set.</param>
		/// <param name="value">The new value for the element.</param>
		protected override void OnInsert(object key, object value)
		{
		}

		/// <summary>
		/// Performs additional custom processes after setting a value in the System.Collections.DictionaryBase instance.
		/// </summary>
		/// <param name="key">The key of the element to set.</param>
		/// <param name="value">The new value for the element.</param>
		protected override void OnInsertComplete(object key, object value)
		{
			// While events are suspended, no Added event is raised and no ModifiedChanged listener
			// is attached to the new value. The modified flag is still set below.
			if (suspendActionCount == 0)
			{
				addModifiedEvent(value as IMappedContextInformation);
				base.OnInsertComplete(key, value);

				if (mappedContextAdded != null) mappedContextAdded(this, new MappedContextEventArgs(value as IMappedContextInformation));
			}
			else
				base.OnInsertComplete(key, value);

			// The flag is set whether or not events are suspended. setModified raises
			// ModifiedChanged only when the flag actually flips and nothing is suspended.
			setModified(true);
		}

		/// <summary>
		/// Performs additional custom processes when clearing the contents of a <see cref="DictionaryBase"/> instance.
		/// </summary>
		protected override void OnClear()
		{
			base.OnClear();

			// OnClear runs before the underlying table is emptied, so Values still holds every
			// entry that needs its listener detached.
			foreach (var mappingContextInformation in Values)
				removeModifiedEvent((IMappedContextInformation) mappingContextInformation);
		}

		/// <summary>
		/// Performs additional custom processes after clearing the contents of a <see cref="DictionaryBase"/> instance.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
		}

		/// <summary>
		/// Performs additional custom processes when removing a value in the System.Collections.DictionaryBase instance.
		/// </summary>
		/// <param name="key">The key of the element to remove.</param>
		/// <param name="value">The value of the element to remove.</param>
		protected override void OnRemove(object key, object value)
		{
		}

		/// <summary>
		/// Performs additional custom processes after removing a value in the System.Collections.DictionaryBase instance.
		/// </summary>
		/// <param name="key">The key of the element to remove.</param>
		/// <param name="value">The value of the element to remove.</param>
		protected override void OnRemoveComplete(object key, object value)
		{
			// This mirrors OnInsertComplete. While events are suspended, the listener is left as
			// is and no Removed event is raised.
			if (suspendActionCount == 0)
			{
				removeModifiedEvent(value as IMappedContextInformation);
				base.OnRemoveComplete(key, value);

				if (mappedContextRemoved != null) mappedContextRemoved(this, new MappedContextEventArgs(value as IMappedContextInformation));
			}
			else
				base.OnRemoveComplete(key, value);

			(value as IMappedContextInformation).ColumnInformation.Clear();

			// Removing an entry always marks the collection modified, even while events are
			// suspended.
			setModified(true);
		}

		/// <summary>
		/// Performs additional custom processes when setting a value in the System.Collections.DictionaryBase instance.
		/// </summary>
		/// <param name="key">The key of the element to locate.</param>
		/// <param name="oldValue">The old value of the element to set.</param>
		/// <param name="newValue">The new value of the element to set.</param>
		protected override void OnSet(object key, object oldValue, object newValue)
		{
		}

		/// <summary>
		/// Performs additional custom processes after setting a value in the System.Collections.DictionaryBase instance.
		/// </summary>
		/// <param name="key">The key of the element to locate.</param>
		/// <param name="oldValue">The old value of the element to set.</param>
		/// <param name="newValue">The new value of the element to set.</param>
		protected override void OnSetComplete(object key, object oldValue, object newValue)
		{
			if (suspendActionCount == 0)
			{
				// The old value's listener is detached before the new one is attached. If the same
				// instance is set again, it ends up with exactly one subscription.
				if (oldValue != null) removeModifiedEvent(oldValue as IMappedContextInformation);
				base.OnSetComplete(key, oldValue, newValue);
				addModifiedEvent(newValue as IMappedContextInformation);
			}
			else
				base.OnSetComplete(key, oldValue, newValue);

			setModified(true);
		}

		/// <summary>
		/// Performs additional custom processes before validating the system type of a key in the System.Collections.DictionaryBase instance.
		/// </summary>
		/// <param name="key">The key to validate.</param>
		/// <param name="value">The value to validate.</param>
		protected override void OnValidate(object key, object value)
		{
		}

		/// <summary> Event that is fired when a new mapped context was added to this instance. </summary>
		public event MappedContextEventHandler MappedContextAdded
		{
			add { mappedContextAdded += value; }
			remove { mappedContextAdded -= value; }
		}

		/// <summary> Event that is fired when a mapped context was removed from this instance. </summary>
		public event MappedContextEventHandler MappedContextRemoved
		{
			add { mappedContextRemoved += value; }
			remove { mappedContextRemoved -= value; }
		}

		#region IDeserializationCallback Members

		/// <summary>
		/// Implemented according to IDeserializationCallback.
		/// </summary>
		/// <param name="sender">Source of the deserialization event.</param>
		public void OnDeserialization(Object sender)
		{
			// storedInfo is set only by the deserialization constructor, so this callback depends
			// on the instance having been created that way.
			Object[] keys = storedInfo.GetValue(keysSerializationName, typeof(Object[])) as Object[];
			Object[] values = storedInfo.GetValue(valuesSerializationName, typeof(Object[])) as Object[];

			// Keys and values are paired by index. GetObjectData copies both arrays from the same
			// dictionary in one call, so position i in each array belongs to the same entry.
			SuspendEvents();
			for (var i = 0; i < keys.Length; i++)
				Dictionary.Add(keys[i] as IMappingContext, values[i] as IMappedContextInformation);
			ResumeEvents();

			foreach (IMappedContextInformation value in Dictionary.Values)
				addModifiedEvent(value);

			modified = false;
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// This method is called by classes that are being serialized.
		/// Implemented to implement the ISerializable interface.
		/// </summary>
		/// <param name="info">SerializationInfo object.</param>
		/// <param name="context">Streaming context.</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Both arrays are sized from the same dictionary and filled in its own enumeration
			// order, so the keys and values stay aligned for the reload.
			Object[] keys = new Object[Dictionary.Keys.Count];
			Dictionary.Keys.CopyTo(keys, 0);

			Object[] values = new Object[Dictionary.Values.Count];
			Dictionary.Values.CopyTo(values, 0);

			info.AddValue(keysSerializationName, keys);
			info.AddValue(valuesSerializationName, values);
		}

		#endregion

		#region IEventSuspendable Members

		/// <summary>
		/// Suspend any existing events and keep track of how many calls to this method have been made.
		/// </summary>
		public void SuspendEvents()
		{
			// Suspension nests. Two calls here need two ResumeEvents(false) calls before events
			// flow again, or a single forced resume.
			suspendActionCount += 1;
		}

		/// <summary>
		/// Resume the existing events previously suspended and keep track of how many calls to this method have been made.
		/// </summary>
		public void ResumeEvents()
		{
			ResumeEvents(false);
		}

		/// <summary>
		/// Resume the existing events previously suspended.
		/// </summary>
		/// <param name="force"><c>True</c>, forces the method to resume the events and ignore calls to suspend events; <c>False</c>, resumes the events based on the number of calls to suspend events occurred.</param>
		public void ResumeEvents(bool force)
		{
			// A forced resume drops every pending suspension at once. It is the only path that
			// raises EventsResumed.
			if (force)
			{
				suspendActionCount = 0;
				if (eventsResumed != null) eventsResumed(this, EventArgs.Empty);
			}
			else if (suspendActionCount > 0)
			{
				// The count never goes below zero, so extra non-forced resumes do nothing.
				// Reaching zero this way raises no event.
				suspendActionCount--;
			}
		}

		/// <summary>
		/// Returns true or false whether events are currently suspended or not.
		/// </summary>
		public bool IsSuspended { get { return suspendActionCount > 0; } }

		/// <summary>
		/// Event that is fired after <see cref="ResumeEvents(bool)"/> is called with force.
		/// </summary>
		public event EventHandler EventsResumed
		{
			add { eventsResumed += value; }
			remove { eventsResumed -= value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// The collection listens to each value so that a change inside any entry marks the whole
		/// collection modified.
		/// </summary>
		private void addModifiedEvent(IMappedContextInformation mappedContextInformation)
		{
			mappedContextInformation.ModifiedChanged += mappedContextInformationModifiedChanged;
		}

		private void removeModifiedEvent(IMappedContextInformation mappedContextInformation)
		{
			mappedContextInformation.ModifiedChanged -= mappedContextInformationModifiedChanged;
		}

		private void setModified(bool value)
		{
			if (value != modified)
			{
				modified = value;

				// Clearing the flag pushes false down to every value. The values' listeners ignore
				// false, so this cannot bounce back and set the collection modified again.
				if (!value)
				{
					// When modified is false, set each collection to false.
					foreach (IMappedContextInformation value1 in Values)
						value1.Modified = false;
				}

				// A change made while suspended is not replayed on resume. Listeners see
				// ModifiedChanged only for changes made while events flow.
				if (modifiedChanged != null && suspendActionCount == 0)
					modifiedChanged(this, new ModifiedChangedEventArgs(this));
			}
		}

		private void mappedContextInformationModifiedChanged(Object sender, ModifiedChangedEventArgs e)
		{
			// Only a value becoming modified is passed up. A value being reset never clears the
			// collection's own flag.
			if (e.Modified) setModified(true);
		}
		#endregion

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only this collection's own subscriber lists and cached info are released. The listeners
		/// it attached to stored values are left as they are.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Dropping the delegates means that later changes raise no events, because every
				// raise checks for null first.
				storedInfo = null;
				modifiedChanged = null;
				mappedContextAdded = null;
				mappedContextRemoved = null;
				eventsResumed = null;
			}
		}
	}

	/// <summary>
	/// Event arguments of the mapped context event.
	/// </summary>
	public class MappedContextEventArgs : EventArgs
	{
		private IMappedContextInformation mappedContextInformation;

		/// <summary>
		/// Initializes a new instance of the <see cref="MappedContextEventArgs"/> class.
		/// </summary>
		/// <param name="mappedContextInformation"></param>
		public MappedContextEventArgs(IMappedContextInformation mappedContextInformation)
		{
			this.mappedContextInformation = mappedContextInformation;
		}

		/// <summary>
		/// Gets the mapped context information relating to the event.
		/// </summary>
		public IMappedContextInformation MappedContextInformation { get { return mappedContextInformation; } }
	}

	/// <summary>
	/// These event arguments carry a datasource parameter along with the executable and the inner
	/// arguments passed to the base class.
	/// </summary>
	public class MappingDatasourceParameterEventArgs<T> : MappingEventArgs<T>
	{
		private IDatasourceParameter datasourceParameter;

		public MappingDatasourceParameterEventArgs(IExecutable executable, T eventArgs, IDatasourceParameter datasourceParameter)
            : base(executable, eventArgs)
		{
			this.datasourceParameter = datasourceParameter;
		}

		public IDatasourceParameter DatasourceParameter { get { return datasourceParameter; } }
	}
}
