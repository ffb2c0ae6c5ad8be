/*
 * Names the controls a player UI can place, including fixed and flexible spacers, playback and
 * skip buttons, progress bar and toast.
 */
namespace Phoenix.Core.Client;

public enum PlayerControlType
{
    FixedSpace,
    FlexibleSpace,
    VolumeControl,
    Zoom,
    Title,
    Close,
    ProgressBar,
    FullscreenToggle,
    PlayPause,
    SlateText,
    MenuToolbar,
    ClosedCaptionBtn,
    AirplayControl,
    NextEpisodeButton,
    ClickthroughPrompt,
    SkipBackwardButton,
    SkipForwardButton,
    Toast
}
