/*
 * Media key identifiers; Unmapped is zero, so an unset key reads as Unmapped.
 */
namespace Phoenix.Core;

public enum PhxMediaKey
{
	Unmapped,
	Close,
	FastForward,
	Next,
	Pause,
	Play,
	PlayPause,
	Previous,
	Record,
	Rewind,
	SkipBackward,
	SkipForward,
	StepBackward,
	StepForward,
	Stop,
	TopMenu,
	VolumeUp,
	VolumeDown,
	VolumeMute
}
