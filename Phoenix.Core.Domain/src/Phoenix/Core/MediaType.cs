/*
 * Video, live video or live audio; Video is the zero default.
 */
namespace Phoenix.Core;

public enum MediaType
{
    Video,
    LiveVideo,
    LiveAudio
}
