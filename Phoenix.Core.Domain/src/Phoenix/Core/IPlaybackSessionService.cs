/*
 * Settable playback session state: the current and pending assets, the player session ID, and the
 * ad-open, open and start timestamps.
 */
using System;

namespace Phoenix.Core;

public interface IPlaybackSessionService
{
	AssetBase CurrentPlayingAsset
	{
		get;
		set;
	}

	AssetBase PendingPlayingAsset
	{
		get;
		set;
	}

	string PlayerSessionId
	{
		get;
		set;
	}

	DateTime AdOpenTime
	{
		get;
		set;
	}

	DateTime OpenTime
	{
		get;
		set;
	}

	DateTime StartTime
	{
		get;
		set;
	}
}
