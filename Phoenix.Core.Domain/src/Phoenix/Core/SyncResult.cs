/*
 * Sync outcome, OK or DELETE; OK is zero, the default.
 */
namespace Phoenix.Core;

public enum SyncResult
{
	OK,
	DELETE
}
