/*
 * Slate kinds: none, entitlement or player error; None is the default.
 */
namespace Phoenix.Core;

public enum SlateType
{
	None,
	Entitlement,
	PlayerError
}
