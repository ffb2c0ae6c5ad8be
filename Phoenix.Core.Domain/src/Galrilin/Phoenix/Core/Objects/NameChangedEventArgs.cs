using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// An event argument for <see cref="IObject.NameChanged"/>
	/// </summary>
	public class NameChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the object itself; its current name is already the new one, so only the old name
		/// needs storing.
		/// </summary>
		IObject  obj;
		string oldName;

		/// <summary>
		/// Creates a new instance of the <see cref="NameChangedEventArgs"/> class.
		/// </summary>
		/// <param name="obj">Object whose name has changed.</param>
		/// <param name="oldName">Old name of the object.</param>
		public NameChangedEventArgs(IObject obj, string oldName)
		{
			this.obj = obj;
			// Kept so handlers can find entries still registered under the previous name, for
			// example when rekeying a lookup.
			this.oldName = oldName;
		}

        /// <summary>
        /// Object whose name has changed.
        /// </summary>
        public IObject Obj
        {
            get { return obj; }
        }

        /// <summary>
        /// Old name of the object.
        /// </summary>
        public string OldName
        {
            get { return oldName; }
        }

    }
}
