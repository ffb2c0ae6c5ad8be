/*
 * Serializable enum naming the lock operation that was attempted, with None as the zero value.
 */
using System;

namespace Galrilin.Phoenix.Core.Objects.Locking.Auditing
{
  [Serializable]
  public enum LockAuditActionAttempt
  {
    None,
    Lock,
    Unlock,
  }
}
