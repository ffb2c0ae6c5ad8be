/*
 * Playback timer contract with suspend and resume, grace period handling, and remaining time as
 * minutes, a span and a percentage. Start, stop, restart and unlock are asynchronous. It sends
 * property change notifications and receives application lifecycle callbacks.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Phoenix.Core;

public interface IPlaybackTimerService : INotifyPropertyChanged, IApplicationLifecycleCallbacks
{
	int GracePeriodInMinutes
	{
		get;
	}

	bool IsGracePeriodEnabled
	{
		get;
	}

	bool IsTimerRunning
	{
		get;
	}

	bool IsTimesUp
	{
		get;
	}

	bool IsSuspended
	{
		get;
	}

	int TimeRemainingInMinutesAtSuspendTime
	{
		get;
	}

	AssetBase CurrentlyPlayingAsset
	{
		get;
		set;
	}

	void Suspend();

	void Resume();

	TimeSpan TimeRemaining
	{
		get;
	}

	DateTimeOffset TimerStartTimeUtc
	{
		get;
	}

	int TimeRemainingInMinutes
	{
		get;
	}

	/// <summary>
	/// Apart from the current asset, the duration is the only settable timer value.
	/// </summary>
	int TimerDurationInMinutes
	{
		get;
		set;
	}

	float TimeRemainingAsPercentage
	{
		get;
	}

	Task StartTimer();

	Task StopTimer();

	Task RestartTimer();

	void EnableGracePeriodIfRequired(TimeSpan timeLeftInPlayer);

	Task DisableGracePeriod();

	Task CheckForAndResumeTimer();

	Task PerformUnlock();
}
