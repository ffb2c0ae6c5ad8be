/*
 * Reasons for a storage lock: entitlements slate or player error slate.
 */
namespace Phoenix.Core;

public enum PhxStorageLockReason
{
	EntitlementsSlate,
	PlayerErrorSlate
}
