/*
 * Mutable pairing of a Windows Forms control with a caption; both start null and are stored
 * without checks.
 */
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.UI
{
	public class ControlContainer
	{
		private Control control;
		private string caption;

		public ControlContainer() {}

		public Control Control
		{
			get 
			{
				return control;
			}
			set 
			{
				control = value;
			}
		}

		public string Caption
		{
			get 
			{
				return caption;
			}
			set 
			{
				caption = value;
			}
		}
    }
}
