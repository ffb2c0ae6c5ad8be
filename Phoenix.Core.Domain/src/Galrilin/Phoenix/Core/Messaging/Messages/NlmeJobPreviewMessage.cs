/*
 * Carries the Guid of the job to preview, fixed at construction.
 */
using System;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class NlmeJobPreviewMessage
	{
		private readonly Guid _id;

		public NlmeJobPreviewMessage(Guid id)
		{
			_id = id;
		}

		public Guid Id
		{
			get { return _id; }
		}
	}
}
