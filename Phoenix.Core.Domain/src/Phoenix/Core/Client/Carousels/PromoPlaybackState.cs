/*
 * States of promo playback, from unsupported through countdown to completed.
 */
namespace Phoenix.Core.Client.Carousels;

public enum PromoPlaybackState {
    UNSUPPORTED,
    IDLE,
    COUNTDOWN,
    READY,
    PLAYING,
    COMPLETED
}
