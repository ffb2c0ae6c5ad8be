/*
 * Carries the identifier of a changed result object to event handlers; the value is set once when
 * constructed and can only be read afterwards.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// A wrapper for result event arguments
	/// </summary>
	public class ResultChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Only the constructor assigns this field, so every handler sees the same identifier.
		/// </summary>
		private ObjectIdentifier resultObjectId;

		public ResultChangedEventArgs(ObjectIdentifier resultObjectId)
		{
			this.resultObjectId = resultObjectId;
		}

		public ObjectIdentifier ResultObjectId
		{
			get
			{
				return resultObjectId;
			}
		}
	}
}
