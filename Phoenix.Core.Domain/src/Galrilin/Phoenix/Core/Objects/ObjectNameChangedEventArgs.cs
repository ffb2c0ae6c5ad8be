/*
 * Event data for a renamed object that keeps its previous full name. OldName derives the short
 * name through the object browser service on each read.
 */
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects
{
	public class ObjectNameChangedEventArgs : ObjectEventArgs
	{
		private string oldFullName = "";

		public ObjectNameChangedEventArgs(IObject obj, string oldFullName) : base(obj)
		{
			this.oldFullName = oldFullName;
		}

		public string OldFullName
		{
			get { return oldFullName; }
		}

		public string OldName
		{
			get { return ServiceManager.ObjectBrowserService.GetNameFromFullName(oldFullName); }
		}
	}
}
