/*
 * Carries the Guid of the job to stop early, fixed at construction.
 */
using System;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class NlmeJobStopEarlyMessage
	{
		private readonly Guid _id;

		public NlmeJobStopEarlyMessage(Guid id)
		{
			_id = id;
		}

		public Guid Id
		{
			get { return _id; }
		}
	}
}
