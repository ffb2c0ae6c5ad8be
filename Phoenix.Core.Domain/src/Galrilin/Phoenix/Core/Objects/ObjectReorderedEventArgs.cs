/*
 * Event data for a repositioned object, holding its index before and after the move. All values
 * are read-only after construction.
 */
namespace Galrilin.Phoenix.Core.Objects
{
	public class ObjectReorderedEventArgs : ObjectEventArgs
	{
		private int oldIndex;
		private int newIndex;
		
		public ObjectReorderedEventArgs(IObject obj, int oldIndex, int newIndex) : base(obj)
		{
			this.oldIndex = oldIndex;
			this.newIndex = newIndex;
		}

		public int OldIndex
		{
			get { return oldIndex; }
		}
		public int NewIndex
		{
			get { return newIndex; }
		}
	}
}
