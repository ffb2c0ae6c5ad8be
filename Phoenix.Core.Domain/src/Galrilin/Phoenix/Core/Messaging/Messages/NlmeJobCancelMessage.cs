/*
 * Carries the Guid of the job to cancel, fixed at construction.
 */
using System;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class NlmeJobCancelMessage
	{
		private readonly Guid _id;

		public NlmeJobCancelMessage(Guid id)
		{
			_id = id;
		}

		public Guid Id
		{
			get { return _id; }
		}
	}
}
