/*
 * Carries the nickname given when the settings lock is released; the value is stored unchecked.
 */
using System;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class NlmeRemotePlatformSettingsLockReleased
	{
		private readonly String _nickName;

		public NlmeRemotePlatformSettingsLockReleased(String nickName)
		{
			_nickName = nickName;
		}

		public String NickName
		{
			get { return _nickName; }
		}
	}
}
