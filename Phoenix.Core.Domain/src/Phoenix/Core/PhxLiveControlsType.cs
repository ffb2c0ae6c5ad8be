/*
 * Live controls layouts; SurfAndScan is zero and the default.
 */
namespace Phoenix.Core;

public enum PhxLiveControlsType
{
    SurfAndScan,

    NowAndNext
}
