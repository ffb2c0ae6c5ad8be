/*
 * Exposes the current audio focus state and raises an event when it changes.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxAudioFocusSession
    {
        PhxAudioFocusState AudioFocusState { get; }

        event EventHandler<PhxAudioFocusState> AudioFocusStateChange;
    }
}
