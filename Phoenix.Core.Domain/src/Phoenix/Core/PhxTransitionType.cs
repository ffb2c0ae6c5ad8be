/*
 * Transition scope; NotSet is zero, so an unset value reads as NotSet.
 */
namespace Phoenix.Core;

public enum PhxTransitionType
{
    NotSet,
    Page,
    Scene
}
