/*
 * Holds ProcessNode items in a typed CollectionBase list; adding or removing them has no side
 * effects and raises no events.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Diagramming
{
	/// <summary>
	/// Typed list of nodes. Sort orders the nodes by their diagram objects, as DiagramObjectCollection
	/// does.
	/// </summary>
	[Serializable]
	public class ProcessNodeCollection : CollectionBase
	{
		public ProcessNodeCollection() { }

		public ProcessNode this[int index]
		{
			get { return (ProcessNode) List[index]; }
			set { List[index] = value; }
		}

		public int Add(ProcessNode value)
		{
			return List.Add(value);
		}

		public void AddRange(System.Collections.ICollection collection)
		{
			// Each element is cast to ProcessNode, so any other type makes the loop throw and
			// leaves the earlier items added.
			foreach (ProcessNode diagramObject in collection)
			{
				Add(diagramObject);
			}
		}

		public int IndexOf(ProcessNode value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, ProcessNode value)
		{
			List.Insert(index, value);
		}

		public void Remove(ProcessNode value)
		{
			List.Remove(value);
		}

		public bool Contains(ProcessNode value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Counts one level down only: it sums each direct node's Children.Count. Nodes with 3 and
		/// 2 children give 5. A null entry throws NullReferenceException.
		/// </summary>
		public int GetGrandChildrenCount()
		{
			var count = 0;
			for (var i = 0; i < Count; i++)
			{
				count += this[i].Children.Count;
			}
			return count;
		}

		internal void Sort()
		{
			// The comparer calls CompareTo on the node's DiagramObject, so a node whose
			// DiagramObject is null throws. Sorting InnerList directly bypasses the hooks.
			base.InnerList.Sort(Comparer<ProcessNode>.Create((x, y) => x.DiagramObject.CompareTo(y.DiagramObject)));
		}

		protected override void OnInsert(int index, object value)
		{
		}

		protected override void OnRemove(int index, object value)
		{
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
		}

		/// <summary>
		/// The empty validation drops CollectionBase's null check, so null entries can be stored.
		/// </summary>
		protected override void OnValidate(object value)
		{
		}

	}
}
