/*
 * Terrestrial TV scan contract: starting a scan from an lcns string with a boolean result,
 * cancelling it, and reading channels, logo URIs, EPG items and a DTV playback config.
 */
using System;
using System.Collections.Generic;

namespace Phoenix.Core;

public interface ITVScanService
{
	bool RequiresScan
	{
		get;
	}

	bool StartScan(string lcns);

	void CancelScan();

	List<TerrestrialChannel> GetTerrestrialChannels();

	string GetChannelLogoURI(long channelId);

	TerrestrialChannel TryGetChannel(string lcn);

	PlaybackConfigResponse GetDTVPlaybackConfigResponse(TerrestrialChannel tc, AssetBase asset);

	List<EPGItem> GetEPGItemsForChannel(Channel c, DateTime startTime, DateTime endTime, int limit);
}
