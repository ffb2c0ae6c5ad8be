/*
 * HDMI connection change; Disconnected is zero, so it is the default.
 */
namespace Phoenix.Core;

public enum PhxHdmiChangeType
{
	Disconnected,
	Connected
}
