/*
 * Exception whose message comes from a ResourceString, which is kept so handlers can read it as
 * well as the text. The base message is built from ResourceString.ToString(), and Message returns
 * the stored ResourceString converted to string.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Types
{
	[Serializable]
	public class LocalizableException : ApplicationException
	{
		private ResourceString resourceMessage;

		public LocalizableException(ResourceString resourceMessage) : base(resourceMessage.ToString())
		{
			this.resourceMessage = resourceMessage;
		}

		public LocalizableException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage.ToString(), innerException)
		{
            this.resourceMessage = resourceMessage;
		}


		protected LocalizableException(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

        public ResourceString ResourceMessage
		{
			get
			{
				return resourceMessage;
			}
		}

        public override string Message
        {
            get
            {
                // The serialization constructor does not restore this field, so after
                // deserialization Message falls back to the base message.
                if (resourceMessage != null)
                {
                    return resourceMessage;
                }
                return base.Message;
            }
        }

	}
}
