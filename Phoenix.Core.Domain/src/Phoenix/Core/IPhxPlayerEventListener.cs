/*
 * Receives player status changes, play spans given as from and to positions, and user actions with
 * a context object.
 */
using System;
using XSUP.Core;

namespace Phoenix.Core
{
    public interface IPhxPlayerEventListener
    {
        void OnPlayerStateChange(XSUPlayerStatus status);
        void OnPlayerPlayed(TimeSpan from, TimeSpan to);
        void OnPlayerUserAction(PhxPlayerUserAction action, Object context);
    }
}
