/*
 * Identifies modal dialog buttons; the explicit values 0 to 11 keep each member's number fixed if
 * members are reordered.
 */
namespace Galrilin.Phoenix.Core.Authentication.Constants
{
    public enum ModalButton
    {
        CONTINUE = 0,
        OK = 1,
        CANCEL = 2,
        PROFILE = 3,
        REFRESH = 4,
        LOGIN = 5,
        RESTART = 6,
        REQUEST_LICENSE = 7,
        CONFIGURE = 8,
        CONTINUE_AS_UNLICENSED = 9, 
        RESTART_NOW = 10, 
        RESTART_LATER = 11
    }
}
