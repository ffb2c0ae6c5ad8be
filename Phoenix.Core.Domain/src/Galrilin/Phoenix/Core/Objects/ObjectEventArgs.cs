using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// This class is a base class for event args classes that wrap objects.
	/// </summary>
	public class ObjectEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the wrapped object, which may be null.
		/// </summary>
		private IObject obj;
		#region ctors

		/// <summary>
		/// Base object event args constructor.
		/// </summary>
		/// <param name="obj">An object to wrap</param>
		public ObjectEventArgs(IObject obj)
		{
			this.obj = obj;
		}

		#endregion ctors

		#region Public Properties

		/// <summary>
		/// The wrapped object
		/// </summary>
		public IObject Obj 
		{ 
			get { return obj; } 
		}

		#endregion Public Properties
	}

}
