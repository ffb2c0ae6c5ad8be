/*
 * Navigation modes; None is zero and the default for unset values.
 */
namespace Phoenix.Core;

public enum PhxNavigationMode
{
    None,
    Show,
    Close,
    Update
}
