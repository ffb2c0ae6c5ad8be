/*
 * Empty message whose type alone signals that the settings changed.
 */
namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class NlmeRemotePlatformSettingsChanged
	{
		public NlmeRemotePlatformSettingsChanged()
		{
		}
	}
}
