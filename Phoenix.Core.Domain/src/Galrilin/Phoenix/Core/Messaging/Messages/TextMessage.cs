/*
 * Base holding one text value fixed at construction; null is stored as given.
 */
using System;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public abstract class TextMessage
	{
		private readonly String _text;

		public TextMessage(String text)
		{
			_text = text;
		}

		public String Text
		{
			get { return _text; }
		}

	}
}
