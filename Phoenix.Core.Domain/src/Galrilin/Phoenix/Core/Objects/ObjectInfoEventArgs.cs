using System;

namespace Galrilin.Phoenix.Core.Objects
{
	/// <summary>
	/// This class represents event args for object info event args
	/// </summary>
	public class ObjectInfoEventArgs : EventArgs
	{
		#region Data Members

		private ObjectInfo objectInfo;
		/// <summary>
		/// The collection owner, not the referenced object.
		/// </summary>
		IObject obj;

		#endregion

		public ObjectInfoEventArgs(ObjectInfo objectInfo, IObject obj)
		{
			this.objectInfo = objectInfo;
			this.obj = obj;
		}

		public ObjectInfo ObjectInfo 
		{ 
			get { return objectInfo; } 
		}

		public IObject Obj
		{
			get { return obj; }
		}
	}
}
