/*
 * Wraps the non-generic list base class with add, insert, remove, lookup and indexer members typed
 * to EventHandler. The hook overrides are empty, so nothing is checked or triggered on change.
 */
using System;
using System.Collections;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// Provides a collection of event handlers.
	/// </summary>
	public class EventHandlerCollection : CollectionBase
	{
		#region Construction.


		/// <summary>
		/// Constructor.
		/// </summary>
		public EventHandlerCollection()
		{
		}


		#endregion Construction.


		#region Properties.


		public EventHandler this[int index]
		{
			get { return (EventHandler)List[index]; }
			set { List[index] = value; }
		}


		#endregion


		#region Methods.


		public int Add(EventHandler value)
		{
			return List.Add(value);
		}
		
		
		/// <summary>
		/// Lookups match by delegate equality, so a handler built from the same method and target
		/// is found even when it is a different delegate instance.
		/// </summary>
		public int IndexOf(EventHandler value)
		{
			return List.IndexOf(value);
		}


		public void Insert(int index, EventHandler value)
		{
			List.Insert(index, value);
		}


		public void Remove(EventHandler value)
		{
			List.Remove(value);
		}


		public bool Contains(EventHandler value)
		{
			return List.Contains(value);
		}


		#endregion


		#region Protected Methods.


		protected override void OnInsert(int index, object value)
		{
		}


		protected override void OnRemove(int index, object value)
		{
		}


		protected override void OnSet(int index, object oldValue, object newValue)
		{
		}


		protected override void OnValidate(object value)
		{
		}

		#endregion
	}
}
