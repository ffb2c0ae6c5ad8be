/*
 * Video player contract. Callers set the bitrate, captions, preferred sound quality and status,
 * and read the position, duration and buffered range. The player raises events for status,
 * position and duration changes, buffering, end of stream, seeking, errors, licensing and tuning.
 * Separate methods control playback and notify the player of app lifecycle changes.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core
{
	public interface IPhxPlayer
	{
		int Bitrate { get; set; }

		TimeSpan Position { get; }

		TimeSpan Duration { get; }

		TimeRange Buffered { get; }

		bool Captions { get; set; }

		SoundQuality PreferredSoundQuality { get; set; }

		PlayerStatus Status { get; set; }

		event EventHandler StatusChanged;

		event EventHandler PositionChanged;

		event EventHandler DurationChanged;

		event EventHandler Playing;

		event EventHandler Buffering;

		event EventHandler ReachedEndOfStream;

		event EventHandler SeekComplete;

		event EventHandler Error;

		event EventHandler LicenseAcquired;

		event EventHandler LicenseAcquireFailed;

		event EventHandler Tuned;

		void Resume ();
		/// <summary>
		/// The item argument may be left out, in which case it is null; Resume is a separate method
		/// that takes no arguments.
		/// </summary>
		void Play (PhxVideoItem item = null);

		void Stop ();

		void Pause ();

		/// <summary>
		/// Lifecycle hooks come in will and did pairs, one pair for going to the background and one
		/// for coming to the foreground.
		/// </summary>
		void AppWillGoBackground ();

		void AppWillGoForeground ();

		void AppDidGoBackground ();

		void AppDidGoForeground ();

		Task Seek (TimeSpan pos);

		void CleanupPlayer ();
	}
}
