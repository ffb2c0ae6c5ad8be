/*
 * Regions of the player UI: bars, centre HUD and overlays.
 */
namespace Phoenix.Core.Client;

public enum PlayerUIRegionType
{ 
    TOP_BAR, 
    CENTER_BAR,
    CENTER_HUD,
    BOTTOM_BAR,
    MESSAGE_OVERLAY,
    CLICKTHROUGH_OVERLAY,
    RIGHT_BAR
}
