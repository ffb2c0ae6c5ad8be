/*
 * Applies cast styling to views and sets expanded-controller button types, with captions off by
 * default.
 */
namespace Phoenix.Core.Cast;

public interface IGoogleCastStyle
{
    void SetViewCastStyle();

    void SetButtonTypeForExpandedController(bool showCloseCaption = false);
}
