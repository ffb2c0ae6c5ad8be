/*
 * Action kinds passed with the content discovery events posted by the discovery service.
 */
namespace Phoenix.Core.API.Search;

public enum CD_ACTION_TYPE
{
    REMOTERECORD,
    SYNOPSIS,
    LINEAR,
    DVR_PLAY,
    VOD_SUBSCRIPTION
}
