/*
 * Player view contract covering pre-roll, mid-roll and post-roll ad pods, content pause and
 * resume, stop, session end, asynchronous seek, stream opening and loading callbacks.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core;

public interface IPlayerView
{
	TimeSpan CurrentPlaybackTime
	{
		get;
	}

	void OnPreRoll(AdPod preRoll);

	void OnMidRoll(AdPod midRoll);

	void OnPostRoll(AdPod postRoll);

	bool IsPlayerShared();

	void CleanUpAdPlayer();

	void ResumeContent();

	void PauseContent();

	void Stop();

	void SessionEnd();

	Task SeekAsync(TimeSpan span);

	void OpenStream(StreamInfo streamInfo);

	void OnLoading();

	void OnLoaded();
}
