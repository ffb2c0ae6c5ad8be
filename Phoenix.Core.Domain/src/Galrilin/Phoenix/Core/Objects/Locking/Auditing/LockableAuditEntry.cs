/*
 * Builds the texts shown for one lock or unlock attempt on an object. The entry type, caption and
 * description are all composed from Attempt and ObjectName. The description also uses Success and
 * the lock issuer, and writing it refreshes Annotation.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Locking.Auditing
{
	[Serializable]
	public class LockableAuditEntry : AuditEntryBase
	{
		public string Notes { get; set; } = string.Empty;
		public string User { get; set; } = string.Empty;
		protected LockableAuditEntry(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public LockableAuditEntry() : base()
		{
		}

		#region Properties

		public LockAuditActionAttempt Attempt { get; set; }

		public LockAction CurrentState { get; set; }

		public bool Success { get; set; }

		#endregion

		#region Base Class Overriddes

		protected override ResourceString GetDescription()
		{
			return ResourceString.FromLiteral(GenerateDescription());
		}

		protected override ResourceString GetEntryType()
		{
			return ResourceString.FromLiteral(string.Format("{0} Object Audit Entry", Attempt));
		}

		protected override ResourceString GetEventCaption()
		{
			return ResourceString.FromLiteral(string.Format("{0} {1}", ObjectName, Attempt));
		}

		#endregion

		#region Private Methods


		private string GenerateDescription()
		{
            // For an object named Report and a Lock attempt, a failure reads "Report Lock attempt
            // failed!". A success reads "Report Lock succeeded.", because the " attempt" part is
            // empty then.
            string successfulOrNot = Success ? "succeeded." : "failed!";
            string attempt = Success ? string.Empty : " attempt";
            string description = string.Format("{0} {1}{2} {3}", ObjectName, Attempt, attempt, successfulOrNot);
            if (Attempt == LockAuditActionAttempt.Lock && User?.Trim().Length > 0)
                description = $"{description}\r\nLock issued by: {User}";

            // Producing the description also overwrites Annotation with the object's current lock
            // state, so each call refreshes it.
            Annotation = $"{ObjectName} is {CurrentState}.";

            return description;
		}

		#endregion
        }
}
