/*
 * Ad media formats that a media view can list as supported; Undefined is zero.
 */
namespace Phoenix.Core.AdUnits;

public enum PhxAdUnitMediaFormat
{
    Undefined,
    Image,
    Mp4,
    Website
}
