/*
 * Creates and closes multimedia sessions, hands out and releases audio focus sessions, and handles
 * media key events with a bool result; each session exposes audio focus and raises events for
 * focus, media key, HDMI and audio changes.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxMultimediaService
    {
        IPhxMultimediaSession CreateMultimediaSession();
        void CloseMultimediaSession(IPhxMultimediaSession session);

        IPhxAudioFocusSession RequestAudioFocusSession();
        void ReleaseAudioFocusSession(IPhxAudioFocusSession session);

        bool HandleMediaKeyEvent(PhxMediaKeyEvent keyEvent);
    }

    public interface IPhxMultimediaSession
    {
        PhxAudioFocusState AudioFocusState { get; }

        /// <summary>
        /// Returns the focus state that results from the request.
        /// </summary>
        PhxAudioFocusState RequestAudioFocus();
        void ReleaseAudioFocus();

        event EventHandler<PhxAudioFocusState> AudioFocusStateChange;
        event EventHandler<PhxMediaKeyEvent> MediaKeyEvent;
        event EventHandler<PhxHdmiChangeType> HdmiStateChange;
        event EventHandler<PhxAudioChangeType> AudioStateChange;
    }
}
