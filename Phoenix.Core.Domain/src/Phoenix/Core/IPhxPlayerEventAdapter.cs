/*
 * Takes player listeners and player updates: video item changes, stream position, status with
 * position, and user actions with a context object.
 */
using XSUP.Core;
using System;

namespace Phoenix.Core
{
    public interface IPhxPlayerEventAdapter
    {
        void AddListener(IPhxPlayerEventListener listener);

        void VideoItemChange(XSUVideoItem item);

        void StreamPositionChange(TimeSpan position);

        void StatusChange(XSUPlayerStatus status, TimeSpan position);

        void PlayerUserAction(PhxPlayerUserAction action, Object context);
    }
}
