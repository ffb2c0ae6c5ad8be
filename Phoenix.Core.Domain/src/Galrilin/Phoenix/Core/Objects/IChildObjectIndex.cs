namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// An inteface for a class that hepls a task child objects can use
	/// some of the sorting functionality in the ChildObjectCollection class.
	/// </summary>
	public interface IChildObjectIndex
	{
		/// <summary>
		/// Allows a child to get a sense of what other children are in the collection
		/// sorted by their order in the collection
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		string GetChildNameByIndex(int index);

		/// <summary>
		/// Used when a child object changes its display caption and/or name and then calls
		/// RenameChildEntry to change the internal state of the index to reflect the changes.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="oldName"></param>
		void RenameChildEntry(IObject obj, string oldName);

		/// <summary>
		/// Removes an entry in the childrens sort order.
		/// </summary>
		/// <param name="obj"></param>
		void RemoveObjectFromIndex(IObject obj);

		/// <summary>
		/// Used to create a new entry in the childrens sort order.
		/// </summary>
		/// <param name="newIndex"></param>
		/// <param name="obj"></param>
		void StoreObjectInIndex(int newIndex, IObject obj);

		/// <summary>
		/// Persists the current reference to the childrens sort order.
		/// </summary>
		void StoreIndex();

		/// <summary>
		/// Gets the sort position of the named child. It is the inverse of GetChildNameByIndex and
		/// should agree with it until the index goes out of sync and RebuildIndex is called.
		/// </summary>
		int GetIndexOfChild(string childName);

		/// <summary>
		/// Used to initialize in-memory structures that describe the order of children
		/// via the index.
		/// </summary>
		void LoadChildrenIndex();

		/// <summary>
		/// Used to reset the child sort index if it gets out of sync
		/// </summary>
		void RebuildIndex(int startIndex, int endIndex);

		/// <summary>
		/// Allows an implementing class to convey the count of the number of children
		/// to which it has sorted
		/// </summary>
		int ChildCount { get; }

		/// <summary>
		/// Gets or sets the parent of the implementing class.
		/// </summary>
		IObject Parent { get; set; }
	}
}
