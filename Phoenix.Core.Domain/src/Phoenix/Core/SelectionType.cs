/*
 * Selection control types, button or checkbox; Button is the default.
 */
namespace Phoenix.Core;

public enum SelectionType
{
	Button,
	Checkbox
}
