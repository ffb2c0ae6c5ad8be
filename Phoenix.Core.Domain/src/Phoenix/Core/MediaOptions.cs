/*
 * Playback options held as nullable fields, so null can stand for an unset option, distinct from
 * false.
 */
namespace Phoenix.Core;

public struct MediaOptions
{
	public bool? ResumePlayback;
	public bool? PresentFullscreen;
	public bool? PerformConfigRequest;
	public bool? FailAndDeferAuth;
	public bool? UseDownloadedContent;
	public bool? OfflineSupport;
	public EntitlementType? EntitlementBypass;
}
