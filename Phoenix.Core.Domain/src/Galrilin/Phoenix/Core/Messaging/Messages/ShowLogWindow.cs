/*
 * Parameterless message whose type alone is the signal to receivers.
 */
namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class ShowLogWindow
	{
		public ShowLogWindow()
		{
		}
	}
}
