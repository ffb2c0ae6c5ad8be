/*
 * Live TV channel source, IP or terrestrial; IP is zero and the default.
 */
namespace Phoenix.Core;

public enum LiveTVChannelSource
{
    IP,
    TERRESTRIAL
}
