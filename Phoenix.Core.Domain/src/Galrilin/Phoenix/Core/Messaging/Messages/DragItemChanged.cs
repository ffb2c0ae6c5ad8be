/*
 * Wraps a Windows Forms DataObject for a drag; Data stays settable after construction.
 */
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class DragItemChanged
	{
		public System.Windows.Forms.DataObject Data { get; set; }

		public DragItemChanged(System.Windows.Forms.DataObject dragItem)
		{
			this.Data = dragItem;
		}
	}
}
