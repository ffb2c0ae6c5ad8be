/*
 * Shared constants for transitions: transition names, string keys for transition parameters,
 * default durations and blur radius, integer view tags for catalog elements, and transform keys in
 * a nested class.
 */
namespace Phoenix.Core;

public static class PhxTransitionConstant
{
    public const string DefaultTransitionName = "default";
    public const string MetroFlipTransitionName = "metro_flip";
    public const string ZoomImageTransitionName = "zoom_image";
    public const string SlideLeftTransitionName = "slide_left";
    public const string FadeTransitionName = "fade";

    public const string TransitionId = "transition_id";
    public const string TransitionName = "transition_name";
    public const string ToPageKey = "transition_to_page";
    public const string FromPageKey = "transition_from_page";
    public const string SlideDirectionKey = "direction";
    public const string TransformKey = "transform";

    /// <summary>
    /// Both durations are in milliseconds, so 1000 is one second.
    /// </summary>
    public const int DefaultTransitionDurationMS = 1000;
    public const int DefaultTransformDurationMS = 1000;
    public const float DefaultBlurRadius = 5.0f;

    /// <summary>
    /// Consecutive integer tags, 10001 to 10003, for the catalog tile, image and title.
    /// </summary>
    public const int CatalogTileTag = 10001;
    public const int CatalogImageTag = 10002;
    public const int CatalogTitleTag = 10003;

    public static class Transform
    {
        /// <summary>
        /// Keys for a transform's start and end frames and its start, transition and end views.
        /// </summary>
        public const string StartFrame = "startFrame";
        public const string EndFrame = "endFrame";
        public const string StartView = "startView";
        public const string TransitionView = "transitionView";
        public const string EndView = "endView";
    
    }
}
