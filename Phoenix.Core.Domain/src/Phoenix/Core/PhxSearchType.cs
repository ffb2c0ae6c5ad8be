/*
 * Search presentation types; Tabs is zero and the default.
 */
namespace Phoenix.Core;

public enum PhxSearchType
{
	Tabs,
	Carousels,
	Canvas
}
