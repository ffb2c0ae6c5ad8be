using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// This class is a event arg container for the event that fires to notify 
	/// anyone who is interested that the selection of an workbench folder 
	/// is in progress.  A source doesn't necessarily have to be the source 
	/// that changed the selection (&quot you&quote may not have selected the 
	/// folder), but that was the intention of the method
	/// </summary>
	public class ObjectSelectionChangingEventArgs : EventArgs
	{
		private IObject newObject;
		private IObject oldObject;
		/// <summary>
		/// Defaults to true, so a change goes ahead unless some listener refuses it.
		/// </summary>
		private bool allowChange = true;

		/// <summary>
		/// Constructs the arg information to be passed along to event listeners
		/// </summary>
		/// <param name="newObject">The object that was just selected</param>
		/// <param name="oldObject">The object that was last selected, maybe null</param>
		public ObjectSelectionChangingEventArgs(IObject newObject, IObject oldObject)
		{
			this.newObject = newObject;
			this.oldObject = oldObject;

		}

		public IObject NewObject
		{
			get { return newObject; }
			set { newObject = value; }
		}

		public IObject OldObject
		{
			get { return oldObject; }
			set { oldObject = value; }
		}
		public bool AllowChange
		{
			get { return allowChange; }
			set { allowChange = value; }
		}
	}

}
