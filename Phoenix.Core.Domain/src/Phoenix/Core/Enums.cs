/*
 * Shared enums for navigation, playback and sound settings. Every enum except NavigationOptions
 * has UNDEFINED or its first listed member at value zero, so that member is what an unset field
 * holds.
 */
namespace Phoenix.Core
{
	public enum NavigationType{
		UNDEFINED,
		VIEW_MODEL,
		FLOW
	}

	public enum NavigationPresentationType{
		UNDEFINED,
		OVERLAY,
		ROOT,
		ROOT_CONTENT,
		ROOT_STACKED_CONTENT,
		MODAL,
		MODAL_DECK_WRAPPED,
		MODAL_STACK_WRAPPED,
		EMBEDDED,
		STACKED_CONTENT,
		MODAL_NAV_WRAPPED,
		PAGED,
		MODAL_SPLIT_WRAPPED,
		SPLIT_CONTENT
	}

	public enum NavigationPathType{
		UNDEFINED,
		RELATIVE,
		ABSOLUTE
	}

	public enum NavigationOptions{
		/// <summary>
		/// BACK and CLOSE are given the explicit values 1 and 2, so an unset NavigationOptions
		/// (zero) equals neither of them.
		/// </summary>
		BACK = 1,
		CLOSE = 2
	}

    public enum SoundQuality
    {
        SURROUND,
        STEREO
    }

    public enum PlayerStatus
    {
        LOADING,
        PLAYING,
        PAUSED,
        BUFFERING,
        INACTIVE,
        STOPPED
    }
}
