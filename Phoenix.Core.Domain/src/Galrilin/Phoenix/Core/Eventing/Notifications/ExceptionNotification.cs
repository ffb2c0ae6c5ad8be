using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Eventing;
using Galrilin.Phoenix.Core.Eventing.Notifications;


namespace Galrilin.Phoenix.Core.Eventing.Notifications
{
	/// <summary>
	/// Provides a notification implementation which can be presented to the user in the 
	/// Messages/Exceptions window.  Used to present information about "problem" the user
	/// might want to consider / take action on, about which there might exist an exception.
	/// </summary>
	[Serializable]
	public class ExceptionNotification : Notification, IExceptionNotification
	{
		#region Private Member Variables.


		/// <summary>
		/// Not set by the serialization constructor, so it is null after deserialization.
		/// </summary>
		private Exception exception;


		#endregion Private Member Variables.


		#region Construction.


		/// <summary>
		/// Constructor.
		/// </summary>
		public ExceptionNotification()
		{
		}


		/// <summary>
		/// Serialization / deserialization constructor.
		/// </summary>
		protected ExceptionNotification(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}


		#endregion Construction.


		#region Properties.


		public Exception Exception
		{
			get { return exception; }
			set 
			{ 
				// There is no change event; the check only avoids a redundant assignment.
				if (exception != value)
				{
					exception = value; 
				}
			}
		}


		#endregion Properties.
	}
}
