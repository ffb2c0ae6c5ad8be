/*
 * Flow worker set up with a playback config response; the setter returns the flow so calls can be
 * chained.
 */
namespace Phoenix.Core;

public interface IPlayerErrorFlow : IFlowWorker
{
	IPlayerErrorFlow WithPlaybackConfigResponse(PlaybackConfigResponse response);
}
