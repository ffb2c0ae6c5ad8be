/*
 * Download lifecycle states; Initial is zero, the default for a new value.
 */
namespace Phoenix.Core;

public enum NativeDownloadState
{
	Initial,
	Cancelled,
	ResumeInProgress,
	Started,
	Resumed,
	CancelInProgress,
	Completed,
	Downloading,
	Error,
	Paused,
	PauseInProgress,
	Queued,
	Ready
}
