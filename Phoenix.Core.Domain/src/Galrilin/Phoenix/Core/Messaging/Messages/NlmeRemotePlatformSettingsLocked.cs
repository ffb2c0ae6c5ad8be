/*
 * Carries the nickname given when the settings are locked; the value is stored unchecked.
 */
using System;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class NlmeRemotePlatformSettingsLocked
	{
		private readonly String _nickName;

		public NlmeRemotePlatformSettingsLocked(String nickName)
		{
			_nickName = nickName;
		}

		public String NickName
		{
			get { return _nickName; }
		}
	}
}
