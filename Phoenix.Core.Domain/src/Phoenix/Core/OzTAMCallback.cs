/*
 * Callback that returns the current media position as a float.
 */
namespace Phoenix.Core;

public interface OzTAMCallback
{
    float GetMediaPosition();
}
